/// <summary>
/// Why a store purchase failed.
/// </summary>
public enum PurchaseFailureReason
{
}
