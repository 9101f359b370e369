// The program's start. It plays Unity's part for one part of the game: it creates the game's
// classes, calls them as the engine and the game's scripts would, ticks the frame loop, and prints
// what came back.
using System;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string part = args.Length > 0 ? args[0] : "";
            switch (part)
            {
                case "sdk":
                    SdkPart.Run();
                    return 0;
                case "game":
                    GamePart.Run();
                    return 0;
                case "xml" when args.Length > 1:
                    XmlPart.Run(args[1]);
                    return 0;
                case "ilruntime":
                    ILRuntimePart.Run();
                    return 0;
                default:
                    Console.Error.WriteLine("usage: dotnet run --project example -- <sdk | game | xml <file> | ilruntime>");
                    return 2;
            }
        }
    }
}
