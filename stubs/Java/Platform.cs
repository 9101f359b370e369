// Stand-in for the Java classes of the Android platform that the game reaches: Unity's player
// activity, whose runOnUiThread runs the runnable at once, and java.util.HashMap.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();
    }

    public class UnityPlayerActivity
    {
        public void runOnUiThread(AndroidJavaRunnable runnable)
        {
            runnable();
        }

        public override string ToString()
        {
            return "activity";
        }
    }
}

namespace java.util
{
    public class HashMap : Dictionary<string, string>
    {
        /// <summary>
        /// Returns the value that the key held before, or null.
        /// </summary>
        public string put(string key, string value)
        {
            TryGetValue(key, out var previous);
            this[key] = value;
            return previous;
        }

        public override string ToString()
        {
            return "{" + string.Join(", ", this.Select(pair => pair.Key + "=" + pair.Value)) + "}";
        }
    }
}
