using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// Platform contract for the user feedback page. Its events arrive through the static handlers,
    /// which the platform class raises.
    /// </summary>
    public abstract class LGAbsFeedback : IDisposable
    {
        public static Action OnOpenSuccess;
        public static Action<int, string> OnOpenFail;
        /// <summary>
        /// Gets whether feedback was sent when the page closed.
        /// </summary>
        public static Action<bool> OnClose;

        public abstract void OpenUserFeedback();
        public abstract void Dispose();
    }
}
