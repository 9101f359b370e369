/*
 * Gives game code one access point for analytics through the Singleton base. The constructor
 * installs LGAndroidAppLog, with no platform check, and every method forwards to it. Each
 * forwarder except Android_registerAbConfigGetListener first checks that the implementation field
 * is set and throws NotImplementedException otherwise. Return values and threading are those of
 * the installed implementation, so on Android some setters are queued to the UI thread and return
 * at once.
 */
using System;
using System.Collections.Generic;

namespace FenvaDex.Union
{
    public class LGAppLogService : Singleton<LGAppLogService>
    {
        /// <summary>
        /// Assigned only in the constructor and never reassigned in this class, so every call uses
        /// the same implementation for the lifetime of the instance.
        /// </summary>
        private LGAbsApplog _lgAbsApplog;

        public LGAppLogService()
        {
            // This is the only place the implementation is chosen. LGEditorAppLog would instead
            // turn every call into a no-op or an empty result.
            _lgAbsApplog = new LGAndroidAppLog();
        }

        /// <summary>
        /// On Android the flush is queued to the UI thread, so this can return before it runs.
        /// </summary>
        public void Android_Flush()
        {
            if (_lgAbsApplog != null)
            {
                _lgAbsApplog.Android_Flush();
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void Android_registerAbConfigGetListener(Action<bool, string> abTestConfigCallBack)
        {
            _lgAbsApplog.Android_registerAbConfigGetListener(abTestConfigCallBack);
        }

        public void SetUserUniqueID(string id)
        {
            if (_lgAbsApplog != null)
            {
                _lgAbsApplog.SetUserUniqueID(id);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void SetHeaderInfo(Dictionary<string, object> custom)
        {
            if (_lgAbsApplog != null)
            {
                _lgAbsApplog.SetHeaderInfo(custom);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// On Android, a native null comes back as an empty string, not as defaultValue.
        /// </summary>
        public string GetAbConfig(string key, string defaultValue)
        {
            if (_lgAbsApplog != null)
            {
                return _lgAbsApplog.GetAbConfig(key, defaultValue);
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// paramJson is passed on as text without parsing, so it must already be JSON the native
        /// side accepts.
        /// </summary>
        public void OnEventV3(string label, string paramJson)
        {
            if (_lgAbsApplog != null)
            {
                _lgAbsApplog.OnEventV3(label, paramJson);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Identifier results are not cached here. Each call goes to the implementation, which on
        /// Android is a synchronous JNI call.
        /// </summary>
        public string GetDid()
        {
            if (_lgAbsApplog != null)
            {
                return _lgAbsApplog.GetDid();
            }

            throw new NotImplementedException();
        }

        public string GetUdid()
        {
            if (_lgAbsApplog != null)
            {
                return _lgAbsApplog.GetUdid();
            }

            throw new NotImplementedException();
        }

        public string GetIid()
        {
            if (_lgAbsApplog != null)
            {
                return _lgAbsApplog.GetIid();
            }

            throw new NotImplementedException();
        }

        public string GetSsid()
        {
            if (_lgAbsApplog != null)
            {
                return _lgAbsApplog.GetSsid();
            }

            throw new NotImplementedException();
        }

        public string GetUserUniqueID()
        {
            if (_lgAbsApplog != null)
            {
                return _lgAbsApplog.GetUserUniqueID();
            }

            throw new NotImplementedException();
        }

        public string GetClientUdid()
        {
            if (_lgAbsApplog != null)
            {
                return _lgAbsApplog.GetClientUdid();
            }

            throw new NotImplementedException();
        }

        public string GetOpenUdid()
        {
            if (_lgAbsApplog != null)
            {
                return _lgAbsApplog.GetOpenUdid();
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// On Android the header field setters are synchronous, unlike SetHeaderInfo, which is
        /// queued to the UI thread.
        /// </summary>
        public void SetCommonHeader(string key, string value)
        {
            if (_lgAbsApplog != null)
            {
                _lgAbsApplog.SetCommonHeader(key, value);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void RemoveCommonHeader(string key)
        {
            if (_lgAbsApplog != null)
            {
                _lgAbsApplog.RemoveCommonHeader(key);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void SetChannel(string value)
        {
            if (_lgAbsApplog != null)
            {
                _lgAbsApplog.SetChannel(value);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void SetZoneID(string value)
        {
            if (_lgAbsApplog != null)
            {
                _lgAbsApplog.SetZoneID(value);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void SetServerID(string value)
        {
            if (_lgAbsApplog != null)
            {
                _lgAbsApplog.SetServerID(value);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void SetSdkOpenId(string value)
        {
            if (_lgAbsApplog != null)
            {
                _lgAbsApplog.SetSdkOpenId(value);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void SetUserType(string value)
        {
            if (_lgAbsApplog != null)
            {
                _lgAbsApplog.SetUserType(value);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void SetRoleID(string value)
        {
            if (_lgAbsApplog != null)
            {
                _lgAbsApplog.SetRoleID(value);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void SetUserLevel(string value)
        {
            if (_lgAbsApplog != null)
            {
                _lgAbsApplog.SetUserLevel(value);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// On Android the implementation's Dispose does nothing, and the field is not cleared, so
        /// the service stays usable afterwards.
        /// </summary>
        public void Dispose()
        {
            if (_lgAbsApplog != null)
            {
                _lgAbsApplog.Dispose();
            }
            else
            {
                throw new NotImplementedException();
            }
        }
    }
}
