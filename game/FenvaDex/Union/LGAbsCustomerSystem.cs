using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// Platform contract for customer support. Results arrive through the static handlers, which
    /// the platform class raises.
    /// </summary>
    public abstract class LGAbsCustomerSystem : IDisposable
    {
        public static Action OnOpenSuccess;
        public static Action<int, string> OnOpenFail;
        public static Action<int> OnFindUnReadSuccess;
        public static Action<int, string> OnFindUnReadFail;

        public abstract void OpenCustomerSystem();
        public abstract void FindUnReadMessageCount();
        public abstract void StartPollingUnreadMessageCount();
        public abstract void StopPolling();
        public abstract void SetPollingUnreadMessageIntervalSecond(long intervalSecond);
        public abstract void Dispose();
    }
}
