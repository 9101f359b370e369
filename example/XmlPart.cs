// The xml part: writes an Android resource file with XmlUtils as the game's build step would.
using System;
using System.IO;
using FenvaDex.Union;
using MonKey;

namespace Example
{
    public static class XmlPart
    {
        public static void Run(string file)
        {
            // The document is created for the file, and each insert below is given both the file
            // and this document.
            var document = XmlUtils.CreateConfigXml(file, "resources");
            XmlUtils.InsertKeyValue("debug_mode", true, file, document, "resources");
            XmlUtils.InsertKeyValue("app_name", "Point Game", file, document, "resources");
            XmlUtils.InsertKeyValue("max_life", 3, file, document, "resources");
            XmlUtils.InsertKeyValue("start_direction", DirectionAxis.LEFT, file, document, "resources");
            XmlUtils.InsertKeyValue("channels", new[] { "store", "", "web" }, file, document, "resources");
            // app_name is inserted a second time before the file is read back, so the printout
            // shows how a repeated key ends up.
            XmlUtils.InsertKeyValue("app_name", "Point Game 2", file, document, "resources");
            Console.WriteLine(File.ReadAllText(file));
        }
    }
}
