/*
 * Builds and edits XML files whose entries are typed, named values. CreateConfigXml writes a new
 * file with a declaration and a root element that declares the tools prefix. InsertKeyValue
 * reloads a file into a given document, updates or appends one named entry under a root node
 * chosen by XPath, and writes the whole document back. Element tags follow the value type (bool,
 * string, integer or string-array), and text follows ValueToString. Every write goes through
 * XmlWriteToFile, which replaces the file's contents with indented UTF-8.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace FenvaDex.Union
{
    public static class XmlUtils
    {
        /// <summary>
        /// rootElement becomes the root tag name and must be a valid XML name, or CreateElement
        /// throws. The file is written before the document is returned.
        /// </summary>
        public static XmlDocument CreateConfigXml(string filePath, string rootElement)
        {
            var xDoc = new XmlDocument();
            var xmlDeclaration = xDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xDoc.AppendChild(xmlDeclaration);
            var xmlElement = xDoc.CreateElement(rootElement);
            // Setting an attribute named xmlns:tools declares the tools prefix on the root, so
            // entries can later use tools: attributes.
            xmlElement.SetAttribute("xmlns:tools", "http://schemas.android.com/tools");
            xDoc.AppendChild(xmlElement);
            XmlWriteToFile(xDoc, filePath);
            return xDoc;
        }

        /// <summary>
        /// 插入键值示例
        /// 插入键值对,支持String, Int, Enum, Bool 类型
        /// 枚举类型先转换为Int类型,Bool类型先转换为小写字符串
        /// XML格式参考: <string name="test">true</string>, <string name="test">1</string>, <bool name="test">false</bool>
        /// </summary>
        public static void InsertKeyValue(string k, object v, string filePath, XmlDocument xmlDocument, string rootNode)
        {
            // Empty keys and null values leave the file untouched, and so does an empty string
            // array, checked next.
            if (string.IsNullOrEmpty(k) || v == null)
            {
                return;
            }

            if (v is string[] values && values.Length == 0)
            {
                return;
            }

            //ignore annotation
            var xrs = new XmlReaderSettings();
            // Whitespace and comments are dropped on load so the root's child list holds only
            // elements. The foreach below casts each child to XmlElement and throws
            // InvalidCastException on any other node type, such as text directly under the root.
            xrs.IgnoreWhitespace = true;
            xrs.IgnoreComments = true;

            //create reader
            using var xr = XmlReader.Create(filePath, xrs);

            //load
            xmlDocument.Load(xr);

            // Load has replaced whatever the passed document held with the file's contents, so
            // unsaved edits to it are lost. rootNode is an XPath expression, so "resources"
            // selects a top-level resources element. If nothing matches, nothing is inserted, but
            // the file is still rewritten.
            var xmlNode = xmlDocument.SelectSingleNode(rootNode);

            if (xmlNode != null)
            {
                var xmlList = xmlNode.ChildNodes;

                var isFoundKeyValue = false;
                foreach (XmlElement element in xmlList) //遍历xmlList
                {
                    // Only the first element whose name attribute equals k is updated. Later
                    // duplicates stay as they are.
                    if (element.GetAttribute("name") == k) //匹配是否已经存在k
                    {
                        if (v is string[] insertValueList)
                        {
                            // RemoveAll drops attributes as well as children, which is why name is
                            // set again right after.
                            element.RemoveAll(); //先清除原来的字段
                            element.SetAttribute("name", k);
                            InsertStringArrayValue(xmlDocument, element, insertValueList);
                        }
                        else
                        {
                            // The existing tag is kept, so replacing the value of a string element
                            // named "a" with 3 yields a string element with text "3", not an
                            // integer element.
                            element.InnerText = ValueToString(v);
                        }

                        isFoundKeyValue = true;
                        break; //匹配到则替换,就跳出循环
                    }
                }

                if (!isFoundKeyValue)
                {
                    // Unsupported value types such as long or float throw ArgumentException here,
                    // after the file was loaded but before anything is written.
                    var xmlElement = GetXmlElementByValueType(xmlDocument, v);

                    if (v is string[] insertValueList)
                    {
                        xmlElement.RemoveAll();
                        xmlElement.SetAttribute("name", k);
                        InsertStringArrayValue(xmlDocument, xmlElement, insertValueList);
                    }
                    else
                    {
                        xmlElement.SetAttribute("name", k);
                        xmlElement.InnerText = ValueToString(v);
                    }

                    // New entries are appended after all existing children of the root node.
                    xmlNode.AppendChild(xmlElement);
                }
            }

            // The reader is closed before the write, so the file is no longer held open for
            // reading when WriteAllBytes overwrites it.
            xr.Close();

            XmlWriteToFile(xmlDocument, filePath);
        }

        /// <summary>
        /// 插入字符串数组
        /// </summary>
        private static void InsertStringArrayValue(XmlDocument xmlDocument, XmlElement xmlElement,
            string[] insertValue)
        {
            if (insertValue == null || insertValue.Length == 0)
            {
                return;
            }

            // Null or empty strings are skipped, so { "a", "", "b" } yields two item elements. An
            // array of only empty strings leaves the string-array with just its name attribute.
            foreach (var t in insertValue) //遍历字符串数组添加值
            {
                var itemElement = xmlDocument.CreateElement("item");
                if (string.IsNullOrEmpty(t)) //有效性检查
                {
                    continue;
                }

                itemElement.InnerText = t;
                xmlElement.AppendChild(itemElement);
            }
        }

        /// <summary>
        /// 根据值类型颁发获得XML元素
        /// </summary>
        private static XmlElement GetXmlElementByValueType(XmlDocument xml, object v)
        {
            XmlElement xmlElement;
            // Enum values share the integer tag because ValueToString writes their numeric value.
            if (v is bool)
            {
                xmlElement = xml.CreateElement("bool");
            }
            else if (v is string)
            {
                xmlElement = xml.CreateElement("string");
            }
            else if (v is int)
            {
                xmlElement = xml.CreateElement("integer");
            }
            else if (v is Enum)
            {
                xmlElement = xml.CreateElement("integer");
            }
            else if (v is string[])
            {
                xmlElement = xml.CreateElement("string-array");
            }
            else
            {
                throw new ArgumentException("please add filed type support...");
            }

            return xmlElement;
        }

        /// <summary>
        /// 将XMLDocument写入文件
        /// </summary>
        private static void XmlWriteToFile(XmlDocument xmlDocument, string filePath)
        {
            // The document is rendered into memory first and then written to the file in one call,
            // replacing its whole contents.
            var memoryStream = new MemoryStream();
            var xmlWriter = new XmlTextWriter(memoryStream, Encoding.UTF8)
            {
                Indentation = 4,
                Formatting = Formatting.Indented
            };
            xmlDocument.WriteContentTo(xmlWriter);
            // Closing the writer flushes its buffer into the stream. ToArray still works on a
            // closed MemoryStream, so the bytes can be read afterwards.
            xmlWriter.Close();

            File.WriteAllBytes(filePath, memoryStream.ToArray());
            memoryStream.Dispose();
        }

        private static string ValueToString(object v)
        {
            if (v is Enum)
            {
                // Unboxing to int requires the enum's underlying type to be int. An enum backed by
                // byte or long throws InvalidCastException here.
                return ((int) v).ToString();
            }
            if (v is bool)
            {
                // bool.ToString gives "True" or "False", which is lowered to "true" or "false".
                return v.ToString().ToLower();
            }
            return v.ToString();
        }
    }
}
