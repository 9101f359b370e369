using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// Platform contract for starting the SDK; exactly one of the callbacks reports the outcome.
    /// </summary>
    public abstract class LGAbsCoreInit
    {
        public abstract void Init(Action<LGInitSuccessInfo> successCallback, Action<int, string> failCallBack);
    }

    /// <summary>
    /// The ids the SDK reports once it has started.
    /// </summary>
    public class LGInitSuccessInfo
    {
        public string DeviceID { get; set; }
        public string InstallID { get; set; }
        public string SsID { get; set; }
        public string UserUniqueID { get; set; }
    }
}
