using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
  /// <summary>
  /// ログから HTML に変換するクラス
  /// </summary>
  internal class LogToHTML
  {
    // 変換ファイル拡張子
    public const string FileExtension = ".html";

    /// <summary>
    /// 指定した XSL を使用して XML ファイルを HTML に変換する HTML 変換メソッド。
    /// </summary>
    /// <param name="logfile">変換するログファイルパス</param>
    /// <param name="pathHTML">変換結果の HTML ファイルパス</param>
    /// <param name="logSetting">ログ変換設定</param>
    /// <returns>true で成功、false で失敗</returns>
    public static bool Transform(string logfile, string pathHTML, LogSettings logSetting)
    {
      // The stylesheet is looked up in the application root folder, not beside the log file.
      if (TransformMain(FileTools.Path_AppRoot, logfile, pathHTML, logSetting))
        return true;
      else
        return false;
    }

    /// <summary>
    /// ログを HTML に変換するために使用する、XSL のファイル名
    /// </summary>
    public static string FileName_LogCSS
    {
      get { return "LogData.xsl"; }
    }

    /// <summary>
    /// HTML 変換メソッド。指定した ログ から HTML に変換する。
    /// </summary>
    /// <param name="pathApp">HTMLのスタイル情報の存在する XML.XSL フォルダへのパス</param>
    /// <param name="pathLogFile">変換するログファイルパス</param>
    /// <param name="pathHTML">変換結果の HTML のファイルパス</param>
    /// <param name="logSetting">ログ変換設定</param>
    private static bool TransformMain(string pathApp, string pathLogFile, string pathHTML,
      LogSettings logSetting)
    {
      if (string.IsNullOrEmpty(pathApp) || string.IsNullOrEmpty(pathLogFile)
        || string.IsNullOrEmpty(pathHTML))
        return false;

      if (logSetting == null)
        return false;

      // The file name has an .xsl extension despite the CSS in the property name. This file name
      // is also the one written into the intermediate XML's stylesheet instruction.
      string sPathXSL = System.IO.Path.Combine(pathApp, FileName_LogCSS);
      string sPathLOG = pathLogFile;

      return HtmlTransform.Transform(sPathXSL, sPathLOG, pathHTML, logSetting);
    }
  }
}
