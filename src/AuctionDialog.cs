public class AuctionDialog : DialogComponent
{
}
