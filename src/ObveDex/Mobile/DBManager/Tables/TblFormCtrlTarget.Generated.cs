/*
 * Maps one row of the FormCtrlTarget table in a SQL Server Compact database to an object and back.
 * Rows come in through ReadFromDB, either from an open reader or from a key or search query, and
 * are written out through AddToDB, UpdateToDB and the DeleteFromDB overloads. Each of these
 * creates its own command on the shared DBConnection and joins that connection's transaction when
 * one is set. The modifiedField flag is shared by all members: setters raise it, and database
 * reads and writes clear or raise it, so UpdateToDB can skip objects whose fields have not
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace ObveDex.Mobile.DBManager.Tables
{
class TblFormCtrlTarget
    {
/// <summary>
/// Dirty flag for the whole object. It is raised when a setter receives a different value and by
/// the constructor and the instance DeleteFromDB. It is cleared by ReadFromDB(reader), by each
/// successful insert in AddToDB, and by an UpdateToDB that affects at least one row.
/// </summary>
private bool modifiedField;

/// <summary>
/// FormCtrlTargetID を取得または設定します。
/// </summary>
public int FormCtrlTargetID
{
    get { return this.formCtrlTargetIDField; }
    // Only code in this assembly can set the key; the database assigns it on insert and AddToDB
    // copies it back.
    internal set {
        // Assigning the current value again leaves the dirty flag as it is, so re-setting an
        // unchanged field does not cause an UPDATE.
        if (this.formCtrlTargetIDField != value)
        {
            this.formCtrlTargetIDField = value;
            modifiedField = true;
        }
    }
}int formCtrlTargetIDField;


/// <summary>
/// BuildFormID を取得または設定します。
/// </summary>
public int BuildFormID
{
    get { return this.buildFormIDField; }
    set {
        if (this.buildFormIDField != value)
        {
            this.buildFormIDField = value;
            modifiedField = true;
        }
    }
}int buildFormIDField;


/// <summary>
/// WorkType を取得または設定します。
/// </summary>
public FormCtrlWorkType WorkType
{
    get { return this.workTypeField; }
    set {
        if (this.workTypeField != value)
        {
            this.workTypeField = value;
            modifiedField = true;
        }
    }
}FormCtrlWorkType workTypeField;


/// <summary>
/// ControlItem を取得または設定します。
/// </summary>
public FormCtrlItemType ControlItem
{
    get { return this.controlItemField; }
    set {
        if (this.controlItemField != value)
        {
            this.controlItemField = value;
            modifiedField = true;
        }
    }
}FormCtrlItemType controlItemField;


/// <summary>
/// TargetPntType を取得または設定します。
/// </summary>
public FormCtrlPntType TargetPntType
{
    get { return this.targetPntTypeField; }
    set {
        if (this.targetPntTypeField != value)
        {
            this.targetPntTypeField = value;
            modifiedField = true;
        }
    }
}FormCtrlPntType targetPntTypeField;


/// <summary>
/// ComposedPntID1 を取得または設定します。
/// </summary>
public int ComposedPntID1
{
    get { return this.composedPntID1Field; }
    set {
        if (this.composedPntID1Field != value)
        {
            this.composedPntID1Field = value;
            modifiedField = true;
        }
    }
}int composedPntID1Field;


/// <summary>
/// ComposedPntID2 を取得または設定します。
/// </summary>
public int ComposedPntID2
{
    get { return this.composedPntID2Field; }
    set {
        if (this.composedPntID2Field != value)
        {
            this.composedPntID2Field = value;
            modifiedField = true;
        }
    }
}int composedPntID2Field;


/// <summary>
/// TargetScope を取得または設定します。
/// </summary>
public string TargetScope
{
    get { return this.targetScopeField; }
    set {
        // String != compares contents, so assigning an equal string that is a different instance
        // does not mark the object modified.
        if (this.targetScopeField != value)
        {
            this.targetScopeField = value;
            modifiedField = true;
        }
    }
}string targetScopeField;


/// <summary>
/// TargetRegio を取得または設定します。
/// </summary>
public string TargetRegio
{
    get { return this.targetRegioField; }
    set {
        if (this.targetRegioField != value)
        {
            this.targetRegioField = value;
            modifiedField = true;
        }
    }
}string targetRegioField;


/// <summary>
/// XSectionsID を取得または設定します。
/// </summary>
public int? XSectionsID
{
    get { return this.xSectionsIDField; }
    set {
        // Nullable comparison also treats a change between null and a value as a change, so null
        // to 5 marks the object, while null to null does not.
        if (this.xSectionsIDField != value)
        {
            this.xSectionsIDField = value;
            modifiedField = true;
        }
    }
}int? xSectionsIDField;


/// <summary>
/// Modifiedを取得または設定します。
/// </summary>
public bool Modified
{
    get { return this.modifiedField; }
    // Lets callers raise or clear the flag directly, for example to force or suppress the next
    // UpdateToDB.
    set { this.modifiedField = value; }
}

/// <summary>
/// TblFormCtrlTargetのコンストラクタです。
/// </summary>
public TblFormCtrlTarget()
{
    // Key 0 means no row has been assigned yet. The static DeleteFromDB by key ignores keys of
    // zero or less.
    this.formCtrlTargetIDField = 0;
    this.buildFormIDField = 0;
    this.workTypeField = FormCtrlWorkType.RE_CutWork;
    this.controlItemField = FormCtrlItemType.Width;
    this.targetPntTypeField = FormCtrlPntType.LeftRight;
    this.composedPntID1Field = 0;
    this.composedPntID2Field = 0;
    this.targetScopeField = "";
    this.targetRegioField = "";
    this.xSectionsIDField = null;
    // A new object counts as unsaved until AddToDB or ReadFromDB clears the flag.
    modifiedField = true;
}

/// <summary>
/// 読み込みリーダーからプロパティにセットします。
/// </summary>
/// <param name="reader"></param>
internal void ReadFromDB(SqlCeDataReader reader) 
{
    // These casts unbox the column values directly. A DBNull in any of these columns throws
    // InvalidCastException, so only XSectionsID may be null in the table for a read to succeed.
    this.formCtrlTargetIDField = (int)reader["FormCtrlTargetID"];
    this.buildFormIDField = (int)reader["BuildFormID"];
    this.workTypeField = (FormCtrlWorkType)reader["WorkType"];
    this.controlItemField = (FormCtrlItemType)reader["ControlItem"];
    this.targetPntTypeField = (FormCtrlPntType)reader["TargetPntType"];
    this.composedPntID1Field = (int)reader["ComposedPntID1"];
    this.composedPntID2Field = (int)reader["ComposedPntID2"];
    this.targetScopeField = (string)reader["TargetScope"];
    this.targetRegioField = (string)reader["TargetRegio"];
    try
    {
        // A DBNull column gives null here, and a stored value such as 7 gives 7.
        this.xSectionsIDField = (reader["XSectionsID"] != DBNull.Value ? new int?((int)reader["XSectionsID"]) : new int?());
    }
    catch
    {
        // Any exception while reading this column, such as a missing column or a type mismatch, is
        // ignored and the field is left null.
        this.xSectionsIDField = null;
    }
    // The object now matches the row it was read from, so it is not dirty.
    modifiedField = false;
}

/// <summary>
/// プライマリーキーを指定してデータベースから読み込みます。
/// </summary>
/// <param name="dbConection"></param>
/// <param name="formCtrlTargetID"></param>
public static TblFormCtrlTarget ReadFromDB(DBConnection dbConnection, int formCtrlTargetID)
{
    // If no row has this key, the method returns null rather than an empty object.
    TblFormCtrlTarget returnValue = null;
    using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
    {
        if (dbConnection.Transaction != null)
            command.Transaction = dbConnection.Transaction;
        command.CommandText = "SELECT * FROM FormCtrlTarget WHERE FormCtrlTargetID = " + formCtrlTargetID.ToString();
        using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
        {
            // Only the first row is read; the key is expected to match at most one row.
            if (reader.Read())
            {
                returnValue = new TblFormCtrlTarget();
                returnValue.ReadFromDB(reader);
            }
        }
    }

    return returnValue;
}

/// <summary>
/// 検索を行います。
/// </summary>
/// <param name="dbConnection"></param>
/// <param name="searchCondition"></param>
/// <param name="orderCondition"></param>
/// <returns></returns>
public static List<TblFormCtrlTarget> SearchDB(DBConnection dbConnection, string searchCondition, string orderCondition)
{
    List<TblFormCtrlTarget> returnValue = new List<TblFormCtrlTarget>();
    using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
    {
        if (dbConnection.Transaction != null)
            command.Transaction = dbConnection.Transaction;
        // The condition is raw SQL placed after WHERE. A null condition returns every row, and a
        // null order leaves the row order to the database. For example, "BuildFormID = 3" with
        // "FormCtrlTargetID" produces SELECT * FROM FormCtrlTarget WHERE BuildFormID = 3 ORDER BY
        // FormCtrlTargetID.
        if (searchCondition == null)
            command.CommandText = "SELECT * FROM FormCtrlTarget";
        else
            command.CommandText = "SELECT * FROM FormCtrlTarget WHERE " + searchCondition;
        if (orderCondition != null)
            command.CommandText += " ORDER BY " + orderCondition;
        using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
        {
            // Each row gets its own new object, and ReadFromDB leaves every one of them
            // unmodified.
            while (reader.Read())
            {
                TblFormCtrlTarget item = new TblFormCtrlTarget();
                item.ReadFromDB(reader);
                returnValue.Add(item);
            }
        }
    }

    return returnValue;
}

/// <summary>
/// 検索を行ってプライマリーキーのリストを取得します。
/// </summary>
/// <param name="dbConnection"></param>
/// <param name="searchCondition"></param>
/// <returns></returns>
public static List<int> GetPrimarykeyList(DBConnection dbConnection, string searchCondition, bool desc)
{
    List<int> returnValue = new List<int>();
    using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
    {
        if (dbConnection.Transaction != null)
            command.Transaction = dbConnection.Transaction;
        // Keys are always sorted by FormCtrlTargetID. Adding " DESC" after the ORDER BY clause
        // reverses the sort, giving for example 9, 5, 2 instead of 2, 5, 9.
        if (searchCondition == null)
            command.CommandText = "SELECT FormCtrlTargetID FROM FormCtrlTarget ORDER BY FormCtrlTargetID";
        else
            command.CommandText = "SELECT FormCtrlTargetID FROM FormCtrlTarget WHERE " + searchCondition + " ORDER BY FormCtrlTargetID";
        if (desc)
            command.CommandText += " DESC";
        using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(command))
        {
            while (reader.Read())
            {
                // Column 0 is the only selected column, FormCtrlTargetID.
                returnValue.Add((int)reader[0]);
            }
        }
    }

    return returnValue;
}

/// <summary>
/// 件数を取得します。
/// </summary>
/// <param name="dbConnection"></param>
/// <param name="searchCondition"></param>
/// <returns></returns>
public static int Count(DBConnection dbConnection, string searchCondition)
{
    int returnValue = 0;
    using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
    {
        if (dbConnection.Transaction != null)
            command.Transaction = dbConnection.Transaction;
        // A null condition counts the whole table, and an unmatched condition gives 0.
        if (searchCondition == null)
            command.CommandText = "SELECT COUNT(*) FROM FormCtrlTarget";
        else
            command.CommandText = "SELECT COUNT(*) FROM FormCtrlTarget WHERE " + searchCondition;
        // COUNT(*) comes back from ExecuteScalar as a boxed value and is unboxed as int.
        returnValue = (int)command.ExecuteScalar();
    }

    return returnValue;
}

/// <summary>
/// レコードを追加します。
/// </summary>
/// <param name="dbConnection"></param>
public void AddToDB(DBConnection dbConnection)
{
    // Wraps this object in a one-item list so the single insert and the batch insert share one
    // code path, including the key write-back.
    List<TblFormCtrlTarget> list = new List<TblFormCtrlTarget>(1);
    list.Add(this);
    AddToDB(dbConnection, list);
}

/// <summary>
/// レコードのリストを追加します。
/// </summary>
/// <param name="dbConnection"></param>
/// <param name="list"></param>
public static void AddToDB(DBConnection dbConnection, List<TblFormCtrlTarget> list)
{
    using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
    {
        if (dbConnection.Transaction != null)
            command.Transaction = dbConnection.Transaction;
        // FormCtrlTargetID is left out of the column list, so the database supplies the key. The
        // generated key is read back after each row.
        command.CommandText = "INSERT INTO FormCtrlTarget (BuildFormID, WorkType, ControlItem, TargetPntType, " +
                                "ComposedPntID1, ComposedPntID2, TargetScope, TargetRegio, XSectionsID) " +
            "VALUES (@BuildFormID, @WorkType, @ControlItem, @TargetPntType, @ComposedPntID1, @ComposedPntID2, " +
                                "@TargetScope, @TargetRegio, @XSectionsID)";
        // The parameters are declared once and the command is prepared once. The loop then only
        // changes parameter values for each item.
        command.Parameters.Clear();
        command.Parameters.Add(new SqlCeParameter("@BuildFormID", System.Data.SqlDbType.Int));
        command.Parameters.Add(new SqlCeParameter("@WorkType", System.Data.SqlDbType.Int));
        command.Parameters.Add(new SqlCeParameter("@ControlItem", System.Data.SqlDbType.Int));
        command.Parameters.Add(new SqlCeParameter("@TargetPntType", System.Data.SqlDbType.Int));
        command.Parameters.Add(new SqlCeParameter("@ComposedPntID1", System.Data.SqlDbType.Int));
        command.Parameters.Add(new SqlCeParameter("@ComposedPntID2", System.Data.SqlDbType.Int));
        command.Parameters.Add(new SqlCeParameter("@TargetScope", System.Data.SqlDbType.NVarChar, 255));
        command.Parameters.Add(new SqlCeParameter("@TargetRegio", System.Data.SqlDbType.NVarChar, 255));
        command.Parameters.Add(new SqlCeParameter("@XSectionsID", System.Data.SqlDbType.Int));
        // Without IsNullable, the DBNull assigned for an empty XSectionsID would not be accepted
        // as the parameter value.
        command.Parameters["@XSectionsID"].IsNullable = true;
        command.Prepare();

        // Items are inserted one by one in list order. If an insert throws, the earlier items
        // already carry their new keys and cleared flags, and the later items are left untouched.
        foreach (TblFormCtrlTarget targetItem in list)
        {
                        command.Parameters["@BuildFormID"].Value = targetItem.buildFormIDField;
            // Enum fields are passed to Int parameters, which store them as their numeric values.
            command.Parameters["@WorkType"].Value = targetItem.workTypeField;
            command.Parameters["@ControlItem"].Value = targetItem.controlItemField;
            command.Parameters["@TargetPntType"].Value = targetItem.targetPntTypeField;
            command.Parameters["@ComposedPntID1"].Value = targetItem.composedPntID1Field;
            command.Parameters["@ComposedPntID2"].Value = targetItem.composedPntID2Field;
            command.Parameters["@TargetScope"].Value = targetItem.targetScopeField;
            command.Parameters["@TargetRegio"].Value = targetItem.targetRegioField;
            // A null XSectionsID is passed here as a database null.
            command.Parameters["@XSectionsID"].Value = targetItem.xSectionsIDField.HasValue ? (object)targetItem.xSectionsIDField.Value : DBNull.Value;
            SqlCeCommandTool.ExecuteNonQuery(command);
            // The value from DBEngine.GetLastIndentity on the same connection becomes this item's
            // key. It must be read straight after this item's insert, before the next insert runs.
            targetItem.formCtrlTargetIDField = DBEngine.GetLastIndentity(dbConnection);
            targetItem.modifiedField = false;
        }
    }
}

/// <summary>
/// データベース上のデータを更新します。
/// </summary>
public void UpdateToDB(DBConnection dbConnection)
{
    // An unmodified object sends nothing to the database, so repeated calls after one successful
    // update do no work.
    if (this.modifiedField)
    {
        using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
        {
            if (dbConnection.Transaction != null)
                command.Transaction = dbConnection.Transaction;
            command.CommandText = "UPDATE FormCtrlTarget " +
                "SET BuildFormID = @BuildFormID, WorkType = @WorkType, ControlItem = @ControlItem, TargetPntType = @TargetPntType, " +
                "ComposedPntID1 = @ComposedPntID1, ComposedPntID2 = @ComposedPntID2, TargetScope = @TargetScope, " +
                "TargetRegio = @TargetRegio, XSectionsID = @XSectionsID " +
                "WHERE FormCtrlTargetID = @FormCtrlTargetID";
            command.Parameters.Clear();
            command.Parameters.Add(new SqlCeParameter("@FormCtrlTargetID", System.Data.SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@BuildFormID", System.Data.SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@WorkType", System.Data.SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@ControlItem", System.Data.SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@TargetPntType", System.Data.SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@ComposedPntID1", System.Data.SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@ComposedPntID2", System.Data.SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@TargetScope", System.Data.SqlDbType.NVarChar, 255));
            command.Parameters.Add(new SqlCeParameter("@TargetRegio", System.Data.SqlDbType.NVarChar, 255));
            command.Parameters.Add(new SqlCeParameter("@XSectionsID", System.Data.SqlDbType.Int));
            command.Parameters["@XSectionsID"].IsNullable = true;
            command.Prepare();

            command.Parameters["@FormCtrlTargetID"].Value = this.formCtrlTargetIDField;
            command.Parameters["@BuildFormID"].Value = this.buildFormIDField;
            command.Parameters["@WorkType"].Value = this.workTypeField;
            command.Parameters["@ControlItem"].Value = this.controlItemField;
            command.Parameters["@TargetPntType"].Value = this.targetPntTypeField;
            command.Parameters["@ComposedPntID1"].Value = this.composedPntID1Field;
            command.Parameters["@ComposedPntID2"].Value = this.composedPntID2Field;
            command.Parameters["@TargetScope"].Value = this.targetScopeField;
            command.Parameters["@TargetRegio"].Value = this.targetRegioField;
            command.Parameters["@XSectionsID"].Value = this.xSectionsIDField.HasValue ? (object)this.xSectionsIDField.Value : DBNull.Value;
            // The flag is cleared only if a row was actually updated. If no row has this key, for
            // example one deleted elsewhere, the object stays dirty.
            if (SqlCeCommandTool.ExecuteNonQuery(command) > 0)
            {
                modifiedField = false;
            }
        }
    }
}

/// <summary>
/// データベース上のデータを削除します。
/// </summary>
public bool DeleteFromDB(DBConnection dbConnection)
{
    // Deletes by this object's current key. An object that was never inserted still has key 0, so
    // nothing is deleted and the result is false.
    bool returnValue = DeleteFromDB(dbConnection, this.formCtrlTargetIDField);
    // After the delete the object no longer matches any row, so it is marked modified whether or
    // not a row was removed.
    modifiedField = true;
    return returnValue;
}

/// <summary>
/// プライマリーキーを指定してデータベース上のデータを削除します。
/// </summary>
/// <param name="dbConection"></param>
/// <param name="formCtrlTargetID"></param>
public static bool DeleteFromDB(DBConnection dbConnection, int formCtrlTargetID)
{
    int deleteCount = 0;
    // Keys of zero or less are never sent to the database. The method then returns false because
    // deleteCount stays 0.
    if (formCtrlTargetID > 0)
    {
        using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
        {
            if (dbConnection.Transaction != null)
                command.Transaction = dbConnection.Transaction;
            command.CommandText = "DELETE FROM FormCtrlTarget WHERE FormCtrlTargetID = " + formCtrlTargetID.ToString();
            deleteCount = SqlCeCommandTool.ExecuteNonQuery(command);
        }
    }

    // True when at least one row was removed; a key with no matching row gives false.
    return (deleteCount > 0);
}

/// <summary>
/// 削除を行います。
/// </summary>
/// <param name="dbConnection"></param>
/// <param name="searchCondition"></param>
/// <returns></returns>
public static int DeleteFromDB(DBConnection dbConnection, string searchCondition)
{
    int returnValue = 0;
    using (SqlCeCommand command = dbConnection.SqlConnection.CreateCommand())
    {
        if (dbConnection.Transaction != null)
            command.Transaction = dbConnection.Transaction;
        // A null condition deletes every row in the table. Otherwise the raw SQL condition follows
        // WHERE, as in SearchDB.
        if (searchCondition == null)
            command.CommandText = "DELETE FROM FormCtrlTarget";
        else
            command.CommandText = "DELETE FROM FormCtrlTarget WHERE " + searchCondition;
        // Returns the number of rows removed, which is 0 when the condition matches nothing.
        returnValue = SqlCeCommandTool.ExecuteNonQuery(command);
    }

    return returnValue;
}
    }
}
