/*
 * Loads an XML resource file from the executable's folder and passes selected nodes to a caller's
 * callback. The constructor picks a language and loads the document, either into a static cache
 * shared by instances or into a private copy. ReadData and ReadTitle then walk from a root element
 * named appName, through each Translation element whose language attribute matches, to the child
 * named key and then its child named entry. ReadData calls the callback on each child of that
 * entry, and ReadTitle calls it on the entry node itself. Static helpers turn x/y attributes or
 * "x,y" text into Points.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Drawing;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    public class BaseMyXMLDocumentRead
    {
        public delegate void XMLReadCallBackFunc(XmlNode data);

        /// <summary>
        /// Private, so code outside this class has to use the loading constructor.
        /// </summary>
        BaseMyXMLDocumentRead()
        { }
        public BaseMyXMLDocumentRead(string key, string fileName, string appName, bool mode)
        {
            m_Key = key;
            m_FileName = fileName;
            m_AppName = appName;
            // Loading happens inside the constructor, so a missing or malformed file makes
            // construction throw from XmlDocument.Load.
            Load(mode);
        }

        private void Load(bool mode)
        {
            string lang = string.Empty;

            // The culture test only seeds the fallback, and a stored Language registry value takes
            // precedence over it.
            if(System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ja")
            {
                lang = "Japanese";
            }
            else
            {
                lang = "English";
            }
            // The result is later compared with each Translation element's language attribute by
            // exact, case-sensitive string equality.
            m_Language = (string)RegistryMgr.GetValue(@"\Settings\View", "Language", lang);

            // With mode set, the document is parsed once per file and shared through static fields by
            // instances; without it, each instance parses its own copy and the shared cache is
            // dropped, so the next cached load reparses.
            if (mode)
            {
                // The cache is rebuilt when nothing is cached or the path differs. For example, if
                // A.xml was cached and this instance wants B.xml, a fresh document is created and
                // m_Flag is cleared so B.xml is loaded.
                if (m_XmlDoc == null || m_XmlPath != XMLFullPath)
                {
                    m_Flag = false;
                    m_XmlDoc = new XmlDocument();
                    // With no resolver, external resources such as DTDs referenced by the file are
                    // not fetched during Load.
                    m_XmlDoc.XmlResolver = null;
                }
                if (m_Flag == false)
                {
                    // If Load throws, m_Flag stays false, so the next cached load tries the file
                    // again.
                    m_XmlDoc.Load(XMLFullPath);
                    m_XmlPath = XMLFullPath;
                    m_Flag = true;
                }
                // In cached mode every instance's root points into the same shared DOM.
                m_RootXmlNode = m_XmlDoc.DocumentElement;
            }
            else
            {
                XmlDocument namedNode = new XmlDocument();
                namedNode.XmlResolver = null;
                namedNode.Load(XMLFullPath);
                m_RootXmlNode = namedNode.DocumentElement;
                // Instances that already hold a root from the old cached document keep using it.
                m_XmlDoc = null;
                m_Flag = false;
            }
        }

        public void ReadData(string entry, XMLReadCallBackFunc func)
        {
            ReadKernel(entry, func, new XMLReadCallBackFunc(this.ReadDataMain));
        }

        /// <summary>
        /// The node must be an XmlElement, because ConvertToPoint casts it; its x/y attributes
        /// become the location and its inner text becomes the text.
        /// </summary>
        public static PointAndString GetPointAndString(XmlNode reader)
        {
            PointAndString data = new PointAndString();
            data.Location = ConvertToPoint(reader);
            data.Text = reader.InnerText;
            return data;
        }

        /// <summary>
        /// Recomputed on every access from the folder of the running assembly's module, joined with
        /// the stored file name.
        /// </summary>
        public string XMLFullPath
        {
            get
            {
                string path = Path.GetDirectoryName(
                    Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                return Path.Combine(path , m_FileName);
            }
        }

        /// <summary>
        /// Both branches end with m_CallBackFunc set to func alone, or to null when func is null,
        /// so a callback from an earlier call never fires again.
        /// </summary>
        void InitEx(string entry, XMLReadCallBackFunc func)
        {
            m_Entry = entry;
            if (m_CallBackFunc == null)
            {
                if(func != null)
                {
                    m_CallBackFunc += func;
                }
            }
            else
            {
                m_CallBackFunc = null;
                if (func != null)
                {
                    m_CallBackFunc += func;
                }
            }
        }

        void ReadKernel(string entry, XMLReadCallBackFunc func, XMLReadCallBackFunc func2)
        {
            InitEx(entry, func);
            // If the root name differs from appName, no callback runs and nothing signals the
            // mismatch.
            if (m_RootXmlNode != null && m_RootXmlNode.Name == m_AppName)
            {
                foreach (XmlNode node in m_RootXmlNode.ChildNodes)
                {
                    if (node.Name == "Translation")
                    {
                        if (m_Language == ((XmlElement)node).GetAttribute("language"))
                        {
                            if (func2 != null)
                            {
                                func2.Invoke(node);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs once for each matching Translation node. Duplicate key or entry elements are each
        /// visited, so they produce repeated callbacks.
        /// </summary>
        void ReadDataMain(XmlNode input)
        {
            foreach (XmlNode node in input)
            {
                if (node.Name == m_Key)
                {
                    foreach (XmlNode node2 in node.ChildNodes)
                    {
                        if (node2.Name == m_Entry)
                        {
                            foreach (XmlNode node3 in node2.ChildNodes)
                            {
                                // ChildNodes also contains comment and text nodes, so the callback
                                // can receive non-element nodes.
                                if (m_CallBackFunc != null)
                                {
                                    m_CallBackFunc.Invoke(node3);
                                }
                            }
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Uses the fixed entry name "Title" and hands the Title element itself to the callback,
        /// not its children.
        /// </summary>
        public void ReadTitle(XMLReadCallBackFunc func)
        {
            ReadKernel("Title", func, new XMLReadCallBackFunc(this.ReadTitleMain));
        }

        void ReadTitleMain(XmlNode input)
        {
            foreach (XmlNode node in input)
            {
                if (node.Name == m_Key)
                {
                    foreach (XmlNode node2 in node.ChildNodes)
                    {
                        if (node2.Name == m_Entry)
                        {
                            if (m_CallBackFunc != null)
                            {
                                m_CallBackFunc.Invoke(node2);
                            }
                        }
                    }
                }
            }
        }
 
        string m_Key = string.Empty;
        string m_Entry = string.Empty;
        XmlNode m_RootXmlNode;
        XMLReadCallBackFunc m_CallBackFunc;
        string m_Language = "English";

        /// <summary>
        /// Static, so a single cached document is shared by all instances whatever their key or
        /// appName.
        /// </summary>
        static XmlDocument m_XmlDoc;
        /// <summary>
        /// Set to true only after a Load of m_XmlPath has completed.
        /// </summary>
        static bool m_Flag;
        static string m_XmlPath;
        string m_FileName = string.Empty;
        string m_AppName = string.Empty;

        public static Point ConvertToPoint(XmlNode reader)
        {
            string x = ((XmlElement)reader).GetAttribute("x");
            string y = ((XmlElement)reader).GetAttribute("y");
            return ConvertToPoint(x, y);
        }

        /// <summary>
        /// Returns (128,128) when either string is empty or fails to parse. For example, x="10"
        /// with y="" gives (128,128), x="a" throws FormatException inside the try and also gives
        /// (128,128), and "12","34" gives (12,34).
        /// </summary>
        static Point ConvertToPoint(string strX, string strY)
        {
            Point p = new Point(128, 128);
            try
            {
                if (string.IsNullOrEmpty(strX) == false && string.IsNullOrEmpty(strY) == false)
                {
                    p = new Point(int.Parse(strX), int.Parse(strY));
                }
            }
            catch
            {
            }
            return p;
        }

        /// <summary>
        /// The text "12,34" splits into "12" and "34" and gives (12,34). Text with no comma leaves
        /// strP with one element, so strP[1] throws here, outside ConvertToPoint's try.
        /// </summary>
        public static Point ConvertToPointEx(XmlNode reader)
        {
            string[] strP;
            char[] p = { ',' };
            strP = reader.InnerText.Split(p);
            return ConvertToPoint(strP[0], strP[1]);
        }

        /// <summary>
        /// Plain holder whose text starts empty and whose location starts at (0,0).
        /// </summary>
        public class PointAndString
        {
            string m_String = string.Empty;
            Point m_Point = new Point(0, 0);

            public string Text
            {
                get { return m_String; }
                set { m_String = value; }
            }

            public Point Location
            {
                get { return m_Point; }
                set { m_Point = value; }
            }
        }
    }
}
