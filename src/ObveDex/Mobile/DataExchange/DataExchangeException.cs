/*
 * Defines the exception raised during data exchange; it carries a DeExceptionID so callers can
 * branch on the kind of failure rather than on the message text, plus an optional source line
 * number.
 */
using System;

namespace ObveDex.Mobile.DataExchange
{
	/// <summary>
	/// DataExchange中に出る例外クラスです。
	/// </summary>
	public class DataExchangeException : System.Exception
	{
		/// <summary>
		/// 例外IDです。
		/// </summary>
		public enum DeExceptionID
		{
			APA_ERR_CKSILLEGAL,
			ERR_USERABORT,			
			ERR_FORMAT,
			ERR_OVERRANGE,
			ERR_TIMEOUT,
			ERR_DBREGIST,
			ERR_NODATA,
			ERR_ROADDATAEXIST,
			ERR_PTNAMELENGTH_OVER,
			ERR_CODELENGTH_OVER,
			RXL_ERR_PointName,
			ERR_SERIAL_IMPORTCOMMECTION,
			ERR_SERIAL_EXPORTCOMMECTION,
			ERR_SERIAL_EXPORTTIMEOUT,
			ERR_SERIAL_IMPORTTIMEOUT,
			ERR_SERIAL_END_CODE,
		};

		private DeExceptionID m_id;
		/// <summary>
		/// Stays 0 unless a caller assigns ErrLine after construction.
		/// </summary>
		private int m_errLine;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="id">例外Id</param>
		public DataExchangeException(DeExceptionID id)		
		{
			// Only the id is set here. No message text is passed to the base exception.
			m_id = id;
		}

		/// <summary>
		/// 例外Idを返します。
		/// </summary>
		public DeExceptionID Id
		{
			get{return m_id;}
			set{m_id = value;}
		}

		public int ErrLine
		{
			get{return m_errLine;}
			set{m_errLine = value;}
		}
	}
}
