using System;
using System.Xml;
using System.Xml.Xsl;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
  /// <summary>
  /// HTML 変換クラスの定義。
  /// </summary>
  internal class HtmlTransform
  {
    // ルート要素名
    private const string RootElementName = "log";

    /// <summary>
    /// HTML 変換メソッド。指定した XSL を使用して XML ファイルを HTML に変換する。
    /// </summary>
    /// <param name="pathXSLT">XSL によるスタイルシートファイルパス</param>
    /// <param name="pathLog">変換するログファイルパス</param>
    /// <param name="pathHTML">変換結果の HTML ファイルパス</param>
    /// <param name="logSetting">ログ変換設定</param>
    /// <returns>true で成功、false で失敗</returns>
    public static bool Transform(string pathXSLT, string pathLog, string pathHTML, LogSettings logSetting)
    {
      // The intermediate XML is always named LogWork.xml and placed beside the HTML output, so
      // each run overwrites the previous one in that folder.
      string pathXML = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(pathHTML), "LogWork.xml");      // XML 中間ファイル

      // The HTML step runs only when the filtered XML was written. Its own result is ignored, so
      // true here means only that the first stage succeeded.
      if (TransformLogToXML(pathXSLT, pathLog, pathXML, logSetting))
      {
        TransformXMLToHTML(pathXSLT, pathXML, pathHTML);
        return true;
      }
      else
        return false;
    }

    /// <summary>
    ///  LOG から HTML へ Transform 中間ファイルとして XML を出力する
    /// </summary>
    /// <param name="pathXSLT">XSL によるスタイルシートファイルパス</param>
    /// <param name="pathLog">変換するログファイルパス</param>
    /// <param name="pathXML">変換結果の XML ファイルパス</param>
    /// <param name="logSetting">ログ変換設定</param>
    private static bool TransformLogToXML(string pathXSLT, string pathLog, string pathXML, LogSettings logSetting)
    {
      // Missing inputs give false before any file is created, so no partial intermediate file is
      // left behind.
      if (!FileTools.IsFileExists(pathXSLT) || !FileTools.IsFileExists(pathLog))
        return false;
      if (string.IsNullOrEmpty(pathXML) || logSetting == null)
        return false;

      // Create Setting
      XmlReaderSettings logRS = new XmlReaderSettings();
      // With comments and whitespace skipped, the reader stops only on log entries and the closing
      // root tag, which the filter loop in WriteLoopTimeSpan depends on.
      logRS.ValidationType = ValidationType.None;
      logRS.IgnoreComments = true;
      logRS.IgnoreWhitespace = true;

      XmlWriterSettings writerSettings = new XmlWriterSettings();
      writerSettings.Indent = true;
      // With CloseOutput set, disposing the writer also closes the file stream it opened on
      // pathXML.
      writerSettings.CloseOutput = true;

      using (XmlWriter writer = XmlWriter.Create(pathXML, writerSettings))
      {
        // Only the file name goes into the stylesheet instruction, so the intermediate XML finds
        // the stylesheet only when the two share a folder.
        string pathStyleSheet = System.IO.Path.GetFileName(pathXSLT);
        // The processing instruction has to come before the root element, because XML allows
        // nothing but prolog content ahead of it.
        writer.WriteProcessingInstruction("xml-stylesheet", "href=\"" + pathStyleSheet + "\" type=\"text/xsl\"");

        writer.WriteStartElement(RootElementName);

        // LOG ファイル読み込み開始
        using (XmlReader reader = XmlReader.Create(pathLog, logRS))
        {
          // If the log has no root element, only an empty root is written and the method still
          // returns true.
          if (reader.ReadToFollowing(RootElementName))
          {
            // In All mode no dates are set, so both stay at MinValue and IsSearchByTime passes
            // every entry.
            bool timeSearch = logSetting.ShowRange != LogSettings.RangeType.All;
            WriteLoop(reader, writer, logSetting, timeSearch);
          }
        }   // using reader

        // WriteFullEndElement always writes a closing tag, even when no entries were copied, so
        // the root is never self-closing.
        writer.WriteFullEndElement();
      }   // using writer

      return true;
    }

    /// <summary>
    /// XML をXSL にの形式に従った HTML に変換する。
    /// </summary>
    /// <param name="pathXSLT">XSL によるスタイルシートファイルパス</param>
    /// <param name="pathXML">変換する XML ファイルパス</param>
    /// <param name="pathHTML">変換結果の HTML ファイルパス</param>
    /// <returns>trueで成功、false で失敗。</returns>
    private static bool TransformXMLToHTML(string pathXSLT, string pathXML, string pathHTML)
    {
      if (!FileTools.IsFileExists(pathXSLT) || !FileTools.IsFileExists(pathXML)
        || string.IsNullOrEmpty(pathHTML))
        return false;

      // This is the project's own XslTransform from the Common namespace, not the obsolete
      // System.Xml.Xsl class of the same name.
      ObveDex.Mobile.Common.XslTransform xslt = new ObveDex.Mobile.Common.XslTransform();
      xslt.Load(pathXSLT);
      xslt.Transform(pathXML, pathHTML);

      return true;
    }

    /// <summary>
    /// XML に内容を書き込む
    /// </summary>
    /// <param name="reader">LOG読み込み用のストリーム</param>
    /// <param name="writer">XML書き込み用のストリーム</param>
    /// <param name="logSetting">ログ変換設定</param>
    /// <param name="timeSearch">true で日付検索を行う</param>
    /// <returns>true で成功、false で失敗</returns>
    private static bool WriteLoop(XmlReader reader, XmlWriter writer, LogSettings logSetting, bool timeSearch)
    {
      if (reader == null || writer == null || logSetting == null)
        return false;

      // MinValue marks "no date filter" and is what IsSearchByTime checks for, so an explicit
      // range must never use MinValue itself.
      DateTime from = DateTime.MinValue, to = DateTime.MinValue;

      // 検索日時設定
      if (timeSearch)
        SetSearchDateTime(logSetting, out from, out to);

      // 検索して每行書き込み
      return WriteLoopTimeSpan(reader, writer, logSetting, from, to);
    }

    /// <summary>
    /// 日付検索時の検索日時設定。
    /// </summary>
    /// <param name="logSetting">ログ変換設定</param>
    /// <param name="from">検索日時From</param>
    /// <param name="to">検索日時To</param>
    private static void SetSearchDateTime(LogSettings logSetting, out DateTime from, out DateTime to)
    {
      if (logSetting == null)
      {
        from = DateTime.MinValue;
        to = DateTime.MinValue;
        return;
      }

      switch (logSetting.ShowRange)
      {
        case LogSettings.RangeType.Today:   // 今日のみ
        default:
          {
            // Today, and any RangeType value with no case of its own, covers only the current day.
            from = to = DateTime.Today;
          }
          break;

        case LogSettings.RangeType.Week:    // 今週
          {
            to = DateTime.Today;
            // The week is the last seven calendar days including today, not a calendar week. If
            // today is the 10th, the range is the 4th through the 10th.
            from = to.Subtract(new TimeSpan(6, 0, 0, 0));
          }
          break;

        case LogSettings.RangeType.Span:  // 日付範囲
          {
            // Span uses the dates exactly as set and does not check that StartDate is on or before
            // EndDate. If it is later, no entry falls inside the range.
            from = logSetting.StartDate;
            to = logSetting.EndDate;
          }
          break;
      }

      return;
    }

    /// <summary>
    /// 検索して まとめる
    /// </summary>
    /// <param name="reader">LOG読み込み用のストリーム</param>
    /// <param name="writer">XML書き込み用のストリーム</param>
    /// <param name="logSetting">ログ変換設定</param>
    /// <param name="from">検索日時From</param>
    /// <param name="to">検索日時To</param>
    /// <returns>true で成功、false で失敗</returns>
    private static bool WriteLoopTimeSpan(XmlReader reader, XmlWriter writer, LogSettings logSetting,
      DateTime from, DateTime to)
    {
      if (reader == null || writer == null || logSetting == null)
        return false;

      // Read steps past the root start tag onto the first entry. The loop then ends at the root's
      // end tag or at end of file.
      reader.Read();
      while (!reader.EOF && reader.LocalName != RootElementName)
      {
        bool timeFlag = true;
        // A false result means an entry is dated after the range. Entries are then assumed to be
        // in time order, and everything that follows is dropped.
        if (!IsSearchByTime(reader, from, to, ref timeFlag))
          break;

        bool tagFlag = ContainsTag(reader, logSetting);

        // The bitwise & evaluates both flags. WriteNode and Skip each move the reader past the
        // whole entry, so the loop always advances.
        if (timeFlag & tagFlag)
          writer.WriteNode(reader, false);
        else
          reader.Skip();
      }

      return true;
    }

    /// <summary>
    /// クラスチェック判定
    /// </summary>
    /// <param name="reader">LOG読み込み用のストリーム</param>
    /// <param name="logSetting">ログ変換設定</param>
    /// <returns>true で存在、false で範囲外</returns>
    private static bool ContainsTag(XmlReader reader, LogSettings logSetting)
    {
      if (reader == null || logSetting == null)
        return false;

      // When the class is All, every tag is accepted, including tags missing from the category map
      // and whatever family is selected.
      LogSettings tagSetting = (logSetting.SelectedClass == LogSettings.LogClassCode.All) ? null : logSetting;
      return (tagSetting == null) ? true : LogSettings.ContainsTag(reader.LocalName, tagSetting.SelectedClass, tagSetting.SelectedFamily);
    }

    /// <summary>
    /// 日付チェック判定
    /// </summary>
    /// <param name="reader">LOG読み込み用のストリーム</param>
    /// <param name="from">検索日時From</param>
    /// <param name="to">検索日時To</param>
    /// <param name="timeFlag">日付一致優先で true</param>
    /// <returns>true で範囲内を確認終了.false で範囲外</returns>
    private static bool IsSearchByTime(XmlReader reader, DateTime from, DateTime to, ref bool timeFlag)
    {
      // A MinValue on either end disables date filtering entirely.
      if (from == DateTime.MinValue || to == DateTime.MinValue)
      {
        timeFlag = true;
        return true;
      }

      if (reader != null)
      {
        // Every entry must carry a T attribute that DateTime.Parse accepts under the current
        // culture. If it is missing or malformed, Parse throws and the whole transform fails.
        DateTime readTime = DateTime.Parse(reader["T"]);
        // 既に過ぎている場合は終了
        if (readTime.Date > to.Date)
          return false;

        // 検索日付と一致したか
        timeFlag = (readTime.Date >= from.Date);
        // Entries dated before from are skipped but do not end the scan.
        return true;
      }
      else
        return false;
    }
  }
}
