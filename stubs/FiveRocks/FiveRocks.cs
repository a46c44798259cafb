// Stand-in for the FiveRocks analytics and placement SDK (FiveRocksUnity.FiveRocks): no placement ever has content, so nothing is shown and neither event is raised; the user id and tracked purchases are only logged.
using System;
using UnityEngine;

namespace FiveRocksUnity
{
	public static class FiveRocks
	{
		public static event Action<string> OnPlacementContentReady;
		public static event Action<string> OnPlacementContentShow;

		public static void SetUserId(string userId)
		{
			Debug.Log("FiveRocks user id: " + userId);
		}

		public static void SetGcmSender(string senderId)
		{
		}

		public static void RequestPlacementContent(string placement)
		{
		}

		public static bool HasPlacementContent(string placement)
		{
			return false;
		}

		public static void ShowPlacementContent(string placement)
		{
		}

		public static void TrackPurchase(string productId, string currencyCode, double price, string campaignId)
		{
			Debug.Log("FiveRocks purchase tracked: " + productId + " " + price + " " + currencyCode);
		}
	}
}
