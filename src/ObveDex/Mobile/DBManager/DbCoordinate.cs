/*
 * Maps coordinate rows and the point-name rows they reference to and from the database. Each
 * DbCoordinate pairs a TblCoordinate row with a DbPointNameControl, and both are held in the
 * base-class fields dbPointCtrlField and tblCoordinateField. Most search and delete helpers only
 * build a SQL WHERE fragment and hand it to the internal SearchDB or DeleteFromDB overload. Those
 * overloads join Coordinate to PointNameControl on PointID, so a fragment may name columns from
 * either table. Writes update or insert the point-name record before the coordinate row, so the
 * coordinate can take the point's PointID, and both steps run inside one connection transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    public class DbCoordinate : DbCoordBase
    {
        public DbCoordinate()
            : base()
        {
        }

        public DbCoordinate(DbPointNameControl pointCtrl)
            : base(pointCtrl)
        {
        }

        internal DbCoordinate(DbPointNameControl dbPointCtrl, TblCoordinate tblCoordinate)
            : base(dbPointCtrl, tblCoordinate)
        {
        }

        /// <summary>
        /// Loads the coordinate row by id, then the point-name record it points to. The instance
        /// fields are assigned only when both lookups succeed. If either one fails, the method
        /// returns false and leaves the fields as they were.
        /// </summary>
        public override bool ReadFromDB(DBConnection dbConnection, int id)
        {
            TblCoordinate tblCoordinate = TblCoordinate.ReadFromDB(dbConnection, id);
            if (tblCoordinate != null)
            {
                DbPointNameControl pointCtrl = DbPointNameControl.SearchDB(dbConnection, tblCoordinate.PointID);
                if (pointCtrl != null)
                {
                    // Both fields are assigned together, so the instance never pairs a new
                    // coordinate row with an old point-name record.
                    dbPointCtrlField = pointCtrl;
                    tblCoordinateField = tblCoordinate;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Does the same two lookups as ReadFromDB but builds a new instance. It returns null when
        /// the coordinate row or its point-name record is not found.
        /// </summary>
        public static DbCoordinate SearchDB(DBConnection dbConnection, int id)
        {
            DbCoordinate dbCoordinate = null;

            TblCoordinate tblCoordinate = TblCoordinate.ReadFromDB(dbConnection, id);
            if (tblCoordinate != null)
            {
                DbPointNameControl pointCtrl = DbPointNameControl.SearchDB(dbConnection, tblCoordinate.PointID);
                if (pointCtrl != null)
                {
                    dbCoordinate = new DbCoordinate(pointCtrl, tblCoordinate);
                }
            }

            return dbCoordinate;
        }

        /// <summary>
        /// Passes a null condition, so every Coordinate row is counted, including any with no
        /// matching point-name record.
        /// </summary>
        public static int Count(DBConnection dbConnection)
        {
            return TblCoordinate.Count(dbConnection, null);
        }

        /// <summary>
        /// Runs one joined SELECT and builds a DbCoordinate from each row. A null searchCondition
        /// returns every joined row, and a non-null one is appended verbatim after WHERE. An empty
        /// result gives an empty list, never null. Because the query uses an inner join,
        /// coordinates whose PointID has no PointNameControl row are never returned.
        /// </summary>
        internal static List<DbCoordinate> SearchDB(DBConnection dbConnection, string searchCondition)
        {
            List<DbCoordinate> listDb = new List<DbCoordinate>();

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                // Ties the command to the connection's open transaction, when there is one, so the
                // query runs inside it.
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                if (searchCondition == null)
                {
                    // Databases reporting version 205 or lower get a column list without
                    // RecordedFunction and RecDate. Newer databases also select those two columns.
                    // The two lists must stay in step with what TblCoordinate.ReadFromDB reads
                    // from the reader.
                    if (dbConnection.GetDatabaseVersion() <= 205)
                    {
                        command.CommandText =
                            "SELECT Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType, Coordinate.DataSource, Coordinate.Note, PointNameControl.PointName, PointNameControl.FCode " +
                            "FROM Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID";
                    }
                    else
                    {
                        command.CommandText =
                            "SELECT Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType, Coordinate.DataSource, Coordinate.RecordedFunction, Coordinate.Note, Coordinate.RecDate, PointNameControl.PointName, PointNameControl.FCode " +
                            "FROM Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID";
                    }
                }
                else
                {
                    // Same version split as the unfiltered branch, with the caller's condition
                    // appended after WHERE.
                    if (dbConnection.GetDatabaseVersion() <= 205)
                    {
                        command.CommandText =
                            "SELECT Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType, Coordinate.DataSource, Coordinate.Note, PointNameControl.PointName, PointNameControl.FCode " +
                            "FROM Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID WHERE " + searchCondition;
                    }
                    else
                    {
                        command.CommandText =
                            "SELECT Coordinate.CoordID, Coordinate.PointID, Coordinate.N, Coordinate.E, Coordinate.Z, Coordinate.PointType, Coordinate.DataSource, Coordinate.RecordedFunction, Coordinate.Note, Coordinate.RecDate, PointNameControl.PointName, PointNameControl.FCode " +
                            "FROM Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID WHERE " + searchCondition;
                    }
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    // Both table objects read their columns from the same current row of the
                    // reader. The joined SELECT therefore has to carry every column that either
                    // ReadFromDB call expects.
                    while (reader.Read())
                    {
                        TblPointNameControl tblPointName = new TblPointNameControl();
                        tblPointName.ReadFromDB(reader);

                        TblCoordinate tblCoordinate = new TblCoordinate();
                        tblCoordinate.ReadFromDB(reader);

                        // Builds the point-name wrapper straight from the joined row rather than
                        // running a second query for each coordinate.
                        listDb.Add(new DbCoordinate(new DbPointNameControl(tblPointName), tblCoordinate));
                    }
                }
            }

            return listDb;
        }

        /// <summary>
        /// ConvertWildCard's result is appended directly after the column name, so it must supply
        /// the comparison operator as well as the operand. The same pattern is used in every name
        /// and code filter below.
        /// </summary>
        public static List<DbCoordinate> SearchDbByName(DBConnection dbConnection, string name)
        {
            string searchCondition = "PointName" + DBEngine.ConvertWildCard(name);
            return SearchDB(dbConnection, searchCondition);
        }

        public static List<DbCoordinate> SearchDbByCode(DBConnection dbConnection, string code)
        {
            string searchCondition = "FCode" + DBEngine.ConvertWildCard(code);
            return SearchDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// Both terms must match. With a bare AND and no OR, no parentheses are needed.
        /// </summary>
        public static List<DbCoordinate> SearchDbByNameAndCode(DBConnection dbConnection, string name, string code)
        {
            string searchCondition = "PointName" + DBEngine.ConvertWildCard(name) + " AND " +
                                     "FCode" + DBEngine.ConvertWildCard(code);
            return SearchDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// Either term may match, so rows are returned whose name matches even when the code does
        /// not, and the other way round.
        /// </summary>
        public static List<DbCoordinate> SearchDbByNameOrCode(DBConnection dbConnection, string name, string code)
        {
            string searchCondition = "PointName" + DBEngine.ConvertWildCard(name) + " OR " +
                                     "FCode" + DBEngine.ConvertWildCard(code);
            return SearchDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// With pointType 0, only rows whose PointType is exactly 0 are returned. Otherwise a row
        /// is returned when any of the requested bits is set, as built by MakeTypeCondition.
        /// </summary>
        public static List<DbCoordinate> SearchDbByType(DBConnection dbConnection, int pointType)
        {
            string searchCondition = MakeTypeCondition(pointType);
            return SearchDB(dbConnection, searchCondition);
        }

        public static List<DbCoordinate> SearchDbByNameAndType(DBConnection dbConnection, string name, int pointType)
        {
            string searchCondition = "PointName" + DBEngine.ConvertWildCard(name) + " AND " +
                                     MakeTypeCondition(pointType);
            return SearchDB(dbConnection, searchCondition);
        }

        public static List<DbCoordinate> SearchDbByCodeAndType(DBConnection dbConnection, string code, int pointType)
        {
            string searchCondition = "FCode" + DBEngine.ConvertWildCard(code) + " AND " +
                                     MakeTypeCondition(pointType);
            return SearchDB(dbConnection, searchCondition);
        }

        public static List<DbCoordinate> SearchDbByNameAndCodeAndType(DBConnection dbConnection, string name, string code, int pointType)
        {
            string searchCondition = "PointName" + DBEngine.ConvertWildCard(name) + " AND " +
                                     "FCode" + DBEngine.ConvertWildCard(code) + " AND " +
                                     MakeTypeCondition(pointType);
            return SearchDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// The parentheses around the OR are needed because SQL binds AND tighter than OR. Without
        /// them the type filter would apply only to the FCode term, and a name match of any type
        /// would be returned.
        /// </summary>
        public static List<DbCoordinate> SearchDbByNameOrCodeAndType(DBConnection dbConnection, string name, string code, int pointType)
        {
            string searchCondition = "(PointName" + DBEngine.ConvertWildCard(name) + " OR " +
                                     "FCode" + DBEngine.ConvertWildCard(code) + ") AND " +
                                     MakeTypeCondition(pointType);
            return SearchDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// The column is qualified with the table name because PointID exists in both joined tables
        /// and would otherwise be ambiguous.
        /// </summary>
        public static List<DbCoordinate> SearchDbByPointID(DBConnection dbConnection, int pointID)
        {
            string searchCondition = "Coordinate.PointID = " + pointID.ToString();
            return SearchDB(dbConnection, searchCondition);
        }

        public static List<DbCoordinate> SearchDbByPointIDAndCode(DBConnection dbConnection, int pointID, string code)
        {
            string searchCondition = "Coordinate.PointID = " + pointID.ToString() + " AND " +
                                     "FCode" + DBEngine.ConvertWildCard(code);
            return SearchDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// Returns rows for the given point plus every row whose code matches, whatever their
        /// point.
        /// </summary>
        public static List<DbCoordinate> SearchDbByPointIDOrCode(DBConnection dbConnection, int pointID, string code)
        {
            string searchCondition = "Coordinate.PointID = " + pointID.ToString() + " OR " +
                                     "FCode" + DBEngine.ConvertWildCard(code);
            return SearchDB(dbConnection, searchCondition);
        }

        public static List<DbCoordinate> SearchDbByPointIDAndType(DBConnection dbConnection, int pointID, int pointType)
        {
            string searchCondition = "Coordinate.PointID = " + pointID.ToString() + " AND " +
                                     MakeTypeCondition(pointType);
            return SearchDB(dbConnection, searchCondition);
        }

        public static List<DbCoordinate> SearchDbByPointIDAndCodeAndType(DBConnection dbConnection, int pointID, string code, int pointType)
        {
            string searchCondition = "Coordinate.PointID = " + pointID.ToString() + " AND " +
                                     "FCode" + DBEngine.ConvertWildCard(code) + " AND " +
                                     MakeTypeCondition(pointType);
            return SearchDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// As in SearchDbByNameOrCodeAndType, the OR is parenthesised so the type filter covers
        /// both alternatives.
        /// </summary>
        public static List<DbCoordinate> SearchDbByPointIDOrCodeAndType(DBConnection dbConnection, int pointID, string code, int pointType)
        {
            string searchCondition = "(Coordinate.PointID = " + pointID.ToString() + " OR " +
                                     "FCode" + DBEngine.ConvertWildCard(code) + ") AND " +
                                     MakeTypeCondition(pointType);
            return SearchDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// The enum is written as its integer value, matching how DataSource is stored in the
        /// column.
        /// </summary>
        public static List<DbCoordinate> SearchDbByDataSourceAndType(DBConnection dbConnection, DataSource dataSource, int pointType)
        {
            string searchCondition = "DataSource = " + ((int)dataSource).ToString() + " AND " +
                                     MakeTypeCondition(pointType);
            return SearchDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// Selects every coordinate whose DataSource is neither Design nor Measure. String.Format
        /// inserts the two enum values as integers.
        /// </summary>
        public static List<DbCoordinate> SearchDbInputPoint(DBConnection dbConnection)
        {
            string converted = String.Format("DataSource != {0} AND DataSource != {1}", (int)DataSource.Design, (int)DataSource.Measure);
            return DbCoordinate.SearchDB(dbConnection, converted);
        }

        /// <summary>
        /// Matches on the RecordedFunction column only. That column is among the selected ones only
        /// for databases above version 205.
        /// </summary>
        public static List<DbCoordinate> SearchDbByRecordedFunction(DBConnection dbConnection, RecordedFunction recordFunc)
        {
            string searchCondition = "RecordedFunction = " + ((int)recordFunc).ToString();
            return SearchDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// Inserts this coordinate inside a transaction. A point-name record with PointID 0 is
        /// inserted first, and any other is updated. The PointID it ends up with is then copied
        /// into the coordinate row before that row is inserted. Any exception rolls the transaction
        /// back and is rethrown.
        /// </summary>
        public override void AddToDB(DBConnection dbConnection)
        {
            dbConnection.BeginTransaction();
            try
            {
                // PointID 0 is taken to mean that the point-name record has not been stored yet.
                if (dbPointCtrlField.PointID == 0)
                {
                    dbPointCtrlField.AddToDB(dbConnection);
                }
                else
                {
                    dbPointCtrlField.UpdateToDB(dbConnection);
                }
                // This copy must come after the point-name add or update, because only then is the
                // PointID final for a newly inserted point.
                tblCoordinateField.PointID = dbPointCtrlField.PointID;
                tblCoordinateField.AddToDB(dbConnection);

                dbConnection.CommitTransaction();
            }
            catch
            {
                // Rethrowing after the rollback lets callers still see the original failure.
                dbConnection.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Each item goes through its own AddToDB call and its own Begin/Commit pair. If one item
        /// throws, the loop stops, and items added before it are not undone here.
        /// </summary>
        public static void AddToDB(DBConnection dbConnection, List<DbCoordinate> list)
        {
            foreach (DbCoordinate dbCoordinate in list)
            {
                dbCoordinate.AddToDB(dbConnection);
            }
        }

        /// <summary>
        /// Saves the point-name record first, then the coordinate row. The coordinate's PointID is
        /// re-synced in between in case the point-name update changed it. Failures roll back and
        /// are rethrown.
        /// </summary>
        public override void UpdateToDB(DBConnection dbConnection)
        {
            dbConnection.BeginTransaction();
            try
            {
                dbPointCtrlField.UpdateToDB(dbConnection);
                if (tblCoordinateField.PointID != dbPointCtrlField.PointID)
                {
                    tblCoordinateField.PointID = dbPointCtrlField.PointID;
                }
                tblCoordinateField.UpdateToDB(dbConnection);

                dbConnection.CommitTransaction();
            }
            catch
            {
                dbConnection.RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Deletes by this instance's CoordID through the condition-based overload, so the
        /// point-name cleanup applies here too.
        /// </summary>
        public override void DeleteFromDB(DBConnection dbConnection)
        {
            DeleteFromDB(dbConnection, this.CoordID);
        }

        public static void DeleteFromDB(DBConnection dbConnection, int id)
        {
            string searchCondition = "CoordID = " + id.ToString();
            DeleteFromDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// Works in two phases. It first reads the CoordID, PointID and PointType of every matching
        /// row into a list. The reader and command are disposed before any delete runs. It then
        /// deletes each coordinate in its own transaction.
        /// </summary>
        internal static void DeleteFromDB(DBConnection dbConnection, string searchCondition)
        {
            List<DeleteParams> listParams = new List<DeleteParams>();

            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // A null condition selects from Coordinate alone, without the join. This includes
                // coordinates that have no point-name record, which the joined search would skip.
                // Every public wrapper passes a non-null condition.
                if (searchCondition == null)
                {
                    command.CommandText =
                        "SELECT Coordinate.CoordID, Coordinate.PointID, Coordinate.PointType " +
                        "FROM Coordinate";
                }
                else
                {
                    command.CommandText = 
                        "SELECT Coordinate.CoordID, Coordinate.PointID, Coordinate.PointType " +
                        "FROM Coordinate INNER JOIN PointNameControl ON PointNameControl.PointID = Coordinate.PointID WHERE " + searchCondition;
                }

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        listParams.Add(new DeleteParams((int)reader["CoordID"], (int)reader["PointID"], (int)reader["PointType"]));
                    }
                }
            }

            // Each coordinate gets a separate transaction. If one delete throws, that one is
            // rolled back and the loop stops, but deletes already committed remain.
            foreach (DeleteParams param in listParams)
            {
                dbConnection.BeginTransaction();
                try
                {
                    // The point-name cleanup is attempted only when TblCoordinate.DeleteFromDB
                    // reports that it deleted the coordinate row. The cleanup goes through
                    // DeleteFromDbIfNoRef for the deleted row's PointID.
                    if (TblCoordinate.DeleteFromDB(dbConnection, param.coordID))
                    {
                        DbPointNameControl.DeleteFromDbIfNoRef(dbConnection, param.pointID);
                    }

                    dbConnection.CommitTransaction();
                }
                catch
                {
                    dbConnection.RollBackTransaction();
                    throw;
                }
            }
        }

        public static void DeleteFromDbByName(DBConnection dbConnection, string name)
        {
            string searchCondition = "PointName" + DBEngine.ConvertWildCard(name);
            DeleteFromDB(dbConnection, searchCondition);
        }

        public static void DeleteFromDbByCode(DBConnection dbConnection, string code)
        {
            string searchCondition = "FCode" + DBEngine.ConvertWildCard(code);
            DeleteFromDB(dbConnection, searchCondition);
        }

        public static void DeleteFromDbByNameAndCode(DBConnection dbConnection, string name, string code)
        {
            string searchCondition = "PointName" + DBEngine.ConvertWildCard(name) + " AND " +
                                     "FCode" + DBEngine.ConvertWildCard(code);
            DeleteFromDB(dbConnection, searchCondition);
        }

        public static void DeleteFromDbByNameOrCode(DBConnection dbConnection, string name, string code)
        {
            string searchCondition = "PointName" + DBEngine.ConvertWildCard(name) + " OR " +
                                     "FCode" + DBEngine.ConvertWildCard(code);
            DeleteFromDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// Despite the name, this overload filters by type only, using the same rule as
        /// SearchDbByType.
        /// </summary>
        public static void DeleteFromDbByNameAndType(DBConnection dbConnection, int pointType)
        {
            string searchCondition = MakeTypeCondition(pointType);
            DeleteFromDB(dbConnection, searchCondition);
        }

        public static void DeleteFromDbByNameAndType(DBConnection dbConnection, string name, int pointType)
        {
            string searchCondition = "PointName" + DBEngine.ConvertWildCard(name) + " AND " +
                                     MakeTypeCondition(pointType);
            DeleteFromDB(dbConnection, searchCondition);
        }

        public static void DeleteFromDbByCodeAndType(DBConnection dbConnection, string code, int pointType)
        {
            string searchCondition = "FCode" + DBEngine.ConvertWildCard(code) + " AND " +
                                     MakeTypeCondition(pointType);
            DeleteFromDB(dbConnection, searchCondition);
        }

        public static void DeleteFromDbByNameAndCodeAndType(DBConnection dbConnection, string name, string code, int pointType)
        {
            string searchCondition = "PointName" + DBEngine.ConvertWildCard(name) + " AND " +
                                     "FCode" + DBEngine.ConvertWildCard(code) + " AND " +
                                     MakeTypeCondition(pointType);
            DeleteFromDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// The OR is parenthesised so the type filter applies to both the name match and the code
        /// match.
        /// </summary>
        public static void DeleteFromDbByNameOrCodeAndType(DBConnection dbConnection, string name, string code, int pointType)
        {
            string searchCondition = "(PointName" + DBEngine.ConvertWildCard(name) + " OR " +
                                     "FCode" + DBEngine.ConvertWildCard(code) + ") AND " +
                                     MakeTypeCondition(pointType);
            DeleteFromDB(dbConnection, searchCondition);
        }

        public static void DeleteFromDbByPointID(DBConnection dbConnection, int pointID)
        {
            string searchCondition = "Coordinate.PointID = " + pointID.ToString();
            DeleteFromDB(dbConnection, searchCondition);
        }

        public static void DeleteFromDbByPointIDAndCode(DBConnection dbConnection, int pointID, string code)
        {
            string searchCondition = "Coordinate.PointID = " + pointID.ToString() + " AND " +
                                     "FCode" + DBEngine.ConvertWildCard(code);
            DeleteFromDB(dbConnection, searchCondition);
        }

        public static void DeleteFromDbByPointIDOrCode(DBConnection dbConnection, int pointID, string code)
        {
            string searchCondition = "Coordinate.PointID = " + pointID.ToString() + " OR " +
                                     "FCode" + DBEngine.ConvertWildCard(code);
            DeleteFromDB(dbConnection, searchCondition);
        }

        public static void DeleteFromDbByPointIDAndType(DBConnection dbConnection, int pointID, int pointType)
        {
            string searchCondition = "Coordinate.PointID = " + pointID.ToString() + " AND " +
                                     MakeTypeCondition(pointType);
            DeleteFromDB(dbConnection, searchCondition);
        }

        public static void DeleteFromDbByPointIDAndCodeAndType(DBConnection dbConnection, int pointID, string code, int pointType)
        {
            string searchCondition = "Coordinate.PointID = " + pointID.ToString() + " AND " +
                                     "FCode" + DBEngine.ConvertWildCard(code) + " AND " +
                                     MakeTypeCondition(pointType);
            DeleteFromDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// The OR is parenthesised so that only rows matching the point id or the code, and also
        /// the type, are deleted.
        /// </summary>
        public static void DeleteFromDbByPointIDOrCodeAndType(DBConnection dbConnection, int pointID, string code, int pointType)
        {
            string searchCondition = "(Coordinate.PointID = " + pointID.ToString() + " OR " +
                                     "FCode" + DBEngine.ConvertWildCard(code) + ") AND " +
                                     MakeTypeCondition(pointType);
            DeleteFromDB(dbConnection, searchCondition);
        }

        /// <summary>
        /// Builds the PointType filter. A non-zero value is used as a bit mask: for pointType 5,
        /// the result is "(PointType &amp; 5) != 0", which matches stored types 1, 4, 5 or 7 but
        /// not 2. Zero cannot be used as a mask, because "&amp; 0" is never non-zero, so it becomes
        /// an exact match on PointType = 0.
        /// </summary>
        internal static string MakeTypeCondition(int pointType)
        {
            if (pointType != 0)
            {
                return String.Format("(PointType & {0}) != 0", pointType);
            }
            else
            {
                return "PointType = 0";
            }
        }

        /// <summary>
        /// Uses only the connection and the name, not any field of this instance. It returns true
        /// when some PointNameControl row matches the name and has at least one Coordinate row
        /// referencing it. ExecuteScalar returns null when the query yields no rows, which gives
        /// false.
        /// </summary>
        public bool Exists(DBConnection dbConnection, string name)
        {
            bool retVal = false;
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                // The EXISTS subquery limits the check to point names that actually have
                // coordinates. A point-name row with no coordinates does not count.
                command.CommandText = "SELECT 1 FROM PointNameControl " +
                                      "WHERE PointName" + DBEngine.ConvertWildCard(name) + " AND " +
                                      "EXISTS (SELECT 1 FROM Coordinate WHERE PointNameControl.PointID = Coordinate.PointID)";
                retVal = (command.ExecuteScalar() != null);
            }
            return retVal;
        }

        /// <summary>
        /// Same check as the name-only Exists, except that the coordinate referencing the point
        /// must also pass MakeTypeCondition. For pointType 0, only coordinates with PointType
        /// exactly 0 qualify.
        /// </summary>
        public bool Exists(DBConnection dbConnection, string name, int pointType)
        {
            bool retVal = false;
            using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                {
                    command.Transaction = dbConnection.Transaction;
                }
                command.CommandText = "SELECT 1 FROM PointNameControl " +
                                      "WHERE PointName" + DBEngine.ConvertWildCard(name) + " AND " +
                                      "EXISTS (SELECT 1 FROM Coordinate WHERE PointNameControl.PointID = Coordinate.PointID AND " + 
                                      MakeTypeCondition(pointType) + ")";
                retVal = (command.ExecuteScalar() != null);
            }
            return retVal;
        }
    }
}
