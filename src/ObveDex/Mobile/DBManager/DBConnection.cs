/*
 * Opens a SQL Server Compact job database, keeps one counted transaction on it, and writes the
 * job's data as a TSFormControl XML file. Open adds tables and, for stored versions above 300,
 * runs the table upgrades and stamps version 410. ExportXml reads road 1 and its CRS, picks the
 * output schema and the nsTSF/nsRGM namespace pair, then calls the private Export methods in a
 * fixed order, each querying through this connection and writing into one XmlWriter. Those
 * namespace fields and the cached versions are state shared by the export methods. Stations met
 * while writing measured points are collected and written as SurveySets last.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Xml;
using System.Xml.Schema;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Calculation;
using System.Text;
using System.Text.RegularExpressions;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// Wraps one job database connection. It also handles nested transactions and the XML export,
	/// which reads everything through this connection.
	/// </summary>
	public class DBConnection : IDisposable
	{
		/// <summary>
		/// The public constructor creates this connection. Only the private constructor leaves it
		/// null, and the null checks in Open, Close and Dispose then turn those calls into no-ops.
		/// </summary>
		private SqlCeConnection sqlDbConnectionField;
		/// <summary>
		/// Set only by the outermost BeginTransaction and cleared when the count returns to zero.
		/// The query methods below attach it to their commands whenever it is non-null, so their
		/// reads run inside the open transaction.
		/// </summary>
		private SqlCeTransaction transactionField;
		/// <summary>
		/// This counts the nesting depth of BeginTransaction calls. Zero means no real transaction
		/// is open, and CommitTransaction and RollBackTransaction ignore calls made at zero.
		/// </summary>
		private int transactionLevelField;

		internal SqlCeConnection SqlConnection
		{
			get { return sqlDbConnectionField; }
		}

		/// <summary>
		/// The setter replaces the transaction object without touching transactionLevelField, so
		/// the outermost commit or rollback acts on whatever object is set when the count reaches
		/// zero.
		/// </summary>
		internal SqlCeTransaction Transaction
		{
			get { return transactionField; }
			set { transactionField = value; }
		}

		public bool IsOpen
		{
			// This is false both for an instance built by the private constructor and for a
			// connection in any state other than Open, such as Closed or Broken.
			get { return (sqlDbConnectionField != null) &&(sqlDbConnectionField.State == ConnectionState.Open); }
		}

		public string DataSource
		{
			// This reads the data source held by the connection, which is the converted path
			// placed in the connection string by the constructor.
			get { return sqlDbConnectionField.DataSource; }
		}

		/// <summary>
		/// A value of -1 means the version has not been read or that no DBVersion row was found.
		/// Open overwrites it with 410 after an upgrade, so later calls to GetDatabaseVersion
		/// return 410 without querying.
		/// </summary>
		private int dbVersionField = -1;

		/// <summary>
		/// This follows the same -1 convention as the database version, but Open never changes it.
		/// Once a schema version has been read, it is reused for the life of the instance.
		/// </summary>
		private int schemaVersionField = -1;

		/// <summary>
		/// The constants come in TSF/RGM pairs, one pair per supported output schema, and ExportXml
		/// always assigns a whole pair at once.
		/// </summary>
		internal const string nsTSF2 = "http://www.gis.nilim.go.jp/jouho/TSFormControl";
		internal const string nsRGM2 = "http://www.gis.nilim.go.jp/RoadGM";
		internal const string nsTSF40 = "http://www.nilim.go.jp/ts/main/TSFormControl-4.0";
		internal const string nsRGM40 = "http://www.nilim.go.jp/ts/main/RoadGM";
        internal const string nsTSF41 = "http://www.nilim.go.jp/ts/main/TSFormControl-4.1";
        internal const string nsRGM41 = "http://www.nilim.go.jp/ts/main/RoadGM-1.1";
        internal const string nsTSF41MAFF = "http://www.maff.go.jp/j/nousin/sekkei/index.html/TSForm_Control_MAFF-1.0";
        internal const string nsRGM41MAFF = "http://www.maff.go.jp/j/nousin/sekkei/index.html/MAFF_RoadGM-1.1";
		/// <summary>
		/// These default to the 2.0 pair. ExportXml reassigns both at the start of each export, and
		/// every element writer in the class reads them, so they must not change while an export
		/// runs.
		/// </summary>
		internal string nsTSF = nsTSF2;
		internal string nsRGM = nsRGM2;

		/// <summary>
		/// Every field keeps its default here, including a null connection, so any method that uses
		/// the connection without a null check would fail on such an instance.
		/// </summary>
		private DBConnection()
		{
		}

		public DBConnection(string dbPath)
		{
            // Special characters in the path are converted before the path is placed inside the
            // quoted connection string.
            String connectStr = String.Format("Data Source='{0}'; Password='{1}'; Max Buffer Size = 1024", DBEngine.ConvertSpecialChar(dbPath), "<database-password>");
            // The constructor doesn't open the connection, so Open must be called before any
            // query, transaction or export.
            sqlDbConnectionField = new SqlCeConnection(connectStr);

			// A new instance starts with no transaction, depth 0 and no cached database version.
			transactionField = null;
			transactionLevelField = 0;

			dbVersionField = -1;
		}

		public void Open()
		{
			// This is the full open path: the version is checked and the table upgrades are run.
			Open(false);
		}

		/// <summary>
		/// Opening with OnlyJobInfo true skips the version check and the table upgrades, so only
		/// the job info is usable.
		/// </summary>
		public void Open(bool OnlyJobInfo)
		{
			if (sqlDbConnectionField != null)
			{
				// The connection is opened first, because every table step and the version query
				// below run commands on it.
				SqlCeCommandTool.Open(sqlDbConnectionField);

				// The added tables are created before the version is read, for every open.
				DBEngine.AddTsuikaiTables(sqlDbConnectionField);

				if (OnlyJobInfo == false)
				{
					// This may return a version that this instance has already cached. A missing
					// DBVersion row gives -1, which falls below the 300 limit, so that database
					// gets no upgrades.
					int dbVersion = GetDatabaseVersion();

					// Databases at version 300 or lower get no table upgrades and keep their
					// stored version.
					if (dbVersion > 300)
					{
						// Two traces: a stored version of 400 runs the upgrade steps, then writes
						// 410 and caches it. A stored version of 410 still runs the same steps but
						// skips the version write.
						int storeDBVersion = 410;

						// These six steps run on every full open above version 300, including when
						// the stored version is already 410, not only on the first upgrade.
						DBEngine.AddPointTypeToTSRawDataTable(sqlDbConnectionField);
						DBEngine.AddSoCoordItemInfoTables(sqlDbConnectionField);
						DBEngine.AddXRadialMeasureRoadTables(sqlDbConnectionField);
						DBEngine.AddGridMeasureRoadTables(sqlDbConnectionField);
						DBEngine.AddAttributesPITable(sqlDbConnectionField);
						DBEngine.AddRecDateCoordinateTable(sqlDbConnectionField);

						// 初回ＤＢバージョンアップ時は、ＤＢバージョンを現在のアプリケーション対応したバージョンにアップデートする。
						if (dbVersion != storeDBVersion)
						{
                            // The version row is written through this connection. If a transaction
                            // is open at that point, the write falls inside it.
                            JobInfo.UpdateDBVersion(this, storeDBVersion);
							// The cache is updated to match the row just written, so later calls
							// to GetDatabaseVersion return 410 without running the query again.
							dbVersionField = storeDBVersion;
						}
					}
				}
			}
		}

		public void Close()
		{
			// Close discards uncommitted work instead of committing it. The connection object is
			// kept, so Open can be called on the same instance again, and the cached versions
			// stay.
			if (sqlDbConnectionField != null)
			{
				// Forcing the level to 1 makes the single rollback call below reach zero and
				// actually roll back, whatever the nesting depth.
				if (transactionLevelField > 0)
				{
					transactionLevelField = 1;
					RollBackTransaction();
				}
				
				sqlDbConnectionField.Close();
			}
		}

		public void Dispose()
		{
			if (sqlDbConnectionField != null)
			{
				// Dispose handles a pending transaction the same way Close does, by rolling it
				// back at once whatever the depth, before it disposes the connection.
				if (transactionLevelField > 0)
				{
					transactionLevelField = 1;
					RollBackTransaction();
				}

				sqlDbConnectionField.Dispose();
			}
		}

		/// <summary>
		/// Transactions nest by count. Only the outermost Begin opens a real transaction, and only
		/// the matching outermost Commit or Rollback ends it.
		/// </summary>
		public void BeginTransaction()
		{
			// For example, Begin then Begin gives one real transaction at level 2. The first
			// Commit only lowers the level to 1, and the second Commit reaches 0 and commits.
			if (transactionLevelField == 0)
			{
				// This needs an open connection. If it throws, the level is not incremented,
				// because the increment comes after it.
				transactionField = sqlDbConnectionField.BeginTransaction();
			}
			transactionLevelField++;
		}

		public void CommitTransaction()
		{
			// Unbalanced calls at level 0 are ignored.
			if (transactionLevelField > 0)
			{
				// Inner commit and rollback calls only count down. If an inner call rolls back and
				// the outermost call commits, everything done at every level is committed.
				transactionLevelField--;
				if (transactionLevelField == 0)
				{
					try
					{
						// Immediate mode makes the engine flush the commit to the database file
						// before returning, instead of deferring the flush.
						transactionField.Commit(CommitMode.Immediate); 
					}
					catch
					{
						// A failed commit is rolled back and rethrown. The finally block then
						// clears the field, so a new transaction can start.
						transactionField.Rollback();
						// The original exception is rethrown with its stack trace. The level is
						// already 0 at this point, so a later Begin starts a fresh transaction.
						throw;
					}
					finally
					{
						transactionField = null;
					}
				}
			}
		}

		public void RollBackTransaction()
		{
			// An inner rollback only lowers the count. The real rollback happens at the outermost
			// level, so an inner failure is not undone until then.
			if (transactionLevelField > 0)
			{
				transactionLevelField--;
				if (transactionLevelField == 0)
				{
					try
					{
						// If the rollback throws, the exception propagates, but the level is
						// already 0 and the field is cleared in the finally block.
						transactionField.Rollback();
					}
					finally
					{
						transactionField = null;
					}
				}

			}
		}

		/// <summary>
		/// This returns null if no XmlPath row exists, and an empty string if the value can't be
		/// read as a string.
		/// </summary>
		public string GetXmlPathFromDB()
		{
			// Null is kept as the result when the query returns no row, which lets callers tell a
			// missing setting from an unreadable one.
			string esFilePath = null;

			using (SqlCeCommand sqlCommand = sqlDbConnectionField.CreateCommand())
			{
				if (transactionField != null)
				{
					sqlCommand.Transaction = transactionField;
				}

				// DefinitionList is read as a term-keyed table. String settings come from StrData,
				// and the version numbers come from IntData.
				sqlCommand.CommandText = "SELECT StrData FROM DefinitionList WHERE Term = 'XmlPath'";
				using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
				{
					if (sqlReader.Read() != false) 
					{
                        try
                        {
                            esFilePath = sqlReader.GetString(0);
                        }
                        catch
                        {
                            esFilePath = string.Empty;
                        }
					}
				}
			}

			return esFilePath;
		}

		/// <summary>
		/// The version is cached after the first read. A missing row caches -1, so the query runs
		/// again on the next call.
		/// </summary>
		public int GetDatabaseVersion()
		{
			if (dbVersionField != -1)
			{
				return dbVersionField;
			}

			int databaseVersion = -1;

			using (SqlCeCommand sqlCommand = sqlDbConnectionField.CreateCommand())
			{
				if (transactionField != null)
				{
					sqlCommand.Transaction = transactionField;
				}

				sqlCommand.CommandText = "SELECT IntData FROM DefinitionList WHERE Term = 'DBVersion'";
				using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
				{
					if (sqlReader.Read() != false)
					{
						databaseVersion = sqlReader.GetInt32(0);
					}
				}
			}

			dbVersionField = databaseVersion;

			return databaseVersion;
		}

		/// <summary>
		/// This works like GetDatabaseVersion, but reads the SchemaVersion term into its own cache.
		/// ExportXml uses the result to pick an output schema when the format asks for Default, and
		/// ExportMeasurePnt compares it with 200.
		/// </summary>
		public int GetSchemaVersion()
		{
			if (schemaVersionField != -1)
			{
				return schemaVersionField;
			}

			int schemaVersion = -1;

			using (SqlCeCommand sqlCommand = sqlDbConnectionField.CreateCommand())
			{
				if (transactionField != null)
				{
					sqlCommand.Transaction = transactionField;
				}

				sqlCommand.CommandText = "SELECT IntData FROM DefinitionList WHERE Term = 'SchemaVersion'";
				using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
				{
					if (sqlReader.Read() != false)
					{
						schemaVersion = sqlReader.GetInt32(0);
					}
				}
			}

			schemaVersionField = schemaVersion;

			return schemaVersion;
		}

		/// <summary>
		/// The first argument is the percentage reached, and the second is where the current step
		/// is expected to end. ExportXml reports from 7 up to 100 and hands the callback to
		/// ExportXSections for the 38–92 band.
		/// </summary>
		public delegate void ProgressReportDelegate(double percentProgress, double percentNext);

		/// <summary>
		/// The output schema version decides the namespaces, which header elements are written and
		/// most attribute sets below. Progress is reported as a current/next percent pair.
		/// </summary>
		public void ExportXml(string xmlPath, XmlOutputFormat format, ProgressReportDelegate progressCallback)
		{
			//--- export始点の読み込み
			DbRoad exportStrtDbRoad = null;
			DbCRS exportStrtDbCrs = null;
			// The boolean result isn't checked. If road 1 has no CRS, exportStrtDbCrs stays null,
			// and the refCRS and RefCRS attributes are then written as empty strings.
			ReadRoadData(this, out exportStrtDbRoad, out exportStrtDbCrs);

			//--- start export
			System.Xml.XmlWriterSettings settingata = new System.Xml.XmlWriterSettings();
			settingata.Indent = true;   // 改行、字下げする
			// Create opens the file at xmlPath for writing. The using block disposes the writer
			// when an exception stops the export too, so the file is closed with whatever had been
			// written up to that point.
			using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(xmlPath, settingata))
			{
				// The precision values are passed as strings and '-' is used as the separator. The
				// angle, coordinate and distance formats are then copied from the caller's format.
				XmlOutputFormat extFormat = new XmlOutputFormat(format.CoordPrecision.ToString(), format.DistPrecision.ToString(), '-', format.ExportIntermediatePnt, format.ExportMeasurePnt, format.ExportSchemaVersion);
				extFormat.AngleFormat = format.AngleFormat;
				extFormat.CoordFormat = format.CoordFormat;
				extFormat.DistFormat = format.DistFormat;
				extFormat.CoordZFormat = format.CoordZFormat;

				// ConfigValue takes the version stored in the database. Anything below 4.0,
				// including a missing value (-1), becomes 2.0.
				if (format.ExportSchemaVersion == SchemaVersion.Default)
				{
					int sv = GetSchemaVersion();

					if (sv >= (int)SchemaVersion.Version400)
					{
						extFormat.ExportSchemaVersion = (SchemaVersion)sv;
					}
					else
					{
						extFormat.ExportSchemaVersion = SchemaVersion.Version200;
					}
				}

				// The namespaces are set on the instance before any element is written, because
				// every export method reads nsTSF and nsRGM.
				if (extFormat.ExportSchemaVersion == SchemaVersion.Version410)
				{
					this.nsTSF = nsTSF41;
					this.nsRGM = nsRGM41;

				}
				else if (extFormat.ExportSchemaVersion == SchemaVersion.Version400)
				{
					this.nsTSF = nsTSF40;
					this.nsRGM = nsRGM40;
				}
				else if (extFormat.ExportSchemaVersion == SchemaVersion.VersionMAFF100)
				{
					this.nsTSF = nsTSF41MAFF;
					this.nsRGM = nsRGM41MAFF;
				}
                else
				{
					this.nsTSF = nsTSF2;
					this.nsRGM = nsRGM2;
				}

				// Every element and attribute from here to the root's end tag goes into this one
				// writer, so the order of the calls below is the order of the elements in the
				// file.
				writer.WriteStartElement("tsf", "TSFormControlData", nsTSF);
				// The tsf, rgm and xsi prefixes are declared on the root. Child elements are
				// written with a namespace but no prefix, so the writer reuses these declarations
				// instead of adding new ones.
				writer.WriteAttributeString("xmlns", "tsf", null, nsTSF);
				writer.WriteAttributeString("xmlns", "rgm", null, nsRGM);
				writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
				// FileInfo and StructureType exist only from 4.0 on, and must follow the root
				// attributes.
				if (extFormat.ExportSchemaVersion == SchemaVersion.Version410)
				{
					// The writer resolves the xsi namespace to the prefix declared on the root,
					// giving xsi:schemaLocation with the namespace and the schema file name paired
					// in one value.
					writer.WriteAttributeString("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", "http://www.nilim.go.jp/ts/main/TSFormControl-4.1 TSFormControl-4.1.xsd");
					ExportFileInfo(writer, extFormat);
					ExportStructureType(writer, extFormat);
				}
				else if (extFormat.ExportSchemaVersion == SchemaVersion.Version400)
				{
					writer.WriteAttributeString("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", "http://www.nilim.go.jp/ts/main/TSFormControl-4.0 TSFormControl-4.0.xsd");
					ExportFileInfo(writer, extFormat);
					ExportStructureType(writer, extFormat);
				}
				else if (extFormat.ExportSchemaVersion == SchemaVersion.VersionMAFF100)
				{
					writer.WriteAttributeString("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", "http://www.maff.go.jp/j/nousin/sekkei/index.html/TSForm_Control_MAFF-1.0 TSForm_Control_MAFF-1.0.xsd");
					ExportFileInfo(writer, extFormat);
					ExportStructureType(writer, extFormat);
				}
				else
				{
					// 2.0 output gets only the schemaLocation here. Its file has no FileInfo or
					// StructureType elements.
					writer.WriteAttributeString("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", "http://www.gis.nilim.go.jp/jouho/TSFormControl TSFormControlData_20.xsd");
				}

				// Each call reports the point reached and where the next step should end. Between
				// the control points (14–20) and the road geometry (24–26) the reported value
				// jumps from 20 to 24.
				progressCallback(7.0, 14.0);

				ExportCRS(writer, extFormat);

				progressCallback(14.0, 20.0);

				ExportControlPoints(writer, extFormat, exportStrtDbCrs);

				progressCallback(24.0, 26.0);

				ExportRoadGm(writer, extFormat, exportStrtDbCrs);

				progressCallback(26.0, 36.0);

				// This call reports its own progress, section by section, inside the 38–92 band.
				ExportXSections(writer, extFormat, progressCallback);

				progressCallback(92.0, 96.0);

				// MeasurePnts and the SurveySets gathered with them are written only when measured
				// points are requested. Pnt elements for single measured points are written on
				// every export.
				if (extFormat.ExportMeasurePnt == true)
				{
					ExportMeasurePnts(writer, extFormat);
				}

                ExportPnt(writer, extFormat);

				progressCallback(100.0, 100.0);

				// This closes the root element. Flush pushes any buffered output to the file
				// before the using block disposes the writer.
				writer.WriteEndElement();
				writer.Flush();
			}
		}

		/// <summary>
		/// This returns false only when the connection is null or road 1 can't be read. crs stays
		/// null when the road has no CRS.
		/// </summary>
		public static bool ReadRoadData(DBConnection dbConnection, out DbRoad road, out DbCRS crs)
		{
			// Both outputs are cleared first, so a false result always comes with both values
			// null.
			road = null;
			crs = null;

			if (dbConnection != null)
			{
				// Only the road with ID 1 is read. ExportRoadGm reads the same row again on its
				// own.
				road = new DbRoad();
                if (road.ReadFromDB(dbConnection, 1) == true)
				{
					if (road.CrsID != null)
					{
						crs = new DbCRS();
						// The result of the CRS read isn't checked, so once the road has been read
						// and it has a CrsID, the method returns true with a crs object either
						// way.
						crs.ReadFromDB(dbConnection, (int)road.CrsID);
						return true;
					}
					else
					{
						return true;
					}
				}
			}

			return false;
		}

		private void ExportStructureType(XmlWriter writer, XmlOutputFormat format)
		{
			// If no structure record is found, no StructureType element is written.
			DbStructureInfo db = DbStructureInfo.SearchDB(this);

			if (db != null)
			{
				writer.WriteStartElement("StructureType", this.nsTSF);
				writer.WriteAttributeString("type", db.StructureType);
				writer.WriteAttributeString("jobName", db.WorkName);
				if (string.IsNullOrEmpty(db.CompanyName) == false)
				{
					writer.WriteAttributeString("company", db.CompanyName);
				}

				// A StationType value outside the four cases writes no stationType attribute. The
				// Cumulative value is written as the Japanese distance-marker term.
				switch (db.StationType)
				{
					case StationType.NO:
						writer.WriteAttributeString("stationType", "NO");
						break;
					case StationType.SP:
						writer.WriteAttributeString("stationType", "SP");
						break;
					case StationType.STA:
						writer.WriteAttributeString("stationType", "STA");
						break;
					case StationType.Cumulative:
						writer.WriteAttributeString("stationType", "距離標");
						break;
				}

				writer.WriteEndElement();
			}
		}

		private void ExportFileInfo(XmlWriter writer, XmlOutputFormat format)
		{
			// One FileInfo element is written per design-file record, in list order. An empty list
			// writes none.
			foreach (DbDesignFileInfo fileInfo in DbDesignFileInfo.GetDesignFileInfoListFromDB(this))
			{
				writer.WriteStartElement("FileInfo", this.nsTSF);

				// ToLocalTime treats a value whose Kind is Unspecified as UTC, and it leaves a
				// Local value unchanged. The custom format escapes the dashes and the T, giving an
				// xs:dateTime-style stamp with no zone offset.
				writer.WriteAttributeString("createDate", fileInfo.CreateDate.ToLocalTime().ToString("yyyy\\-MM\\-dd\\THH:mm:ss"));
				if (fileInfo.ChangeDate != null)
				{
					DateTime changeDate = (DateTime)fileInfo.ChangeDate;
					writer.WriteAttributeString("changeDate", changeDate.ToLocalTime().ToString("yyyy\\-MM\\-dd\\THH:mm:ss"));
				}
				if (string.IsNullOrEmpty(fileInfo.Note) == false)
				{
					writer.WriteAttributeString("note", fileInfo.Note);
				}

				writer.WriteEndElement();
			}
		}

		private void ExportCRS(XmlWriter writer, XmlOutputFormat format)
		{
			// This accepts zone numbers 1–19 followed by "(X,Y)", for example "9(X,Y)".
			Regex regXY = new Regex(@"^([1-9]\(|1[0-9]\()X,Y\)", RegexOptions.Compiled);
			writer.WriteStartElement("CRSs", this.nsRGM);

			// Each CRS is checked before anything for it is written. An invalid one throws after
			// the earlier CRS elements have already been written to the file.
			foreach (DbCRS crs in DbCRS.GetCRSListFromDB(this))
			{
				// Values outside these sets are rejected by the schema, so the export stops
				// instead of writing an invalid file.
				if ((crs.GeodeticDatum != "JGD2000")
					&& (crs.GeodeticDatum != "JGD2011")
					&& (crs.GeodeticDatum != "WGS84")
					&& (crs.GeodeticDatum != "TD")) throw new XmlSchemaException();
				if (!regXY.Match(crs.HorizontalCoordSys).Success) throw new XmlSchemaException();
				// The vertical coordinate system must be exactly "H" or "h". Any other value,
				// including an empty string, stops the export.
				if ((crs.VerticalCoordSys != "H") && (crs.VerticalCoordSys != "h")) throw new XmlSchemaException();

				writer.WriteStartElement("CRS", this.nsRGM);
				writer.WriteAttributeString("CRSName", crs.CrsName);
				writer.WriteElementString("GeodeticDatum", this.nsRGM, crs.GeodeticDatum);
				writer.WriteStartElement("VerticalDatum", this.nsRGM);
				writer.WriteAttributeString("StdName", crs.VerticalDatumStdName);
				// The vertical datum offset is rounded with the distance precision and formatted
				// with the distance format, like every other distance attribute.
				writer.WriteAttributeString("DifferToTP", crs.VerticalDatumDiffer.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
				writer.WriteEndElement();
				writer.WriteElementString("HorizontalCoordinateSystem", this.nsRGM, crs.HorizontalCoordSys);
				writer.WriteElementString("VerticalCoordinateSystem", this.nsRGM, crs.VerticalCoordSys);
				if (string.IsNullOrEmpty(crs.Remark) == false)
				{
					writer.WriteElementString("Remark", this.nsRGM, crs.Remark);
				}

				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		private void ExportControlPoints(XmlWriter writer, XmlOutputFormat format, DbCRS crs)
		{
			// Both class patterns are anchored only at the start, so a class name with extra text
			// after the matched part still passes. The same holds for the CRS and road
			// classification patterns.
			Regex regControlPoints = new Regex(@"^(電子基準|[一二三四]等三角|[1-4]級基準)点", RegexOptions.Compiled);
			Regex regBenchMark = new Regex(@"^(簡易|[一二三]等|[1-4]級)水準点", RegexOptions.Compiled);
			// Both lists are loaded before anything is written, so that the ControlPoints
			// container can be left out entirely when both are empty.
			List<DbControlPoint> controlPointList = DbControlPoint.GetControlPointListFromDB(this);
			List<DbBenchMark> benchMarkList = DbBenchMark.GetBenchMarkListFromDB(this);

			if ((controlPointList.Count > 0) || (benchMarkList.Count > 0))
			{
				writer.WriteStartElement("ControlPoints", this.nsTSF);

				// With no CRS the attribute is still written, as an empty string.
				string refCrs = (crs != null) ? crs.CrsName : string.Empty;
				writer.WriteAttributeString("refCRS", refCrs);

				foreach (DbControlPoint controlPoint in controlPointList)
				{
                    // An empty class is allowed and not written. A non-empty class must match the
                    // schema's control point classes.
                    if (!(string.IsNullOrEmpty(controlPoint.ClassName)) && !regControlPoints.Match(controlPoint.ClassName).Success) throw new XmlSchemaException();
					writer.WriteStartElement("ControlPoint", this.nsTSF);
					writer.WriteAttributeString("name", controlPoint.PointCtrl.PointName);
					// The XML x attribute takes the northing (N) and y takes the easting (E), so
					// the axes are swapped relative to the usual x-east convention.
					writer.WriteAttributeString("x", controlPoint.CoordValue.N.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat));
					writer.WriteAttributeString("y", controlPoint.CoordValue.E.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat));
					if (controlPoint.CoordValue.Z.HasValue)
					{
						// Elevations use the separate Z precision and Z format, not the horizontal
						// coordinate precision.
						writer.WriteAttributeString("E", controlPoint.CoordValue.Z.Round(DistanceUnit.Meter, format.CoordZPrecision).ToString(format.CoordZFormat));
					}
					if (string.IsNullOrEmpty(controlPoint.ClassName) == false)
					{
						writer.WriteAttributeString("class", controlPoint.ClassName);
					}
					if (string.IsNullOrEmpty(controlPoint.Note) == false)
					{
						writer.WriteAttributeString("note", controlPoint.Note);
					}

					writer.WriteEndElement();
				}

				foreach (DbBenchMark benchMark in benchMarkList)
				{
					// For a benchmark, x and y are optional, but the E attribute is written
					// unconditionally.
					if (!(string.IsNullOrEmpty(benchMark.ClassName)) && !regBenchMark.Match(benchMark.ClassName).Success) throw new XmlSchemaException();
					writer.WriteStartElement("BenchMark", this.nsTSF);
					writer.WriteAttributeString("name", benchMark.PointCtrl.PointName);
					if (benchMark.CoordValue.N.HasValue)
					{
						writer.WriteAttributeString("x", benchMark.CoordValue.N.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat));
					}
					if (benchMark.CoordValue.E.HasValue)
					{
						writer.WriteAttributeString("y", benchMark.CoordValue.E.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat));
					}
					writer.WriteAttributeString("E", benchMark.CoordValue.Z.Round(DistanceUnit.Meter, format.CoordZPrecision).ToString(format.CoordZFormat));
					if (string.IsNullOrEmpty(benchMark.ClassName) == false)
					{
						writer.WriteAttributeString("class", benchMark.ClassName);
					}
					if (string.IsNullOrEmpty(benchMark.Note) == false)
					{
						writer.WriteAttributeString("note", benchMark.Note);
					}

					writer.WriteEndElement();
				}

				writer.WriteEndElement();
			}
		}

		private void ExportRoadGm(XmlWriter writer, XmlOutputFormat format, DbCRS crs)
		{
			Regex regClassification = new Regex(@"^((第[14]種第[1-4]級)|(第2種第[1-2]級)|(第3種第[1-5]級))", RegexOptions.Compiled);
			DbRoad road = new DbRoad();
			// Road 1 is read again here rather than reused from ExportXml. The classification and
			// design speed are validated before any RoadGm output.
			road.ReadFromDB(this, 1);

            // An unlisted classification, or a design speed outside 20–120 km/h in the listed
            // steps, stops the export.
            if (!regClassification.Match(road.Classification).Success) throw new XmlSchemaException();
            if ((road.DesignSpeed == null) || ((road.DesignSpeed != 20) && (road.DesignSpeed != 30) && (road.DesignSpeed != 40) && (road.DesignSpeed != 50) && (road.DesignSpeed != 60) && (road.DesignSpeed != 80) && (road.DesignSpeed != 100) && (road.DesignSpeed != 120))) throw new XmlSchemaException();

			writer.WriteStartElement("RoadGm", this.nsRGM);
			writer.WriteAttributeString("RouteName", road.RouteName);
			writer.WriteAttributeString("Classification", road.Classification);
			// DesignSpeed is non-null at this point because of the check above, so ToString gives
			// the plain number, for example "60".
			writer.WriteAttributeString("DesignSpeed", road.DesignSpeed.ToString());
			if (road.TrafficVolume != null)
			{
				writer.WriteAttributeString("TrafficVolume", road.TrafficVolume.ToString());
			}
			// Alignments are written inside RoadGm, so RoadGm's end tag must come after
			// ExportAlignment returns.
			ExportAlignment(writer, format, crs);
			writer.WriteEndElement();
		}

		private void ExportAlignment(XmlWriter writer, XmlOutputFormat format, DbCRS crs)
		{
			// Every alignment gets the same refCRS, taken from road 1's CRS. Each alignment
			// element holds one Horizontal element followed by its Vertical elements.
			List<DbAlignment> alignmentList = DbAlignment.GetAlignmentListFromDB(this);

			writer.WriteStartElement("Alignments", this.nsRGM);
			foreach (DbAlignment alignment in alignmentList)
			{
				writer.WriteStartElement("Alignment", this.nsRGM);
				writer.WriteAttributeString("Name", alignment.Name);
				string refCrs = (crs != null) ? crs.CrsName : string.Empty;
				writer.WriteAttributeString("RefCRS", refCrs);
				if (string.IsNullOrEmpty(alignment.Note) == false)
				{
					writer.WriteAttributeString("Note", alignment.Note);
				}

				ExportHorizontal(writer, format, alignment);
				ExportVertical(writer, format, alignment);

				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		private void ExportHorizontal(XmlWriter writer, XmlOutputFormat format, DbAlignment alignment)
		{
			// The horizontal alignment is looked up with the alignment's ID, one per alignment.
			// ExportVertical repeats this lookup to get the horizontal name and the station data.
			DbHorizontal hz = DbHorizontal.SearchDB(this, alignment.AlignmentID);

			writer.WriteStartElement("Horizontal", this.nsRGM);

			writer.WriteAttributeString("Name", hz.Name);
			// Station numbers are written with plain ToString. Distances are rounded to
			// DistPrecision in metres and then formatted with DistFormat.
			writer.WriteAttributeString("StartStationNO", hz.StartStationNO.ToString());
			writer.WriteAttributeString("StartAddDist", hz.StartAddDist.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
			writer.WriteAttributeString("CumulativeDist", hz.CumulativeDist.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
			writer.WriteAttributeString("EndStationNO", hz.EndStationNO.ToString());
			writer.WriteAttributeString("EndAddDist", hz.EndAddDist.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
			writer.WriteAttributeString("Length", hz.Length.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
			switch (hz.Method)
			{
				case HorizontalMethod.IPCoord:
					// 4.0 and earlier expect the IP method label with a space. Later schemas
					// expect it without one.
					if (format.ExportSchemaVersion <= SchemaVersion.Version400)
					{
						writer.WriteAttributeString("Method", "IP 法");
					}
					else
					{
						writer.WriteAttributeString("Method", "IP法");
					}
					break;
				case HorizontalMethod.Element:
					writer.WriteAttributeString("Method", "要素法");
					break;
				default:
					throw new XmlSchemaException();
			}
			if (string.IsNullOrEmpty(hz.Note) == false)
			{
				writer.WriteAttributeString("Note", hz.Note);
			}

			// The children are written in this order: station equation, element points, PIs,
			// intermediate points when requested, then the geometry elements. The order in the
			// file follows the order of these calls.
			ExportStationEquation(writer, format, hz);
			ExportElementPnts(writer, format, hz);
			ExportPIs(writer, format, hz);
			if (format.ExportIntermediatePnt == true)
			{
				ExportIntermediatePnts(writer, format, hz);
			}
			ExportGmElement(writer, format, hz);

			writer.WriteEndElement();
		}

		private void ExportStationEquation(XmlWriter writer, XmlOutputFormat format, DbHorizontal horizontal)
		{
			writer.WriteStartElement("StationEquation", this.nsRGM);

			// Interval always has Main. Sub is written only when a sub-interval is stored.
			writer.WriteStartElement("Interval", this.nsRGM);
			writer.WriteAttributeString("Main", horizontal.IntervalMain.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
			if (horizontal.IntervalSub.HasValue)
			{
				writer.WriteAttributeString("Sub", horizontal.IntervalSub.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
			}
			writer.WriteEndElement();

			// One Brake element is written per station break of this horizontal. A null station
			// number or add distance on the before side omits that attribute, while the after side
			// is always written.
			foreach (DbBrake brake in DbBrake.GetBrakeListFromDB(this, horizontal.HorizontalID))
			{
				writer.WriteStartElement("Brake", this.nsRGM);
				if (brake.BeforStationNO != null)
				{
					writer.WriteAttributeString("BeforeStationNO", brake.BeforStationNO.ToString());
				}
				if (brake.BeforAddDist.HasValue)
				{
					writer.WriteAttributeString("BeforeAddDist", brake.BeforAddDist.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
				}
				writer.WriteAttributeString("CumulativeDist", brake.CumulativeDist.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
				writer.WriteAttributeString("AfterStationNO", brake.AfterStationNO.ToString());
				writer.WriteAttributeString("AfterAddDist", brake.AfterAddDist.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		private void ExportElementPnts(XmlWriter writer, XmlOutputFormat format, DbHorizontal horizontal)
		{
			List<DbElementPnt> elementPntList = DbElementPnt.GetElementPntListFromDB(this, horizontal.HorizontalID);
			// The schema needs at least a start and an end element point.
			if (elementPntList.Count < 2) throw new XmlSchemaException();
			writer.WriteStartElement("ElementPnts", this.nsRGM);
			foreach (DbElementPnt elementPnt in elementPntList)
			{
				writer.WriteStartElement("ElementPnt", this.nsRGM);
				writer.WriteAttributeString("Name", elementPnt.PointCtrl.PointName);
				writer.WriteAttributeString("x", elementPnt.CoordValue.N.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat));
				writer.WriteAttributeString("y", elementPnt.CoordValue.E.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat));
				if (string.IsNullOrEmpty(elementPnt.Note) == false)
				{
					writer.WriteAttributeString("Note", elementPnt.Note);
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		private void ExportPIs(XmlWriter writer, XmlOutputFormat format, DbHorizontal horizontal)
		{
			List<DbPI> PIList = DbPI.GetPIListFromDB(this, horizontal.HorizontalID);
			// PIs are optional, so an empty list writes no container. This differs from element
			// points, where fewer than two stops the export.
			if (PIList.Count > 0)
			{
				writer.WriteStartElement("PIs", this.nsRGM);
				foreach (DbPI pi in PIList)
				{
					writer.WriteStartElement("PI", this.nsRGM);
					writer.WriteAttributeString("Name", pi.PointCtrl.PointName);
					writer.WriteAttributeString("x", pi.CoordValue.N.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat));
					writer.WriteAttributeString("y", pi.CoordValue.E.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat));
					if (string.IsNullOrEmpty(pi.Note) == false)
					{
						writer.WriteAttributeString("Note", pi.Note);
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		private void ExportIntermediatePnts(XmlWriter writer, XmlOutputFormat format, DbHorizontal horizontal)
		{
			// This is called only when ExportIntermediatePnt is set. An empty list writes nothing.
			List<DbIntermediatePnt> intermediatePntList = DbIntermediatePnt.GetIntermediatePntListFromDB(this, horizontal.HorizontalID);
			if (intermediatePntList.Count > 0)
			{
				writer.WriteStartElement("IntermediatePnts", this.nsRGM);
				foreach (DbIntermediatePnt intermediate in intermediatePntList)
				{
					writer.WriteStartElement("IntermediatePnt", this.nsRGM);
					writer.WriteAttributeString("Name", intermediate.PointCtrl.PointName);
					writer.WriteAttributeString("x", intermediate.CoordValue.N.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat));
					writer.WriteAttributeString("y", intermediate.CoordValue.E.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat));
					if (intermediate.CoordValue.Z.HasValue)
					{
						writer.WriteAttributeString("E", intermediate.CoordValue.Z.Round(DistanceUnit.Meter, format.CoordZPrecision).ToString(format.CoordZFormat));
					}
					if (string.IsNullOrEmpty(intermediate.Note) == false)
					{
						writer.WriteAttributeString("Note", intermediate.Note);
					}
					if (intermediate.CumulativeDist.HasValue)
					{
						writer.WriteAttributeString("CumulativeDist", intermediate.CumulativeDist.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
					}
					if (intermediate.TangentAngle.HasValue)
					{
						writer.WriteAttributeString("TangentDirectionAngle", intermediate.TangentAngle.Round(AngleUnit.DMS, 1).ToString(format.AngleFormat));
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		private void ExportGmElement(XmlWriter writer, XmlOutputFormat format, DbHorizontal horizontal)
		{
			// GmElement entries are written directly under Horizontal with no container element.
			// Each one refers to points by name, and those names come from the same point-name
			// records that ExportElementPnts and ExportPIs wrote.
			List<DbGmElement> gmElementList = DbGmElement.GetGmElementListFromDB(this, horizontal.HorizontalID);
			foreach (DbGmElement gmElement in gmElementList)
			{
				writer.WriteStartElement("GmElement", this.nsRGM);
				writer.WriteAttributeString("Name", gmElement.ElementName);

				// The start and end points are fetched by ID for every element. Their names must
				// match the ElementPnt Name attributes already written.
				DbElementPnt startElementPnt = DbElementPnt.SearchDB(this, gmElement.StartPntID);
				DbElementPnt endElementPnt = DbElementPnt.SearchDB(this, gmElement.EndPntID);
				writer.WriteAttributeString("StartElementPnt", startElementPnt.PointCtrl.PointName);
				writer.WriteAttributeString("EndElementPnt", endElementPnt.PointCtrl.PointName);
				// RefPI is written only for elements linked to a PI.
				if (gmElement.PI_ID != null)
				{
					DbPI pi = DbPI.SearchDB(this, (int)gmElement.PI_ID);
					writer.WriteAttributeString("RefPI", pi.PointCtrl.PointName);
				}

				// A LineType outside these three cases still writes the GmElement with its name
				// and point references, but with no geometry child.
				switch (gmElement.LineType)
				{
					case LineElementType.StraightLine:
						writer.WriteStartElement("Line", this.nsRGM);
						if (string.IsNullOrEmpty(gmElement.LineName) == false)
						{
							writer.WriteAttributeString("Name", gmElement.LineName);
						}
						// Length is written only when the element is marked for export and a
						// length is stored. Either condition failing omits it.
						if (gmElement.LengthExport == true)
						{
							if (gmElement.Length.HasValue)
							{
								writer.WriteAttributeString("Length", gmElement.Length.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
							}
						}
						writer.WriteEndElement();
						break;

					case LineElementType.CurveLine:
						writer.WriteStartElement("Curve", this.nsRGM);
						if (string.IsNullOrEmpty(gmElement.LineName) == false)
						{
							writer.WriteAttributeString("Name", gmElement.LineName);
						}
						// Only CCW maps to "ccw". Any other Direction value is written as "cw".
						writer.WriteAttributeString("Direction", ((DirectionType)gmElement.Direction == DirectionType.CCW) ? "ccw" : "cw");
						writer.WriteAttributeString("Radius", gmElement.R1.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
						if (gmElement.LengthExport == true)
						{
							if (gmElement.Length.HasValue)
							{
								writer.WriteAttributeString("Length", gmElement.Length.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
							}
						}
						writer.WriteEndElement();
						break;

					case LineElementType.ClothoidCurveLine:
						writer.WriteStartElement("Clothoid", this.nsRGM);
						if (string.IsNullOrEmpty(gmElement.LineName) == false)
						{
							writer.WriteAttributeString("Name", gmElement.LineName);
						}
						writer.WriteAttributeString("Direction", ((DirectionType)gmElement.Direction == DirectionType.CCW) ? "ccw" : "cw");
						writer.WriteAttributeString("StartRadius", gmElement.R1.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
						writer.WriteAttributeString("EndRadius", gmElement.R2.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
						// A.Value needs A to hold a value. The clothoid parameter is rounded and
						// formatted like a distance.
						writer.WriteAttributeString("A", ((Distance)gmElement.A.Value).Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
						if (gmElement.LengthExport == true)
						{
							if (gmElement.Length.HasValue)
							{
								writer.WriteAttributeString("Length", gmElement.Length.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
							}
						}
						writer.WriteEndElement();
						break;
				}
				writer.WriteEndElement();
			}
		}

		private void ExportVertical(XmlWriter writer, XmlOutputFormat format, DbAlignment alignment)
		{
			// The brake list is fetched once here and shared by every station conversion below.
			DbHorizontal hz = DbHorizontal.SearchDB(this, alignment.AlignmentID);
			List<DbBrake> brakeList = DbBrake.GetBrakeListFromDB(this, alignment.AlignmentID);
			List<DbVertical> verticalList = DbVertical.GetVerticalListFromDB(this, alignment.AlignmentID);
			foreach (DbVertical vertical in verticalList)
			{
				List<DbPVIPnt> pviPntList = DbPVIPnt.GetPVIPntListFromDB(this, vertical.VerticalID);
				// Each vertical profile needs at least a start and an end PVI.
				if (pviPntList.Count < 2) throw new XmlSchemaException();
				writer.WriteStartElement("Vertical", this.nsRGM);
				writer.WriteAttributeString("Name", vertical.Name);
				writer.WriteAttributeString("RefHorizontalName", hz.Name);
				// The distance is rounded before the station number is derived, so the written
				// station/add-distance pair and the written cumulative distance agree.
				Distance cumulativeDist = vertical.CumulativeDist.Round(DistanceUnit.Meter, format.DistPrecision);
				// A fresh NumberPoint is built for each conversion. It turns a rounded cumulative
				// distance into a station number and an add distance, using the horizontal's
				// station data and the brake list.
				NumberPoint numberPoint = new NumberPoint(hz, brakeList);
				numberPoint.CalcStationNo(cumulativeDist);
				writer.WriteAttributeString("StartStationNO", numberPoint.StationNO.ToString());
				writer.WriteAttributeString("StartAddDist", numberPoint.AddDist.ToString(format.DistFormat));
				writer.WriteAttributeString("CumulativeDist", cumulativeDist.ToString(format.DistFormat));
				// The end station comes from the last PVI in the list as the database returns it.
				// The list order therefore decides which point is treated as the end.
				Distance cumulativeDist2 = pviPntList[pviPntList.Count - 1].CumulativeDist.Round(DistanceUnit.Meter, format.DistPrecision);
				numberPoint = new NumberPoint(hz, brakeList);
				numberPoint.CalcStationNo(cumulativeDist2);
				writer.WriteAttributeString("EndStationNO", numberPoint.StationNO.ToString());
				writer.WriteAttributeString("EndAddDist", numberPoint.AddDist.ToString(format.DistFormat));
				if (vertical.Length.HasValue)
				{
					writer.WriteAttributeString("Length", vertical.Length.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
				}
				if (string.IsNullOrEmpty(vertical.Note) == false)
				{
					writer.WriteAttributeString("Note", vertical.Note);
				}

				foreach (DbPVIPnt pviPnt in pviPntList)
				{
					if (pviPnt.PVItype == VerticalPviType.IntermediatePoint)
					{
						// An intermediate PVI needs either an exported VCL or a VCR, or the export
						// stops.
						if (!((pviPnt.VCLExport == true) && pviPnt.VCL.HasValue) && !pviPnt.VCR.HasValue) throw new XmlSchemaException();
					}

					writer.WriteStartElement("PVI", this.nsRGM);
					// Any PVI type other than start or end is written with the Japanese
					// intermediate-point label.
					writer.WriteAttributeString("PVIType", (pviPnt.PVItype == VerticalPviType.StartPoint) ? "始点" : ((pviPnt.PVItype == VerticalPviType.EndPoint) ? "終点" : "中間点"));
					// Each PVI element holds exactly one PVIPnt child, and both are closed
					// together after the attributes.
					writer.WriteStartElement("PVIPnt", this.nsRGM);
					Distance cumulativeDist3 = pviPnt.CumulativeDist.Round(DistanceUnit.Meter, format.DistPrecision);
					numberPoint = new NumberPoint(hz, brakeList);
					numberPoint.CalcStationNo(cumulativeDist3);
					writer.WriteAttributeString("StationNO", numberPoint.StationNO.ToString());
					writer.WriteAttributeString("AddDist", numberPoint.AddDist.ToString(format.DistFormat));
					writer.WriteAttributeString("CumulativeDist", cumulativeDist3.ToString(format.DistFormat));
					// The PVI elevation uses the distance precision and format, not the Z
					// precision used for point elevations elsewhere.
					writer.WriteAttributeString("E", pviPnt.PH.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
					if (pviPnt.VCLExport == true)
					{
						if (pviPnt.VCL.HasValue)
						{
							writer.WriteAttributeString("VCL", pviPnt.VCL.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
						}
					}
					if (pviPnt.VCR.HasValue)
					{
						writer.WriteAttributeString("VCR", pviPnt.VCR.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
					}
					writer.WriteEndElement();
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		private void ExportXSections(XmlWriter writer, XmlOutputFormat format, ProgressReportDelegate progressCallback)
		{
			// One XSections element is written per stored set. Its refAlign attribute names the
			// alignment by ID, and refVertical is written only when the set has a vertical.
			List<DbXSections> xsectionSetList = DbXSections.GetXSectionsListFromDB(this);
			foreach (DbXSections xsectionSet in xsectionSetList)
			{
				DbAlignment alignment = DbAlignment.SearchDB(this, xsectionSet.AlignmentID);
				DbVertical vertical = xsectionSet.VerticalID.HasValue ? DbVertical.SearchDB(this, (int)xsectionSet.VerticalID) : null;
				writer.WriteStartElement("XSections", this.nsTSF);
				writer.WriteAttributeString("refAlign", alignment.Name);
				if (vertical != null)
				{
					writer.WriteAttributeString("refVertical", vertical.Name);
				}

				if (format.ExportSchemaVersion >= SchemaVersion.Version400)
				{
					// The alignment attribute is written only when AlignmentValid is false, so a
					// true value leaves it out.
					if (xsectionSet.AlignmentValid == false)
					{
						writer.WriteAttributeString("alignment", "false");
					}
					if (xsectionSet.ProjectPhase.Length > 0)
					{
						writer.WriteAttributeString("projectPhase", xsectionSet.ProjectPhase);
					}
				}

				// The filtered section list is used twice: for the XSection output and, in 4.x, to
				// check that FormCtrlTarget points belong to exported sections.
				List<DbXSection> xSectList = GetXSectionList(xsectionSet);

				ExportXSection(writer, format, xsectionSet, xSectList, progressCallback);

				if (format.ExportSchemaVersion >= SchemaVersion.Version400)
				{
					// From 4.0 on, all form control targets of the set are written once, after its
					// sections. 2.0 output writes them per BuildForm inside ExportBuildForm
					// instead.
					ExportFormCtrlTarget(writer, format, null, xsectionSet.XSectionsID, xSectList);
				}

				writer.WriteEndElement();
			}
		}

		private void ExportXSection(XmlWriter writer, XmlOutputFormat format, DbXSections xsectionSet, List<DbXSection> xsectList, ProgressReportDelegate progressCallback)
		{
			double stepSize = 0;
			if (xsectList.Count > 0)
			{
				// This is integer division, so the step is truncated. With 5 sections the step is
				// 10 (54/5 = 10.8), the last range ends at 88 rather than 92, and with more than
				// 54 sections the step is 0.
				stepSize = 54 / xsectList.Count; // 38％から開始し92まで
			}

			for (int i = 0; i < xsectList.Count; i++)
			{
				// Each section gets its own slice of the 38–92 band. Section i reports from 38 +
				// step·i to 38 + step·(i+1).
				double tempRangeStt = (double)(38.0 + (stepSize * i));
				progressCallback(tempRangeStt, (tempRangeStt + stepSize));

				DbXSection xsect = xsectList[i];

				// The build forms are loaded once per section and used in either branch, filtered
				// separately for the left and right halves of a split section.
				List<DbBuildForm> buildFormList = DbBuildForm.GetBuildFormListFromDB(this, xsect.XSectionID);
				// The same formatted cumulative distance is written on both halves of a split
				// section, so the two XSection elements share one station.
				string cumulativeDist = xsect.CumulativeDist.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat);
				// WXSectでない場合
				if (CheckWXSect(format, i, xsect) == false)
				{
					writer.WriteStartElement("XSection", this.nsTSF);
					if ((format.ExportSchemaVersion >= SchemaVersion.Version400)
						&& (string.IsNullOrEmpty(xsect.XSectionName) == false)
						&& (xsect.XSectionName.Length > 0))
					{
						writer.WriteAttributeString("name", xsect.XSectionName);
					}
					writer.WriteAttributeString("cumulativeDist", cumulativeDist);
					if (xsect.XSectChg == true)
					{
						writer.WriteAttributeString("xSectChg", "true");
					}
					if (xsect.ControlSect == true)
					{
						writer.WriteAttributeString("controlSect", "true");
					}
					if (format.ExportSchemaVersion >= SchemaVersion.Version400)
					{
						if (xsect.DirectionAngle != null)
						{
							Angle directionAngle = (Angle)xsect.DirectionAngle;
							// The direction angle is rounded to 0.00001 before formatting. Tangent
							// angles elsewhere round to a unit of 1.
							writer.WriteAttributeString("directionAngle", directionAngle.Round(AngleUnit.DMS, 0.00001).ToXmlString(format.AngleFormat, null));
						}
						if (xsect.TargetPntID != null)
						{
							DbXSectionRefPnt xsectRefPnt = DbXSectionRefPnt.SearchDB(this, (int)xsect.TargetPntID);
							if (xsectRefPnt != null)
							{
								writer.WriteAttributeString("targetPntID", xsectRefPnt.PointCtrl.PointName);
							}
						}
					}

					// 2.0 output gets only the designed build forms. Existing build forms are
					// written only from 4.0 on.
					ExportBuildForm(writer, format, buildFormList);
					if (format.ExportSchemaVersion >= SchemaVersion.Version400)
					{
						List<DbExistingBuildForm> extBuildFormList = DbExistingBuildForm.GetExistingBuildFormListFromDB(this, xsect.XSectionID);
						ExportExistingBuildForm(writer, format, extBuildFormList);
					}

					writer.WriteEndElement();
				}
				else // WXSectの場合
				{
					//--- 左側の断面
					writer.WriteStartElement("XSection", this.nsTSF);
					// The left half takes the first name and the first direction angle and target
					// point. It never gets an xSectChg attribute.
					if ((format.ExportSchemaVersion >= SchemaVersion.Version400)
						&& (string.IsNullOrEmpty(xsect.XSectionName) == false)
						&& (xsect.XSectionName.Length > 0))
					{
						writer.WriteAttributeString("name", xsect.XSectionName);
					}
					writer.WriteAttributeString("cumulativeDist", cumulativeDist);
					if (xsect.ControlSect == true)
					{
						writer.WriteAttributeString("controlSect", "true");
					}
					if (format.ExportSchemaVersion >= SchemaVersion.Version400)
					{
						if (xsect.DirectionAngle != null)
						{
							Angle directionAngle = (Angle)xsect.DirectionAngle;
							writer.WriteAttributeString("directionAngle", directionAngle.Round(AngleUnit.DMS, 0.00001).ToXmlString(format.AngleFormat, null));
						}
						if (xsect.TargetPntID != null)
						{
							DbXSectionRefPnt xsectRefPnt = DbXSectionRefPnt.SearchDB(this, (int)xsect.TargetPntID);
							if (xsectRefPnt != null)
							{
								writer.WriteAttributeString("targetPntID", xsectRefPnt.PointCtrl.PointName);
							}
						}
					}

					// The left element gets only the build forms without bit 16 set. Bit 16
					// selects the forms that belong to the right element.
					List<DbBuildForm> lstPrev = new List<DbBuildForm>(buildFormList.Count);
					foreach (DbBuildForm buildForm in buildFormList)
					{
						if ((buildForm.Attributes & BuildFormAttributesT.XSectChg) == 0)
						{
							lstPrev.Add(buildForm);
						}
					}
					// ExportBuildForm sorts this list in place by BuildFormID before writing it.
					ExportBuildForm(writer, format, lstPrev);
					writer.WriteEndElement();

					//--- 右側の断面
					writer.WriteStartElement("XSection", this.nsTSF);
					if ((format.ExportSchemaVersion >= SchemaVersion.Version400)
						&& (string.IsNullOrEmpty(xsect.XSectionName2) == false)
						&& (xsect.XSectionName2.Length > 0))
					{
						// The right half takes the second set of values throughout: XSectionName2,
						// ControlSect2, DirectionAngle2 and TargetPntID2.
						writer.WriteAttributeString("name", xsect.XSectionName2);
					}
					writer.WriteAttributeString("cumulativeDist", cumulativeDist);
					// The right element is the changed section, so xSectChg is always written on
					// it.
					writer.WriteAttributeString("xSectChg", "true");
					if (xsect.ControlSect2 != null)
					{
						// ControlSect2 is tested as a bit field, and only bit 2 makes the right
						// element a control section.
						if ((xsect.ControlSect2 & 2) > 0)
						{
							writer.WriteAttributeString("controlSect", "true");
						}
					}
					if (format.ExportSchemaVersion >= SchemaVersion.Version400)
					{
						if (xsect.DirectionAngle2 != null)
						{
							Angle directionAngle = (Angle)xsect.DirectionAngle2;
							writer.WriteAttributeString("directionAngle", directionAngle.Round(AngleUnit.DMS, 0.00001).ToXmlString(format.AngleFormat, null));
						}
						if (xsect.TargetPntID2 != null)
						{
							DbXSectionRefPnt xsectRefPnt = DbXSectionRefPnt.SearchDB(this, (int)xsect.TargetPntID2);
							if (xsectRefPnt != null)
							{
								writer.WriteAttributeString("targetPntID", xsectRefPnt.PointCtrl.PointName);
							}
						}
					}

					List<DbBuildForm> lstNext = new List<DbBuildForm>(buildFormList.Count);
					foreach (DbBuildForm buildForm in buildFormList)
					{
						if ((buildForm.Attributes & BuildFormAttributesT.XSectChg) != 0)
						{
							lstNext.Add(buildForm);
						}
					}
					// If no form has bit 16 set, the right element falls back to the forms without
					// bit 4. If there are none of those either, it falls back to the forms with
					// bit 4. The right side therefore gets forms whenever any exist.
					if (lstNext.Count == 0)
					{
						foreach (DbBuildForm buildForm in buildFormList)
						{
							if ((buildForm.Attributes & BuildFormAttributesT.End) == 0)
							{
								lstNext.Add(buildForm);
							}
						}
					}
					if (lstNext.Count == 0)
					{
						foreach (DbBuildForm buildForm in buildFormList)
						{
							if ((buildForm.Attributes & BuildFormAttributesT.End) > 0)
							{
								lstNext.Add(buildForm);
							}
						}
					}

					ExportBuildForm(writer, format, lstNext);
					if (format.ExportSchemaVersion >= SchemaVersion.Version400)
					{
						// For a split section, the existing build forms go only into the right
						// element. The left element gets none.
						List<DbExistingBuildForm> extBuildFormList = DbExistingBuildForm.GetExistingBuildFormListFromDB(this, xsect.XSectionID);
						ExportExistingBuildForm(writer, format, extBuildFormList);
					}
					writer.WriteEndElement();
				}
			}
		}

		/// <summary>
		/// This decides whether one stored section should be written as two XSection elements at
		/// the same station, a left one and a right one. XSectChg2 == 1 always forces false, and 2
		/// forces true only on the first section.
		/// </summary>
		private static bool CheckWXSect(XmlOutputFormat format, int i, DbXSection xsect)
		{
			// Traces: in 4.x output, i = 0 with XSectChg2 null gives false; i = 3 with XSectChg
			// true gives true, unless XSectChg2 is 1. In 2.0 output, i = 0 with XSectChg2 = 2
			// gives true.
			bool result = false;

			if (format.ExportSchemaVersion == SchemaVersion.Version200)
			{
				// In 2.0 output any section after the first that has XSectChg set is split in two.
				if ((i != 0) && (xsect.XSectChg == true))
				{
					result = true;
				}
				else if (i == 0)
				{
					if (xsect.XSectChg2 != null)
					{
						if (xsect.XSectChg2 == 2)
						{
							result = true;
						}
					}
				}
			}
			else
			{
				if (i == 0)
				{
					if (xsect.XSectChg2 != null)
					{
						if (xsect.XSectChg2 == 2)
						{
							result = true;
						}
					}
					else
					{
                        result = false;
                    }
				}
				else
				{
					// From 4.0 on, sections after the first follow XSectChg directly.
					result = xsect.XSectChg;
				}
			}

			// This check runs last, so a value of 1 overrides every rule above.
			if (xsect.XSectChg2 != null)
			{
				if (xsect.XSectChg2 == 1)
				{
					result = false;
				}
			}

			return result;
		}

		// この関数ではWXSectの判定は行わない。この関数のコール側でWXSectである、
		// 対象XSectが「左のみ」、「右のみ」を含んでいるの判定を行い、
		// もしWXSectなのであれば、XSectのAttibuteを変更して、
		// 「左のみ」、「右のみ」の要素の要素のみをこの関数に渡す。
		// <param name="writer"></param>
		// <param name="format"></param>
		// <param name="buildFormList">出力するBuildFormのリスト</param>
		private void ExportBuildForm(XmlWriter writer, XmlOutputFormat format, List<DbBuildForm> buildFormList)
		{
			//--- 出力に必要なBuildForm要素のリストをIDの小さい順番でソート
			buildFormList.Sort(CompareBuildFormID);

			// The list was sorted in place by BuildFormID just above, so the caller's list is
			// reordered and the forms are written in ascending ID order.
			foreach (DbBuildForm buildForm in buildFormList)
			{
				writer.WriteStartElement("BuildForm", this.nsTSF);
				writer.WriteAttributeString("name", buildForm.Name);

				if (format.ExportSchemaVersion >= SchemaVersion.Version400)
				{
					// xSectType is written from 4.0 on. It is the type's stored name, or the fixed
					// default name when no type row matches the ID.
					writer.WriteAttributeString("xSectType", ConvertXSectTypeToString(this, buildForm.XSectTypeID));
				}

				ExportComposedPnt(writer, format, buildForm);

				if (format.ExportSchemaVersion == SchemaVersion.Version200)
				{
					// In 2.0 output the targets of this form are written inside the BuildForm. The
					// set ID 0 and the null section list are unused on this path, because a form
					// is passed.
					ExportFormCtrlTarget(writer, format, buildForm, 0, null);
				}

				writer.WriteEndElement();
			}
		}

		private void ExportComposedPnt(XmlWriter writer, XmlOutputFormat format, DbBuildForm buildForm)
		{
			// The list is built as centre, left points, centre, right points. The side runs are
			// assumed to come from the database in outward order, since each point is written
			// relative to the one before it.
			List<DbComposedPnt> composedPntList = new List<DbComposedPnt>();
			// The centre point is added twice: once before the left run and once before the right
			// run. Each side's first difference is then measured from the centre, yet only the
			// first copy is written, because the loop below skips any Center point after index 0.
			DbComposedPnt wkCenterComposedPnt = DbComposedPnt.GetCenterComposedPntFromDB(this, buildForm.BuildFormID);
			composedPntList.Add(wkCenterComposedPnt);
			composedPntList.AddRange(DbComposedPnt.GetLeftComposedPntListFromDB(this, buildForm.BuildFormID));
			composedPntList.Add(wkCenterComposedPnt);
			composedPntList.AddRange(DbComposedPnt.GetRightComposedPntListFromDB(this, buildForm.BuildFormID));

			for (int count = 0; count < composedPntList.Count; count++)
			{
				// This holds the previous point in the combined list. For the first right-side
				// point it is the repeated centre, not the last left point.
				DbComposedPnt wkPrevComposedPnt = (count != 0) ? composedPntList[count - 1] : null;
				DbComposedPnt composedPnt = composedPntList[count];

				if ((count == 0) || (composedPnt.LocationType != LocationType.Center))
				{
					writer.WriteStartElement("ComposedPnt", this.nsTSF);
					writer.WriteAttributeString("code", composedPnt.CPCode);
					switch (composedPnt.LocationType)
					{
						case LocationType.Center:
							writer.WriteAttributeString("location", "Center");
							break;
						case LocationType.Left:
							writer.WriteAttributeString("location", "Left");
							break;
						case LocationType.Right:
							writer.WriteAttributeString("location", "Right");
							break;
						default:
							throw new XmlSchemaException();
					}

					// A null ComponentType writes no attribute.
					if (composedPnt.ComponentType != null)
					{
						// 2.0 keeps the fill/cut distinction, writes the older undivided types as
						// their Fill variants, and throws on any other value.
						if (format.ExportSchemaVersion == SchemaVersion.Version200)
						{
							switch ((ComponentType)composedPnt.ComponentType)
							{
								case ComponentType.RoadbedFill:
									writer.WriteAttributeString("componentType", "Roadbed(Fill)");
									break;
								case ComponentType.RoadbedCut:
									writer.WriteAttributeString("componentType", "Roadbed(Cut)");
									break;
								case ComponentType.SlopeFill:
									writer.WriteAttributeString("componentType", "Slope(Fill)");
									break;
								case ComponentType.SlopeCut:
									writer.WriteAttributeString("componentType", "Slope(Cut)");
									break;
								case ComponentType.BermFill:
									writer.WriteAttributeString("componentType", "Berm(Fill)");
									break;
								case ComponentType.BermCut:
									writer.WriteAttributeString("componentType", "Berm(Cut)");
									break;
								case ComponentType.Other:
									writer.WriteAttributeString("componentType", "Other");
									break;

								// 以下はXSChgの古いデータ(0.06h以前のDB)対応
								case ComponentType.Roadbed:
									writer.WriteAttributeString("componentType", "Roadbed(Fill)");
									break;
								case ComponentType.Slope:
									writer.WriteAttributeString("componentType", "Slope(Fill)");
									break;
								case ComponentType.Berm:
									writer.WriteAttributeString("componentType", "Berm(Fill)");
									break;
								default:
									throw new XmlSchemaException();
							}
						}
						else
						{
							// 4.x output drops the fill/cut distinction. Unknown values write no
							// attribute here instead of stopping the export.
							switch ((ComponentType)composedPnt.ComponentType)
							{
								case ComponentType.RoadbedFill:
								case ComponentType.RoadbedCut:
								case ComponentType.Roadbed:
									writer.WriteAttributeString("componentType", "Roadbed");
									break;
								case ComponentType.SlopeFill:
								case ComponentType.SlopeCut:
								case ComponentType.Slope:
									writer.WriteAttributeString("componentType", "Slope");
									break;
								case ComponentType.BermFill:
								case ComponentType.BermCut:
								case ComponentType.Berm:
									writer.WriteAttributeString("componentType", "Berm");
									break;
								case ComponentType.Other:
									writer.WriteAttributeString("componentType", "Other");
									break;
								default:
									break;
							}
						}
					}
					// seriesPnt is written only when it is false, so true is left implicit.
					if (composedPnt.SeriesPnt == false)
					{
						writer.WriteAttributeString("seriesPnt", "false");
					}
					// This flag stays false for the Center slope type and for any slope type the
					// switch doesn't list. Those points then fall through to the rate branch
					// below.
					bool percentFlg = false;
					// In 4.x output, only PercentWidth sets percentFlg. WidthHeight and RateHeight
					// are picked out by SlopeType in the value branches below.
					if (format.ExportSchemaVersion == SchemaVersion.Version200)
					{
						if (composedPnt.SlopeType != SlopeType.Center)
						{
							// In 2.0 output only RateHeight is written as Rate. Every other
							// non-centre type, WidthHeight included, is written as Percent.
							percentFlg = (composedPnt.SlopeType == SlopeType.RateHeight ? false : true);
							writer.WriteAttributeString("slopeType", (percentFlg == true) ? "Percent" : "Rate");
						}
					}
					else
					{
						switch (composedPnt.SlopeType)
						{
							case SlopeType.Center:
								//Centerの場合、XMLのスロープタイプ属性は無いので何もしない
								break;

							case SlopeType.WidthHeight:
								writer.WriteAttributeString("dataType", "WidthHeight");
								break;

							case SlopeType.PercentWidth:
								writer.WriteAttributeString("dataType", "Percent");
								percentFlg = true;
								break;

							case SlopeType.RateHeight:
								writer.WriteAttributeString("dataType", "Rate");
								break;

							default:
								break;
						}
					}
					// Existence is nullable, and the attribute is written only when a value is
					// stored.
					if (composedPnt.Existence != null)
					{
						writer.WriteAttributeString("existence", (bool)composedPnt.Existence == true ? "true" : "false");
					}

					// Only the first point, the centre, is written as an absolute CL offset and
					// height. Every later point is written relative to the one before it.
					if (count == 0)
					{
						// CLOffset  CL位置からの距離、水平距離
						// H         基準高からの距離、鉛直距離
						Distance clOffset = composedPnt.CLOffset.Round(DistanceUnit.Meter, format.DistPrecision);
						Distance h = composedPnt.H.Round(DistanceUnit.Meter, format.DistPrecision);
						writer.WriteString(clOffset.ToString(format.DistFormat) + ' ' + h.ToString(format.DistFormat));
					}
					else
					{
						// CLOffsetは水平距離の差分、Hは鉛直距離の差分を書く
						Distance diffClOffset = (Distance)0.0;
						if (composedPnt.LocationType == LocationType.Left)
						{
							// The left-side points are stored with offsets that grow outward from
							// the centre. Subtracting in this order makes each step on the left
							// come out positive, the same as on the right.
							diffClOffset = (wkPrevComposedPnt.CLOffset - composedPnt.CLOffset);
						}
						else // Left以外はRightということにする
						{
							// Any location other than Left is treated as Right, so the previous
							// point's offset is subtracted from this one.
							diffClOffset = (composedPnt.CLOffset - wkPrevComposedPnt.CLOffset);
						}

						// The height difference is current minus previous on both sides. For
						// example, previous H 0.00 m and current H -0.30 m give -0.30 m.
						Distance diffH = composedPnt.H - wkPrevComposedPnt.H;
						if (percentFlg == true)
						{
							// Percent is rise over absolute run times 100, so a rise of -0.30 m
							// over a run of 2.00 m gives -15.000. A zero run writes 0 rather than
							// dividing by zero.
							double wkPercent = (double)((diffClOffset == (Distance)0.0) ? (Distance)0.0 : diffH / (Distance)Math.Abs((double)diffClOffset) * (Distance)100.0);
							// The text is the rounded offset difference, a space, then the percent
							// with three decimals.
							writer.WriteString(diffClOffset.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat) + ' ' + wkPercent.ToString("f3"));
						}
						else if (composedPnt.SlopeType == SlopeType.WidthHeight)
						{
							// WidthHeight writes both differences as rounded distances, offset
							// first.
							writer.WriteString(diffClOffset.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat) + ' ' + diffH.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
						}
						else
						{
							if (format.ExportSchemaVersion == SchemaVersion.Version200)
							{
								// In 2.0 output the rate is |run / rise| with one decimal, so a
								// rise of 0.50 m over a run of 0.75 m writes 0.50 1.5. A zero rise
								// writes a rate of 0.
								double wkRate = (diffH == (Distance)0.0) ? 0.0 : Math.Abs((double)(diffClOffset / diffH));
								writer.WriteString(diffH.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat) + ' ' + wkRate.ToString("f1"));
							}
							else
							{
								// In 4.x output the rate keeps the sign of the run and takes only
								// the absolute value of the rise, with three decimals. A run of
								// -0.75 m over a rise of 0.50 m gives -1.500. A zero rise writes
								// 0.
								double wkRate = (double)((diffH == (Distance)0.0) ? (Distance)0.0 : diffClOffset / (Distance)Math.Abs((double)diffH));
								writer.WriteString(diffH.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat) + ' ' + wkRate.ToString("f3"));
							}
						}
					}
					writer.WriteEndElement();
				}
			}
		}

		private void ExportExistingBuildForm(XmlWriter writer, XmlOutputFormat format, List<DbExistingBuildForm> extBuildFormList)
		{
			// Existing build forms are written after the designed ones in the same XSection. Their
			// points are absolute, with no centre entry and no relative differences.
			foreach (DbExistingBuildForm extBuildForm in extBuildFormList)
			{
				writer.WriteStartElement("ExistingBuildForm", this.nsTSF);
				writer.WriteAttributeString("name", extBuildForm.Name);

				ExportExistingComposedPnt(writer, format, extBuildForm);

				writer.WriteEndElement();
			}
		}

		private void ExportExistingComposedPnt(XmlWriter writer, XmlOutputFormat format, DbExistingBuildForm extBuildForm)
		{
			List<DbExistingComposedPnt> extComposedPntList = DbExistingComposedPnt.GetExistingComposedPntListFromDB(this, extBuildForm.ExistingBuildFormID);
			foreach (DbExistingComposedPnt extComposedPnt in extComposedPntList)
			{
				writer.WriteStartElement("ExistingComposedPnt", this.nsTSF);
				writer.WriteAttributeString("name", extComposedPnt.Name);
				// The text is the absolute CL offset and height, rounded and separated by a space.
				writer.WriteString(extComposedPnt.CLOffset.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat) + ' ' + extComposedPnt.H.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
				writer.WriteEndElement();
			}
		}

		private static int CompareFormCtrlTargetID(DbFormCtrlTarget lhs, DbFormCtrlTarget rhs)
		{
			// Subtraction is safe as a comparison while the IDs are database keys well inside int
			// range.
			return lhs.FormCtrlTargetID - rhs.FormCtrlTargetID;
		}

		/// <summary>
		/// This is used to sort build forms by ascending ID before they are written.
		/// </summary>
		private static int CompareBuildFormID(DbBuildForm lhs, DbBuildForm rhs)
		{
			return lhs.BuildFormID - rhs.BuildFormID;
		}

		private void ExportFormCtrlTarget(XmlWriter writer, XmlOutputFormat format, DbBuildForm buildForm, int xsectionsID, List<DbXSection> xsectList)
		{
			List<DbFormCtrlTarget> tgList;

			// A non-null form means the 2.0 per-form path. Null means the 4.x path, which takes
			// every target of the set identified by xsectionsID.
			if (buildForm != null)
			{
				tgList = DbFormCtrlTarget.GetFormCtrlTargetListFromDB(this, buildForm.BuildFormID);
			}
			else
			{
				tgList = DbFormCtrlTarget.GetFormCtrlTargetListAllFromDB(this, xsectionsID);
			}

			if (tgList != null)
			{
				if (tgList.Count > 0)
				{
					tgList.Sort(CompareFormCtrlTargetID);
				}
			}

			foreach (DbFormCtrlTarget tg in tgList)
			{
				if (format.ExportSchemaVersion == SchemaVersion.Version200)
				{
					writer.WriteStartElement("FormCtrlTarget", this.nsTSF);

					// Only the two work types are accepted in 2.0 output. 4.x output writes no
					// workType attribute.
					switch (tg.WorkType)
					{
						case FormCtrlWorkType.RE_CutWork:
							writer.WriteAttributeString("workType", "RE_CutWork");
							break;
						case FormCtrlWorkType.RE_FillWork:
							writer.WriteAttributeString("workType", "RE_FillWork");
							break;
						default:
							throw new XmlSchemaException();
					}

					switch (tg.ControlItem)
					{
						case FormCtrlItemType.SlopeLength:
							writer.WriteAttributeString("controlItem", "SlopeLength");
							break;
						case FormCtrlItemType.Width:
							writer.WriteAttributeString("controlItem", "Width");
							break;
						case FormCtrlItemType.Height:
							writer.WriteAttributeString("controlItem", "Height");
							break;

						// 2.0 output has no values for these newer control items, so they are
						// written as Height.
						case FormCtrlItemType.Length:
						case FormCtrlItemType.Thickness:
						case FormCtrlItemType.Depth:
						case FormCtrlItemType.XSectArea:
						case FormCtrlItemType.Area:
							writer.WriteAttributeString("controlItem", "Height");
							break;

						default:
							throw new XmlSchemaException();
					}

					// The scope and region strings are written exactly as stored, with no
					// validation.
					writer.WriteAttributeString("targetScope", tg.TargetScope);
					writer.WriteAttributeString("targetRegio", tg.TargetRegio);

					switch (tg.TargetPntType)
					{
						case FormCtrlPntType.ShoulderToe:
							writer.WriteAttributeString("targetPntType", "Shoulder Toe");
							break;
						case FormCtrlPntType.ToeShoulder:
							writer.WriteAttributeString("targetPntType", "Toe Shoulder");
							break;
						case FormCtrlPntType.InnerOuter:
							writer.WriteAttributeString("targetPntType", "Inner Outer");
							break;
						case FormCtrlPntType.LeftRight:
							writer.WriteAttributeString("targetPntType", "Left Right");
							break;
						case FormCtrlPntType.TargetPnt:
							writer.WriteAttributeString("targetPntType", "TargetPnt");
							break;
						// 2.0 output has no value for the inverse-slope types or None, so they are
						// written as ShoulderToe, which is a different spelling from the Shoulder
						// Toe value above.
						case FormCtrlPntType.UpperLower:
						case FormCtrlPntType.LowerUpper:
						case FormCtrlPntType.None:
							//逆スロープ法は暫定的に"ShoulderToe"属性を書く
							writer.WriteAttributeString("targetPntType", "ShoulderToe");
							break;
						default:
							throw new XmlSchemaException();
					}

					//制御ポイントは＋方向、－方向の２点分まで出力する
					List<DbFormCtrlTargetPnt> targetPntList = DbFormCtrlTargetPnt.GetFormCtrlTargetPntListFromDB(this, tg.FormCtrlTargetID);
					// Only the codes of the first two target points are written, joined by a
					// space. Codes P1, P2, P3 give "P1 P2". If the first point isn't found, the
					// space is still added, giving " P2".
					string buf = string.Empty;
					int forCt = 0;
					foreach (DbFormCtrlTargetPnt pnt in targetPntList)
					{
						if (forCt == 1)
						{
							//＋方向，－方向の場合スペースを挿入する
							buf += " ";
						}
						DbComposedPnt pntBuf = DbComposedPnt.SearchDB(this, pnt.ComposedPntID);
						if (pntBuf != null)
						{
							buf += pntBuf.CPCode;
						}
						forCt += 1;
						if (forCt == 2)
						{
							break;
						}
					}
					writer.WriteString(buf);
					writer.WriteEndElement();
				}
				else
				{
					//Sloaped法で、データ欠落が無いかをチェックする。
					bool SlopedChk = true;
					// A target with no target points, or with any point whose build form isn't in
					// an exported designed section, is skipped entirely.
					List<DbFormCtrlTargetPnt> targetPntList = DbFormCtrlTargetPnt.GetFormCtrlTargetPntListFromDB(this, tg.FormCtrlTargetID);
					if (targetPntList.Count == 0)
					{
						SlopedChk = false;
					}

					// A fresh DbBuildForm acts as a "none yet" marker, so the first target point
					// always triggers a lookup. Consecutive points with the same BuildFormID reuse
					// the cached form and are added to lstNext only once.
					DbBuildForm buildFormchk = new DbBuildForm();
					// lstNext collects each distinct build form met in the target points, in the
					// order met, and is passed on to resolve form names for each point.
					List<DbBuildForm> lstNext = new List<DbBuildForm>();
					foreach (DbFormCtrlTargetPnt dbpnt in targetPntList)
					{
						//BuildFormchkによって複数のXSectを取得する事があるので、相違時に値を代入する
						if (buildFormchk.BuildFormID != dbpnt.BuildFormID)
						{
							buildFormchk = DbBuildForm.SearchDB(this, dbpnt.BuildFormID);
							lstNext.Add(buildFormchk);
						}

						//XSectを取得
						DbXSection Sloapedxsect = xsectList.Find((xsection) => { return buildFormchk.XSectionID == xsection.XSectionID; });

						//XSectがSlopedで無いなら出力しない
						if ((Sloapedxsect == null) || ((Sloapedxsect.Attributes & XSectAttributesT.DesignedData) == 0))
						{
							SlopedChk = false;
							break;
						}
					}

					if (SlopedChk == true)
					{
						writer.WriteStartElement("FormCtrlTarget", this.nsTSF);
						switch (tg.ControlItem)
						{
							case FormCtrlItemType.SlopeLength:
								writer.WriteAttributeString("controlItem", "SlopeLength");
								break;
							case FormCtrlItemType.Width:
								writer.WriteAttributeString("controlItem", "Width");
								break;
							case FormCtrlItemType.Height:
								writer.WriteAttributeString("controlItem", "Height");
								break;
							case FormCtrlItemType.Length:
								writer.WriteAttributeString("controlItem", "Length");
								break;
							case FormCtrlItemType.Thickness:
								writer.WriteAttributeString("controlItem", "Thickness");
								break;
							case FormCtrlItemType.Depth:
								writer.WriteAttributeString("controlItem", "Depth");
								break;
							case FormCtrlItemType.XSectArea:
								writer.WriteAttributeString("controlItem", "XSectArea");
								break;
							case FormCtrlItemType.Area:
								writer.WriteAttributeString("controlItem", "Area");
								break;
							default:
								throw new XmlSchemaException();
						}

						writer.WriteAttributeString("targetScope", tg.TargetScope);
						writer.WriteAttributeString("targetRegio", tg.TargetRegio);

						switch (tg.TargetPntType)
						{
							case FormCtrlPntType.ShoulderToe:
								writer.WriteAttributeString("targetPntType", "Shoulder Toe");
								break;
							case FormCtrlPntType.ToeShoulder:
								writer.WriteAttributeString("targetPntType", "Toe Shoulder");
								break;
							case FormCtrlPntType.InnerOuter:
								writer.WriteAttributeString("targetPntType", "Inner Outer");
								break;
							case FormCtrlPntType.LeftRight:
								writer.WriteAttributeString("targetPntType", "Left Right");
								break;
							case FormCtrlPntType.TargetPnt:
								writer.WriteAttributeString("targetPntType", "TargetPnt");
								break;
							case FormCtrlPntType.UpperLower:
								writer.WriteAttributeString("targetPntType", "Upper Lower");
								break;
							case FormCtrlPntType.LowerUpper:
								writer.WriteAttributeString("targetPntType", "Lower Upper");
								break;
							case FormCtrlPntType.None:
								// None is written as an empty targetPntType rather than being left
								// out.
								writer.WriteAttributeString("targetPntType", "");
								break;
							default:
								throw new XmlSchemaException();
						}

						// The target points passed here are the same list that was checked above,
						// so every point's form is one of the forms in lstNext.
						this.ExportFormCtrlTargetPnt(writer, format, tg, targetPntList, xsectList, lstNext);
						writer.WriteEndElement();
					}
				}
			}
		}

		private void ExportFormCtrlTargetPnt(XmlWriter writer, XmlOutputFormat format, DbFormCtrlTarget target, List<DbFormCtrlTargetPnt> targetPntList, List<DbXSection> xsectList, List<DbBuildForm> bfList)
		{
			// As in the caller, empty instances stand for "nothing cached yet", so the first point
			// always resolves its form and section. The form is searched only in bfList, which the
			// caller built from the same target points.
			DbBuildForm buildForm = new DbBuildForm();
			DbXSection xSect = new DbXSection();

			foreach (DbFormCtrlTargetPnt pnt in targetPntList)
			{
				writer.WriteStartElement("FormCtrlTargetPnt", this.nsTSF);
				// Any lookup failure for one point is swallowed. The finally block still closes
				// the element, so the document stays well formed even if the element ends up
				// partly or wholly without attributes.
				try
				{
					DbComposedPnt wkcomposedPnt = DbComposedPnt.SearchDB(this, pnt.ComposedPntID);

					//BuildFormによって複数のXSectを取得する事があるので、相違時に値を代入する
					if (buildForm.BuildFormID != wkcomposedPnt.BuildFormID)
					{
						buildForm = bfList.Find((bf) => { return wkcomposedPnt.BuildFormID == bf.BuildFormID; });

						if ((buildForm != null) && (xSect.XSectionID != buildForm.XSectionID))
						{
							xSect = xsectList.Find((xsection) => { return buildForm.XSectionID == xsection.XSectionID; });
						}
					}

					// The cumulative distance comes from the section that holds the point's build
					// form, not from the point itself.
					writer.WriteAttributeString("cumulativeDist", xSect.CumulativeDist.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
					// xSectChg is added only when both the section is flagged and the build form's
					// own check passes.
					if (xSect.XSectChg == true && buildForm.CheckAttributesXSectChg(this))
						writer.WriteAttributeString("xSectChg", "true");
					writer.WriteAttributeString("buildFormName", buildForm.Name);
					writer.WriteAttributeString("code", wkcomposedPnt.CPCode);
				}
				catch
				{
					//何もせず次ループへ
				}
				finally
				{
					writer.WriteEndElement();
				}
			}
		}

		private void ExportPnt(XmlWriter writer, XmlOutputFormat format)
		{
			//--- 単点計測データの出力
			//--- 点名の取得
			List<DbXSectionRefPnt> refPntList = DbXSectionRefPnt.SearchDB(this, null);

			// リスト内に同じ点名が存在したら削除(同じ点名が複数存在している場合、最初に保存したPointID以外の同じ点名が登録されたリストは削除)
			try
			{
				// This keeps the first entry for each point name and removes later duplicates.
				// Removing an element that comes after the current index keeps the loop position
				// valid. Any exception leaves the list as it was when the exception occurred.
				for (int count = 0; count < refPntList.Count; count++)
				{
					DbXSectionRefPnt refPnt = refPntList[count];
					var the = refPntList.Find(pnt => pnt.PointCtrl.PointName == refPnt.PointCtrl.PointName && pnt.XSectionRefPntID != refPnt.XSectionRefPntID);

					// 同じ点名が存在したら削除
					if (the != null)
					{
						refPntList.Remove(the);
					}
				}
			}
			catch
			{
				// 何もしない。
			}

			// One Pnt element is written per remaining reference point. group, timeStamp and desc
			// are optional attributes.
			foreach (DbXSectionRefPnt refPnt in refPntList)
			{
				writer.WriteStartElement("Pnt", this.nsTSF);

				if (string.IsNullOrEmpty(refPnt.GroupName) == false)
				{
					writer.WriteAttributeString("group", refPnt.GroupName);
				}
				writer.WriteAttributeString("pntName", refPnt.PointCtrl.PointName);
				// A measurement time of exactly midnight is treated as "date only", and no
				// timeStamp is written.
				if ((refPnt.MsrDate.Hour != 0) || (refPnt.MsrDate.Minute != 0) || (refPnt.MsrDate.Second != 0) || (refPnt.MsrDate.Millisecond != 0))
				{
					writer.WriteAttributeString("timeStamp", refPnt.MsrDate.ToLocalTime().ToString("yyyy\\-MM\\-dd\\THH:mm:ss"));
				}
				if (string.IsNullOrEmpty(refPnt.Note) == false)
				{
					writer.WriteAttributeString("desc", refPnt.Note);
				}

				// The coordinate is looked up by the reference point's CoordID, and its text is
				// written only when all three axes are present.
				DbCoordinate coord = DbCoordinate.SearchDB(this, refPnt.CoordID);
				// Coordinates are written only when N, E and Z are all present. Otherwise the Pnt
				// element is left with no text.
				if ((coord.CoordValue.N.HasValue)
					&& (coord.CoordValue.E.HasValue)
					&& (coord.CoordValue.Z.HasValue))
				{
					writer.WriteString(
						coord.CoordValue.N.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat) + ' '
						+ coord.CoordValue.E.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat) + ' '
						+ coord.CoordValue.Z.Round(DistanceUnit.Meter, format.CoordZPrecision).ToString(format.CoordZFormat)
					);
				}
				writer.WriteEndElement();
			}
		}

		private List<DbXSection> GetXSectionList(DbXSections xsectionSet)
		{
			List<DbXSection> origXSectList = DbXSection.GetXSectionListFromDB(this, xsectionSet.XSectionsID);
			List<DbXSection> xSectList = new List<DbXSection>(origXSectList.Count);

			// XSectの属性に1073741824が含まれているものだけを対象とする
			foreach (DbXSection xs in origXSectList)
			{
				// Only sections with bit 0x40000000 set in Attributes are exported. The
				// FormCtrlTarget check tests the same bit, so both stay consistent.
				if ((xs.Attributes & XSectAttributesT.DesignedData) == XSectAttributesT.DesignedData)
				{
					xSectList.Add(xs);
				}
			}

			// TrimExcess drops the spare capacity left when the filter removed sections.
			xSectList.TrimExcess();
			return xSectList;
		}

		private static string ConvertXSectTypeToString(DBConnection dbConnection, int xSectTypeID)
		{
			string result = string.Empty;

			DbXSectType xSectType = DbXSectType.SearchDB(dbConnection, xSectTypeID);
			if (xSectType != null)
			{
				result = xSectType.Name;
			}
			else
			{
				//見つからない場合は掘削工として出力
				result = "掘削工";
			}

			return result;
		}

		/// <summary>
		/// This sorts measured points by ascending ID, so they are written in that order inside
		/// each group.
		/// </summary>
		private static int CompareMeasurePntID(DbFormControlMeasurePnt lhs, DbFormControlMeasurePnt rhs)
		{
			return lhs.FCMsrPntID - rhs.FCMsrPntID;
		}

		/// <summary>
		/// Groups are ordered by alignment ID, then by classification rank (FormControl first,
		/// unknown classifications last), then by the ID of the group's first entry. An empty group
		/// compares as equal to anything.
		/// </summary>
		private static int CompareMeasurePntsClassification(List<DbFormControlMeasurePnts> lhs, List<DbFormControlMeasurePnts> rhs)
		{
			//---分類順位
			if (lhs.Count == 0 || rhs.Count == 0)
				return 0;

			// A trace: lhs is FormControl on alignment 2 and rhs is QualityInspection on alignment
			// 1. The alignment difference of 1 decides the result, so lhs sorts after rhs and the
			// rank is never compared.
			int lhsVal;
			switch (lhs[0].Classification)
			{
				case "FormControl":
					lhsVal = 1;
					break;

				case "QualityInspection":
					lhsVal = 2;
					break;

				case "bySupervisor":
					lhsVal = 3;
					break;

				case "byInspector":
					lhsVal = 4;
					break;

				case "ExtraFormControl":
					lhsVal = 5;
					break;

				case "Any":
					lhsVal = 6;
					break;
				
				default:
					lhsVal = 7;
					break;
			}

			int rhsVal;
			switch (rhs[0].Classification)
			{
				case "FormControl":
					rhsVal = 1;
					break;

				case "QualityInspection":
					rhsVal = 2;
					break;

				case "bySupervisor":
					rhsVal = 3;
					break;

				case "byInspector":
					rhsVal = 4;
					break;

				case "ExtraFormControl":
					rhsVal = 5;
					break;

				case "Any":
					rhsVal = 6;
					break;

				default:
					rhsVal = 7;
					break;
			}

			int result = lhs[0].AlignmentID - rhs[0].AlignmentID;
			if (result == 0)
			{
				result = lhsVal - rhsVal;
				if (result == 0) 
				{
					result = lhs[0].FCMsrPntsID - rhs[0].FCMsrPntsID;
				}
			}

			return result;
		}

		private static int CompareStationID(DbStation lhs, DbStation rhs)
		{
			return lhs.StationID - rhs.StationID;
		}

		/// <summary>
		/// Measurement sets are grouped, the groups are sorted, and each deliverable group is
		/// written as a MeasurePnts element. surveySetsList starts empty and collects every station
		/// referred to from any group, so the SurveySets follow all MeasurePnts.
		/// </summary>
		private void ExportMeasurePnts(XmlWriter writer, XmlOutputFormat format)
		{
			//---構造物情報
			DbStructureInfo.SearchDB(this);

			//---計測値辞書
			List<DbFormControlMeasurePnts> lstMsrPnts = DbFormControlMeasurePnts.GetMeasurePntsListFromDB(this);

			//---設置点辞書
			List<DbStation> surveySetsList = new List<DbStation>();

			//---Note、観測者、施工路線IDをキーに集計グループを作る
			List<List<DbFormControlMeasurePnts>> lstMsrPnts2 = new List<List<DbFormControlMeasurePnts>>();

			// Entries are grouped when they share classification, observer, note and alignment.
			// 2.0 output also requires the same work name, because only 2.0 writes koujimei. Null
			// and empty strings count as equal.
			for (int i = 0; i < lstMsrPnts.Count; i++)
			{
				// The search is linear. A set joins the first existing group that has any member
				// matching it, and otherwise it starts a new group. Within a group, sets keep
				// their database order.
				List<DbFormControlMeasurePnts> lst = lstMsrPnts2.Find((list) =>
				{
					DbFormControlMeasurePnts findOne = null;

                    if (format.ExportSchemaVersion >= SchemaVersion.Version400)
					{
						findOne = list.Find((msrPnts) =>
						{
							return (msrPnts.Classification == lstMsrPnts[i].Classification)
								&& (CompareString(msrPnts.Observer, lstMsrPnts[i].Observer))
								&& (CompareString(msrPnts.Note, lstMsrPnts[i].Note))
                                && (msrPnts.AlignmentID == lstMsrPnts[i].AlignmentID);
						});
					}
					else
                    {
                        findOne = list.Find((msrPnts) =>
                        {
                            return (msrPnts.Classification == lstMsrPnts[i].Classification)
                                && (CompareString(msrPnts.WorkName, lstMsrPnts[i].WorkName))
                                && (CompareString(msrPnts.Observer, lstMsrPnts[i].Observer))
                                && (CompareString(msrPnts.Note, lstMsrPnts[i].Note))
                                && (msrPnts.AlignmentID == lstMsrPnts[i].AlignmentID);
                        });
                    }

					if (findOne == null)
					{
						return false;
					}

					return true;
				});

				if (lst != null)
				{
					lst.Add(lstMsrPnts[i]);
				}
				else
				{
					lst = new List<DbFormControlMeasurePnts>();
					lst.Add(lstMsrPnts[i]);
					lstMsrPnts2.Add(lst);
				}
			}

			//---出力順を合わせる為ソート
			lstMsrPnts2.Sort(CompareMeasurePntsClassification);

			// Groups are written in the sorted order. Each group's points are pooled from all its
			// sets before they are written.
			foreach (List<DbFormControlMeasurePnts> group in lstMsrPnts2)
			{
				List<DbFormControlMeasurePnt> lstMsrPnt = new List<DbFormControlMeasurePnt>();

				//---集計グループに属する測量ポイントを取得
				foreach (DbFormControlMeasurePnts msrPnts in group)
				{
					lstMsrPnt.AddRange(DbFormControlMeasurePnt.GetMeasurePntListFromDB(this, msrPnts.FCMsrPntsID));
				}

				DbFormControlMeasurePnts msrPntsSet = group[0];

				// Deliverable and the header attributes come from the first entry only. The other
				// entries in the group contribute points but not settings.
				if ((msrPntsSet.Deliverable == true)
					&& (lstMsrPnt.Count > 0))
				{
					writer.WriteStartElement("MeasurePnts", this.nsTSF);
					writer.WriteAttributeString("classification", msrPntsSet.Classification);

					// 2.0 output uses the koujimei and sokuteisha attribute names, while 4.x
					// writes the observer as operator and omits the work name.
					if ((format.ExportSchemaVersion == SchemaVersion.Version200)
						&& (string.IsNullOrEmpty(msrPntsSet.WorkName) == false))
					{
						writer.WriteAttributeString("koujimei", msrPntsSet.WorkName);
					}

					if (string.IsNullOrEmpty(msrPntsSet.Observer) == false)
					{
						if (format.ExportSchemaVersion == SchemaVersion.Version200)
						{
							writer.WriteAttributeString("sokuteisha", msrPntsSet.Observer);
						}
						else
						{
							writer.WriteAttributeString("operator", msrPntsSet.Observer);
						}
					}

					// The alignment is looked up by the first set's AlignmentID. Grouping ensures
					// every set in the group has the same alignment.
					DbAlignment alignment = DbAlignment.SearchDB(this, msrPntsSet.AlignmentID);
					writer.WriteAttributeString("refAlign", alignment.Name);

					if (string.IsNullOrEmpty(msrPntsSet.Note) == false)
					{
						writer.WriteAttributeString("desc", msrPntsSet.Note);
					}

					ExportMeasurePnt(writer, format, lstMsrPnt, surveySetsList, msrPntsSet);
					writer.WriteEndElement();
				}
			}

			if (surveySetsList.Count > 0)
			{
				ExportSurveySets(writer, format, surveySetsList);
			}
		}

		/// <summary>
		/// Null and empty strings are treated as equal, so the two don't split a group.
		/// </summary>
		private bool CompareString(string a ,string b)
		{
			// For strings, == compares values, so two equal strings match here before the
			// null/empty rule is tried.
			if (a == b)
				return true;

			if (string.IsNullOrEmpty(a) && string.IsNullOrEmpty(b))
				return true;

			//それ以外はfalse
			return false;
		}

		private void ExportMeasurePnt(XmlWriter writer, XmlOutputFormat format, List<DbFormControlMeasurePnt> lstMsrPnt, List<DbStation> surveySetsList, DbFormControlMeasurePnts msrPnts)
		{
			List<DbStation> lstStation = new List<DbStation>();
			// In 2.0 output lstStation stays empty, and no station lookup or surveySets attribute
			// is written.
			if (format.ExportSchemaVersion >= SchemaVersion.Version400)
			{
				lstStation = DbStation.GetStationListFromDB(this);
				// From 4.0 on, measured points are written only when there is at least one
				// station, because each point may refer to a SurveySets entry.
				if (lstStation.Count == 0)	//設置点が無ければ計測点を出力しない
				{
					return;
				}
			}

			// The points are sorted in place by ID, so the list built by ExportMeasurePnts is
			// reordered.
			lstMsrPnt.Sort(CompareMeasurePntID);

			// All point-name records are loaded once and searched in memory for each measured
			// point.
			List<DbPointNameControl> pointNameControlList = DbPointNameControl.SearchDB(this, null);

			foreach (DbFormControlMeasurePnt msrPnt in lstMsrPnt)
			{
				IDbRawBaseProp raw;
				DbTSRawData dbTSRawData = null;
				DbGPSRawData dbGPSRawData = null;
				DbImpRawData dbImpRawData = null;

				// The raw source is taken in this order: TS, then GPS, then imported. A point with
				// none of the three stops the whole export.
				if (msrPnt.TSRawID != null)
				{
					// The chained assignment fills both the common interface reference and the
					// typed variable. The typed variable later decides which source-specific
					// attributes are written.
					raw = dbTSRawData = DbTSRawData.SearchDB(this, (int)msrPnt.TSRawID);
				}
				else if (msrPnt.GPSRawID != null)
				{
					raw = dbGPSRawData = DbGPSRawData.SearchDB(this, (int)msrPnt.GPSRawID);
				}
				else if (msrPnt.ImpRawID != null)
				{
					raw = dbImpRawData = DbImpRawData.SearchDB(this, (int)msrPnt.ImpRawID);
				}
				else
				{
					throw new XmlSchemaException();
				}
				
				// Imported raw data is skipped only for 4.x output from a database whose stored
				// schema version is 200 or lower.
				if ((dbImpRawData == null) || (format.ExportSchemaVersion < SchemaVersion.Version400) || (GetSchemaVersion() > 200))
				{
					writer.WriteStartElement("MeasurePnt", this.nsTSF);
					// The name is found through the raw record's PointID. If there is no match,
					// pntName is left out.
					DbPointNameControl ptnCtl = pointNameControlList.Find((ptnctl) => { return ptnctl.PointID == raw.PointID; });
					if (ptnCtl != null)
					{
						writer.WriteAttributeString("pntName", ptnCtl.PointName);
					}

					// ExtraFormControl points get neither controlSect nor xSectChg. For other
					// points, controlSect holds the section's rounded cumulative distance.
					if (msrPnts.Classification != "ExtraFormControl")
					{
						if ((msrPnt.XSectionID != null))
						{
							DbXSection xSect = DbXSection.SearchDB(this, (int)msrPnt.XSectionID);
							writer.WriteAttributeString("controlSect", xSect.CumulativeDist.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));

							if (msrPnt.BuildFormID != null)
							{
								DbBuildForm buildForm = DbBuildForm.SearchDB(this, (int)msrPnt.BuildFormID);
								if ((format.ExportSchemaVersion >= SchemaVersion.Version400) && (xSect.XSectChg == true) && (buildForm.CheckAttributesXSectChg(this)))
								{
									writer.WriteAttributeString("xSectChg", "true");
								}
							}
						}
					}

					DbComposedPnt cpnt = null;
					if (msrPnt.TargetPointID != null)
					{
						cpnt = DbComposedPnt.SearchDB(this, (int)msrPnt.TargetPointID);
						// A linked target point writes its composed-point code. Otherwise the
						// stored user code is written, even when it is empty.
						writer.WriteAttributeString("targetPnt", cpnt.CPCode);
					}
					else
					{
						writer.WriteAttributeString("targetPnt", msrPnt.UserCode);
					}
					writer.WriteAttributeString("cumulativeDist", msrPnt.CumulativeDist.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));

					if (format.ExportSchemaVersion >= SchemaVersion.Version400)
					{
						//テンプレートを取得できなければ、BuildFormを探す
						DbBuildFormTemplate template = null;
						// A TemplateID of 0 means there is no template. The form name then comes
						// from BuildFormID, then from the target point's build form, and finally
						// falls back to an empty string.
						if (msrPnt.TemplateID != 0)
						{
							template = DbBuildFormTemplate.SearchDB(this, msrPnt.TemplateID);
						}
						
						// The template name takes priority. The build form lookups below are used
						// only when there is no template or it isn't found.
						if (template != null)
						{
							writer.WriteAttributeString("buildFormName", template.Name);
						}
						else
						{
							DbBuildForm bfTemp = null;
							if (msrPnt.BuildFormID != null)
							{
								bfTemp = DbBuildForm.SearchDB(this, (int)msrPnt.BuildFormID);
							}

							// buildFormが記録されてないデータもあるため、targetPntから取得する経路を追加
							if (bfTemp == null)
							{
								if (cpnt != null)
								{
									bfTemp = DbBuildForm.SearchDB(this, cpnt.BuildFormID);
								}
							}

							if (bfTemp != null)
							{
								writer.WriteAttributeString("buildFormName", bfTemp.Name);
							}
							else
							{
								writer.WriteAttributeString("buildFormName", "");
							}
						}

					}

					writer.WriteAttributeString("cLOffset", msrPnt.CLOffset.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
					// The timestamp comes from the raw record's measurement date, converted to
					// local time with the same format as the other stamps.
					writer.WriteAttributeString("timeStamp", raw.MsrDate.ToLocalTime().ToString("yyyy\\-MM\\-dd\\THH:mm:ss"));

					if (format.ExportSchemaVersion >= SchemaVersion.Version400)
					{
						if (dbTSRawData != null)
						{
							// A TargetType of 1 means NonPrism. Every other value, including 0, is
							// written as Prism.
							string f = dbTSRawData.TargetType == 1 ? "NonPrism" : "Prism";
							writer.WriteAttributeString("prismMethod", f);
						}
						else if (dbImpRawData != null)
						{
							// An imported record with no TargetType writes no prismMethod
							// attribute, while a TS record always writes one.
							if (dbImpRawData.TargetType != null)
							{
								string f = dbImpRawData.TargetType == 1 ? "NonPrism" : "Prism";
								writer.WriteAttributeString("prismMethod", f);
							}
						}


						//このRawDataが属するStationのリストを作る
						if (raw != null)
						{
							// A StationID of 0 means the raw record has no station, so no
							// surveySets attribute is written.
							if (raw.StationID != 0)
							{
								DbStation st = lstStation.Find((station) => { return station.StationID == raw.StationID; });
								if (st != null)
								{
									// The "Stn" + StationID name has to match the name attribute
									// ExportSurveySets writes, so a point's reference resolves.
									writer.WriteAttributeString("surveySets", "Stn" + st.StationID.ToString());

									//surveySetsListに属していなかった場合、追加する
									if (surveySetsList.Find((station) => { return station.StationID == (st.StationID); }) == null)
									{
										// Each station is added once, however many points refer to
										// it. ExportSurveySets later writes one SurveySets element
										// per entry.
										surveySetsList.Add(st);
									}
								}
							}
						}


						// Satellite count, RMS and epoch count come only from GPS or imported
						// records, and each is written only when stored.
						if (dbGPSRawData != null)
						{
							if (dbGPSRawData.NumSatellite != null)
							{
								writer.WriteAttributeString("satNum", dbGPSRawData.NumSatellite.ToString());
							}
							if (dbGPSRawData.RMS != null)
							{
								// RMS is rounded and formatted as a distance in metres.
								Distance wkRms = Distance.Round((Distance)dbGPSRawData.RMS.Value, DistanceUnit.Meter, format.DistPrecision);
								writer.WriteAttributeString("rms", wkRms.ToString(format.DistFormat));
							}
							if (dbGPSRawData.EpocNum != null)
							{
								writer.WriteAttributeString("epocNum", dbGPSRawData.EpocNum.ToString());
							}
						}
						else if (dbImpRawData != null)
						{
							if (dbImpRawData.NumSatellite != null)
							{
								writer.WriteAttributeString("satNum", dbImpRawData.NumSatellite.ToString());
							}
							if (dbImpRawData.RMS != null)
							{
								Distance wkRms = Distance.Round((Distance)dbImpRawData.RMS.Value, DistanceUnit.Meter, format.DistPrecision);
								writer.WriteAttributeString("rms", wkRms.ToString(format.DistFormat));
							}
							if (dbImpRawData.EpocNum != null)
							{
								writer.WriteAttributeString("epocNum", dbImpRawData.EpocNum.ToString());
							}
						}
					}

					// The point's note is written as desc.
					if (string.IsNullOrEmpty(msrPnt.Note) == false)
					{
						writer.WriteAttributeString("desc", msrPnt.Note);
					}


					// The text value is written only when the raw record has a coordinate with all
					// three axes.
					if (raw.CoordID != null)
					{
						DbCoordinate coord = DbCoordinate.SearchDB(this, (int)raw.CoordID);
						if ((coord.CoordValue.N.HasValue) && (coord.CoordValue.E.HasValue) && (coord.CoordValue.Z.HasValue))
						{
							writer.WriteString(
								coord.CoordValue.N.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat) + ' '
								+ coord.CoordValue.E.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat) + ' '
								+ coord.CoordValue.Z.Round(DistanceUnit.Meter, format.CoordZPrecision).ToString(format.CoordZFormat)
							);
						}
					}
					writer.WriteEndElement();
				}
			}
		}

		private void ExportSurveySets(XmlWriter writer, XmlOutputFormat format, List<DbStation> stList)
		{
			// The stations are sorted in place by ID, so SurveySets elements appear in ascending
			// station order.
			stList.Sort(CompareStationID);

			foreach(DbStation st in stList)
			{
				writer.WriteStartElement("SurveySets", this.nsTSF);

				//Nameは設置点名+IDが望ましいが、この形式が元で、Makerは+IDとしている。
				writer.WriteAttributeString("name", "Stn" + st.StationID.ToString());

				// A null equipment type writes no attribute. An unlisted value writes an empty
				// string.
				if (st.EquipmentType != null)
				{
					switch ((EquipmentType)st.EquipmentType)
					{
						case EquipmentType.Class3:		// TS3級
							writer.WriteAttributeString("equipmentType", "3級TS");
							break;

						case EquipmentType.Class2:
							writer.WriteAttributeString("equipmentType", "2級TS");
							break;

						case EquipmentType.RTK_GNSS:
							writer.WriteAttributeString("equipmentType", "RTK_GNSS");
							break;

						default:
							writer.WriteAttributeString("equipmentType", "");
							break;
					}
				}

				// The setup type follows the same rule: null writes nothing, and an unlisted value
				// writes an empty string.
				if (st.SetupWay != null)
				{
					switch ((SetupWay)st.SetupWay)
					{
						case SetupWay.Known:
							writer.WriteAttributeString("setupType", "既知点設置");
							break;

						case SetupWay.Resection:
							writer.WriteAttributeString("setupType", "後方交会法");
							break;

						case SetupWay.Localized:
							writer.WriteAttributeString("setupType", "ローカライゼーションあり");
							break;

						case SetupWay.Unlocalized:
							writer.WriteAttributeString("setupType", "ローカライゼーションなし");
							break;

						default:
							writer.WriteAttributeString("setupType", "");
							break;
					}
				}

				if (st.SetupDate != null)
				{
					DateTime setupDate = (DateTime)st.SetupDate;
					writer.WriteAttributeString("timeStamp", setupDate.ToLocalTime().ToString("yyyy\\-MM\\-dd\\THH:mm:ss"));
				}

				if (string.IsNullOrEmpty(st.Note) == false)
				{
					writer.WriteAttributeString("desc", st.Note);
				}

				//--- motter点名,HI
				//--- XML定義では設置点はInstrument位置を出力するが、motter点名は視準点位置を出力する。
				writer.WriteStartElement("SurveyPosition", this.nsTSF);

				// A free station has no known setup point, so no pntName is written for it.
				// Otherwise the name comes from the coordinate, or failing that from StnPointID.
				if ((st.CoordID != null) && (st.SetupWay != SetupWay.Resection))
				{
					DbCoordinate coord = DbCoordinate.SearchDB(this, (int)st.CoordID);
					if (coord != null)
					{
						writer.WriteAttributeString("pntName", coord.PointCtrl.PointName);
					}
				}
				else if ((st.CoordID == null) && (st.SetupWay != SetupWay.Resection) && (st.StnPointID != null))
				{
					DbPointNameControl ptnCtl = DbPointNameControl.SearchDB(this, (int)st.StnPointID);
					if (ptnCtl != null)
					{
						writer.WriteAttributeString("pntName", ptnCtl.PointName);
					}
				}

				{
					// The station's reference points are used twice: to decide whether setHeight
					// is written, and as the SurveyRefPnt children below.
					List<DbStationRefPnt> refPntList = DbStationRefPnt.SearchDbByStationID(this, st.StationID);

					//--臨時BM以外の設置高を出力
					if (refPntList.Find((refpnt) => { return (refpnt.RefType == RefType.Ref_BM); }) == null)
					{
						// setHeight is left out when any reference point is a BM reference.
						writer.WriteAttributeString("setHeight", (st.Hi).Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
					}

					//--設置位置の高さは Zi+HI
					Distance szH = st.Zi + st.Hi;
					
					// The height written is the station Z plus the instrument height: Zi 12.345 m
					// and Hi 1.500 m give 13.845 m. The whole text is written only when Ni, Ei and
					// Zi are all present.
					if ((st.Ni.HasValue) && (st.Ei.HasValue) && (st.Zi.HasValue))
					{
						writer.WriteString(
							st.Ni.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat) + ' '
							+ st.Ei.Round(DistanceUnit.Meter, format.CoordPrecision).ToString(format.CoordFormat) + ' '
							+ szH.Round(DistanceUnit.Meter, format.CoordZPrecision).ToString(format.CoordZFormat)
						);
					}

					// This closes SurveyPosition. The SurveyRefPnt elements follow as its siblings
					// inside SurveySets, which is closed afterwards.
					writer.WriteEndElement();

					//--- surveyRefPnt定義
					ExportSurveyRefPnt(writer, format, refPntList);
					writer.WriteEndElement();
				}
			}
		}

		private void ExportSurveyRefPnt(XmlWriter writer, XmlOutputFormat format, List<DbStationRefPnt> refPntList)
		{
			// The reference types map to "2D", "BM" and "3D". Any other value is written as an
			// empty refType.
			foreach(DbStationRefPnt refPnt in refPntList)
			{
				writer.WriteStartElement("SurveyRefPnt", this.nsTSF);

				switch(refPnt.RefType)
				{
					case RefType.Ref_2D:
						writer.WriteAttributeString("refType", "2D");
						break;

					case RefType.Ref_BM:
						writer.WriteAttributeString("refType", "BM");
						break;

                    case RefType.Ref_3D:
						writer.WriteAttributeString("refType", "3D");
						break;

					default:
						writer.WriteAttributeString("refType", "");
						break;
				}

                // The point name and target height are taken from the backsight raw record.
                if (refPnt.BSRawID != null)
                {
                    DbBSRawData bsRaw = DbBSRawData.SearchDB(this, (int)refPnt.BSRawID);
                    if (bsRaw != null)
                    {
                        DbPointNameControl ptnCtl = DbPointNameControl.SearchDB(this, bsRaw.PointID);
                        writer.WriteAttributeString("pntName", ptnCtl.PointName);
                        writer.WriteAttributeString("targetHeight", bsRaw.Ht.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
                    }
                }

                // The point name and target height are taken from the TS raw record.
                if (refPnt.TSRawID != null)
				{
					DbTSRawData tsRaw = DbTSRawData.SearchDB(this, (int)refPnt.TSRawID);
					if (tsRaw != null)
					{
						DbPointNameControl ptnCtl = DbPointNameControl.SearchDB(this, tsRaw.PointID);
						writer.WriteAttributeString("pntName", ptnCtl.PointName);
						writer.WriteAttributeString("targetHeight", tsRaw.Ht.Round(DistanceUnit.Meter, format.DistPrecision).ToString(format.DistFormat));
					}
				}
				writer.WriteEndElement();
			}
		}
	}
}
