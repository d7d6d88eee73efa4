/// <summary>
/// Choice between a blocking load and two asynchronous load modes.
/// </summary>
public enum LoadPolicy
{
	Block,
	AsyncAsset,
	AsyncAll
}
