// Stand-in for the game SDK's Java account, feedback and customer-support services and the class
// that hands them out. A sign-in and support service is not rebuilt: the stand-in keeps the current
// user and an unread-message count, prints each call, and answers through the callbacks it is
// handed; a call that needs a user fails when nobody is logged in.
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using com.ss.union.game.sdk.customerSystem;
using com.ss.union.game.sdk.feedback;
using com.unity3d.player;
using UnityEngine;

namespace com.ss.union.game.sdk.account
{
    public class LGSDKAccount
    {
        private static readonly AccountService accountService = new AccountService();
        private static readonly FeedbackService feedbackService = new FeedbackService();
        private static readonly CustomerSystemService customerSystemService = new CustomerSystemService();

        public static AccountService getAccountService()
        {
            return accountService;
        }

        public static FeedbackService getFeedbackService()
        {
            return feedbackService;
        }

        public static CustomerSystemService getCustomerSystemService()
        {
            return customerSystemService;
        }
    }

    public class User
    {
        private readonly string userId;
        private readonly string token = Guid.NewGuid().ToString("N");
        private readonly bool visitor;
        private string nickName;

        public User(string userId, bool visitor, string nickName)
        {
            this.userId = userId;
            this.visitor = visitor;
            this.nickName = nickName;
        }

        public string getUserId() => userId;

        public string getToken() => token;

        public string getNickName() => nickName;

        public bool isVisitor() => visitor;

        internal void SetNickName(string value) => nickName = value;

        public override string ToString()
        {
            return "User(" + userId + ", " + nickName + (visitor ? ", visitor)" : ")");
        }
    }

    public class LoginResult
    {
        private readonly int code;
        private readonly string msg;

        public LoginResult(int code, string msg)
        {
            this.code = code;
            this.msg = msg;
        }

        public int getCode() => code;

        public string getMsg() => msg;
    }

    public class AccountService
    {
        // The login-type codes that the global login callback carries: which call logged in.
        public const int LoginTypeNormal = 1;
        public const int LoginTypeSwitchAccount = 2;
        public const int LoginTypeVisitorBind = 3;

        public const int ErrorNotLoggedIn = -1001;
        public const int ErrorNotVisitor = -1002;
        public const int ErrorNotBound = -1003;

        private static readonly Random random = new Random();
        private AndroidJavaProxy loginCallback;
        private AndroidJavaProxy loginBoxPopCallback;

        internal static User Current { get; private set; }

        private static string NewUserId()
        {
            return random.Next(10_000_000, 100_000_000).ToString();
        }

        public void setGlobalLoginCallback(AndroidJavaProxy callback)
        {
            SdkLog.Print("AccountService.setGlobalLoginCallback", callback);
            loginCallback = callback;
        }

        public void registerLoginBoxPopCallBack(AndroidJavaProxy callback)
        {
            SdkLog.Print("AccountService.registerLoginBoxPopCallBack", callback);
            loginBoxPopCallback = callback;
        }

        /// <summary>
        /// Pops the login box, then logs a visitor in, or the user already logged in.
        /// </summary>
        public void loginNormal(UnityPlayerActivity activity)
        {
            SdkLog.Print("AccountService.loginNormal", activity);
            loginBoxPopCallback?.Invoke("onPreparePop");
            if (Current == null)
            {
                var id = NewUserId();
                Current = new User(id, true, "visitor_" + id);
            }

            loginCallback?.Invoke("onSuccess", Current, LoginTypeNormal);
        }

        public void switchAccount(UnityPlayerActivity activity)
        {
            SdkLog.Print("AccountService.switchAccount", activity);
            var id = NewUserId();
            Current = new User(id, false, "player_" + id);
            loginCallback?.Invoke("onSuccess", Current, LoginTypeSwitchAccount);
        }

        public void visitorBindAccount(UnityPlayerActivity activity)
        {
            SdkLog.Print("AccountService.visitorBindAccount", activity);
            if (Current == null || !Current.isVisitor())
            {
                loginCallback?.Invoke("onFail", Current == null
                    ? new LoginResult(ErrorNotLoggedIn, "not logged in")
                    : new LoginResult(ErrorNotVisitor, "not a visitor"), LoginTypeVisitorBind);
                return;
            }

            Current = new User(Current.getUserId(), false, Current.getNickName());
            loginCallback?.Invoke("onSuccess", Current, LoginTypeVisitorBind);
        }

        public bool isVisitor()
        {
            SdkLog.Print("AccountService.isVisitor");
            return Current != null && Current.isVisitor();
        }

        /// <summary>
        /// Answers onFail(code, message) when nobody is logged in; else runs onSuccess.
        /// </summary>
        private static void WithUser(AndroidJavaProxy callback, Action onSuccess)
        {
            if (Current == null)
            {
                callback.Invoke("onFail", ErrorNotLoggedIn, "not logged in");
                return;
            }

            onSuccess();
        }

        public void queryAccountInfo(AndroidJavaProxy callback)
        {
            SdkLog.Print("AccountService.queryAccountInfo", callback);
            WithUser(callback, () => callback.Invoke("onQuerySuccess", JsonSerializer.Serialize(
                new Dictionary<string, object>
                {
                    ["user_id"] = Current.getUserId(), ["nick_name"] = Current.getNickName(),
                    ["is_visitor"] = Current.isVisitor()
                })));
        }

        /// <summary>
        /// The SDK's nickname dialog: with no one to type here, it gives the user a new nickname.
        /// </summary>
        public void updateNickName(AndroidJavaProxy callback)
        {
            SdkLog.Print("AccountService.updateNickName", callback);
            WithUser(callback, () =>
            {
                Current.SetNickName("player_" + NewUserId());
                callback.Invoke("onSuccess", Current.getNickName());
            });
        }

        public void closeAccount(AndroidJavaProxy callback)
        {
            SdkLog.Print("AccountService.closeAccount", callback);
            WithUser(callback, () =>
            {
                var userId = Current.getUserId();
                Current = null;
                callback.Invoke("onSuccess", "account " + userId + " closed");
            });
        }

        public void unBind(AndroidJavaProxy callback)
        {
            SdkLog.Print("AccountService.unBind", callback);
            WithUser(callback, () =>
            {
                if (Current.isVisitor())
                {
                    callback.Invoke("onFail", ErrorNotBound, "no account bound");
                    return;
                }

                Current = new User(Current.getUserId(), true, Current.getNickName());
                callback.Invoke("onUnbindSuccess", Current);
            });
        }
    }
}

namespace com.ss.union.game.sdk.feedback
{
    /// <summary>
    /// The feedback page opens for a logged-in user and, with no one to write here, closes unsent.
    /// </summary>
    public class FeedbackService
    {
        public void openUserFeedback(UnityPlayerActivity activity, AndroidJavaProxy callback)
        {
            SdkLog.Print("FeedbackService.openUserFeedback", activity, callback);
            if (account.AccountService.Current == null)
            {
                callback.Invoke("onOpenFail", account.AccountService.ErrorNotLoggedIn, "not logged in");
                return;
            }

            callback.Invoke("onOpenSuccess");
            callback.Invoke("onClose", false);
        }
    }
}

namespace com.ss.union.game.sdk.customerSystem
{
    /// <summary>
    /// Support for a logged-in user. Replies from the support desk add to UnreadMessageCount;
    /// opening the support page reads them. Polling reports the count from a timer thread.
    /// </summary>
    public class CustomerSystemService
    {
        public static int UnreadMessageCount;

        private long pollingIntervalSecond = 10;
        private Timer pollingTimer;

        public void openCustomerSystem(UnityPlayerActivity activity, AndroidJavaProxy callback)
        {
            SdkLog.Print("CustomerSystemService.openCustomerSystem", activity, callback);
            if (account.AccountService.Current == null)
            {
                callback.Invoke("onFail", account.AccountService.ErrorNotLoggedIn, "not logged in");
                return;
            }

            UnreadMessageCount = 0;
            callback.Invoke("onSuc");
        }

        public void findUnReadMessageCount(AndroidJavaProxy callback)
        {
            SdkLog.Print("CustomerSystemService.findUnReadMessageCount", callback);
            ReportUnread(callback);
        }

        private static void ReportUnread(AndroidJavaProxy callback)
        {
            if (account.AccountService.Current == null)
            {
                callback.Invoke("onFail", account.AccountService.ErrorNotLoggedIn, "not logged in");
                return;
            }

            callback.Invoke("onUnreadMessageResult", UnreadMessageCount);
        }

        public void startPollingUnreadMessageCount(AndroidJavaProxy callback)
        {
            SdkLog.Print("CustomerSystemService.startPollingUnreadMessageCount", callback);
            pollingTimer?.Dispose();
            var period = TimeSpan.FromSeconds(pollingIntervalSecond);
            pollingTimer = new Timer(_ => ReportUnread(callback), null, period, period);
        }

        public void stopPolling()
        {
            SdkLog.Print("CustomerSystemService.stopPolling");
            pollingTimer?.Dispose();
            pollingTimer = null;
        }

        public void setPollingUnreadMessageIntervalSecond(long intervalSecond)
        {
            SdkLog.Print("CustomerSystemService.setPollingUnreadMessageIntervalSecond", intervalSecond);
            pollingIntervalSecond = intervalSecond;
        }
    }
}
