/*
 * Reads a site-information XML document and returns the URL and CGI text of its FTP site.
 * SetFTPInfo uses them to override the upload host and CGI format.
 */
using System;
using System.Xml;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// XML操作で使用するツールクラス。
    /// </summary>
    class XmlTool
    {
        /// <summary>
        /// サイト情報を取得する
        /// </summary>
        public static bool GetSiteInfo(string xmlFilePath, ref string url, ref string cgi)
        {
            if (String.IsNullOrEmpty(xmlFilePath))
            {
                return false;
            }

            // Both outputs are cleared before parsing, so they are null when the call returns
            // false early or on an XML error.
            url = null;
            cgi = null;

            try
            {
                // XMLファイルを読み込む        
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(xmlFilePath);
    
                // サイト情報を検索する
                XmlNodeList siteList = document.SelectNodes("/SiteInformation/Site");
                
                // When several FTP sites exist, a later non-empty URL or CGI overwrites an earlier
                // one.
                foreach (XmlNode site in siteList)
                {
                    var protocol = string.Empty;
                    if (site.Attributes != null)
                    {
                        protocol = site.Attributes["Protocol"] != null ? site.Attributes["Protocol"].Value : string.Empty;

                        // FTPサイトではない場合
                        if (protocol != "FTP")
                        {
                            continue;
                        }

                        for (int i = 0; i < site.ChildNodes.Count; i++)
                        {
                            XmlNode child = site.ChildNodes[i];

                            switch (child.Name)
                            {
                                case "URL":
                                    if (String.IsNullOrEmpty(child.InnerText))
                                    {
                                        // Inside the switch, continue moves on to the next child
                                        // and skips the empty value.
                                        continue;
                                    }
    
                                    url = child.InnerText;
                                    break;
                                    
                                case "CGI":
                                    if (String.IsNullOrEmpty(child.InnerText))
                                    {
                                        continue;
                                    }

                                    cgi = child.InnerText;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (XmlException)
            {
                // Only malformed XML is turned into false. Other exceptions from Load, such as a
                // missing file, pass to the caller.
                return false;
            }

            // URL、CGIが正しく設定されている場合のみ処理に進む
            if (!String.IsNullOrEmpty(url) && !String.IsNullOrEmpty(cgi))
            {
                return true;
            }

            return false;
        }    
    }
}
