/*
 * Implements the debug hooks on Android. Each call fetches the SDK's debug service from
 * LGAndroidCoreObjectFactory and synchronously invokes the Java method with the matching name on
 * it, to show or return the SDK version or to start or stop background music.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidDebug : LGAbsDebug
    {
        public override void ShowSdkVersion()
        {
            LGAndroidCoreObjectFactory.GetDebugService().Call("showSdkVersion");
        }

        public override string GetSDKVersion()
        {
            return LGAndroidCoreObjectFactory.GetDebugService().Call<String>("getSdkVersion");
        }

        public override void PlayBackgroundMusic()
        {
            LGAndroidCoreObjectFactory.GetDebugService().Call("playBackgroundMusic");
        }

        public override void StopBackgroundMusic()
        {
            LGAndroidCoreObjectFactory.GetDebugService().Call("stopBackgroundMusic");
        }
    }
}
