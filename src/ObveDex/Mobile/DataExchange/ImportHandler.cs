/*
 * Opens an input stream for one import, picks the parser context for the chosen format, runs the
 * import and turns failures into user-facing exception messages. The constructor creates the
 * DataStream first, setting XON/XOFF flow control on the stream or serial port by stream type and
 * format, and then creates the context. Import later hands the stream to that context. In its
 * finally block, Import resets serial handshaking, closes the stream and raises
 * ImportFinalizeEvent, on success and on failure alike. SetCancelFlag asks both the context and
 * the stream to stop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Xml;

using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.DataExchange.Properties;
using System.Windows.Forms;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// 取込みハンドラクラス
    /// ストリーム,コンテキスト管理を行います
    /// </summary>
    public class ImportHandler
    {		
        private DataStream m_stream;		//ストリーム
        private Context m_context;		//コンテキスト
        #region プロパティ

        /// <summary>
        /// Settable, so a caller may replace the stream built by the constructor; Import,
        /// SetCancelFlag and the finally cleanup all act on whatever m_stream holds at that moment.
        /// </summary>
        public DataStream Stream
        {
            get { return this.m_stream; }
            set { this.m_stream = value; }
        }

        public Context Context
        {
            get { return this.m_context; }
        }

        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// Signature of ImportFinalizeEvent, which Import raises from its finally block after the
        /// stream is closed, passing the error info list (empty after a user abort).
        /// </summary>
        public delegate void ImportFinalizeHandler(List<Context.ErrorInfo> ErrorInfoList);
        public event ImportFinalizeHandler ImportFinalizeEvent;
        /// <param name="streamType">入力ストリームタイプ</param>
        /// <param name="path">ファイルパス</param>
        /// <param name="format">取込みフォーマット</param>
        /// <param name="commObject">シリアルＩ／Ｆオブジェクト</param>
        public ImportHandler(StreamType streamType, string path, ImportFormat format, BaseSerialPort commObject, string zmodemPortName)
        {
            //ストリーム
            try
            {
                // Opened read-only with FileMode.Open; any exception here is replaced by one of
                // the two resource messages below, so the original exception detail is not passed
                // on.
                m_stream = new DataStream(path, FileMode.Open, FileAccess.Read, streamType, commObject, zmodemPortName);
                if (m_stream != null)
                {
                    if(m_stream.Type == StreamType.File)
                    {

                    }
                    else if(m_stream.Type == StreamType.RemoteFile)
                    {
                        //GTの場合はXON/XOFF無効指定
                        m_stream.XonXoff = false;
                    }
                    else
                    { 
                        // Any stream type other than File and RemoteFile lands here. For CSV_Coord
                        // only the stream's own XON/XOFF flag is cleared; for other formats with a
                        // port object, the port switches to XOnXOff handshaking and the stream
                        // flag is cleared. Import's finally block sets Handshake back to None.
                        if(format == ImportFormat.CSV_Coord)
                        {
                            //シリアルの場合はXON/XOFF無効指定
                            m_stream.XonXoff = false;
                        }
                        else if (commObject != null)
                        {
                            //ハンドシェイク有効指定
                            commObject.Handshake = Handshake.XOnXOff;
                            m_stream.XonXoff = false;
                        }
                    }
                }
            }
            catch
            {
                // If the DataStream constructor threw, m_stream is still null here, so the
                // stream type passed in is checked instead.
                if (streamType == StreamType.Serial || streamType == StreamType.RemoteFile)
                {
                    throw new Exception(Resources.ErrMsg_SerialImportCommection);
                }
                else
                {
                    throw new Exception(Resources.ErrMsg_ImportFaild);
                }
            }

            //フォーマット別コンテクスト
            switch (format)
            {
                // One context per format; the chosen context runs the format's parsing when Import
                // is called.
                case ImportFormat.CSV_Coord:
                    m_context = new CSVContext();
                    break;
                case ImportFormat.SIMA_Coord:
                    m_context = new SIMACoordContext();
                    break;
                case ImportFormat.SIMA_Road:
                    m_context = new SIMARoadContext();
                    break;
                case ImportFormat.APA_Coord:
                    m_context = new APACoordContext();
                    break;
                case ImportFormat.GTFormControl:
                    m_context = new GTFormControlDataContext();
                    break;
                case ImportFormat.DXF:
                    m_context = new DXFContext();
                    break;
                // RXL_Road, like any format value not listed, leaves m_context null; Import and
                // SetCancelFlag both dereference it.
                case ImportFormat.RXL_Road:
                    break;
            }
        }

        #endregion

        #region パブリック関数

        /// <summary>
        /// 取込み
        /// </summary>
        /// <param name="param">データ交換パラメータ</param>
        /// <param name="progressReportCallback">進捗通知実行管理のコールバック</param>
        /// <param name="timerEnableCallback">進捗状態確認タイマの有効・無効コールバック</param>
        public void Import(DataExchangeParam param
            , ProgressReportDelegate progressReportCallback
            , ProgressTimerEnableDelegate timerEnableCallback)
        {
            // Starts as an empty list so the finalize event gets a non-null list even when the
            // context fails before assigning its out parameter.
            List<Context.ErrorInfo> infoList = new List<Context.ErrorInfo>();
            try
            {
                // Serial and remote-file imports force OverWriteAll; for a serial port, bytes
                // already sitting in the receive buffer are discarded, so only data arriving from
                // here on is parsed.
                if (m_stream.Type == StreamType.Serial || m_stream.Type == StreamType.RemoteFile)
                {
                    //シリアル、リモートファイルは全て取込み
                    param.OverWriteAll = true;
                    if (m_stream.Type == StreamType.Serial)
                    {
                        ((SerialPort)m_stream.CommObject).DiscardInBuffer();
                    }
                }

                // Assigned on every call, before the context's Import runs.
                m_context.ProgressReportCallback = progressReportCallback;
                m_context.TimerEnableCallback = timerEnableCallback;

                //取込み
                m_context.Import(param, m_stream, out infoList);

                // An import that read zero lines counts as empty input; the ERR_NODATA thrown here
                // is caught by the DataExchangeException handler below and becomes the
                // ErrMsg_ImportNoData message.
                if (m_context.ReadLine == 0)
                {
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_NODATA);
                }

            }
            catch (IOException)
            {
                // Any IOException, including one from a plain file stream, is reported with the
                // serial connection message.
                throw new System.Exception(Resources.ErrMsg_SerialImportCommection);
            }
            catch (DataExchangeException ex)
            {
                // A user abort is rethrown as a fresh DataExchangeException, not as a message;
                // because it is thrown inside a catch clause, the later catch clauses of this try
                // do not see it, and it reaches the caller. Clearing infoList makes the finalize
                // event report no errors.
                if (ex.Id == DataExchangeException.DeExceptionID.ERR_USERABORT)
                {
                    infoList.Clear();
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_USERABORT);
                }

                string strMsg = null;
                switch (ex.Id)
                {
                    //フォーマットエラー
                    case DataExchangeException.DeExceptionID.ERR_FORMAT:
                        // Reports one past the context's ReadLine count, e.g. ReadLine 41 yields
                        // 42 in the message.
                        strMsg = string.Format(Resources.ErrMsgFmt_Format, m_context.ReadLine + 1);
                        break;
                    //数値範囲エラー
                    case DataExchangeException.DeExceptionID.ERR_OVERRANGE:
                        // The allowed range is ±9999999.999 held as Distance values and shown in
                        // the user's distance unit; in the default branch the message shows
                        // -9999999.999 and 9999999.999 together with ex.ErrLine.
                        Distance FloorDist = (Distance)(-9999999.999);
                        Distance CeilingDist = (Distance)9999999.999;
                        double floor, ceiling;

                        switch (param.UnitDistance)
                        {
                            case DistanceUnit.IFeet:
                                floor = FloorDist.ToIFeet();
                                ceiling = CeilingDist.ToIFeet();
                                break;
                            case DistanceUnit.UFeet:
                                floor = FloorDist.ToUFeet();
                                ceiling = CeilingDist.ToUFeet();
                                break;
                            default:
                                floor = FloorDist;
                                ceiling = CeilingDist;
                                break;
                        }

                        strMsg = string.Format(Resources.ErrMsgFmt_RangeOver, floor, ceiling, ex.ErrLine);
                        break;
                    //空エラー
                    case DataExchangeException.DeExceptionID.ERR_NODATA:
                        strMsg = Resources.ErrMsg_ImportNoData;
                        break;
                    case DataExchangeException.DeExceptionID.ERR_ROADDATAEXIST:
                        strMsg = Resources.ErrMsg_RoadDataExist;
                        break;
                    case DataExchangeException.DeExceptionID.ERR_PTNAMELENGTH_OVER:
                        strMsg = Resources.ErrMsg_PTNameLengthOver;
                        break;
                    case DataExchangeException.DeExceptionID.ERR_CODELENGTH_OVER:
                        strMsg = Resources.ErrMsg_CodeLengthOver;
                        break;
                    //接続中にエラー発生
                    case DataExchangeException.DeExceptionID.ERR_SERIAL_IMPORTCOMMECTION:
                        strMsg = Resources.ErrMsg_SerialImportCommection;
                        break;
                    //タイムアウトエラー
                    case DataExchangeException.DeExceptionID.ERR_SERIAL_IMPORTTIMEOUT:
                        strMsg = string.Format(Resources.ErrMsg_SerialImportTimeout, ex.ErrLine);
                        break;
                    default:
                        strMsg = ex.Message;
                        break;
                }

                // Falls back to a generic format message when the chosen resource string or
                // ex.Message is null.
                if (strMsg == null)
                {
                    strMsg = Resources.ErrMsg_Format;
                }

                //独自変換後に例外送出
                throw new Exception(strMsg);
            }
            catch (XmlException ex)
            {
                //XMLの場合はここへ入る
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                //シリアル通信の後処理
                if (m_stream.Type == StreamType.Serial)
                {
                    // Serial cleanup runs whether the import succeeded or not: handshaking is
                    // turned back off, since the constructor may have set XOnXOff, and on the port
                    // named "COMBT" unread input is also discarded.
                    SerialPort CommObject = m_stream.CommObject;
                    CommObject.Handshake = Handshake.None;
                    if (CommObject.PortName == "COMBT")
                    {
                        CommObject.DiscardInBuffer();
                    }
                }

                //ストリームを閉じる
                if (m_stream != null)
                {
                    // Closed at the end of every Import call, success or failure.
                    m_stream.Close();
                }

                // Raised last, after the port reset and the stream close.
                if (ImportFinalizeEvent != null)
                {
                    ImportFinalizeEvent(infoList);
                }
            }
        }

        /// <summary>
        /// 中断要求フラグセット
        /// </summary>
        public void SetCancelFlag()
        {
            // Both flags are set, so the request reaches the context's parsing as well as the
            // stream.
            m_context.Cancel = true;
            m_stream.Cancel = true;
        }
        #endregion
    }
}
