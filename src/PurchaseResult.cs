/*
 * Serializable purchase outcome: success flag, receipt, failure reason, currency, price text, pay
 * type and a long payload.
 */
using System;
using Assets.Script.Engine;

[Serializable]
public struct PurchaseResult
{
	public bool Success;

	public string Receipt;

	public PurchaseFailureReason FailureReason;

	public string CurrencyCode;

	public string PriceString;

	public string PayType;

	public long Payload;
}
