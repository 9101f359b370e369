namespace FenvaDex.Union
{
    /// <summary>
    /// Platform contract for the SDK's debug service.
    /// </summary>
    public abstract class LGAbsDebug
    {
        public abstract void ShowSdkVersion();
        public abstract string GetSDKVersion();
        public abstract void PlayBackgroundMusic();
        public abstract void StopBackgroundMusic();
    }
}
