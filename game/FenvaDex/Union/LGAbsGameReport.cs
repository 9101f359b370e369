/*
 * Declares the game event reporting contract, with one method per gameplay or commerce event. Each
 * event's fields arrive as plain strings, ints and success flags. LGAndroidGameReport passes the
 * arguments in the same order to a native helper, and LGEditorGameReport ignores them. All
 * thirteen members are abstract, Dispose included, so every subclass must supply each of them.
 */
using System;

namespace FenvaDex.Union
{
    public abstract class LGAbsGameReport : IDisposable
    {
        public abstract void OnEventRegister(string method, bool isSuccess);

        public abstract void OnEventLogin(string method, bool isSuccess);

        /// <summary>
        /// currencyAmount is an int, so fractional amounts cannot be expressed through this
        /// signature.
        /// </summary>
        public abstract void OnEventPurchase(string contentType, string contentName, string contentId,
            int contentNumber, string paymentChannel, string currency, bool isSuccess, int currencyAmount);

        public abstract void OnEventAccessAccount(string accountType, bool isSuccess);

        public abstract void OnEventQuest(string questId, string questType, string questName,
            int questNo, bool isSuccess, string description);

        public abstract void OnEventUpdateLevel(int level);

        public abstract void OnEventCreateGameRole(string gameRoleId);

        /// <summary>
        /// Checkout carries an isVirtualCurrency flag, a virtual currency name and a real currency
        /// all at once, unlike OnEventPurchase, which has a payment channel instead.
        /// </summary>
        public abstract void OnEventCheckOut(string contentType, string contentName, string contentId,
            int contentNumber, bool isVirtualCurrency, string virtualCurrency, string currency, bool isSuccess,
            int currencyAmount);

        public abstract void OnEventAddToFavorite(string contentType, string contentName, string contentId,
            int contentNumber, bool isSuccess);

        public abstract void OnEventAccessPaymentChannel(string paymentChannel, bool isSuccess);

        public abstract void OnEventAddCart(string contentType, string contentName, string contentId,
            int contentNumber, bool isSuccess);

        public abstract void OnEventViewContent(string contentType, string contentName, string contentId);

        public abstract void Dispose();
    }
}
