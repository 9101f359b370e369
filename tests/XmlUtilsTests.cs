/*
 * Tests XmlUtils writing typed key-value entries into a config XML file with a named root. Each
 * test gets its own temp file, which Dispose deletes; xUnit creates a new instance per test. Entry
 * rereads the file, so assertions see what reached disk rather than the in-memory document.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FenvaDex.Union;
using MonKey;
using Xunit;

namespace Tests
{
    public class XmlUtilsTests : IDisposable
    {
        private readonly string file = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(file);
        }

        /// <summary>
        /// Returns the first child of the root whose name attribute matches, or null when none
        /// does.
        /// </summary>
        private XElement Entry(string name)
        {
            foreach (var element in XDocument.Load(file).Root.Elements())
            {
                if ((string)element.Attribute("name") == name)
                {
                    return element;
                }
            }

            return null;
        }

        [Fact]
        public void WritesEachSupportedTypeUnderItsTag()
        {
            var document = XmlUtils.CreateConfigXml(file, "resources");
            // The file exists right after creation with a UTF-8 declaration; a leading byte-order
            // mark is trimmed before the check.
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?>", File.ReadAllText(file).TrimStart('\uFEFF'));

            XmlUtils.InsertKeyValue("debug", true, file, document, "resources");
            XmlUtils.InsertKeyValue("name", "Point", file, document, "resources");
            XmlUtils.InsertKeyValue("lives", 3, file, document, "resources");
            // An enum goes under integer as its numeric value, 2 for Axis.Z; a string array
            // becomes item children.
            XmlUtils.InsertKeyValue("axis", Axis.Z, file, document, "resources");
            XmlUtils.InsertKeyValue("channels", new[] { "a", "b" }, file, document, "resources");

            Assert.Equal("resources", XDocument.Load(file).Root.Name.LocalName);
            Assert.Equal("<bool name=\"debug\">true</bool>", Entry("debug").ToString());
            Assert.Equal("<string name=\"name\">Point</string>", Entry("name").ToString());
            Assert.Equal("<integer name=\"lives\">3</integer>", Entry("lives").ToString());
            Assert.Equal("<integer name=\"axis\">2</integer>", Entry("axis").ToString());
            Assert.Equal(new[] { "a", "b" }, Array.ConvertAll(Entry("channels").Elements("item").ToArray(), e => e.Value));
        }

        [Fact]
        public void UpdatesAnExistingKeyInPlace()
        {
            var document = XmlUtils.CreateConfigXml(file, "resources");
            XmlUtils.InsertKeyValue("level", 1, file, document, "resources");
            XmlUtils.InsertKeyValue("tags", new[] { "old1", "old2" }, file, document, "resources");

            // Rewriting a key keeps its first tag, so integer now holds "high". The array's items
            // are replaced, empty and null items are dropped, and no new entry is added.
            XmlUtils.InsertKeyValue("level", "high", file, document, "resources");
            XmlUtils.InsertKeyValue("tags", new[] { "new", "", null }, file, document, "resources");

            Assert.Equal("<integer name=\"level\">high</integer>", Entry("level").ToString());
            Assert.Equal(new[] { "new" }, Array.ConvertAll(Entry("tags").Elements("item").ToArray(), e => e.Value));
            Assert.Equal(2, XDocument.Load(file).Root.Elements().Count());
        }

        [Fact]
        public void IgnoresEmptyKeyNullValueAndEmptyArray()
        {
            var document = XmlUtils.CreateConfigXml(file, "resources");
            XmlUtils.InsertKeyValue("tags", new[] { "kept" }, file, document, "resources");
            var before = File.ReadAllBytes(file);

            // An empty key, a null value and an empty array each leave the file unchanged byte for
            // byte, the existing tags entry included.
            XmlUtils.InsertKeyValue("", "value", file, document, "resources");
            XmlUtils.InsertKeyValue("name", null, file, document, "resources");
            XmlUtils.InsertKeyValue("tags", new string[0], file, document, "resources");

            Assert.Equal(before, File.ReadAllBytes(file));
        }

        [Fact]
        public void RejectsAnUnsupportedTypeWithoutWriting()
        {
            var document = XmlUtils.CreateConfigXml(file, "resources");
            var before = File.ReadAllBytes(file);

            // A double is not a supported type: the call throws ArgumentException and the file
            // stays unchanged.
            Assert.Throws<ArgumentException>(() => XmlUtils.InsertKeyValue("speed", 1.5, file, document, "resources"));
            Assert.Equal(before, File.ReadAllBytes(file));
        }
    }
}
