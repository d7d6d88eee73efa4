using System;
using ServerLibrary.Packets;
using UnityEngine;

/// <summary>
/// One mail row; its click hands back the mail number and type.
/// </summary>
public class MailBoxListRenderer : MonoBehaviour
{
	public void setData(MailBoxInfo info, Action<long, MailType, int> onClick)
	{
		throw new NotImplementedException();
	}
}
