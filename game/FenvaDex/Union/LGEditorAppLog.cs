/*
 * Implements the analytics contract without any native calls. Every setter, event, flush and
 * listener registration does nothing, and every identifier getter returns an empty string.
 * GetAbConfig hands back the caller's defaultValue, so config lookups behave as if no remote value
 * existed. Registering a listener never invokes the callback, so code waiting on it gets no reply
 * here.
 */
using System;
using System.Collections.Generic;

namespace FenvaDex.Union
{
    public class LGEditorAppLog : LGAbsApplog
    {
        public override void Android_Flush()
        {
        }

        /// <summary>
        /// callBack is neither stored nor called.
        /// </summary>
        public override void Android_registerAbConfigGetListener(Action<bool, string> callBack)
        {
        }

        public override void SetUserUniqueID(string id)
        {
        }

        public override void SetHeaderInfo(Dictionary<string, object> custom)
        {
        }

        /// <summary>
        /// For example, GetAbConfig("k", "on") returns "on".
        /// </summary>
        public override string GetAbConfig(string key, string defaultValue)
        {
            return defaultValue;
        }

        public override void OnEventV3(string label, string paramJson)
        {
        }

        /// <summary>
        /// The identifier getters return string.Empty rather than null, so callers can use string
        /// methods on the result without a null check.
        /// </summary>
        public override string GetDid()
        {
            return string.Empty;
        }

        public override string GetUdid()
        {
            return string.Empty;
        }

        public override string GetIid()
        {
            return string.Empty;
        }

        public override string GetSsid()
        {
            return string.Empty;
        }

        public override string GetUserUniqueID()
        {
            return string.Empty;
        }

        public override string GetClientUdid()
        {
            return string.Empty;
        }

        public override string GetOpenUdid()
        {
            return string.Empty;
        }

        public override void SetCommonHeader(string key, string value)
        {
        }

        public override void RemoveCommonHeader(string key)
        {
        }

        public override void SetChannel(string value)
        {
        }

        public override void SetZoneID(string value)
        {
        }

        public override void SetServerID(string value)
        {
        }

        public override void SetSdkOpenId(string value)
        {
        }

        public override void SetUserType(string value)
        {
        }

        public override void SetRoleID(string value)
        {
        }

        public override void SetUserLevel(string value)
        {
        }

        public override void Dispose()
        {
        }
    }
}
