using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Holds the JNI handle of the SDK class that hands out the account, feedback and customer
    /// support services.
    /// </summary>
    public static class LGAndroidAccountObjectFactory
    {
        public readonly static AndroidJavaClass LG_SDK_Account =
            new AndroidJavaClass("com.ss.union.game.sdk.account.LGSDKAccount");
    }
}
