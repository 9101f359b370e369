// Stand-in for the game SDK's Java core (init, AB config listener, debug service), its app-log
// classes (header helper, event manager, AppLog ids and headers) and GameReportHelper. A service
// of this kind is not rebuilt: the stand-in prints each call and keeps what later calls read back.
using System;
using System.Collections.Generic;
using System.Text.Json;
using com.ss.union.game.sdk;
using com.unity3d.player;
using UnityEngine;

namespace com.ss.union.game.sdk.core
{
    /// <summary>
    /// Serves the SDK calls by printing each one through SdkLog and keeping, in static fields and
    /// dictionaries, what later calls read back. Init checks a one-shot exception message first and
    /// then a one-shot failure code, clearing each after use; only when both are unset does it call
    /// onInitSuccess. On success it passes the ids from AppLog.MakeIds, which keeps ids once made
    /// for the rest of the process, so the user unique id passed is null unless setUserUniqueID ran
    /// earlier, and every id getter returns null before the first init. An AB config listener is
    /// answered at once with whether AbConfig holds any entry and its JSON. Header setters
    /// overwrite by key.
    /// </summary>
    public class LGSDKCore
    {
        /// <summary>
        /// A code other than 0 makes the next init fail with it, as on a device with no network.
        /// </summary>
        public static int InitFailCode;

        /// <summary>
        /// A message set here makes the next init throw it, as a Java exception from init would.
        /// </summary>
        public static string InitError;

        private static readonly LGDebugService debugService = new LGDebugService();

        /// <summary>
        /// Makes the device's ids on the first init and reports them with the user unique id.
        /// </summary>
        public static void init(UnityPlayerActivity activity, AndroidJavaProxy callback)
        {
            SdkLog.Print("LGSDKCore.init", activity, callback);
            if (InitError != null)
            {
                string message = InitError;
                InitError = null;
                throw new InvalidOperationException(message);
            }

            if (InitFailCode != 0)
            {
                int code = InitFailCode;
                InitFailCode = 0;
                callback.Invoke("onInitFailed", code, "init failed with code " + code);
                return;
            }

            callback.Invoke("onInitSuccess", com.fenvadex.applog.AppLog.MakeIds());
        }

        public static void registerAbConfigGetListener(AndroidJavaProxy listener)
        {
            SdkLog.Print("LGSDKCore.registerAbConfigGetListener", listener);
            var config = com.fenvadex.applog.AppLog.AbConfig;
            listener.Invoke("onRemoteAbConfigGet", config.Count > 0, JsonSerializer.Serialize(config));
        }

        public static LGDebugService getDebugService()
        {
            return debugService;
        }
    }

    public class LGDebugService
    {
        public const string SdkVersion = "1.0.0-standin";

        public void showSdkVersion()
        {
            SdkLog.Print("LGDebugService.showSdkVersion");
            Console.WriteLine("[SDK] version " + SdkVersion);
        }

        public string getSdkVersion()
        {
            SdkLog.Print("LGDebugService.getSdkVersion");
            return SdkVersion;
        }

        public void playBackgroundMusic()
        {
            SdkLog.Print("LGDebugService.playBackgroundMusic");
        }

        public void stopBackgroundMusic()
        {
            SdkLog.Print("LGDebugService.stopBackgroundMusic");
        }
    }
}

namespace com.ss.union.game.sdk.core.applog
{
    public class AppLogManager
    {
        private static readonly AppLogManager instance = new AppLogManager();

        public static AppLogManager getInstance()
        {
            return instance;
        }

        public void onEventV3(string label, string paramJson)
        {
            SdkLog.Print("AppLogManager.onEventV3", label, paramJson);
        }
    }
}

namespace com.ss.union.game.sdk.core.applog.header
{
    /// <summary>
    /// Keeps the common headers that every later event would carry.
    /// </summary>
    public class AppLogHeaderHelper
    {
        public static readonly Dictionary<string, string> Headers = new Dictionary<string, string>();

        private static void Set(string call, string key, string value)
        {
            SdkLog.Print("AppLogHeaderHelper." + call, value);
            Headers[key] = value;
        }

        public static void setCommonHeader(string key, string value)
        {
            SdkLog.Print("AppLogHeaderHelper.setCommonHeader", key, value);
            Headers[key] = value;
        }

        public static void removeCommonHeader(string key)
        {
            SdkLog.Print("AppLogHeaderHelper.removeCommonHeader", key);
            Headers.Remove(key);
        }

        public static void setChannel(string value) => Set("setChannel", "channel", value);

        public static void setZoneID(string value) => Set("setZoneID", "zone_id", value);

        public static void setServerID(string value) => Set("setServerID", "server_id", value);

        public static void setSdkOpenId(string value) => Set("setSdkOpenId", "sdk_open_id", value);

        public static void setUserType(string value) => Set("setUserType", "user_type", value);

        public static void setRoleID(string value) => Set("setRoleID", "role_id", value);

        public static void setUserLevel(string value) => Set("setUserLevel", "user_level", value);
    }
}

namespace com.fenvadex.applog
{
    /// <summary>
    /// The device's ids, made at init; the user unique id; the custom headers; and the AB config
    /// that the remote server hands out, here filled by whoever plays that server.
    /// </summary>
    public class AppLog
    {
        public static readonly Dictionary<string, string> AbConfig = new Dictionary<string, string>();
        public static readonly Dictionary<string, string> HeaderInfo = new Dictionary<string, string>();

        private static readonly Random random = new Random();
        private static string did, iid, ssid, udid, clientUdid, openUdid, userUniqueID;

        /// <summary>
        /// Makes the ids once and gives device id, install id, ssid and user unique id.
        /// </summary>
        internal static object[] MakeIds()
        {
            did ??= NewId();
            iid ??= NewId();
            ssid ??= Guid.NewGuid().ToString();
            udid ??= Guid.NewGuid().ToString("N");
            clientUdid ??= Guid.NewGuid().ToString();
            openUdid ??= Guid.NewGuid().ToString("N").Substring(0, 16);
            return new object[] { did, iid, ssid, userUniqueID };
        }

        private static string NewId()
        {
            return random.NextInt64(1_000_000_000_000, 10_000_000_000_000).ToString();
        }

        private static string Read(string getter, string value)
        {
            SdkLog.Print("AppLog." + getter);
            return value;
        }

        public static void flush()
        {
            SdkLog.Print("AppLog.flush");
        }

        public static void setUserUniqueID(string id)
        {
            SdkLog.Print("AppLog.setUserUniqueID", id);
            userUniqueID = id;
        }

        public static void setHeaderInfo(java.util.HashMap map)
        {
            SdkLog.Print("AppLog.setHeaderInfo", map);
            foreach (var pair in map)
            {
                HeaderInfo[pair.Key] = pair.Value;
            }
        }

        public static string getAbConfig(string key, string defaultValue)
        {
            SdkLog.Print("AppLog.getAbConfig", key, defaultValue);
            return AbConfig.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static string getDid() => Read("getDid", did);

        public static string getUdid() => Read("getUdid", udid);

        public static string getIid() => Read("getIid", iid);

        public static string getSsid() => Read("getSsid", ssid);

        public static string getUserUniqueID() => Read("getUserUniqueID", userUniqueID);

        public static string getClientUdid() => Read("getClientUdid", clientUdid);

        public static string getOpenUdid() => Read("getOpenUdid", openUdid);
    }
}

namespace com.fenvadex.applog.game
{
    public class GameReportHelper
    {
        public static void onEventRegister(string method, bool isSuccess) =>
            SdkLog.Print("GameReportHelper.onEventRegister", method, isSuccess);

        public static void onEventLogin(string method, bool isSuccess) =>
            SdkLog.Print("GameReportHelper.onEventLogin", method, isSuccess);

        public static void onEventPurchase(string contentType, string contentName, string contentId,
            int contentNumber, string paymentChannel, string currency, bool isSuccess, int currencyAmount) =>
            SdkLog.Print("GameReportHelper.onEventPurchase", contentType, contentName, contentId, contentNumber,
                paymentChannel, currency, isSuccess, currencyAmount);

        public static void onEventAccessAccount(string accountType, bool isSuccess) =>
            SdkLog.Print("GameReportHelper.onEventAccessAccount", accountType, isSuccess);

        public static void onEventQuest(string questId, string questType, string questName, int questNo,
            bool isSuccess, string description) =>
            SdkLog.Print("GameReportHelper.onEventQuest", questId, questType, questName, questNo, isSuccess,
                description);

        public static void onEventUpdateLevel(int level) =>
            SdkLog.Print("GameReportHelper.onEventUpdateLevel", level);

        public static void onEventCreateGameRole(string gameRoleId) =>
            SdkLog.Print("GameReportHelper.onEventCreateGameRole", gameRoleId);

        public static void onEventCheckOut(string contentType, string contentName, string contentId,
            int contentNumber, bool isVirtualCurrency, string virtualCurrency, string currency, bool isSuccess,
            int currencyAmount) =>
            SdkLog.Print("GameReportHelper.onEventCheckOut", contentType, contentName, contentId, contentNumber,
                isVirtualCurrency, virtualCurrency, currency, isSuccess, currencyAmount);

        public static void onEventAddToFavorite(string contentType, string contentName, string contentId,
            int contentNumber, bool isSuccess) =>
            SdkLog.Print("GameReportHelper.onEventAddToFavorite", contentType, contentName, contentId,
                contentNumber, isSuccess);

        public static void onEventAccessPaymentChannel(string paymentChannel, bool isSuccess) =>
            SdkLog.Print("GameReportHelper.onEventAccessPaymentChannel", paymentChannel, isSuccess);

        public static void onEventAddCart(string contentType, string contentName, string contentId,
            int contentNumber, bool isSuccess) =>
            SdkLog.Print("GameReportHelper.onEventAddCart", contentType, contentName, contentId, contentNumber,
                isSuccess);

        public static void onEventViewContent(string contentType, string contentName, string contentId) =>
            SdkLog.Print("GameReportHelper.onEventViewContent", contentType, contentName, contentId);
    }
}
