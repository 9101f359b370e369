using System;
using System.Collections.Generic;

namespace FenvaDex.Union
{
    /// <summary>
    /// Platform contract for login and the account. Login results of every login call arrive
    /// through the static global handlers, which the platform class raises.
    /// </summary>
    public abstract class LGAbsAccount : IDisposable
    {
        public static Action<LGUser, LGLoginMode> GlobalLoginSuccessCallback;
        public static Action<int, string, LGLoginMode> GlobalLoginFailCallback;
        /// <summary>
        /// Fires when the SDK is about to show its login box.
        /// </summary>
        public static Action GlobalLoginBoxPopCallback;

        public abstract void NormalLogin();
        public abstract void SwitchAccount();
        public abstract void VisitorBindAccount();
        public abstract bool IsVisitor();
        public abstract void QueryAccountInfo(Action<Dictionary<string, object>> onSuccess, Action<int, string> onFail);
        public abstract void UpdateNickname(Action<string> onSuccess, Action<int, string> onFail);
        public abstract void CloseAccount(Action<string> onSuccess, Action<int, string> onFail);
        public abstract void UnBind(Action<LGUser> onSuccess, Action<int, string> onFail);
        public abstract void Dispose();
    }
}
