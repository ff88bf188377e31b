/*
 * Stores the user's menu list and an enable flag in MyMenuList.xml beside the executing module.
 * The file has a myMenu root holding a myMenuList element, whose items children carry each entry
 * in a remark attribute, and an enable element containing "true" or "false". Write replaces the
 * whole file. The EnableMyMenu setter therefore reads the current list first and writes it back
 * with the new flag.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    class MyMenuXML
    {
        private const string RootNodeTagName = "myMenu";
        private const string XMLItems = "items";
        private const string XMLAttribute = "remark";

        private const string XMLMyMenuList = "myMenuList";
        private const string XMLEnable = "enable";
        #region Read

        /// <summary>
        /// Returns true only when the file exists and its root is myMenu. A missing file, another
        /// root or any exception ends in the block after the catch and returns false. Entries are
        /// appended to listData, not replacing it; a null list is replaced with a new one, and
        /// enable is reset to false first.
        /// </summary>
        public static bool Read(string pathXML, ref List<string> listData, ref bool enable)
        {
            try
            {
                if (string.IsNullOrEmpty(pathXML)) { return false; }
                if (listData == null) { listData = new List<string>(); }
                enable = false;
                
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, external entities or DTDs referenced by the file are not
                // fetched.
                xmlDocument.XmlResolver = null;
                XmlNode rootNode;

                if (File.Exists(pathXML))
                {
                    xmlDocument.Load(pathXML);
                    rootNode = xmlDocument.DocumentElement;
                    if (rootNode.Name == RootNodeTagName)
                    {
                        // Other child elements are ignored. If a child appears twice, list entries
                        // accumulate and the last enable value wins.
                        foreach (XmlNode node in rootNode)
                        {
                            if (node.Name == XMLMyMenuList)
                            {
                                GetMyMenuList(node, ref listData);
                            }
                            if (node.Name == XMLEnable)
                            {
                                GetMyMenuEnable(node, ref enable);
                            }
                        }
                        return true;
                    }
                }
            }
            catch{}
            {
                return false;
            }
        }
            
        private static bool GetMyMenuList(XmlNode xmlNode, ref List<string> listData)
        {
            if (xmlNode != null && listData != null)
            {
                string text;
                foreach (XmlNode node in xmlNode)
                {
                    // Each child of myMenuList is treated as an element, and entries with an empty
                    // remark are skipped.
                    text = ((XmlElement)node).GetAttribute(XMLAttribute);
                        if (!string.IsNullOrEmpty(text))
                        {
                            listData.Add(text);
                        }
                }
                    return true;
            }
            return false;
        }

        private static bool GetMyMenuEnable(XmlNode xmlNode, ref bool enable)
        {
            if (xmlNode != null)
            {
                string text = xmlNode.InnerText;
                if (!string.IsNullOrEmpty(text))
                {
                    // The comparison is case-insensitive: "True" gives true, while "yes" or "1"
                    // give false.
                    text = text.ToLower();
                    enable = text == "true" ? true : false;
                }
                else
                {
                    enable = false;
                }
                return true;
            }
            return false;
        }

        #endregion

        #region Write

        public static bool Write(string pathXML, List<string> listData, bool enable)
        {
            // A null or empty path or a null list writes nothing and returns false.
            if (string.IsNullOrEmpty(pathXML) || listData == null) // 該当キー名が空かnull
            {
                return false;
            }

            XmlReaderSettings setting = new XmlReaderSettings();
            setting.ValidationType = ValidationType.None;   // ドキュメントの検証を行いません
            setting.IgnoreComments = true;     // コメントを無視します
            setting.IgnoreWhitespace = true;   // 空白を無視します
            XmlWriterSettings setting2 = new XmlWriterSettings();
            setting2.Indent = true; // インデントを適用するかどうか
            setting2.CloseOutput = true;    // 基になるストリームを閉じるかどうか

            using (XmlWriter writer = XmlWriter.Create(pathXML, setting2))
            {
                writer.WriteStartElement(RootNodeTagName);

                writer.WriteStartElement(XMLMyMenuList);
                for (int i = 0; i < listData.Count; i++)
                {
                    string text = listData[i];
                    // Null or empty entries are left out, so they do not survive a later Read.
                    if (!string.IsNullOrEmpty(text))
                    {
                        writer.WriteStartElement(XMLItems);
                        writer.WriteAttributeString(XMLAttribute, text);
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();

                writer.WriteStartElement(XMLEnable);
                // Written in lower case, which Read accepts.
                string text2 = enable ? "true" : "false";
                writer.WriteString(text2);
                writer.WriteEndElement();

                writer.Close();
            }
            return true;
        }
        #endregion

        #region プロパティ

        public static bool EnableMyMenu
        {
            get
            {
                List<string> list = new List<string>();
                bool enable = false;
                // A missing or unreadable file reads as disabled.
                if (Read(FullPath, ref list, ref enable))
                {
                    return enable;
                }
                return false;
            }
            set
            {
                List<string> list = new List<string>();
                bool enable = false;

                // 元の配列情報を保持しておく
                Read(FullPath, ref list, ref enable);

                Write(FullPath, list, value);
            }
        }

        public static string FullPath
        {
            get
            {
                string path = string.Empty;
                // The folder of the assembly's first module, which places the file next to the
                // program.
                path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

                string pathXml = Path.Combine(path, "MyMenuList.xml");
                return pathXml;
            }
        }
        #endregion

    }
}
