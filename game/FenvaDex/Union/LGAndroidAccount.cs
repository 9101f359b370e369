/*
 * Bridges the game's account features to an Android SDK account service reached through JNI. Each
 * action builds a Java runnable and posts it to the activity's UI thread, where the service method
 * is called. Results come back on a Java thread through AndroidJavaProxy callback objects, which
 * forward them to the Unity thread with UnityDispatcher.PostTask before any C# handler runs. Login
 * results go to static global handlers, which only arrive once Init has registered the callbacks.
 * Query, nickname, close and unbind requests each carry their own handler pair. Exceptions thrown
 * while starting a login reach the global fail handler with code -1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidAccount : LGAbsAccount
    {
        /// <summary>
        /// Fetched once per instance from a static method of the SDK account class when the field
        /// initializer runs, so constructing this class needs the Java SDK to be loadable. Every
        /// request below goes through this one service object.
        /// </summary>
        private AndroidJavaObject AccountService =
            LGAndroidAccountObjectFactory.LG_SDK_Account.CallStatic<AndroidJavaObject>("getAccountService");

        /// <summary>
        /// Call this before any login request. The registration itself runs later on the Android UI
        /// thread, so it has not finished when Init returns.
        /// </summary>
        public void Init()
        {
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                // A failed registration is logged; login results cannot arrive without it.
                try
                {
                    AccountService.Call("setGlobalLoginCallback", new GlobalLoginCallback());
                    AccountService.Call("registerLoginBoxPopCallBack", new GlobalLoginBoxPopCallBack());
                }
                catch (Exception e)
                {
                    Debug.Log("register login callbacks failed: " + e);
                }
            });
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }

        /// <summary>
        /// Implements the SDK's global login callback interface. The Java side calls onSuccess and
        /// onFail by name, so these method names and parameter lists must match that interface.
        /// </summary>
        private class GlobalLoginCallback : AndroidJavaProxy
        {
            public GlobalLoginCallback() : base("com.ss.union.game.sdk.account.callback.LGGlobalLoginCallback")
            {
            }

            /// <summary>
            /// Runs on the Java callback thread and only checks the handler there. The Java user is
            /// converted to LGUser and the login type to LGLoginMode inside the posted task, on the
            /// Unity thread.
            /// </summary>
            public void onSuccess(AndroidJavaObject user, int apiLoginType)
            {
                if (GlobalLoginSuccessCallback != null)
                {
                    UnityDispatcher.PostTask(() =>
                    {
                        LGUser lgUser = LGAndroidAccountUtil.ParseAndroidObj(user);
                        LGLoginMode loginMode = LGAndroidAccountUtil.ParseLoginMode(apiLoginType);
                        GlobalLoginSuccessCallback(lgUser, loginMode);
                    });
                }
            }

            /// <summary>
            /// Code and message are read from the Java result object inside the posted task, so
            /// that object stays referenced until the Unity thread runs it.
            /// </summary>
            public void onFail(AndroidJavaObject result, int apiLoginType)
            {
                if (GlobalLoginFailCallback != null)
                {
                    UnityDispatcher.PostTask(() =>
                    {
                        int code = result.Call<int>("getCode");
                        string message = result.Call<string>("getMsg");
                        LGLoginMode loginMode = LGAndroidAccountUtil.ParseLoginMode(apiLoginType);
                        GlobalLoginFailCallback(code, message, loginMode);
                    });
                }
            }
        }

        /// <summary>
        /// Receives the SDK notice that a login box is about to show. It carries no data and only
        /// raises the global pop handler on the Unity thread.
        /// </summary>
        private class GlobalLoginBoxPopCallBack : AndroidJavaProxy
        {
            public GlobalLoginBoxPopCallBack() : base("com.ss.union.game.sdk.account.callback.ILoginBoxPopCallBack")
            {
            }

            public void onPreparePop()
            {
                if (GlobalLoginBoxPopCallback != null)
                {
                    UnityDispatcher.PostTask(() =>
                    {
                        GlobalLoginBoxPopCallback();
                    });
                }
            }
        }

        /// <summary>
        /// Starts the SDK's normal login with the current activity, and the result arrives later
        /// through GlobalLoginCallback. If the call itself throws, the fail handler receives (-1,
        /// exception message, NormalLogin).
        /// </summary>
        public override void NormalLogin()
        {
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                try
                {
                    AccountService.Call("loginNormal", LGAndroidCoreObjectFactory.GetActivity());
                }
                catch (Exception e)
                {
                    UnityDispatcher.PostTask(() =>
                    {
                        GlobalLoginFailCallback?.Invoke(-1, e.Message, LGLoginMode.NormalLogin);
                    });
                }
            });
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }

        /// <summary>
        /// Follows the same flow as NormalLogin but calls switchAccount. A thrown exception reports
        /// SwitchAccount as the mode, so the handler can tell which request failed.
        /// </summary>
        public override void SwitchAccount()
        {
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                try
                {
                    AccountService.Call("switchAccount", LGAndroidCoreObjectFactory.GetActivity());
                }
                catch (Exception e)
                {
                    UnityDispatcher.PostTask(() =>
                    {
                        GlobalLoginFailCallback?.Invoke(-1, e.Message, LGLoginMode.SwitchAccount);
                    });
                }
            });
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }

        /// <summary>
        /// Follows the same flow to bind a visitor account. A thrown exception reports
        /// VisitorBindAccount as the mode.
        /// </summary>
        public override void VisitorBindAccount()
        {
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                try
                {
                    AccountService.Call("visitorBindAccount", LGAndroidCoreObjectFactory.GetActivity());
                }
                catch (Exception e)
                {
                    UnityDispatcher.PostTask(() =>
                    {
                        GlobalLoginFailCallback?.Invoke(-1, e.Message, LGLoginMode.VisitorBindAccount);
                    });
                }
            });
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }

        /// <summary>
        /// Posts any action to the Android UI thread and is used by the per-call requests below.
        /// Unlike the login methods, it does not catch exceptions, so a throwing action does not
        /// reach that request's onFail.
        /// </summary>
        private void RunOnAndroidUiThread(Action ac)
        {
            AndroidJavaRunnable runnable = new AndroidJavaRunnable(() =>
            {
                ac?.Invoke();
            });
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }

        /// <summary>
        /// Calls the Java service directly on the calling thread, not the UI thread, and returns
        /// the visitor flag synchronously.
        /// </summary>
        public override bool IsVisitor()
        {
            return AccountService.Call<bool>("isVisitor");
        }
        
        /// <summary>
        /// Each call creates a new proxy that holds only this call's handlers, so overlapping
        /// queries keep their own onSuccess and onFail.
        /// </summary>
        public override void QueryAccountInfo(Action<Dictionary<string, object>> onSuccess, Action<int, string> onFail)
        {
            RunOnAndroidUiThread(() =>
            {
                AccountService.Call("queryAccountInfo", new QueryAccountInfoCallBack(onSuccess, onFail));
            });
        }

        /// <summary>
        /// Either handler may be null, because each is null-checked when its result is delivered.
        /// </summary>
        private class QueryAccountInfoCallBack : AndroidJavaProxy
        {
            private Action<Dictionary<string, object>> _onSuccess;
            private Action<int, string> _onFail;

            public QueryAccountInfoCallBack(Action<Dictionary<string, object>> onSuccess, Action<int, string> onFail) :
                base("com.ss.union.game.sdk.account.callback.IQueryAccountInfoCallback")
            {
                this._onSuccess = onSuccess;
                this._onFail = onFail;
            }

            /// <summary>
            /// Parses the JSON on the Unity thread. If the text is not a JSON object, the as cast
            /// yields null and onSuccess receives null.
            /// </summary>
            public void onQuerySuccess(string json)
            {
                UnityDispatcher.PostTask(() =>
                {
                    Dictionary<string, object> map = Json.Deserialize(json) as Dictionary<string, object>;
                    _onSuccess?.Invoke(map);
                });
            }

            public void onFail(int code, string message)
            {
                UnityDispatcher.PostTask(() =>
                {
                    _onFail?.Invoke(code, message);
                });
            }
        }

        /// <summary>
        /// Asks the SDK to update the nickname. The new nickname string comes back through
        /// onSuccess on the Unity thread.
        /// </summary>
        public override void UpdateNickname(Action<string> onSuccess, Action<int, string> onFail)
        {
            RunOnAndroidUiThread(() =>
            {
                AccountService.Call("updateNickName", new UpdateNicknameCallBack(onSuccess, onFail));
            });
        }

        private class UpdateNicknameCallBack : AndroidJavaProxy
        {
            private Action<string> _onSuccess;
            private Action<int, string> _onFail;

            public UpdateNicknameCallBack(Action<string> onSuccess, Action<int, string> onFail) : base("com.ss.union.game.sdk.account.callback.INickNameUpdate")
            {
                this._onSuccess = onSuccess;
                this._onFail = onFail;
            }

            public void onSuccess(string nickName)
            {
                UnityDispatcher.PostTask(() =>
                {
                    _onSuccess?.Invoke(nickName);
                });
            }

            public void onFail(int code, string message)
            {
                UnityDispatcher.PostTask(() =>
                {
                    _onFail?.Invoke(code, message);
                });
            }
        }

        /// <summary>
        /// Requests account closure. On success the SDK's message string is passed to onSuccess,
        /// and both outcomes reach the Unity thread through UnityDispatcher.
        /// </summary>
        public override void CloseAccount(Action<string> onSuccess, Action<int, string> onFail)
        {
            RunOnAndroidUiThread(() =>
            {
                AccountService.Call("closeAccount", new CloseAccountCallBack(onSuccess, onFail));
            });
        }

        private class CloseAccountCallBack : AndroidJavaProxy
        {
            private Action<string> _onSuccess;
            private Action<int, string> _onFail;

            public CloseAccountCallBack(Action<string> onSuccess, Action<int, string> onFail) : base("com.ss.union.game.sdk.account.callback.ICloseAccountCallback")
            {
                this._onSuccess = onSuccess;
                this._onFail = onFail;
            }

            public void onSuccess(string message)
            {
                UnityDispatcher.PostTask(() =>
                {
                    _onSuccess?.Invoke(message);
                });
            }

            public void onFail(int code, string message)
            {
                UnityDispatcher.PostTask(() =>
                {
                    _onFail?.Invoke(code, message);
                });
            }
        }

        /// <summary>
        /// Unbinds the account. On success the returned Java user is converted to LGUser on the
        /// Unity thread, as in the global login success path.
        /// </summary>
        public override void UnBind(Action<LGUser> onSuccess, Action<int, string> onFail)
        {
            RunOnAndroidUiThread(() =>
            {
                AccountService.Call("unBind", new UnbindCallBack(onSuccess, onFail));
            });
        }

        private class UnbindCallBack : AndroidJavaProxy
        {
            private Action<LGUser> _onSuccess;
            private Action<int, string> _onFail;

            public UnbindCallBack(Action<LGUser> onSuccess, Action<int, string> onFail) : base("com.ss.union.game.sdk.account.callback.IUnbindAccountCallback")
            {
                this._onSuccess = onSuccess;
                this._onFail = onFail;
            }

            public void onUnbindSuccess(AndroidJavaObject user)
            {
                UnityDispatcher.PostTask(() =>
                {
                    LGUser lgUser = LGAndroidAccountUtil.ParseAndroidObj(user);
                    _onSuccess?.Invoke(lgUser);
                });
            }

            public void onFail(int code, string message)
            {
                UnityDispatcher.PostTask(() =>
                {
                    _onFail?.Invoke(code, message);
                });
            }
        }


        public override void Dispose()
        {
            // 如果平台没有需要释放的资源，您可以略过该方法
        }
    }
}
