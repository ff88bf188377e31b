/*
 * Maps rows of the XRadialMeasurePnts table to objects and back over SQL Server Compact. Static
 * methods build SELECT, COUNT and DELETE commands, insert the caller's WHERE and ORDER BY text as
 * is, and fill fresh instances through the instance ReadFromDB. Every command is created from the
 * DBConnection's SqlConnection and joins the connection's Transaction when one is set, so a caller
 * groups calls by opening a transaction first. A per-row modified flag links the members: setters
 * raise it on a real change, reads and successful inserts or updates clear it, and UpdateToDB
 * writes only while it is raised.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DBManager.Tables
{
  /// <summary>
  /// Holds one row's column values. A new instance has key 0, empty strings, Distance.DataEmpty for
  /// both distances and the modified flag raised, so it counts as unsaved until AddToDB or
  /// ReadFromDB clears the flag.
  /// </summary>
  internal class TblXRadialMeasurePnts
  {
    #region Data Member

    /// <summary>
    /// Indicate whether data of this row has been modified
    /// </summary>
    private bool modifiedField;

	/// <summary>
	/// Primary key of the row. It stays 0 until AddToDB or ReadFromDB fills it, and the key-based
	/// DeleteFromDB treats 0 or below as no row.
	/// </summary>
	private int xRadialMeasurePntsIDField;

    private int alignmentIDField;

    private string nameField;

    private string noteField;

    private Distance heightCenterField;

    private Distance cumulativeDistField;

    private int attributesField;
    #endregion

    #region Property
    /// <summary>
    /// Indicate whether data of this row has been modified
    /// </summary>
    public bool Modified
    {
      get { return this.modifiedField; }
      set { this.modifiedField = value; }
    }

	/// <summary>
	/// Changing the key points UpdateToDB and DeleteFromDB at a different row, because both locate
	/// the row by this value alone.
	/// </summary>
	public int XRadialMeasurePntsID
    {
      get { return this.xRadialMeasurePntsIDField; }
      internal set
      {
        if (this.xRadialMeasurePntsIDField != value)
        {
          this.xRadialMeasurePntsIDField = value;
          this.modifiedField = true;
        }
      }
    }

    public int AlignmentID
    {
      get { return this.alignmentIDField; }
      set
      {
        if (this.alignmentIDField != value)
        {
          this.alignmentIDField = value;
          this.modifiedField = true;
        }
      }
    }

    public string Name
    {
      get { return this.nameField; }
      set
      {
        // C# compares strings by value, so assigning text equal to what is stored leaves Modified
        // unchanged and forces no update.
        if (this.nameField != value)
        {
          this.nameField = value;
          this.modifiedField = true;
        }
      }
    }

    public string Note
    {
      get { return this.noteField; }
      set
      {
        if (this.noteField != value)
        {
          this.noteField = value;
          this.modifiedField = true;
        }
      }
    }

    public Distance HeightCenter
    {
      get { return this.heightCenterField; }
      set
      {
        if (this.heightCenterField != value)
        {
          this.heightCenterField = value;
          this.modifiedField = true;
        }
      }
    }

    public Distance CumulativeDist
    {
      get { return this.cumulativeDistField; }
      set
      {
        if (this.cumulativeDistField != value)
        {
          this.cumulativeDistField = value;
          this.modifiedField = true;
        }
      }
    }

    public int Attributes
    {
      get { return this.attributesField; }
      set
      {
        if (this.attributesField != value)
        {
          this.attributesField = value;
          this.modifiedField = true;
        }
      }
    }

    #endregion

    /// <summary>
    /// 建構子
    /// </summary>
    public TblXRadialMeasurePnts()
    {
      this.xRadialMeasurePntsIDField = 0;
      this.alignmentIDField = 0;
      this.nameField = "";
      this.noteField = "";
      this.heightCenterField = Distance.DataEmpty;
      this.cumulativeDistField = Distance.DataEmpty;
      this.attributesField = 0;

      // Raised so a fresh object counts as unsaved. UpdateToDB on it would run an UPDATE for key
      // 0, match nothing and leave the flag raised.
      this.modifiedField = true;
    }

    #region method - ReadFromDB

    /// <summary>
    /// 依照目前SqlCeDataReader讀取之資料, 填入本Row之資料.
    /// </summary>
    internal void ReadFromDB(SqlCeDataReader reader)
    {
      // Columns are read by name with direct casts, so each must be non-NULL and of the matching
      // type. For example, a DBNull in Name or Note throws InvalidCastException instead of
      // yielding null.
      this.xRadialMeasurePntsIDField = (int)reader["XRadialMeasurePntsID"];
      this.alignmentIDField = (int)reader["AlignmentID"];
      this.nameField = (string)reader["Name"];
      this.noteField = (string)reader["Note"];
      // The stored value is unboxed to double first and then converted explicitly to Distance.
      // Unboxing straight to Distance would fail, because the boxed object is a double.
      this.heightCenterField = (Distance)(double)reader["HeightCenter"];
      this.cumulativeDistField = (Distance)(double)reader["CumulativeDist"];
      this.attributesField = (int)reader["Attributes"];
      // Cleared last so the object matches the row it was just filled from.
      this.modifiedField = false;
    }

    /// <summary>
    ///  依照指定之DBConnection及之PrimaryKey, 讀取XRadialMeasurePnts的某一個Row.
    /// </summary>
    public static TblXRadialMeasurePnts ReadFromDB(DBConnection dbConnection, int xRadialMeasurePntsID)
    {
      // Stays null when no row has this key, which is how callers detect a missing row.
      TblXRadialMeasurePnts tblObject = null;

      using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
      {
        if (dbConnection.Transaction != null)
        {
              dbCommand.Transaction = dbConnection.Transaction;
        }
        dbCommand.CommandText = "SELECT * FROM XRadialMeasurePnts"
                                + " WHERE XRadialMeasurePntsID = " + xRadialMeasurePntsID.ToString();

        using (SqlCeDataReader dbDataReader = SqlCeCommandTool.ExecuteReader(dbCommand))
        {
          // Only the first row returned is used.
          if (dbDataReader.Read())
          {
            tblObject = new TblXRadialMeasurePnts();
            tblObject.ReadFromDB(dbDataReader);
          }
        }
      }

      return tblObject;
    }

    /// <summary>
    /// 依照指定條件及排序方式, 由資料庫抓取資料
    /// </summary>
    /// <param name="dbConnection">DBConnection</param>
    /// <param name="searchCondition">搜尋條件(Where 後面之內容), 若為null則抓取全部之內容</param>
    /// <param name="orderCondition">排序方式(order by 後面之內容), 若為null則不進行排序</param>
    public static List<TblXRadialMeasurePnts> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
    {
      List<TblXRadialMeasurePnts> tblList = new List<TblXRadialMeasurePnts>();
      using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
      {
        if (dbConnection.Transaction != null)
        {
              dbCommand.Transaction = dbConnection.Transaction;
        }
        // Null means no WHERE clause; any other text is inserted as is. For example, condition
        // "AlignmentID = 3" with order "CumulativeDist" yields SELECT * FROM XRadialMeasurePnts
        // WHERE AlignmentID = 3 ORDER BY CumulativeDist.
        if (searchCondition == null)
        {
          dbCommand.CommandText = "SELECT * FROM XRadialMeasurePnts";
        }
        else
        {
          dbCommand.CommandText = "SELECT * FROM XRadialMeasurePnts"
                                  + " WHERE " + searchCondition + "";
        }
        //ORDER BY 取出資料排序
        if (orderCondition != null)
        {
          dbCommand.CommandText += " ORDER BY " + orderCondition;
        }

        using (SqlCeDataReader dbDataReader = SqlCeCommandTool.ExecuteReader(dbCommand))
        {
          // Every matching row becomes a new instance with Modified cleared. No match gives an
          // empty list, not null.
          while (dbDataReader.Read())
          {
            TblXRadialMeasurePnts tblObject = new TblXRadialMeasurePnts();
            tblObject.ReadFromDB(dbDataReader);
            tblList.Add(tblObject);
          }
        }
      }

      return tblList;
    }

    /// <summary>
    /// 依照指定條件, 由資料庫抓取符合條件的所有Primary key
    /// </summary>
    /// <param name="dbConnection">DBConnection</param>
    /// <param name="searchCondition">搜尋條件(Where 後面之內容), 若為null則抓取全部之內容</param>
    /// <param name="desc">true為降冪, false為昇冪</param>
    public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
    {
      List<int> pkList = new List<int>();
      using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
      {
        if (dbConnection.Transaction != null)
        {
              dbCommand.Transaction = dbConnection.Transaction;
        }
        // Keys are always sorted by XRadialMeasurePntsID, and desc only appends DESC. With desc
        // true and condition "AlignmentID = 2", the text ends in WHERE AlignmentID = 2 ORDER BY
        // XRadialMeasurePntsID DESC.
        if (searchCondition == null)
        {
          dbCommand.CommandText = "SELECT XRadialMeasurePntsID FROM XRadialMeasurePnts"
                                  + " ORDER BY XRadialMeasurePntsID";
        }
        else
        {
          dbCommand.CommandText = "SELECT XRadialMeasurePntsID FROM XRadialMeasurePnts"
                                  + " WHERE " + searchCondition + "" 
                                  + " ORDER BY XRadialMeasurePntsID";
        }
        //DESC取出資料排序
        if (desc == true)
        {
          dbCommand.CommandText += " DESC";
        }

        using (SqlCeDataReader dbDataReader = SqlCeCommandTool.ExecuteReader(dbCommand))
        {
          while (dbDataReader.Read())
          {
            // Column 0 is the only selected column, the key.
            pkList.Add((int)dbDataReader[0]);//取出Primarykey
          }
        }
      }

      return pkList;
    }

    /// <summary>
    ///  回傳符合條件之資料筆數
    /// </summary>
    /// <param name="dbConnection">資料庫連線</param>
    /// <param name="searchCondition">
    /// 條件, 若為空值, 則回傳整個資料之筆數, 不加Where. 
    /// </param>
    /// <returns>資料筆數</returns>
    public static int Count(DBConnection dbConnection, string searchCondition)
    {
      int count = 0;
      using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
      {
        if (dbConnection.Transaction != null)
        {
              dbCommand.Transaction = dbConnection.Transaction;
        }
        if (searchCondition == null)
        {
          dbCommand.CommandText = "SELECT COUNT(*) FROM XRadialMeasurePnts";
        }
        else
        {
          dbCommand.CommandText = "SELECT COUNT(*) FROM XRadialMeasurePnts"
                                  + " WHERE " + searchCondition;
        }
        // Runs through ExecuteScalar on the command itself rather than SqlCeCommandTool, and
        // unboxes the single COUNT(*) value straight to int.
        count = (int)dbCommand.ExecuteScalar();
      }

      return count;
    }

    #endregion method - ReadFromDB

    #region method - AddToDB

    /// <summary>
    /// 填入資料至資料庫
    /// </summary>
    public void AddToDB(DBConnection dbConnection)
    {
      // Wraps this object in a one-element list so a single insert uses the same path as a batch.
      // That path sets this object's key and clears its flag.
      List<TblXRadialMeasurePnts> list = new List<TblXRadialMeasurePnts>(1);
      list.Add(this);
      AddToDB(dbConnection, list);
    }

    /// <summary>
    /// 填入資料至資料庫
    /// </summary>
    public static void AddToDB(DBConnection dbConnection, List<TblXRadialMeasurePnts> list)
    {
      using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
      {
        if (dbConnection.Transaction != null)
        {
          dbCommand.Transaction = dbConnection.Transaction;
        }
        // The key column is left out of the insert. Each row's key is set afterwards from
        // DBEngine.GetLastIndentity.
        dbCommand.CommandText = "INSERT INTO XRadialMeasurePnts "
                                + "(AlignmentID, CumulativeDist, HeightCenter, Attributes " 
                                + ",Name, Note) "
                                + "VALUES (@AlignmentID, @CumulativeDist, @HeightCenter, "
                                + "@Attributes, @Name, @Note)";
        dbCommand.Parameters.Clear();
        dbCommand.Parameters.Add(new SqlCeParameter("@AlignmentID", SqlDbType.Int));
        dbCommand.Parameters.Add(new SqlCeParameter("@CumulativeDist", SqlDbType.Float));
        dbCommand.Parameters.Add(new SqlCeParameter("@HeightCenter", SqlDbType.Float));
        dbCommand.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));
        dbCommand.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 255));
        dbCommand.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));
        // The command is prepared once and reused for every row; only the parameter values change
        // on each pass.
        dbCommand.Prepare();

        foreach (TblXRadialMeasurePnts tblObject in list)
        {
          dbCommand.Parameters["@AlignmentID"].Value = tblObject.alignmentIDField;
          dbCommand.Parameters["@CumulativeDist"].Value = tblObject.cumulativeDistField;
          dbCommand.Parameters["@HeightCenter"].Value = tblObject.heightCenterField;
          dbCommand.Parameters["@Attributes"].Value = tblObject.attributesField;
          dbCommand.Parameters["@Name"].Value = tblObject.nameField;
          dbCommand.Parameters["@Note"].Value = tblObject.noteField;

          // If an insert throws, earlier rows in the list keep their new keys and cleared flags,
          // while this row and later ones stay unchanged. Inside a transaction, the caller decides
          // whether the earlier inserts are kept.
          SqlCeCommandTool.ExecuteNonQuery(dbCommand);

          // Called once per row, right after that row's insert, and its result becomes the row's
          // key.
          tblObject.xRadialMeasurePntsIDField = DBEngine.GetLastIndentity(dbConnection);
          tblObject.modifiedField = false;
        }
      }
    }

    #endregion method - AddToDB

    #region method - UpdateToDB

    /// <summary>
    /// 更新資料至資料庫
    /// </summary>
    public void UpdateToDB(DBConnection dbConnection)
    {
      // An unmodified object issues no command, so repeated calls after a successful write do
      // nothing.
      if (this.modifiedField == true)
      {
        using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
        {
          if (dbConnection.Transaction != null)
          {
            dbCommand.Transaction = dbConnection.Transaction;
          }
          // Every column is written, not only the changed ones, and the row is located by the key
          // alone.
          dbCommand.CommandText = "UPDATE XRadialMeasurePnts SET"
                                  + " AlignmentID = @AlignmentID,"
                                  + " CumulativeDist = @CumulativeDist,"
                                  + " HeightCenter = @HeightCenter,"
                                  + " Attributes = @Attributes,"
                                  + " Name = @Name,"
                                  + " Note = @Note"
                                  + " WHERE XRadialMeasurePntsID = @XRadialMeasurePntsID";
          dbCommand.Parameters.Clear();
          dbCommand.Parameters.Add(new SqlCeParameter("@XRadialMeasurePntsID", SqlDbType.Int));
          dbCommand.Parameters.Add(new SqlCeParameter("@AlignmentID", SqlDbType.Int));
          dbCommand.Parameters.Add(new SqlCeParameter("@CumulativeDist", SqlDbType.Float));
          dbCommand.Parameters.Add(new SqlCeParameter("@HeightCenter", SqlDbType.Float));
          dbCommand.Parameters.Add(new SqlCeParameter("@Attributes", SqlDbType.Int));
          dbCommand.Parameters.Add(new SqlCeParameter("@Name", SqlDbType.NVarChar, 255));
          dbCommand.Parameters.Add(new SqlCeParameter("@Note", SqlDbType.NVarChar, 255));
          dbCommand.Prepare();

          dbCommand.Parameters["@XRadialMeasurePntsID"].Value = this.xRadialMeasurePntsIDField;
          dbCommand.Parameters["@AlignmentID"].Value = this.alignmentIDField;
          dbCommand.Parameters["@CumulativeDist"].Value = this.cumulativeDistField;
          dbCommand.Parameters["@HeightCenter"].Value = this.heightCenterField;
          dbCommand.Parameters["@Attributes"].Value = this.attributesField;
          dbCommand.Parameters["@Name"].Value = this.nameField;
          dbCommand.Parameters["@Note"].Value = this.noteField;

          // The flag clears only when a row was affected. If the key matches nothing, such as 0
          // for a never-inserted object or a deleted row, it stays raised and the data remains
          // unsaved.
          if (SqlCeCommandTool.ExecuteNonQuery(dbCommand) > 0)
          {
            this.modifiedField = false;
          }
        }
      }
    }

    #endregion method - UpdateToDB

    #region method - DeleteFromDB

    /// <summary>
    ///  刪除指定之PrimaryKey之資料
    /// </summary>
    public bool DeleteFromDB(DBConnection dbConnection)
    {
      bool result = TblXRadialMeasurePnts.DeleteFromDB(dbConnection, this.xRadialMeasurePntsIDField);
      // Raised whether or not a row was removed, marking the object as out of step with stored
      // data. The key field is kept, so a later UpdateToDB would target the old key and match
      // nothing.
      this.modifiedField = true;
      return result;
    }

    /// <summary>
    /// 刪除指定之PrimaryKey之資料
    /// </summary>
    public static bool DeleteFromDB(DBConnection dbConnection, int xRadialMeasurePntsID)
    {
      int result = 0;
      // Keys of 0 or below skip the database and return false, so an object that was never
      // inserted issues no DELETE.
      if (xRadialMeasurePntsID > 0)
      {
        using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
        {
          if (dbConnection.Transaction != null)
          {
                dbCommand.Transaction = dbConnection.Transaction;
          }
          dbCommand.CommandText = "DELETE FROM XRadialMeasurePnts"
                                  + " WHERE XRadialMeasurePntsID = " + xRadialMeasurePntsID.ToString();
          result = SqlCeCommandTool.ExecuteNonQuery(dbCommand);
        }
      }
      // True when at least one row was removed.
      return result > 0;
    }

    /// <summary>
    /// 刪除複數筆資料
    /// </summary>
    /// <param name="searchCondition">條件, 若為null, 則刪除整個Table之資料</param>
    public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
    {
      int result = 0;
      using (SqlCeCommand dbCommand = dbConnection.SqlConnection.CreateCommand())
      {
        if (dbConnection.Transaction != null)
        {
          dbCommand.Transaction = dbConnection.Transaction;
        }

        // Null deletes every row in the table. The return value is the affected-row count from
        // SqlCeCommandTool.ExecuteNonQuery.
        if (searchCondition == null)
        {
          dbCommand.CommandText = "DELETE FROM XRadialMeasurePnts";
        }
        else
        {
          dbCommand.CommandText = "DELETE FROM XRadialMeasurePnts"
                                  + " WHERE " + searchCondition;
        }
        result = SqlCeCommandTool.ExecuteNonQuery(dbCommand);
      }
      return result;
    }

    #endregion method - DeleteFromDB
  }
}
