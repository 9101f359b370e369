/*
 * Holds the Java handles the Android wrappers share. Static initializers create the core SDK class
 * and the log header helper once. The class also holds the Java interface names the callback
 * proxies implement, and the current Unity activity, which is looked up on first request and then
 * cached. GetDebugService asks the core class for its debug service object on every call.
 */
using UnityEngine;


namespace FenvaDex.Union
{
    public static class LGAndroidCoreObjectFactory
    {
        public readonly static AndroidJavaClass LGSDKCore = new AndroidJavaClass("com.ss.union.game.sdk.core.LGSDKCore");

        public const string Interface_Init_Success_Callback =
            "com.ss.union.game.sdk.core.init.callback.LGSdkInitCallback";

        public readonly static AndroidJavaClass LGLogHeaderManager =
            new AndroidJavaClass("com.ss.union.game.sdk.core.applog.header.AppLogHeaderHelper");

        public const string Interface_AbTest_Config_Callback =
            "com.ss.union.game.sdk.core.applog.AppLogAbConfigGetListener";

        private static AndroidJavaObject activity;

        public static AndroidJavaObject GetDebugService()
        {
            return LGSDKCore.CallStatic<AndroidJavaObject>("getDebugService");
        }

        public static AndroidJavaObject GetActivity()
        {
            // The lookup runs only while the cache is empty, so every later call returns the same
            // activity object.
            if (activity == null)
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                Debug.Log("unityPlayer:" + unityPlayer);
                activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                Debug.Log("unityPlayer activity:" + activity);
            }

            return activity;
        }
    }
}
