// Part of the stand-in for the game SDK's Java side: every call that reaches it prints one line,
// so a run shows what reached the SDK.
using System;
using System.Linq;
using UnityEngine;

namespace com.ss.union.game.sdk
{
    internal static class SdkLog
    {
        public static void Print(string call, params object[] args)
        {
            Console.WriteLine("[SDK] " + call + "(" + string.Join(", ", args.Select(Format)) + ")");
        }

        private static string Format(object arg)
        {
            switch (arg)
            {
                case null:
                    return "null";
                case bool value:
                    return value ? "true" : "false";
                case AndroidJavaProxy proxy:
                    return proxy.javaInterface.Substring(proxy.javaInterface.LastIndexOf('.') + 1);
                default:
                    return arg.ToString();
            }
        }
    }
}
