/*
 * Builds a format-specific export context and, for most formats, an output DataStream, then runs
 * one export through that context. The constructor picks a Context subclass from ExportFormat,
 * opens the stream for writing except for XSections and IntermediatePoint, and sets serial
 * flow-control options for serial streams. Export hands the progress and timer callbacks to the
 * context, delegates the writing, turns failures into exceptions carrying resource messages and
 * removes partial output files. Its finally block restores the serial handshake and closes and
 * clears the stream, so the handler is meant for a single Export call; SetCancelFlag raises the
 * cancel flags on the context and the open stream.
 */
using static ObveDex.Mobile.Communications.TSControl;
using ObveDex.Mobile.DataExchange.Properties;
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace ObveDex.Mobile.DataExchange
{
    using ObveDex.Mobile.Communications;

    /// <summary>
    /// 	データエクスポートのハンドラクラス
    /// </summary>
    internal class ExportHandler
    {
        #region Class Members --------------------------------------

        /// <summary>
        /// 交換コンテキストのクラス
        /// </summary>
        private Context m_context;

        /// <summary>
        /// データストリームのクラス
        /// </summary>
        private DataStream m_stream;

        #endregion // Class Members --------------------------------

        #region Properties -----------------------------------------

        /// <summary>
        /// Gets the context.
        /// </summary>
        /// <value>The context.</value>
        public Context Context
        {
            get
            {
                return this.m_context;
            }
        }
        #endregion // Properties -------------------------------------

        #region Constructor and Destructor -------------------------

        /// <summary>
        /// 	エクスポートハンドラクラスの初期化
        /// </summary>
        /// <param name="streamType">出力ファイルのストリーム型</param>
        /// <param name="path">出力ファイルのパス</param>
        /// <param name="format">データ交換のファイル形式</param>
        /// <param name="commObject">シリアルコミュニケーションオブジェクト</param>
        /// <returns>なし</returns>
        public ExportHandler(StreamType streamType, string path, ExportFormat format, BaseSerialPort commObject)
        {
            // Create the export context (by file format)
            switch (format)
            {
                // Several formats map to the same context class; the context alone decides how the
                // data is laid out, so a new ExportFormat needs a case here.
                case ExportFormat.CSV_Coord :
                case ExportFormat.CSV_Grid :
                    this.m_context = new CSVContext();
                    break;
                case ExportFormat.Bellerio_Raw :
                    this.m_context = new BellerioRawContext();
                    break;
                case ExportFormat.APA_Coord :
                    this.m_context = new APACoordContext();
                    break;
                // All three SIMA coordinate variants share SIMACoordContext; nothing
                // format-specific is passed here, only the DataExchangeParam given later to
                // Export.
                case ExportFormat.SIMA_Coord :
                case ExportFormat.SIMA_CoordXSecMeasure :
                case ExportFormat.SIMA_CoordGrid :
					this.m_context = new SIMACoordContext();
                    break;
                case ExportFormat.SIMA_Road :
                    this.m_context = new SIMARoadContext();
                    break;
                case ExportFormat.SIMA_CrossRaw :
                    this.m_context = new SIMACrossRawContext();
                    break;
                case ExportFormat.SIMA_CrossResult :
                    this.m_context = new SIMACrossResultContext();
                    break;
                case ExportFormat.SIMA_CrossRoadResult :
                    this.m_context = new SIMACrossRoadResultContext();
                    break;
                case ExportFormat.SIMA_CrossRoadCoord :
                    this.m_context = new SIMACrossRoadCoordContext();
                    break;
                case ExportFormat.APA_Raw :
                    this.m_context = new APARawContext();
                    break;
                case ExportFormat.APA_Tsuikai :
                    this.m_context = new APATsuikaiContext();
                    break;
                case ExportFormat.XSections:
                    this.m_context = new XSectionContext();
                    break;
                case ExportFormat.IntermediatePoint:
                    this.m_context = new IntermediatePointContext();
                    break;
            }

            // Any failure while opening the file or port is caught below and replaced with a
            // resource message, so the original exception text is lost.
            try
            {
                // XSections and IntermediatePoint get no stream: m_stream stays null, Export skips
                // all stream steps and the context's Export receives null.
                if(format != ExportFormat.XSections && format != ExportFormat.IntermediatePoint)
                {
                // FileMode.Create truncates an existing file at path before anything is written.
                this.m_stream = new DataStream(path, FileMode.Create, FileAccess.Write, streamType, commObject, null);

                // Serialの場合
                if (this.m_stream != null)
                {
                    if (this.m_stream.Type == StreamType.Serial)
                    {
                        // Bellerio_Raw and APA_Raw write without software flow control and without
                        // the stream's write delay.
                        if (format == ExportFormat.Bellerio_Raw || format == ExportFormat.APA_Raw || format == ExportFormat.IntermediatePoint)
                        {
                            if (this.m_stream != null)
                            {
                                this.m_stream.XonXoff = false;
                                this.m_stream.WriteDelayEnabled = false;
                            }
                        }
                        else
                        {
                            // Every other serial format lets the port itself do XOnXOff
                            // handshaking while the stream's own XonXoff stays off and its write
                            // delay is on; Export's finally sets the handshake back to None.
                            if (commObject != null)
                            {
                                    commObject.Handshake = Handshake.XOnXOff;
                            }

                            if (this.m_stream != null)
                            {
                                this.m_stream.XonXoff = false;
                                this.m_stream.WriteDelayEnabled = true;
                            }
                        }
                    }
                }
            }
            }
            catch
            {
                // The message depends on the requested stream type, not on what failed.
                if (streamType == StreamType.Serial)
                {
                    throw new Exception(Resources.ErrMsg_SerialExportCommection);
                }
                else
                {
                    throw new Exception(Resources.ErrMsg_ExportFaild);
                }
            }
        }

        #endregion // Constructor and Destructor -------------------

        #region Method ---------------------------------------------

        /// <summary>
        /// データ交換する
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="progressCallback">The progress callback.</param>
        /// <param name="timerEnableCallback">The timer enable callback.</param>
        /// <returns></returns>
        public void Export(DataExchangeParam param, ProgressReportDelegate progressCallback, ProgressTimerEnableDelegate timerEnableCallback)
        {
            try
            {
                if (this.m_stream != null)
                {
                    if (this.m_stream.Type == StreamType.Serial)
                    {
                        // Bytes still queued on the serial port are dropped before writing so they
                        // are not sent ahead of this export.
                        m_stream.CommObject.DiscardOutBuffer();
                    }
                }

                // The callbacks are attached before the context's Export so progress and timer
                // updates during writing reach the caller.
                this.m_context.ProgressReportCallback = progressCallback;
                this.m_context.TimerEnableCallback = timerEnableCallback;

                // Export (according to the 'm_context')
                this.m_context.Export(param, this.m_stream);
            }
            catch (IOException)
            {
                // Any IOException, from a file or a port, is reported with the serial connection
                // message.
                throw new Exception(Resources.ErrMsg_SerialExportCommection);
            }

            catch (DataExchangeException e)
            {
                // If the error occurs in export process, delete the export file
                if (this.m_stream != null && this.m_stream.Type == StreamType.File)
                {
                    // Partial output is deleted only for file streams; the stream is closed first
                    // so the file is no longer held open when File.Delete runs.
                    if (File.Exists(param.FilePath))
                    {
                        this.m_stream.Close();
                        File.Delete(param.FilePath);
                    }
                }

                // If the process is canceled, rethrow the cancel exception
                if (e.Id == DataExchangeException.DeExceptionID.ERR_USERABORT)
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_USERABORT);

                // If the process is not canceled, throw the exception to the caller-method
                string errMsg;
                // Known error ids map to resource messages and any other id keeps the exception's
                // own message; either way the caller gets a plain Exception without the id, while
                // a user abort is rethrown above as a DataExchangeException.
                switch (e.Id)
                {
                    case DataExchangeException.DeExceptionID.ERR_NODATA:
                        errMsg = Resources.ErrMsg_ExportNoData;
                        break;
                    case DataExchangeException.DeExceptionID.ERR_SERIAL_EXPORTTIMEOUT:
                        errMsg = Resources.ErrMsg_SerialExportTimeout;
                        break;
                    case DataExchangeException.DeExceptionID.ERR_SERIAL_EXPORTCOMMECTION:
                        errMsg = Resources.ErrMsg_SerialExportCommection;
                        break;
                    default:
                        errMsg = e.Message;
                        break;
                }
                throw new Exception(errMsg);
            }
            catch (Exception)
            {
                // For any other failure, a file target is closed and deleted and reported as an
                // export failure, while a serial target gets the connection message.
                if (this.m_stream != null)
                {
                    // file export
                    if (this.m_stream.Type == StreamType.File)
                    {
                        if (File.Exists(param.FilePath))
                        {
                            // Errors from Close are ignored so the delete and the rethrow still
                            // happen.
                            try
                            {
                                this.m_stream.Close();
                            }
                            catch
                            {
                            }
                            finally
                            {
                                // Delete sits in finally so the file goes even when Close threw.
                                File.Delete(param.FilePath);
                            }
                        }

                        // other exception
                        throw new Exception(Resources.ErrMsg_ExportFaild);
                    }
                    // serial port
                    throw new Exception(Resources.ErrMsg_SerialExportCommection);
                }

                // for File export
                if (Path.GetExtension(param.FilePath).ToLower() == ".xml")
                {
                    // With no stream, for example XSections or IntermediatePoint, only an .xml
                    // target is cleaned up. Other targets are reported with the same message.
                    if (File.Exists(param.FilePath)) { File.Delete(param.FilePath); }
                    throw new Exception(Resources.ErrMsg_ExportFaild);
                }
                throw new Exception(Resources.ErrMsg_ExportFaild);


            }
            finally
            {
                // Runs after success and after every failure path above, including the rethrows.
                if (this.m_stream != null)
                {
                    if ((this.m_stream.Type == StreamType.Serial))
                    {
                        // The port handshake is reset to None between two 100 ms pauses, undoing
                        // the XOnXOff the constructor may have set.
                        Thread.Sleep(100);
                        m_stream.CommObject.Handshake = Handshake.None;
                        Thread.Sleep(100);

                        //  初期化シーケンス
                        if (((SerialPort)this.m_stream.CommObject).PortName == "COMBT") { m_stream.CommObject.DiscardOutBuffer(); }
                    }
  
                    // ストリームのクローズ
                    this.m_stream.Close();
                    // Clearing the field means a second Export call skips every stream step and
                    // passes null to the context.
                    this.m_stream = null;
                }
            }
        }

        /// <summary>
        /// キャンセルフラグの設定
        /// </summary>
        public void SetCancelFlag()
        {
            // The context is always flagged; the stream only while it is still open, that is
            // before Export's finally has cleared it.
            this.m_context.Cancel = true;
            if (this.m_stream != null)
            {
                this.m_stream.Cancel = true;
            }
        }
        #endregion
    }
}
