/*
 * Holds the job settings that are stored as one DefinitionList row per Term, each value in the
 * IntData, FloatData or StrData column according to its type. Building from an open connection or
 * from a file path fills the fields through ReadFromDB, which keeps the defaults for terms it does
 * not find and also takes the structure type text from DbStructureInfo. UpdateDB writes all
 * settings except DBVersion and the structure type text inside one transaction through UpdateInfo,
 * which PointPrefixInfo also uses. UpdateDBVersion writes the DBVersion term on its own.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// ジョブ情報。DefinitionList テーブルの行 (Term ごとに1行) を読み書きする。
	/// 行は DBEngine.CreateInfo が作るので、UpdateDB は既存の行を書き換えるだけ。
	/// </summary>
	public class JobInfo
	{
		#region Field

		// 設計データ(XML)なしで作るジョブは Muramasa (XML から作るジョブは TSForm2006)
		private JobType jobTypeField = JobType.Muramasa;
		// 既定値はアプリケーションの設定 (CorrectionPrmIO, CoordinatePrmIO) の既定値と同じ
		private bool azimuthNorthField = true;
		private bool useCRCorrectionField = true;
		private double cRConstField = 0.133;
		private double mapScaleField = 1.0;
		private bool useProjectionCorrectionField = false;
		private PointDspStyle pointDspStyleField;
		private DateTime jobCreationTimeField;
		private string noteField = string.Empty;
		private string xmlPathField = string.Empty;
		private int schemaVersionField = 0;
		private int dBVersionField = -1;
		private string structureTypeStringField = string.Empty;

		#endregion

		#region Property

		/// <summary>ジョブ種別</summary>
		public JobType JobType
		{
			get { return jobTypeField; }
			set { jobTypeField = value; }
		}

		/// <summary>方位角の基準 (true:北 false:南)</summary>
		public bool AzimuthNorth
		{
			get { return azimuthNorthField; }
			set { azimuthNorthField = value; }
		}

		/// <summary>球差・屈折補正の有無</summary>
		public bool UseCRCorrection
		{
			get { return useCRCorrectionField; }
			set { useCRCorrectionField = value; }
		}

		/// <summary>屈折係数</summary>
		public double CRConst
		{
			get { return cRConstField; }
			set { cRConstField = value; }
		}

		/// <summary>縮尺係数</summary>
		public double MapScale
		{
			get { return mapScaleField; }
			set { mapScaleField = value; }
		}

		/// <summary>投影補正の有無</summary>
		public bool UseProjectionCorrection
		{
			get { return useProjectionCorrectionField; }
			set { useProjectionCorrectionField = value; }
		}

		/// <summary>測点の表示形式</summary>
		public PointDspStyle PointDspStyle
		{
			get { return pointDspStyleField; }
			set { pointDspStyleField = value; }
		}

		/// <summary>ジョブの作成時刻 (UTC)</summary>
		public DateTime JobCreationTime
		{
			get { return jobCreationTimeField; }
			set { jobCreationTimeField = value; }
		}

		/// <summary>メモ</summary>
		public string Note
		{
			get { return noteField; }
			set { noteField = value; }
		}

		/// <summary>取り込んだ設計データ(XML)のパス</summary>
		public string XmlPath
		{
			get { return xmlPathField; }
			set { xmlPathField = value; }
		}

		/// <summary>取り込んだ設計データのスキーマバージョン (例 400 は 4.0)</summary>
		public int SchemaVersion
		{
			get { return schemaVersionField; }
			set { schemaVersionField = value; }
		}

		/// <summary>ReadOnly DBバージョン (例 410 は 4.10)。行が無い場合 -1</summary>
		public int DBVersion
		{
			get { return dBVersionField; }
		}

		/// <summary>ReadOnly 構造物情報の構造物種別 (XML の StructureType type 属性の文字列)</summary>
		public string StructureTypeString
		{
			get { return structureTypeStringField; }
		}

		/// <summary>
		/// ReadOnly 構造物種別。構造物情報の種別の文字列に含まれる語で決める。
		/// 構造物情報が無い場合は道路。
		/// </summary>
		public StructureType StructureType
		{
			// The checks run in order and the first hit wins: "河川護岸" returns River because 河川 is
			// tested before 護岸, so PaviorRiver is returned only when none of 道路, 河川 or 舗装 appear.
			get
			{
				string text = structureTypeStringField;
				if (text.Length == 0 || text.Contains("道路")) return StructureType.Road;
				if (text.Contains("河川")) return StructureType.River;
				if (text.Contains("舗装")) return StructureType.Pavior;
				if (text.Contains("護岸")) return StructureType.PaviorRiver;
				if (text.Contains("敷設")) return StructureType.LayingUnderground;
				return StructureType.Others;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// コンストラクタ (既定値)
		/// </summary>
		public JobInfo()
		{
		}

		/// <summary>
		/// 開いているジョブから読み込むコンストラクタ
		/// </summary>
		public JobInfo(DBConnection dbConnection)
		{
			ReadFromDB(dbConnection);
		}

		/// <summary>
		/// ジョブファイルから読み込むコンストラクタ。ジョブ情報だけを読むので、
		/// テーブルのアップグレードをせずに開く (DBConnection.Open(true))。
		/// </summary>
		public JobInfo(string dbPath)
		{
			// The connection is disposed as soon as the fields are read, so this object keeps no
			// open connection.
			using (DBConnection dbConnection = new DBConnection(dbPath))
			{
				dbConnection.Open(true);
				ReadFromDB(dbConnection);
			}
		}

		#endregion

		#region Method

		/// <summary>
		/// DefinitionList の行を読む。行の無い項目は既定値のまま。
		/// </summary>
		private void ReadFromDB(DBConnection dbConnection)
		{
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}

				// The whole table is read in one pass; a Term not listed in the switch is skipped,
				// and a term with no row leaves its field at the default.
				command.CommandText = "SELECT Term, StrData, IntData, FloatData FROM DefinitionList";
				using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
				{
					while (reader.Read())
					{
						switch ((string)reader["Term"])
						{
						case "JobType":
							// Enums are stored as their int values, matching the (int) casts
							// UpdateDB writes back.
							jobTypeField = (JobType)(int)reader["IntData"];
							break;
						case "AzimuthNorth":
							// Booleans are stored as 1 or 0; any nonzero value, for example 2,
							// reads as true.
							azimuthNorthField = (int)reader["IntData"] != 0;
							break;
						case "UseCRCorrection":
							useCRCorrectionField = (int)reader["IntData"] != 0;
							break;
						case "CRConst":
							cRConstField = (double)reader["FloatData"];
							break;
						case "MapScale":
							mapScaleField = (double)reader["FloatData"];
							break;
						case "UseProjectionCorrection":
							useProjectionCorrectionField = (int)reader["IntData"] != 0;
							break;
						case "PointDspStyle":
							pointDspStyleField = (PointDspStyle)(int)reader["IntData"];
							break;
						case "JobCreationTime":
							// OLE オートメーション日付で保存されている (DBEngine.CreateInfo)
							jobCreationTimeField = DateTime.SpecifyKind(DateTime.FromOADate((double)reader["FloatData"]), DateTimeKind.Utc);
							break;
						case "JobNote":
							// A NULL StrData becomes null through the as cast, which replaces the
							// empty-string default.
							noteField = reader["StrData"] as string;
							break;
						case "XmlPath":
							xmlPathField = reader["StrData"] as string;
							break;
						case "SchemaVersion":
							schemaVersionField = (int)reader["IntData"];
							break;
						case "DBVersion":
							dBVersionField = (int)reader["IntData"];
							break;
						}
					}
				}
			}

			// This lookup runs after the reader is disposed; with no structure info, or a null
			// type, the text stays empty and StructureType reports Road.
			DbStructureInfo structureInfo = DbStructureInfo.SearchDB(dbConnection);
			if (structureInfo != null && structureInfo.StructureType != null)
			{
				structureTypeStringField = structureInfo.StructureType;
			}
		}

		/// <summary>
		/// ジョブ情報を DefinitionList に書き込む (DBVersion 以外)
		/// </summary>
		public void UpdateDB(DBConnection dbConnection)
		{
			// All terms are written in one transaction: if any UpdateInfo call throws, every
			// change is rolled back and the exception is rethrown.
			dbConnection.BeginTransaction();
			try
			{
				UpdateInfo(dbConnection, "JobType", (int)jobTypeField, null, null);
				UpdateInfo(dbConnection, "AzimuthNorth", azimuthNorthField ? 1 : 0, null, null);
				UpdateInfo(dbConnection, "UseCRCorrection", useCRCorrectionField ? 1 : 0, null, null);
				UpdateInfo(dbConnection, "CRConst", null, cRConstField, null);
				UpdateInfo(dbConnection, "MapScale", null, mapScaleField, null);
				UpdateInfo(dbConnection, "UseProjectionCorrection", useProjectionCorrectionField ? 1 : 0, null, null);
				UpdateInfo(dbConnection, "PointDspStyle", (int)pointDspStyleField, null, null);
				UpdateInfo(dbConnection, "JobCreationTime", null, jobCreationTimeField.ToOADate(), null);
				UpdateInfo(dbConnection, "JobNote", null, null, noteField);
				UpdateInfo(dbConnection, "XmlPath", null, null, xmlPathField);
				UpdateInfo(dbConnection, "SchemaVersion", schemaVersionField, null, null);
				dbConnection.CommitTransaction();
			}
			catch
			{
				dbConnection.RollBackTransaction();
				throw;
			}
		}

		/// <summary>
		/// DBバージョンを書き込む
		/// </summary>
		public static void UpdateDBVersion(DBConnection dbConnection, int dbVersion)
		{
			// No transaction is opened here; the write joins the connection's transaction only if
			// one is already open.
			UpdateInfo(dbConnection, "DBVersion", dbVersion, null, null);
		}

		/// <summary>
		/// DefinitionList の1行を書き換える。値の無い列は NULL にする (DBEngine.AddInfo と同じ)。
		/// </summary>
		internal static void UpdateInfo(DBConnection dbConnection, string term, int? intData, double? floatData, string strData)
		{
			using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
			{
				if (dbConnection.Transaction != null)
				{
					command.Transaction = dbConnection.Transaction;
				}

				// This statement only updates an existing row, so a term with no row changes
				// nothing, and the result of the call is not checked here.
				command.CommandText = "UPDATE DefinitionList SET StrData = @StrData, IntData = @IntData, FloatData = @FloatData WHERE Term = @Term";
				// Term is sent as NVarChar of length 32 and StrData as NVarChar of length 255.
				command.Parameters.Add(new SqlCeParameter("@Term", SqlDbType.NVarChar, 32));
				command.Parameters.Add(new SqlCeParameter("@StrData", SqlDbType.NVarChar, 255));
				command.Parameters.Add(new SqlCeParameter("@IntData", SqlDbType.Int));
				command.Parameters.Add(new SqlCeParameter("@FloatData", SqlDbType.Float));
				command.Parameters["@Term"].Value = term;
				// A null argument is sent as DBNull, so writing CRConst stores 0.133 in FloatData
				// and NULL in both StrData and IntData.
				command.Parameters["@StrData"].Value = (strData != null) ? strData : DBNull.Value;
				command.Parameters["@IntData"].Value = (intData != null) ? intData.Value : DBNull.Value;
				command.Parameters["@FloatData"].Value = (floatData != null) ? floatData.Value : DBNull.Value;
				SqlCeCommandTool.ExecuteNonQuery(command);
			}
		}

		#endregion
	}
}
