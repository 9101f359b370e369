/*
 * Starts the native SDK on Android. Init queues a runnable on the activity's UI thread, and the
 * runnable passes the activity and a Java callback proxy to the core class's init method. The
 * proxy receives success or failure from Java and hands the matching C# callback to
 * UnityDispatcher.PostTask, packing the four success identifiers into an LGInitSuccessInfo. Either
 * callback may be null, in which case that outcome is ignored.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidCoreInit : LGAbsCoreInit
    {
        public override void Init(Action<LGInitSuccessInfo> successCallback, Action<int, string> failCallBack)
        {
            AndroidJavaRunnable initRunnable = () =>
            {
                // An exception while starting is reported through the fail callback with code -1
                // and its message.
                try
                {
                    SDKInitCallback initCallback = new SDKInitCallback(successCallback, failCallBack);
                    LGAndroidCoreObjectFactory.LGSDKCore.CallStatic("init", LGAndroidCoreObjectFactory.GetActivity(),
                        initCallback);
                }
                catch (Exception e)
                {
                    if (failCallBack != null)
                    {
                        UnityDispatcher.PostTask(() => { failCallBack.Invoke(-1, e.Message); });
                    }
                }
            };
            // When called off the UI thread, Init returns before the native init runs, so
            // completion is known only through the callbacks.
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", initRunnable);
        }

        private sealed class SDKInitCallback : AndroidJavaProxy
        {
            readonly Action<LGInitSuccessInfo> _initCallback;
            readonly Action<int, string> _initFailCallback;

            public SDKInitCallback(Action<LGInitSuccessInfo> initSuccessCallback, Action<int, string> initFailCallback)
                : base(LGAndroidCoreObjectFactory.Interface_Init_Success_Callback)
            {
                _initCallback = initSuccessCallback;
                _initFailCallback = initFailCallback;
            }

            /// <summary>
            /// Java calls this by name. The parameters map in order: deviceID to DeviceID,
            /// installID to InstallID, ssID to SsID, and uuID to UserUniqueID.
            /// </summary>
            public void onInitSuccess(string deviceID, string installID, string ssID, string uuID)
            {
                if (_initCallback != null)
                {
                    var successInfo = new LGInitSuccessInfo()
                    {
                        DeviceID = deviceID, InstallID = installID, SsID = ssID, UserUniqueID = uuID
                    };
                    UnityDispatcher.PostTask(() => { _initCallback.Invoke(successInfo); });
                }
            }

            /// <summary>
            /// Java calls this by name, so the name and the (int, String) parameter list must stay
            /// as they are.
            /// </summary>
            public void onInitFailed(int errCode, String errMessage)
            {
                if (_initFailCallback != null)
                {
                    UnityDispatcher.PostTask(() => { _initFailCallback.Invoke(errCode, errMessage); });
                }
            }
        }
    }
}
