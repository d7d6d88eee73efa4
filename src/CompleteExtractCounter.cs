public class CompleteExtractCounter
{
}
