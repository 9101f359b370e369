/*
 * Implements game event reporting on Android by forwarding each event's arguments, in declared
 * order, to a static Java method named after the event in lower camel case. The helper is wrapped
 * once in a static field by its initializer. Every call runs synchronously on the calling thread
 * with no exception handling, so Java errors reach the caller. Dispose releases nothing native.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidGameReport : LGAbsGameReport
    {
        /// <summary>
        /// new AndroidJavaObject runs the helper's constructor. The methods below still reach
        /// statics through CallStatic, which resolves them on the object's class.
        /// </summary>
        private static AndroidJavaObject instance = new AndroidJavaObject("com.fenvadex.applog.game.GameReportHelper");

        public override void OnEventRegister(string method, bool isSuccess)
        {
            instance.CallStatic("onEventRegister", method, isSuccess);
        }

        public override void OnEventLogin(string method, bool isSuccess)
        {
            instance.CallStatic("onEventLogin", method, isSuccess);
        }

        public override void OnEventPurchase(string contentType, string contentName, string contentId,
            int contentNumber, string paymentChannel, string currency, bool isSuccess, int currencyAmount)
        {
            // Unity maps int to Java int and bool to boolean, so the Java method must take
            // (String, String, String, int, String, String, boolean, int) in this order.
            instance.CallStatic("onEventPurchase", contentType, contentName, contentId, contentNumber, paymentChannel,
                currency, isSuccess, currencyAmount);
        }

        public override void OnEventAccessAccount(string accountType, bool isSuccess)
        {
            instance.CallStatic("onEventAccessAccount", accountType, isSuccess);
        }

        public override void OnEventQuest(string questId, string questType, string questName,
            int questNo, bool isSuccess, string description)
        {
            // The Java signature must be (String, String, String, int, boolean, String), matching
            // the C# parameter order.
            instance.CallStatic("onEventQuest", questId, questType, questName, questNo, isSuccess, description);
        }

        public override void OnEventUpdateLevel(int level)
        {
            instance.CallStatic("onEventUpdateLevel", level);
        }

        public override void OnEventCreateGameRole(string gameRoleId)
        {
            instance.CallStatic("onEventCreateGameRole", gameRoleId);
        }

        public override void OnEventCheckOut(string contentType, string contentName, string contentId,
            int contentNumber, bool isVirtualCurrency, string virtualCurrency, string currency, bool isSuccess,
            int currencyAmount)
        {
            // The expected signature is (String, String, String, int, boolean, String, String,
            // boolean, int). Swapping the two booleans or the two currency strings would compile
            // but report the wrong values.
            instance.CallStatic("onEventCheckOut", contentType, contentName, contentId, contentNumber,
                isVirtualCurrency, virtualCurrency, currency, isSuccess, currencyAmount);
        }

        public override void OnEventAddToFavorite(string contentType, string contentName, string contentId,
            int contentNumber, bool isSuccess)
        {
            instance.CallStatic("onEventAddToFavorite", contentType, contentName, contentId, contentNumber, isSuccess);
        }

        public override void OnEventAccessPaymentChannel(string paymentChannel, bool isSuccess)
        {
            instance.CallStatic("onEventAccessPaymentChannel", paymentChannel, isSuccess);
        }

        public override void OnEventAddCart(string contentType, string contentName, string contentId, int contentNumber,
            bool isSuccess)
        {
            instance.CallStatic("onEventAddCart", contentType, contentName, contentId, contentNumber, isSuccess);
        }

        public override void OnEventViewContent(string contentType, string contentName, string contentId)
        {
            instance.CallStatic("onEventViewContent", contentType, contentName, contentId);
        }

        /// <summary>
        /// The shared static helper stays alive, and nothing is released here.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
