// Stand-in for the TelraNix publisher SDK (Caltevia OpenID for Unity) that the native plugin reaches:
// this machine's stand-in account (sign-in), the store orders (billing), the event log and the
// device's advertising id. Its answers reach the game a frame later, as the native side's
// UnitySendMessage does: CallBacFromNative with a JSON reply, sent to the AnalyticsSingleton object.
// Billing always answers unpaid; only a test's own call to PayNextOrder makes the next order paid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Caltevia.OpenID.Unity
{
	public static class TelraNixSdk
	{
		public class Order
		{
			public string ProductId;
			public bool Paid;
		}

		/// <summary>Every order the store took, paid or not, in the order they came.</summary>
		public static readonly List<Order> Orders = new List<Order>();
		/// <summary>The events received, each as "name:value".</summary>
		public static readonly List<string> EventLog = new List<string>();

		public static string Language { get; set; }
		public static string UserId { get; set; }
		public static string AccessToken { get; private set; }

		private static bool s_payNextOrder;

		public static void Login()
		{
			AccessToken = Guid.NewGuid().ToString("N");
			Reply(0, "success", JsonSerializer.Serialize(new { gid = AccountId, token = AccessToken }));
		}

		/// <summary>
		/// The reply's data is the order's id.
		/// </summary>
		public static void Buy(string productId)
		{
			Order order = new Order { ProductId = productId, Paid = s_payNextOrder };
			s_payNextOrder = false;
			Orders.Add(order);
			Reply(order.Paid ? 0 : -1, order.Paid ? "success" : "unpaid", "TN" + Orders.Count);
		}

		/// <summary>
		/// For tests only: the next order is paid. Nothing in the game or the stand-ins calls it.
		/// </summary>
		public static void PayNextOrder()
		{
			s_payNextOrder = true;
		}

		public static void LogEvent(string name, string value)
		{
			EventLog.Add(name + ":" + value);
		}

		public static string AccountId { get { return DeviceValue("account"); } }

		public static string AdvertisingId { get { return DeviceValue("advertising"); } }

		/// <summary>
		/// A value made once for this machine and kept in the data folder.
		/// </summary>
		private static string DeviceValue(string name)
		{
			string file = Path.Combine(Application.persistentDataPath, "TelraNix-" + name + ".txt");
			if (!File.Exists(file))
				File.WriteAllText(file, Guid.NewGuid().ToString("N"));
			return File.ReadAllText(file);
		}

		private static void Reply(int result, string message, string data)
		{
			NativeBridge.Send(JsonSerializer.Serialize(new { result, message, data }));
		}
	}

	/// <summary>
	/// The native side's message pump: replies queued now reach the AnalyticsSingleton object on the
	/// next frame.
	/// </summary>
	public class NativeBridge : MonoBehaviour
	{
		private static NativeBridge s_bridge;

		private readonly Queue<string> m_replies = new Queue<string>();

		public static void Create()
		{
			if (s_bridge == null)
			{
				GameObject go = new GameObject("TelraNixNative");
				DontDestroyOnLoad(go);
				s_bridge = go.AddComponent<NativeBridge>();
			}
		}

		public static void Send(string json)
		{
			Create();
			s_bridge.m_replies.Enqueue(json);
		}

		private void Update()
		{
			while (m_replies.Count > 0)
			{
				string json = m_replies.Dequeue();
				GameObject receiver = GameObject.Find("AnalyticsSingleton");
				if (receiver != null)
					receiver.SendMessage("CallBacFromNative", json);
				else
					Debug.LogWarning("UnitySendMessage: AnalyticsSingleton not found for " + json);
			}
		}
	}
}
