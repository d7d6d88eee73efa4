/*
 * Serializable receipt fields: store, transaction ID and payload, all strings.
 */
using System;

[Serializable]
public struct UnityReceipt
{
	public string Store;

	public string TransactionID;

	public string Payload;
}
