/*
 * Wraps an Android SDK customer service module: opening its screen, reading the unread message
 * count once or by polling, and controlling that polling. Each request is posted to the activity's
 * UI thread. Results come back through AndroidJavaProxy objects, which call static handlers on the
 * Unity thread via UnityDispatcher.PostTask. Opening and counting report thrown exceptions as
 * failures with code -1, while stopping and changing the poll interval ignore them.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidCustomerSystem : LGAbsCustomerSystem
    {
        /// <summary>
        /// Obtained once per instance when the field initializer runs, from the same SDK account
        /// class that the account wrapper uses.
        /// </summary>
        private AndroidJavaObject CustomerSystemService =
            LGAndroidAccountObjectFactory.LG_SDK_Account.CallStatic<AndroidJavaObject>("getCustomerSystemService");

        public override void OpenCustomerSystem()
        {
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                try
                {
                    // An error while opening reaches OnOpenFail with code -1 and its message.
                    CustomerSystemService.Call("openCustomerSystem", LGAndroidCoreObjectFactory.GetActivity(),
                        new AndroidOpenCustomerSystemCallback());
                }
                catch (Exception e)
                {
                    UnityDispatcher.PostTask(() => { OnOpenFail?.Invoke(-1, e.Message); });
                }
            });
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }

        /// <summary>
        /// The Java side looks up onSuc and onFail by name, so renaming either one stops delivery
        /// of that result.
        /// </summary>
        private class AndroidOpenCustomerSystemCallback : AndroidJavaProxy
        {
            public AndroidOpenCustomerSystemCallback() : base(
                "com.ss.union.game.sdk.customerSystem.callback.OpenCustomerSystemCallback")
            {
            }

            private void onSuc()
            {
                if (OnOpenSuccess != null)
                {
                    UnityDispatcher.PostTask(() =>
                    {
                        OnOpenSuccess();
                    });
                }
            }

            private void onFail(int code, string msg)
            {
                if (OnOpenFail != null)
                {
                    UnityDispatcher.PostTask(() =>
                    {
                        OnOpenFail(code, msg);
                    });
                }
            }
        }

        /// <summary>
        /// Asks once for the unread count. The count arrives later through OnFindUnReadSuccess, and
        /// a thrown exception becomes OnFindUnReadFail(-1, message).
        /// </summary>
        public override void FindUnReadMessageCount()
        {
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                try
                {
                    CustomerSystemService.Call("findUnReadMessageCount", new AndroidFindUnreadMsgCountCallback());
                }
                catch (Exception e)
                {
                    UnityDispatcher.PostTask(() => { OnFindUnReadFail?.Invoke(-1, e.Message); });
                }
            });
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }

        /// <summary>
        /// Shared by the one-shot query and by polling, so each polled count reaches the same
        /// OnFindUnReadSuccess handler as a single query.
        /// </summary>
        private class AndroidFindUnreadMsgCountCallback : AndroidJavaProxy
        {
            public AndroidFindUnreadMsgCountCallback() : base(
                "com.ss.union.game.sdk.customerSystem.callback.FindUnReadMessageCountCallback")
            {
            }

            public void onUnreadMessageResult(int unReadMessageCount)
            {
                if (OnFindUnReadSuccess != null)
                {
                    UnityDispatcher.PostTask(() =>
                    {
                        OnFindUnReadSuccess(unReadMessageCount);
                    });
                }
            }

            public void onFail(int code, string msg)
            {
                if (OnFindUnReadFail != null)
                {
                    UnityDispatcher.PostTask(() =>
                    {
                        OnFindUnReadFail(code, msg);
                    });
                }
            }
        }

        /// <summary>
        /// Starts polling on the SDK side with a new count callback, and each poll result is
        /// delivered like a one-shot result. An exception while starting goes to OnFindUnReadFail
        /// with code -1.
        /// </summary>
        public override void StartPollingUnreadMessageCount()
        {
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                try
                {
                    CustomerSystemService.Call("startPollingUnreadMessageCount",
                        new AndroidFindUnreadMsgCountCallback());
                }
                catch (Exception e)
                {
                    UnityDispatcher.PostTask(() => { OnFindUnReadFail?.Invoke(-1, e.Message); });
                }
            });
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }

        /// <summary>
        /// Any exception from stopping is swallowed, so the caller gets no signal of whether
        /// polling stopped.
        /// </summary>
        public override void StopPolling()
        {
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                try
                {
                    CustomerSystemService.Call("stopPolling");
                }
                catch
                {
                }
            });
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }

        /// <summary>
        /// The interval is passed to Java as a long number of seconds, for example 30 for one poll
        /// every half minute. Errors are swallowed as in StopPolling.
        /// </summary>
        public override void SetPollingUnreadMessageIntervalSecond(long intervalSecond)
        {
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                try
                {
                    CustomerSystemService.Call("setPollingUnreadMessageIntervalSecond", intervalSecond);
                }
                catch
                {
                }
            });
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }

        /// <summary>
        /// Releases nothing when disposed.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
