/*
 * Implements the analytics contract on Android by calling static Java methods through Unity's JNI
 * wrappers. Flush, user ID, header info and listener registration are wrapped in runnables queued
 * on the activity's UI thread, and the first three catch and drop any exception there. Getters,
 * the header field setters and OnEventV3 call Java synchronously on the caller's thread. The
 * activity, the core class and the header helper come from LGAndroidCoreObjectFactory. Remote
 * config results return through an AndroidJavaProxy that hands them to UnityDispatcher.PostTask.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidAppLog : LGAbsApplog
    {
        /// <summary>
        /// Builds a fresh class handle on every call, so each method works with its own wrapper
        /// rather than a shared one.
        /// </summary>
        private static AndroidJavaClass GetLogManager()
        {
            return new AndroidJavaClass("com.fenvadex.applog.AppLog");
        }

        public override void Android_Flush()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }

            // The runnable captures logManager and runs later on the UI thread. Any exception from
            // the Java call is dropped there, so a failed flush is not reported to the caller.
            AndroidJavaRunnable flushRunnable = () =>
            {
                try
                {
                    logManager.CallStatic("flush");
                }
                catch
                {
                }
            };
            // When called off the UI thread, runOnUiThread posts the runnable, so Android_Flush
            // can return before the flush has run.
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", flushRunnable);
        }

        public override void Android_registerAbConfigGetListener(Action<bool, string> callBack)
        {
            // The proxy is created inside the runnable, on the UI thread. Unlike the other
            // runnables, this one has no try/catch.
            AndroidJavaRunnable runnable = () =>
            {
                var callBackGetListener = new AbTestConfigCallBack(callBack);
                LGAndroidCoreObjectFactory.LGSDKCore.CallStatic("registerAbConfigGetListener", callBackGetListener);
            };
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }

        public override void SetUserUniqueID(string id)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return;
            }

            AndroidJavaRunnable runnable = () =>
            {
                try
                {
                    logManager.CallStatic("setUserUniqueID", id);
                }
                catch
                {
                }
            };
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }

        public override void SetHeaderInfo(Dictionary<string, object> custom)
        {
            var logManager = GetLogManager();
            // A null dictionary makes the call do nothing.
            if (logManager == null || custom == null)
            {
                return;
            }

            var map = new AndroidJavaObject("java.util.HashMap");

            // Each value is turned into text with ToString before it goes into the Java map, so 5
            // arrives as "5" and true as "True".
            foreach (var keyValuePair in custom)
            {
                // put returns the key's previous value, read as String and discarded. Keys cannot
                // repeat because they come from a dictionary.
                map.Call<String>("put", keyValuePair.Key, keyValuePair.Value.ToString());
            }


            // The map is built on the calling thread, captured by the closure, and handed to the
            // native setter later on the UI thread.
            AndroidJavaRunnable runnable = () =>
            {
                try
                {
                    logManager.CallStatic("setHeaderInfo", map);
                }
                catch
                {
                }
            };
            LGAndroidCoreObjectFactory.GetActivity().Call("runOnUiThread", runnable);
        }

        public override string GetAbConfig(string key, string defaultValue)
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }

            // Runs synchronously. A null native result becomes an empty string rather than
            // defaultValue.
            return logManager.CallStatic<string>("getAbConfig", key, defaultValue) ?? string.Empty;
        }

        public override void OnEventV3(string label, string paramJson)
        {
            // Uses a different Java class from GetLogManager and calls onEventV3 on the object
            // returned by its getInstance. With no try/catch, a Java exception reaches the caller
            // as an AndroidJavaException.
            var appLogManager = new AndroidJavaClass("com.ss.union.game.sdk.core.applog.AppLogManager");
            appLogManager.CallStatic<AndroidJavaObject>("getInstance").Call("onEventV3", label, paramJson);
        }

        /// <summary>
        /// The identifier getters share one pattern: a synchronous static call whose string result
        /// is returned as is, without the empty-string substitution GetAbConfig applies.
        /// </summary>
        public override string GetDid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }

            return logManager.CallStatic<string>("getDid");
        }

        public override string GetUdid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }

            return logManager.CallStatic<string>("getUdid");
        }

        public override string GetIid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }

            return logManager.CallStatic<string>("getIid");
        }

        public override string GetSsid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }

            return logManager.CallStatic<string>("getSsid");
        }

        public override string GetUserUniqueID()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }

            return logManager.CallStatic<string>("getUserUniqueID");
        }

        public override string GetClientUdid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }

            return logManager.CallStatic<string>("getClientUdid");
        }

        public override string GetOpenUdid()
        {
            var logManager = GetLogManager();
            if (logManager == null)
            {
                return string.Empty;
            }

            return logManager.CallStatic<string>("getOpenUdid");
        }

        /// <summary>
        /// The header field setters go through the shared header helper class held by the factory.
        /// They run synchronously on the calling thread with no exception handling.
        /// </summary>
        public override void SetCommonHeader(string key, string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setCommonHeader", key, value);
        }

        public override void RemoveCommonHeader(string key)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("removeCommonHeader", key);
        }

        public override void SetChannel(string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setChannel", value);
        }

        public override void SetZoneID(string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setZoneID", value);
        }

        public override void SetServerID(string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setServerID", value);
        }

        public override void SetSdkOpenId(string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setSdkOpenId", value);
        }

        public override void SetUserType(string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setUserType", value);
        }

        public override void SetRoleID(string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setRoleID", value);
        }

        public override void SetUserLevel(string value)
        {
            LGAndroidCoreObjectFactory.LGLogHeaderManager.CallStatic("setUserLevel", value);
        }

        /// <summary>
        /// Holds no native handles of its own, so there is nothing to release.
        /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// AndroidJavaProxy implements the Java interface named in the factory and dispatches Java
        /// calls to the C# method with the matching name. onRemoteAbConfigGet must therefore keep
        /// that exact name and parameter list.
        /// </summary>
        private sealed class AbTestConfigCallBack : AndroidJavaProxy
        {
            readonly Action<bool, string> _abTestConfigCallBack;

            public AbTestConfigCallBack(Action<bool, string> abTestConfigCallBack) : base(
                LGAndroidCoreObjectFactory.Interface_AbTest_Config_Callback)
            {
                _abTestConfigCallBack = abTestConfigCallBack;
            }

            public void onRemoteAbConfigGet(bool changed, String abConfig)
            {
                // The result is handed to UnityDispatcher.PostTask rather than invoked directly. A
                // null callback makes the posted task do nothing.
                UnityDispatcher.PostTask(() => { _abTestConfigCallBack?.Invoke(changed, abConfig); });
            }
        }
    }
}
