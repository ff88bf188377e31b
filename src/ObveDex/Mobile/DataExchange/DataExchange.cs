/*
 * Routes import, export and convert requests to one handler object at a time, passing the caller's
 * progress and timer callbacks straight through. Each entry point clears the other two handler
 * fields before it creates its own, so Cancel and the getters act on whichever operation was
 * started last. Only the import handler's completion is relayed, through
 * DataExchangeFinalizeEvent. OverWriteConfirm hands a point name to the OverWriteMsessage
 * subscriber and returns that subscriber's DialogResult unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DataExchange.Properties;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DataExchange
{	
	/// <summary>
	/// TS-CtrlSurveyのデータ入出力インターフェースになるクラス
	/// </summary>	
	public class DataExchange
	{
		#region delegate
		/// <summary>
		/// Receives the error list that the import handler collected while it ran.
		/// </summary>
		public delegate void DataExchangeFinalizeHandler(List<Context.ErrorInfo> ErrorInfoList);
		/// <summary>
		/// Asks the subscriber whether the item with the given name should be overwritten.
		/// </summary>
		public delegate DialogResult OverWriteMsessageDelegete(string name);
        #endregion

        #region イベント
        /// <summary>
        /// OverWriteConfirm invokes this without a null check, so a handler must be attached before
        /// any overwrite confirmation is requested.
        /// </summary>
        public event OverWriteMsessageDelegete OverWriteMsessage;
        /// <summary>
        /// Raised only when an import finishes; Export and Convert here do not subscribe to any
        /// completion event.
        /// </summary>
        public event DataExchangeFinalizeHandler DataExchangeFinalizeEvent;
        #endregion

		#region variable
		/// <summary>
		/// After any entry point returns, at most one of these three fields is non-null.
		/// </summary>
		ImportHandler m_importHandler;	//取込みを指示されたときimporHandlerクラスを生成する
		ExportHandler m_exportHandler;	//出力を指示されたときexporHandlerクラスを生成する
		ConvertHandler m_convertHandler;	//コンバートを指示されたときconvertHandlerクラスを生成する
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DataExchange()
		{
		}

		/// <summary>
		/// 取込処理
		/// </summary>		
		public void Import(DataExchangeParam param, 
            StreamType streamType,
			ImportFormat format,
			ProgressReportDelegate progressReportCallback,
			ProgressTimerEnableDelegate timerEnableCallback)
		{
			// Other handlers are dropped so that Cancel, GetReadLine and GetStateMessage refer
			// only to this import.
			m_exportHandler = null;
			m_convertHandler = null;
			m_importHandler = new ImportHandler(streamType, param.FilePath, format,param.CommObject, param.ZModemPortName);
			// The handler is subscribed before Import runs, so a completion raised during that
			// call is still delivered.
			m_importHandler.ImportFinalizeEvent += new ImportHandler.ImportFinalizeHandler(importHandlerFinalizeEvent);
			m_importHandler.Import(param, progressReportCallback, timerEnableCallback);
		}
		
		/// <summary>
		/// 出力処理
		/// </summary>
		/// <param name="param">DataExchangeパラメータ</param>
        /// <param name="stream">出力先ストリーム</param>
        /// <param name="format">出力ファイル形式</param>
		/// <param name="progressCallback">進捗状況通知</param>
        /// <param name="timerEnableCallback">タイマ通知</param>
        public void Export(DataExchangeParam param, 
            StreamType stream,
			ExportFormat format,
			ProgressReportDelegate progressCallback,
			ProgressTimerEnableDelegate timerEnableCallback)
		{
			// RemoteFile is rejected before any handler field changes, so a running import or
			// convert keeps its state.
			if(stream == StreamType.RemoteFile)
			{
				throw new Exception(Resources.ErrMsg_ExportNoData);
			}

			m_importHandler = null;
			m_convertHandler = null;
			m_exportHandler = new ExportHandler(stream, param.FilePath, format, param.CommObject);
			m_exportHandler.Export(param, progressCallback, timerEnableCallback);
		}

        /// <summary>
        /// コンバート処理
        /// </summary>
        /// <param name="connection">コネクションクラス</param>
        /// <param name="oldPath">転送元パス</param>
        /// <param name="newPath">転送先パス</param>
        /// <param name="progressCallback">進捗状況通知</param>
        /// <param name="timerEnableCallback">タイマ通知</param>
        public void Convert(DBConnection connection,
            string oldPath,
            string newPath,
            ProgressReportDelegate progressCallback,
            ProgressTimerEnableDelegate timerEnableCallback)
        {
            m_importHandler = null;
            m_exportHandler = null;
            m_convertHandler = new ConvertHandler(oldPath, newPath);
            m_convertHandler.Convert(connection, progressCallback, timerEnableCallback);
        }

		/// <summary>
		/// 処理中断
		/// </summary>
		public void Cancel()
		{
			// The checks are independent, but normally only one handler is set, because each entry
			// point clears the others.
			if(m_importHandler != null)
			{
				m_importHandler.SetCancelFlag();
			}
			if(m_exportHandler != null)
			{
				m_exportHandler.SetCancelFlag();
			}
            if (m_convertHandler != null)
            {
                m_convertHandler.SetCancelFlag();
            }
		}

		#region 上書き確認メッセージ表示
        /// <summary>
        /// Delegates the decision to the UI subscriber; the point name is passed as given.
        /// </summary>
        public DialogResult OverWriteConfirm(string pointName)
		{
            return OverWriteMsessage.Invoke(pointName);
		}
		#endregion

		#region getter
		/// <summary>
		/// Returns 0 when the last operation started was not an import.
		/// </summary>
		public int GetReadLine()
		{
			if(m_importHandler != null)
			{
				return m_importHandler.Context.ReadLine;
			}
			return 0;
		}

		/// <summary>
		/// Returns 0 unless the last operation started was an export.
		/// </summary>
		public int GetWriteLine()
		{
			if(m_exportHandler != null)
			{
				return m_exportHandler.Context.WriteLine;
			}
			return 0;
		}

		/// <summary>
		/// Export is checked before import. A convert, or no operation at all, yields an empty
		/// string.
		/// </summary>
		public string GetStateMessage()
		{
			if(m_exportHandler != null)
			{
				return m_exportHandler.Context.StateMessage;
			}
			else if(m_importHandler != null)
			{
				return m_importHandler.Context.StateMessage;
			}
			return string.Empty;
		}
		#endregion

		/// <summary>
		/// Forwards the import handler's error list; nothing happens if no subscriber is attached.
		/// </summary>
		private void importHandlerFinalizeEvent(List<Context.ErrorInfo> ErrorInfoList)
		{
			if(DataExchangeFinalizeEvent != null)
			{
				DataExchangeFinalizeEvent(ErrorInfoList);
			}
		}
	}
}
