/// <summary>
/// String fields describing one purchase: product, price, currency, transaction and receipt.
/// </summary>
public struct PurchaseParam
{
	public string productId;

	public string price;

	public string currencyCode;

	public string transactionId;

	public string receipt;
}
