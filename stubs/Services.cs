// Stand-ins for the outside services the game calls: the Unity Ads SDK, the AdColony SDK, the
// analytics SDK and the in-app store. None reaches a server; each prints what a player would see.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	/// <summary>
	/// One placeholder video is always loaded, and every video is watched to the end.
	/// </summary>
	public static class Advertisement
	{
		public static bool IsReady (string placementId = null)
		{
			return true;
		}

		public static void Show (string placementId, ShowOptions options = null)
		{
			Console.WriteLine ("[ad] " + placementId);
			options?.resultCallback?.Invoke (ShowResult.Finished);
		}

		public static class Banner
		{
			public static void Show (string placementId)
			{
				Console.WriteLine ("[ad] banner shown");
			}

			public static void Hide ()
			{
				Console.WriteLine ("[ad] banner hidden");
			}
		}
	}
}

namespace UnityEngine
{
	public static class AdColony
	{
		public static void ShowVideoAd (string zoneId)
		{
			Console.WriteLine ("[adcolony] video " + zoneId);
		}
	}

	public static class Analytics
	{
		public static void LogEvent (string category, string action, string label, long value)
		{
			Console.WriteLine ("[analytics] " + category + " / " + action + " / " + label + " / " + value);
		}
	}

	/// <summary>
	/// The in-app store answers unpaid; only a test's own call to AnswerPaid changes that.
	/// </summary>
	public static class Store
	{
		internal static bool paid;

		public static void AnswerPaid (bool answer)
		{
			paid = answer;
		}

		public static bool BuyNonConsumable (string productId)
		{
			Console.WriteLine ("[store] " + productId + (paid ? " paid" : " unpaid"));
			return paid;
		}
	}
}
