/*
 * Reads flat, read-only rows that join each cross-section of a set with its build forms and their
 * templates, one object per matching build form. The three GetList overloads share the same joined
 * SELECT and column mapping and differ only in an optional XSectTypeID filter and in sort order.
 * Fields are filled only inside GetList, since the class has no setters and no constructor of its
 * own. Inner joins mean that a section without a qualifying build form, or a build form whose
 * TemplateID has no template row, yields no row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager.Tables;

namespace ObveDex.Mobile.DBManager
{
    public class DbXSectionFormData
    {
        private int xSectionIDField;
        private Distance cumulativeDistField;
        private int buildFormIDField;
        /// <summary>
        /// Raw Attributes of the build form; every returned row has at least one of its three low
        /// bits set, because each query filters on Attributes &amp; 7.
        /// </summary>
        private int buildFormAttributesField;
        private int templateIDField;
        /// <summary>
        /// Null when the template's Name column is NULL; this is the only column read with a NULL
        /// check.
        /// </summary>
        private string templateNameField;
        private int xSectTypeIDField;

        public int XSectionID
        {
            get { return xSectionIDField; }
        }

        public Distance CumulativeDist
        {
            get { return cumulativeDistField; }
        }

        public int BuildFormID
        {
            get { return buildFormIDField; }
        }

        public int BuildFormAttributes
        {
            get { return buildFormAttributesField; }
        }

        public int TemplateID
        {
            get { return templateIDField; }
        }

        public string TemplateName
        {
            get { return templateNameField; }
        }

        public int XSectTypeID
        {
            get { return xSectTypeIDField; }
        }

        /// <summary>
        /// Returns every qualifying build form of set xSectionsID. With orderByTemplateID, rows are
        /// grouped by template and then ordered by distance; without it they are ordered by
        /// distance and then by template. For templates 1 and 2 at distances 0 and 20, true yields
        /// 1@0, 1@20, 2@0, 2@20, and false yields 1@0, 2@0, 1@20, 2@20.
        /// </summary>
        public static List<DbXSectionFormData> GetList(DBConnection dbConnection, int xSectionsID,
            bool orderByTemplateID)
        {
            List<DbXSectionFormData> dataList = new List<DbXSectionFormData>();
            using (SqlCeCommand queryCommand = dbConnection.SqlConnection.CreateCommand())
            {
                // Enlists the query in the caller's open transaction, so it sees that
                // transaction's uncommitted rows.
                if (dbConnection.Transaction != null)
                    queryCommand.Transaction = dbConnection.Transaction;
                if (orderByTemplateID)
                {
                    // (Attributes & 7) != 0 keeps only build forms with at least one of the three
                    // low bits set, the same test DbXSection.IsChangingSection applies.
                    queryCommand.CommandText =
                        "SELECT XSection.XSectionID, XSection.CumulativeDist, BuildForm.BuildFormID, BuildForm.Attributes, BuildForm.XSectTypeID, "
                        + "BuildFormTemplate.TemplateID, BuildFormTemplate.Name "
                        + "FROM XSection INNER JOIN (BuildForm INNER JOIN BuildFormTemplate ON BuildFormTemplate.TemplateID = BuildForm.TemplateID) "
                            + "ON BuildForm.XSectionID = XSection.XSectionID "
                                + "AND (BuildForm.Attributes & 7) != 0 "
                            + "WHERE XSection.XSectionsID = " + xSectionsID.ToString()
                        + " ORDER BY BuildFormTemplate.TemplateID, XSection.CumulativeDist";
                }
                else
                {
                    queryCommand.CommandText =
                        "SELECT XSection.XSectionID, XSection.CumulativeDist, BuildForm.BuildFormID, BuildForm.Attributes, BuildForm.XSectTypeID, "
                        + "BuildFormTemplate.TemplateID, BuildFormTemplate.Name "
                        + "FROM XSection INNER JOIN (BuildForm INNER JOIN BuildFormTemplate ON BuildFormTemplate.TemplateID = BuildForm.TemplateID) "
                            + "ON BuildForm.XSectionID = XSection.XSectionID "
                                + "AND (BuildForm.Attributes & 7) != 0 "
                            + "WHERE XSection.XSectionsID = " + xSectionsID.ToString()
                        + " ORDER BY XSection.CumulativeDist, BuildFormTemplate.TemplateID";
                }

                // Columns are read by position, so the reader indexes below must follow the SELECT
                // list order whenever it changes.
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(queryCommand))
                {
                    while (reader.Read())
                    {
                        DbXSectionFormData data = new DbXSectionFormData();
                        // Each cast unboxes the column value directly; a NULL in any column other
                        // than Name makes its cast throw, so those columns must hold values.
                        data.xSectionIDField = (int)reader[0];
                        // The value is unboxed as double first and then converted to Distance,
                        // because unboxing a boxed double straight to another type throws.
                        data.cumulativeDistField = (Distance)(double)reader[1];
                        data.buildFormIDField = (int)reader[2];
                        data.buildFormAttributesField = (int)reader[3];
                        data.xSectTypeIDField = (int)reader[4];
                        data.templateIDField = (int)reader[5];
                        data.templateNameField = (reader[6] == DBNull.Value) ? null : (string)reader[6];

                        dataList.Add(data);
                    }
                }
            }
            return dataList;
        }

        /// <summary>
        /// Same as the first overload but limited to build forms with the given XSectTypeID; that
        /// filter sits in the inner join's ON clause, where it drops non-matching rows just as a
        /// WHERE clause would.
        /// </summary>
        public static List<DbXSectionFormData> GetList(DBConnection dbConnection, int xSectionsID, int xSectTypeID,
            bool orderByTemplateID)
        {
            List<DbXSectionFormData> dataList = new List<DbXSectionFormData>();
            using (SqlCeCommand queryCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    queryCommand.Transaction = dbConnection.Transaction;
                if (orderByTemplateID)
                {
                    queryCommand.CommandText =
                        "SELECT XSection.XSectionID, XSection.CumulativeDist, BuildForm.BuildFormID, BuildForm.Attributes, BuildForm.XSectTypeID, "
                        + "BuildFormTemplate.TemplateID, BuildFormTemplate.Name "
                        + "FROM XSection INNER JOIN (BuildForm INNER JOIN BuildFormTemplate ON BuildFormTemplate.TemplateID = BuildForm.TemplateID) "
                            + "ON BuildForm.XSectionID = XSection.XSectionID "
                                + "AND (BuildForm.XSectTypeID = " + xSectTypeID.ToString() + ") "
                                + "AND (BuildForm.Attributes & 7) != 0 "
                            + "WHERE XSection.XSectionsID = " + xSectionsID.ToString()
                        + " ORDER BY BuildFormTemplate.TemplateID, XSection.CumulativeDist";
                }
                else
                {
                    queryCommand.CommandText =
                        "SELECT XSection.XSectionID, XSection.CumulativeDist, BuildForm.BuildFormID, BuildForm.Attributes, BuildForm.XSectTypeID, "
                        + "BuildFormTemplate.TemplateID, BuildFormTemplate.Name "
                        + "FROM XSection INNER JOIN (BuildForm INNER JOIN BuildFormTemplate ON BuildFormTemplate.TemplateID = BuildForm.TemplateID) "
                            + "ON BuildForm.XSectionID = XSection.XSectionID "
                                + "AND (BuildForm.XSectTypeID = " + xSectTypeID.ToString() + ") "
                                + "AND (BuildForm.Attributes & 7) != 0 "
                            + "WHERE XSection.XSectionsID = " + xSectionsID.ToString()
                        + " ORDER BY XSection.CumulativeDist, BuildFormTemplate.TemplateID";
                }

                // Column order and casts are identical to the other two overloads, so a change to
                // the SELECT list has to be made in all three.
                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(queryCommand))
                {
                    while (reader.Read())
                    {
                        DbXSectionFormData data = new DbXSectionFormData();
                        data.xSectionIDField = (int)reader[0];
                        data.cumulativeDistField = (Distance)(double)reader[1];
                        data.buildFormIDField = (int)reader[2];
                        data.buildFormAttributesField = (int)reader[3];
                        data.xSectTypeIDField = (int)reader[4];
                        data.templateIDField = (int)reader[5];
                        data.templateNameField = (reader[6] == DBNull.Value) ? null : (string)reader[6];

                        dataList.Add(data);
                    }
                }
            }
            return dataList;
        }

        /// <summary>
        /// Orders by template name, then distance, then TemplateID, so templates sharing a name
        /// interleave by distance: templates 1 and 2, both named X, at distances 0 and 20 give 1@0,
        /// 2@0, 1@20, 2@20.
        /// </summary>
        public static List<DbXSectionFormData> GetList(DBConnection dbConnection, int xSectionsID)
        {
            List<DbXSectionFormData> dataList = new List<DbXSectionFormData>();
            using (SqlCeCommand queryCommand = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null)
                    queryCommand.Transaction = dbConnection.Transaction;
                queryCommand.CommandText =
                    "SELECT XSection.XSectionID, XSection.CumulativeDist, BuildForm.BuildFormID, BuildForm.Attributes, BuildForm.XSectTypeID, "
                    + "BuildFormTemplate.TemplateID, BuildFormTemplate.Name "
                    + "FROM XSection INNER JOIN (BuildForm INNER JOIN BuildFormTemplate ON BuildFormTemplate.TemplateID = BuildForm.TemplateID) "
                        + "ON BuildForm.XSectionID = XSection.XSectionID "
                            + "AND (BuildForm.Attributes & 7) != 0 "
                        + "WHERE XSection.XSectionsID = " + xSectionsID.ToString()
                    + " ORDER BY BuildFormTemplate.Name, XSection.CumulativeDist, BuildFormTemplate.TemplateID";

                using (SqlCeDataReader reader = SqlCeCommandTool.ExecuteReader(queryCommand))
                {
                    while (reader.Read())
                    {
                        DbXSectionFormData data = new DbXSectionFormData();
                        data.xSectionIDField = (int)reader[0];
                        data.cumulativeDistField = (Distance)(double)reader[1];
                        data.buildFormIDField = (int)reader[2];
                        data.buildFormAttributesField = (int)reader[3];
                        data.xSectTypeIDField = (int)reader[4];
                        data.templateIDField = (int)reader[5];
                        data.templateNameField = (reader[6] == DBNull.Value) ? null : (string)reader[6];

                        dataList.Add(data);
                    }
                }
            }
            return dataList;
        }
    }
}
