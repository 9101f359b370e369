/*
 * Opens the Android SDK's user feedback screen and relays its open, open-failure and close events
 * to static handlers on the Unity thread. The open request runs on the activity's UI thread. The
 * Java side reports back through an AndroidJavaProxy whose method names must match the Java
 * callback interface.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidFeedback : LGAbsFeedback
    {
        /// <summary>
        /// Fetched once per instance from the SDK account class when the field initializer runs.
        /// </summary>
        private AndroidJavaObject FeedbackService =
            LGAndroidAccountObjectFactory.LG_SDK_Account.CallStatic<AndroidJavaObject>("getFeedbackService");

        public override void OpenUserFeedback()
        {
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                try
                {
                    // An error while opening reaches OnOpenFail with code -1 and its message.
                    FeedbackService.Call("openUserFeedback", LGAndroidCoreObjectFactory.GetActivity(),
                        new AndroidFeedbackCallback());
                }
                catch (Exception e)
                {
                    UnityDispatcher.PostTask(() => { OnOpenFail?.Invoke(-1, e.Message); });
                }
            });
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }


        private class AndroidFeedbackCallback : AndroidJavaProxy
        {
            public AndroidFeedbackCallback() : base("com.ss.union.game.sdk.feedback.callback.LGUserFeedbackCallback")
            {
            }

            public void onOpenFail(int code, string msg)
            {
                if (OnOpenFail != null)
                {
                    UnityDispatcher.PostTask(() =>
                    {
                        OnOpenFail(code, msg);
                    });
                }
            }

            public void onOpenSuccess()
            {
                if (OnOpenSuccess != null)
                {
                    UnityDispatcher.PostTask(() =>
                    {
                        OnOpenSuccess();
                    });
                }
            }

            /// <summary>
            /// Passes the SDK's close flag through unchanged. The handler is checked on the Java
            /// thread and called on the Unity thread.
            /// </summary>
            public void onClose(bool feedbackSuccess)
            {
                if (OnClose != null)
                {
                    UnityDispatcher.PostTask(() =>
                    {
                        OnClose(feedbackSuccess);
                    });
                }
            }
        }

        public override void Dispose()
        {
            // 如果平台没有需要释放的资源，您可以略过该方法
        }
    }
}
