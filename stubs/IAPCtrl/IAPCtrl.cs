// Stand-in for the game's billing wrapper ZALNERIO.IAPCtrl (store SDK not available here): every
// purchase answers unpaid; only a test's own PayNext makes the next one pay.
using System;
using UnityEngine;

namespace ZALNERIO
{
    public static class IAPCtrl
    {
        // Stand-in only (tests): the next BuyProduct reports paid, then this clears itself.
        public static bool PayNext;

        // Stand-in only: the product id of the last purchase asked for.
        public static string LastProductId { get; private set; }

        public static void BuyProduct(string productId, Action<bool> onResult)
        {
            bool paid = PayNext;
            PayNext = false;
            LastProductId = productId;
            Debug.Log("IAPCtrl: " + productId + (paid ? " paid" : " not paid"));
            if (onResult != null)
            {
                onResult(paid);
            }
        }
    }
}
