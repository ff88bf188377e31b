/*
 * Reads and writes seven point-name prefixes, each kept in the StrData column of the
 * DefinitionList row named after its property. Loading runs one scalar query per term through
 * ReadFromDBPrefix, which other code can also call for a single term. Saving writes all seven
 * through JobInfo.UpdateInfo inside one transaction and rolls back every prefix if any write
 * fails.
 */
using System.Data;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 点名の接頭辞。DefinitionList の PrefixNO ～ PrefixSP の行 (StrData) を読み書きする。
	/// 値の無い行は null のまま (呼び出し側がレジストリの値で埋める)。
	/// </summary>
	public class PointPrefixInfo
	{
		#region Property

		/// <summary>測点 (No.)</summary>
		public string PrefixNO { get; set; }
		/// <summary>交点 (IP.)</summary>
		public string PrefixIP { get; set; }
		/// <summary>曲線始点 (BC.)</summary>
		public string PrefixBC { get; set; }
		/// <summary>曲線終点 (EC.)</summary>
		public string PrefixEC { get; set; }
		/// <summary>緩和曲線始点 (KA)</summary>
		public string PrefixKA { get; set; }
		/// <summary>緩和曲線終点 (KE)</summary>
		public string PrefixKE { get; set; }
		/// <summary>追加点 (SP.)</summary>
		public string PrefixSP { get; set; }

		#endregion

		#region Constructor

		/// <summary>
		/// コンストラクタ (全て null)
		/// </summary>
		public PointPrefixInfo()
		{
		}

		/// <summary>
		/// 開いているジョブから読み込むコンストラクタ
		/// </summary>
		public PointPrefixInfo(DBConnection dbConnection)
		{
			ReadFromDB(dbConnection);
		}

		/// <summary>
		/// ジョブファイルから読み込むコンストラクタ (JobInfo と同じく Open(true) で開く)
		/// </summary>
		public PointPrefixInfo(string dbPath)
		{
			using (DBConnection dbConnection = new DBConnection(dbPath))
			{
				dbConnection.Open(true);
				ReadFromDB(dbConnection);
			}
		}

		#endregion

		#region Method

		/// <summary>
		/// Each prefix is read by its own query; a missing row or a NULL value leaves that property
		/// null.
		/// </summary>
		private void ReadFromDB(DBConnection dbConnection)
		{
			PrefixNO = ReadFromDBPrefix(dbConnection, "PrefixNO");
			PrefixIP = ReadFromDBPrefix(dbConnection, "PrefixIP");
			PrefixBC = ReadFromDBPrefix(dbConnection, "PrefixBC");
			PrefixEC = ReadFromDBPrefix(dbConnection, "PrefixEC");
			PrefixKA = ReadFromDBPrefix(dbConnection, "PrefixKA");
			PrefixKE = ReadFromDBPrefix(dbConnection, "PrefixKE");
			PrefixSP = ReadFromDBPrefix(dbConnection, "PrefixSP");
		}

		/// <summary>
		/// 接頭辞を1つ読む。行が無いか値が NULL の場合は null。
		/// </summary>
		public static string ReadFromDBPrefix(DBConnection dbConnection, string term)
		{
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}

				command.CommandText = "SELECT StrData FROM DefinitionList WHERE Term = @Term";
				command.Parameters.Add(new SqlCeParameter("@Term", SqlDbType.NVarChar, 32));
				command.Parameters["@Term"].Value = term;
				// ExecuteScalar gives null when no row matches and DBNull when StrData is NULL;
				// the as cast maps both to null.
				return command.ExecuteScalar() as string;
			}
		}

		/// <summary>
		/// 接頭辞を DefinitionList に書き込む
		/// </summary>
		public void UpdateDB(DBConnection dbConnection)
		{
			// A null prefix is written as NULL by UpdateInfo, so a prefix read as null is stored
			// back as NULL.
			dbConnection.BeginTransaction();
			try
			{
				JobInfo.UpdateInfo(dbConnection, "PrefixNO", null, null, PrefixNO);
				JobInfo.UpdateInfo(dbConnection, "PrefixIP", null, null, PrefixIP);
				JobInfo.UpdateInfo(dbConnection, "PrefixBC", null, null, PrefixBC);
				JobInfo.UpdateInfo(dbConnection, "PrefixEC", null, null, PrefixEC);
				JobInfo.UpdateInfo(dbConnection, "PrefixKA", null, null, PrefixKA);
				JobInfo.UpdateInfo(dbConnection, "PrefixKE", null, null, PrefixKE);
				JobInfo.UpdateInfo(dbConnection, "PrefixSP", null, null, PrefixSP);
				dbConnection.CommitTransaction();
			}
			catch
			{
				dbConnection.RollBackTransaction();
				throw;
			}
		}

		#endregion
	}
}
