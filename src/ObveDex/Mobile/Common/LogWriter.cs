/*
 * Appends timestamped XML entries inside a single <log> root, so the file is well formed between
 * entries. Create writes an empty root if the file is missing. The constructor then scans the file
 * backwards for the closing "</log>" bytes. The first WriteStart of an entry cuts the file at that
 * tag and the XmlWriter appends the entry as a fragment. The WriteEnd that brings the depth back
 * to zero flushes, writes a newline plus "</log>" again and remembers where they begin. Repair
 * copies the root and each complete child element into a .tmp file, then rotates it in.
 */
using System.IO;
using System.Text;
using System.Xml;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// ログファイルの書き込みを行うクラスです。
    /// </summary>
    /// <example>
    /// 内容をXML形式でログファイルに書き込みます。
    /// <code>
    /// using (LogWriter logWriter = LogWriter.Create(@"log.xml"))
    /// {
    ///     try
    ///     {
    ///         logWriter.WriteStart(@"Main");
    ///         logWriter.WriteAttribute(@"Value", 1);
    ///         logWriter.WriteEnd();
    ///     }
    ///     finally
    ///     {
    ///         logWriter.Close();
    ///     }
    /// }
    /// </code>
    /// </example>
    public class LogWriter : System.IDisposable
    {
        #region private定数
        private const string RootElementName = "log";
        private const string LogDateName = "T";
        private const string LogDateUTCOffsetName = "TUO";
        /// <summary>
        /// The constructor compares these UTF-8 bytes directly against the FileStream, and WriteEnd
        /// and Repair_ write them back verbatim.
        /// </summary>
        private static readonly byte[] RootElementEndTag = Encoding.UTF8.GetBytes("</log>");
        private static readonly byte[] NewLineChars = Encoding.UTF8.GetBytes("\r\n");
        #endregion

        #region private変数
        private FileStream fileStreamField;
        private XmlWriter xmlWriterField;
        /// <summary>
        /// Byte offset where the closing tail begins, meaning the "&lt;/log&gt;" found by the
        /// constructor or the newline before it after WriteEnd; WriteStart truncates the file to
        /// this length.
        /// </summary>
        private long endTagPositionField;
        /// <summary>
        /// Depth of elements opened through WriteStart: 0 between entries and −1 after Close, which
        /// makes WriteEnd throw and lets Dispose skip Close.
        /// </summary>
        private int levelField;
        #endregion

        #region properties
        /// <summary>
        /// ルートの開始しているタグの数
        /// </summary>
        public int Level
        {
            get
            {
                return this.levelField;
            }
        }
		#endregion

		#region プライベートコンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private LogWriter()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logPath">ファイルパス</param>
        private LogWriter(string logPath)
        {
            //----------stream 作成----------
            fileStreamField = null;

            //ファイルパスの部分から読み込みしてみる
            try
            {
                // FileMode.Open needs the file to exist, which Create ensures; otherwise the open
                // throws and the catch below rethrows.
                fileStreamField = new FileStream(logPath, FileMode.Open, FileAccess.ReadWrite);

                //ファイル末端から終了タグを探す
                fileStreamField.Seek(0, SeekOrigin.End);
                endTagPositionField = fileStreamField.Position;
                // Matching starts at the tag's last byte and walks left. Example: for a file
                // ending in "</log>\r\n", the two newline bytes are skipped because nothing has
                // matched yet. Then '>', 'g', 'o', 'l' and '/' match, and the loop stops on '<',
                // leaving endTagPositionField at that byte.
                int parsePosition = RootElementEndTag.Length - 1;

                // Bytes after the tag are skipped only before the first match; once a partial
                // match breaks, the tail cannot be a valid ending and an XmlException is thrown,
                // which Repair catches.
                while (endTagPositionField > 0)
                {
                    endTagPositionField--;
                    fileStreamField.Position = endTagPositionField;

                    //各文字が一致するか確認
                    if (fileStreamField.ReadByte() == RootElementEndTag[parsePosition])
                    {
                        if (parsePosition == 0)
                        {
                            break;
                        }
                        parsePosition--;
                    }
                    else if (parsePosition != RootElementEndTag.Length - 1)
                    {
                        //ファイルの終端文字列としてふさわしくない場合は例外をスローする。
                        throw new System.Xml.XmlException();
                    }
                }
            }
            catch
            {
                //失敗した場合はファイルを閉じて例外を投げる
                if (fileStreamField != null)
                {
                    // The stream is closed before any failure propagates, so a half-built instance
                    // leaves no open handle.
                    fileStreamField.Close();
                }

                throw;
            }

            //----------xmlWriterField作成----------
            //ルートタグ初期化
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.OmitXmlDeclaration = false;
            // Fragment conformance lets each entry be written as a further top-level element after
            // the root tag has been cut off.
            xmlWriterSettings.ConformanceLevel = ConformanceLevel.Fragment;
            xmlWriterSettings.Indent = true;
            // Closing the XmlWriter therefore also closes fileStreamField.
            xmlWriterSettings.CloseOutput = true;

            //Write開始
            xmlWriterField = XmlWriter.Create(fileStreamField, xmlWriterSettings);

            //ルートの開始しているタグの数　初期化
            this.levelField = 0;
        }
		#endregion

        /// <summary>
        /// リソースを開放する
        /// </summary>
        public void Dispose()
        {
            //リソースをクローズする
            if (xmlWriterField != null)
            {
                // Unfinished entries are ended through Close, so the last WriteEnd restores the
                // closing "</log>" before the writer is released.
                if (this.levelField > 0)
                {
                    Close();
                }
                xmlWriterField.Close();
                xmlWriterField = null;
            }
            if (fileStreamField != null)
            {
                fileStreamField.Close();
                fileStreamField = null;
            }
        }

        /// <summary>
        /// ログファイルを作成する。
        /// ファイルが既に存在する場合は読み込む。
        /// </summary>
        /// <param name="logPath">ログファイルのパス</param>
        /// <returns>LogWriter</returns>
        /// <exception cref="System.ArgumentNullException">logPathがnull</exception>
		public static LogWriter Create(string logPath)
        {
            // Only a missing file gets default content; an existing file goes to the constructor
            // unchanged and must end in "</log>", or an XmlException follows.
            if (File.Exists(logPath) == false)
            {
                //疑似ルート要素を含んだ、空（デフォルト）のXmlを作る。
                //フラグメントでは、空のXmlは作れない（Stateエラーになる。）
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.CloseOutput = true;
                // This writer uses the default Document conformance, so an XML declaration
                // precedes <log>.
                using (XmlWriter xmlWriter = XmlWriter.Create(logPath, settings))
                {
                    xmlWriter.WriteStartElement(RootElementName);
                    // WriteFullEndElement gives a literal "</log>" rather than a self-closing <log
                    // />, which the constructor's backward scan needs.
                    xmlWriter.WriteString(settings.NewLineChars);
                    xmlWriter.WriteFullEndElement();
                }
            }
            return new LogWriter(logPath);
        }

        /// <summary>
        /// 書き込みを終了する
        /// </summary>
        public void Close()
        {
            // 完全に閉じる前に、残りのタグがあれば閉じておく。
            try
            {
                // Each WriteEnd closes one level, and the last one rewrites the root's closing
                // tag. The finally still closes the writer and marks the instance closed if a
                // WriteEnd throws.
                while (this.levelField > 0)
                {
                    WriteEnd();
                }
            }
            finally
            {
                if (xmlWriterField != null)
                {
                    xmlWriterField.Close();
                }
                // After this, WriteEnd throws InvalidOperationException and Dispose does not call
                // Close again.
                this.levelField = -1;
            }
        }

        /// <summary>
        /// 開始のタグを書き込む。
        /// </summary>
        /// <param name="tagName">開始タグの名前</param>
        public void WriteStart(string tagName)
        {
            // A null name is rejected here; any other name goes straight to XmlWriter.
            if (tagName == null)
            {
                throw new System.ArgumentNullException();
            }

            //先頭時はルートタグ削除から
            if (this.levelField == 0)
            {
                // A new entry starts by cutting the file at the saved offset, removing the newline
                // and "</log>", and then moving to the new end so the writer appends where the tag
                // was.
                fileStreamField.SetLength(endTagPositionField);

                fileStreamField.Seek(0, SeekOrigin.End);
            }

            //開始タグ作成
            xmlWriterField.WriteStartElement(tagName);

            //ルート要素のとき
            if (this.levelField == 0)
            {
                //現在のローカルな日付と時刻
                System.DateTime time = System.DateTime.Now;

                //時刻属性の書き込み
                xmlWriterField.WriteAttributeString(
                    LogDateName,
                    time.ToString(@"yyyy\-MM\-dd\THH:mm:ss"));

                // Only an entry's outermost element gets T, the local time without an offset, and
                // TUO, the UTC offset in hours with minutes as a fraction. Example: +05:30 gives 5
                // + 30/60 = 5.5, written "5.50", and −03:30 gives Hours −3 and Minutes −30, so
                // "−3.50".
                System.DateTime dlt, utc;
                dlt = time.ToLocalTime();   //サマータイムを考慮
                utc = time.ToUniversalTime();   // UTC取得
                int ofs_h = (dlt - utc).Hours;
                int ofs_m = (dlt - utc).Minutes;
                double ofs_10 = ofs_h + ofs_m / 60.0;
                string tmps = ofs_10.ToString("f2");
                // "f2" formats with the current culture, whose decimal separator need not be a
                // period, so the text goes through NumberDecimalSeparator.ReplaceToPeriod before
                // it is written.
                tmps = NumberDecimalSeparator.ReplaceToPeriod(tmps);

                xmlWriterField.WriteAttributeString(
                    LogDateUTCOffsetName, tmps);
            }

            //開始タグ個数をカウント
            this.levelField++;
        }

        /// <summary>
        /// 終了のタグを書き込む。
        /// </summary>
        public void WriteEnd()
        {
            // Calling WriteEnd with nothing open, or after Close, throws.
            if (this.levelField < 1)
            {
                throw new System.InvalidOperationException();
            }

            // 閉じるタグ作成
            xmlWriterField.WriteEndElement();

            // 終了タグ個数をカウント
            this.levelField--;

            // ルートタグ閉じる処理
            if (this.levelField == 0)
            {
                // The XmlWriter buffers, so it is flushed first; otherwise the stream position
                // would not yet include the entry and the tail would land inside it.
                xmlWriterField.Flush();

                //改行と終了タグを追加
                endTagPositionField = fileStreamField.Position;              //位置保存
                // The saved offset lies before the newline, so the next WriteStart removes both
                // the newline and the tag. Both are written straight to the stream, outside the
                // fragment writer.
                fileStreamField.Write(NewLineChars, 0, NewLineChars.Length);
                fileStreamField.Write(RootElementEndTag, 0, RootElementEndTag.Length);
                // The tail is pushed to the file now rather than only at Close.
                fileStreamField.Flush();
            }
        }

        /// <summary>
        /// 属性情報を書き込みます。
        /// </summary>
        /// <typeparam name="T">属性値に規定される値の型</typeparam>
        /// <param name="tagName">属性名</param>
        /// <param name="value">属性値</param>
        /// <exception cref="System.ArgumentNullException">tagNameがnull</exception>
        public void WriteAttribute<T>(string tagName, T value)
        {
            // Each overload writes onto the element opened last; XmlWriter accepts attributes only
            // before that element gets content or a child.
            if (tagName == null)
            {
                throw new System.ArgumentNullException();
            }
            // For non-nullable value types this check cannot succeed; for reference or nullable
            // types a null value throws instead of being written.
            if (value == null)
            {
                throw new System.ArgumentNullException();
            }

            xmlWriterField.WriteAttributeString(
                tagName,
                value.ToString());
        }

        /// <summary>
        /// 属性情報を書き込みます。
        /// </summary>
        /// <typeparam name="T">属性値に規定される値の型</typeparam>
        /// <param name="tagName">属性名</param>
        /// <param name="value">属性値</param>
        /// <param name="format">属性値の書式文字列</param>
        /// <exception cref="System.ArgumentNullException">tagNameがnull</exception>
        public void WriteAttribute<T>(string tagName, T value, string format)
            where T : System.IFormattable
        {
            if (tagName == null)
            {
                throw new System.ArgumentNullException();
            }
            if (value == null)
            {
                throw new System.ArgumentNullException();
            }

            // With a null provider the value's own ToString uses the current culture for the given
            // format.
            xmlWriterField.WriteAttributeString(
                tagName,
                value.ToString(format, null));
        }

        /// <summary>
        /// 属性情報を書き込みます。
        /// </summary>
        /// <typeparam name="T">属性値に規定される値の型</typeparam>
        /// <param name="tagName">属性名</param>
        /// <param name="value">属性値</param>
        /// <param name="formatProvider">属性値の書式情報</param>
        /// <exception cref="System.ArgumentNullException">tagNameがnull</exception>
        public void WriteAttribute<T>(string tagName, T value, System.IFormatProvider formatProvider)
            where T : System.IFormattable
        {
            if (tagName == null)
            {
                throw new System.ArgumentNullException();
            }
            if (value == null)
            {
                throw new System.ArgumentNullException();
            }

            // A null format selects the type's general format, and formatProvider supplies the
            // culture.
            xmlWriterField.WriteAttributeString(
                tagName,
                value.ToString(null, formatProvider));
        }

        /// <summary>
        /// 属性情報を書き込みます。
        /// </summary>
        /// <typeparam name="T">属性値に規定される値の型</typeparam>
        /// <param name="tagName">属性名</param>
        /// <param name="value">属性値</param>
        /// <param name="format">属性値の書式文字列</param>
        /// <param name="formatProvider">属性値の書式情報</param>
        /// <exception cref="System.ArgumentNullException">tagNameがnull</exception>
        public void WriteAttribute<T>(string tagName, T value, string format, System.IFormatProvider formatProvider)
            where T: System.IFormattable
        {
            if (tagName == null)
            {
                throw new System.ArgumentNullException();
            }
            if (value == null)
            {
                throw new System.ArgumentNullException();
            }

            xmlWriterField.WriteAttributeString(
                tagName,
                value.ToString(format, formatProvider));
        }

        /// <summary>
        /// ログファイルを修復する。
        /// </summary>
        /// <param name="logPath">ファイルパス</param>
        public static void Repair(string logPath)
        {
            // Opening and closing once creates the file if it is missing and checks that it ends
            // in "</log>". A damaged ending shows up as an XmlException and is left to the rebuild
            // below; other exceptions propagate.
            try
            {
                //一つ作業を行う前に
                Create(logPath).Close();
            }
            catch (XmlException)
            {
                // 作れなかった時は後続で処理します。
            }

            //----修復ファイル作成----
            if (LogWriter.Repair_(logPath) == false)
            {
                //作成したファイルを削除
                string tmpFilePath = Path.Combine(Path.GetDirectoryName(logPath), Path.GetFileNameWithoutExtension(logPath)) + @".tmp";
                string bakFilePath = Path.Combine(Path.GetDirectoryName(logPath), Path.GetFileNameWithoutExtension(logPath)) + @".bak";
                // False means no <log> start element could be read, so nothing is salvaged:
                // leftover .tmp and .bak files are removed, the unreadable file is kept as .bak
                // and a fresh default log takes its place.
                File.Delete(tmpFilePath);
                File.Delete(bakFilePath);

                //元ファイルを退避して、空（デフォルト形式）のログを用意
                File.Move(logPath, bakFilePath);
                Create(logPath).Close();
            }
        }

        /// <summary>
        /// ログファイルを修復する。
        /// </summary>
        /// <param name="logPath">ファイルパス</param>
        private static bool Repair_(string logPath)
        {
            //読み込みファイル作成
            using (FileStream fileStreamField = new FileStream(logPath, FileMode.Open, FileAccess.ReadWrite))
            {
                // A newline is appended to the original before it is parsed, so the original is
                // changed even though it later becomes the .bak.
                fileStreamField.Seek(0, SeekOrigin.End);
                fileStreamField.Write(NewLineChars, 0, NewLineChars.Length);
                fileStreamField.Flush();
            }

            //書き込みファイル作成
            string tmpFilePath = Path.Combine(Path.GetDirectoryName(logPath), Path.GetFileNameWithoutExtension(logPath)) + @".tmp";

            // Length of .tmp output that ends after complete content. It moves forward only after
            // the root start tag and after each whole child element, and the file is cut to it at
            // the end.
            long wirteFileSize = 0;
            using (FileStream tmpFileStream = new FileStream(tmpFilePath, FileMode.Create, FileAccess.ReadWrite))
            {
                //ライターの読み込み設定
                XmlWriterSettings writerSetting = new XmlWriterSettings();
                writerSetting.Indent = true;
                // CloseOutput is false, so tmpFileStream stays open after the writer is disposed,
                // for the SetLength and tail writes below.
                writerSetting.CloseOutput = false;

                using (XmlWriter writer = XmlWriter.Create(tmpFileStream, writerSetting))
                {
                    //リーダーの読み込み設定
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    readerSettings.ValidationType = ValidationType.None;

                    using (XmlReader reader = XmlReader.Create(logPath, readerSettings))
                    {
                        //ルートタグ情報出力
                        if (!LogWriter.CopyToFollowingRootElement_(writer, reader))
                        {
                            //ログファイルのルートタグが存在しないエラー
                            return false;
                        }

                        // The root start tag is completed and its length kept, so a copy without
                        // any complete child still begins with the root.
                        writer.WriteString(string.Empty);
                        writer.Flush();
                        wirteFileSize = tmpFileStream.Position;

                        //パーサのエラーはファイルの終端で起こる 終端で例外が出力するのに応対する
                        try
                        {
                            // The reader sits on the root element after the copy; this Read moves
                            // it to the first child.
                            if (reader.EOF == false)
                            {
                                reader.Read();
                            }

                            //全情報出力
                            while (reader.EOF == false)
                            {
                                //要素の場合
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    //要素書き込み
                                    try
                                    {
                                        // WriteNode copies the whole element and leaves the reader
                                        // on the node after it, so continue skips the Read at the
                                        // bottom. A malformed element throws partway through, and
                                        // its partial output is later cut off by SetLength.
                                        writer.WriteNode(reader, false);

                                        //全出力されたことを記録
                                        writer.Flush();
                                        wirteFileSize = tmpFileStream.Position;
                                        continue;
                                    }
                                    catch (XmlException)
                                    {
                                        //要素の出力エラーは不正形式のため出力の停止
                                        break;
                                    }
                                }

                                //要素以外の場合
                                switch (reader.NodeType)
                                {
                                    // Text, whitespace and comments between children are copied,
                                    // but the recorded length moves only after a complete element,
                                    // so such nodes after the last good child are dropped.
                                    case XmlNodeType.Text:
                                        writer.WriteString(reader.Value);
                                        break;
                                    case XmlNodeType.ProcessingInstruction:
                                    case XmlNodeType.XmlDeclaration:
                                        writer.WriteProcessingInstruction(reader.Name, reader.Value);
                                        break;
                                    case XmlNodeType.Whitespace:
                                        writer.WriteWhitespace(reader.Value);
                                        break;
                                    case XmlNodeType.Comment:
                                        writer.WriteComment(reader.Value);
                                        break;
                                    case XmlNodeType.EndElement:
                                        // The root's own end tag is copied here too, but it lies
                                        // past the recorded length and is replaced by the fixed
                                        // tail below.
                                        writer.WriteFullEndElement();
                                        break;
                                }

                                if (reader.EOF == false)
                                {
                                    reader.Read();
                                }
                            }
                        }
                        catch (XmlException)
                        {
                            //読み込みエラーは不正形式のため出力の停止
                        }
                    }
                }

                //出力終了
                tmpFileStream.SetLength(wirteFileSize);

                //ファイルの末端を作る
                tmpFileStream.Seek(0, SeekOrigin.End);      //位置設定
                // Disposing the writer closes any elements still open, including the root. Those
                // bytes were cut off with any broken element, so the newline and "</log>" written
                // here give the same ending that WriteEnd produces.
                tmpFileStream.Write(NewLineChars, 0, NewLineChars.Length);
                tmpFileStream.Write(RootElementEndTag, 0, RootElementEndTag.Length);
            }

            //ファイルを移動する
            string bakFilePath = Path.Combine(Path.GetDirectoryName(logPath), Path.GetFileNameWithoutExtension(logPath)) + @".bak";
            // File.Move fails when the target exists, so the old .bak is deleted first. The
            // original then becomes .bak and the rebuilt copy takes its name.
            File.Delete(bakFilePath);                    //bakファイル削除
            File.Move(logPath, bakFilePath);             //ファイル名.bakにリネーム
            File.Move(tmpFilePath, logPath);             //ファイル名.tmpを元のファイル名にリネーム
            return true;
        }

        /// <summary>
        /// readerのルート要素の開始タグまでをwriterにコピーし、成功したら真を返す。
        /// ルート要素まで読んで返る。最終的に、Readが偽を返したときはreaderはEOFである。
        /// </summary>
        private static bool CopyToFollowingRootElement_(XmlWriter writer, XmlReader reader)
        {
            bool rootElementRead = false;
            try
            {
                // Nodes are copied one at a time until the start of an element named "log" has
                // been written, leaving the reader on it; any other element start met earlier is
                // copied as well. A file without that element ends when Read returns false.
                while (rootElementRead == false && reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            writer.WriteStartElement(reader.Name);

                            if (reader.Name == LogWriter.RootElementName)
                            {
                                rootElementRead = true;
                            }
                            break;
                        case XmlNodeType.Text:
                            writer.WriteString(reader.Value);
                            break;
                        case XmlNodeType.ProcessingInstruction:
                        case XmlNodeType.XmlDeclaration:
                            writer.WriteProcessingInstruction(reader.Name, reader.Value);
                            break;
                        case XmlNodeType.Whitespace:
                            writer.WriteWhitespace(reader.Value);
                            break;
                        case XmlNodeType.Comment:
                            writer.WriteComment(reader.Value);
                            break;
                        case XmlNodeType.EndElement:
                            writer.WriteFullEndElement();
                            break;
                    }
                }

                writer.Flush();
            }
            catch (XmlException)
            {
                // コピーを終了します。
            }

            // An XmlException before the root start is reached also yields false, which Repair
            // treats as nothing to salvage.
            return rootElementRead;
        }
    }
}
