/*
 * Loads and updates the records of imported background images. Each BgiControl is one row of the
 * BgiManager table plus its BgiLayer rows, and only SearchDB creates them because the constructor
 * is private. SearchDB makes sure the tables exist, reads the images in BgiID order, then attaches
 * each layer row to its image through a lookup by BgiID. DeleteDB, EditManager and EditLayer write
 * back by ID. Every command joins the connection's transaction when one is open, so a caller can
 * group these reads and writes.
 */
namespace ObveDex.Mobile.BgiManager
{
    #region Using
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using Cad;
    using DBManager;
    #endregion

    /// <summary>
    /// 取り込んだ背景画像ひとつ(BgiManager 表の一行)とそのレイヤ
    /// </summary>
    public class BgiControl
    {
        /// <summary>
        /// 背景画像のレイヤ名の頭に付ける文字列。地図のレイヤのうち、これで始まるものが背景画像のもの。
        /// </summary>
        public const string BgiLayerHeader = "BackGroundImage";

        /// <summary>
        /// Private, so instances come only from SearchDB; the layer list starts empty and is filled
        /// as the BgiLayer rows are read.
        /// </summary>
        private BgiControl(int bgiID, string title, bool visible)
        {
            this.BgiID = bgiID;
            this.Title = title;
            this.Visible = visible;
            this.BgiLayers = new List<BgiLayer>();
        }

        #region Properties
        /// <summary>背景画像の ID</summary>
        public int BgiID { get; private set; }

        /// <summary>名称</summary>
        public string Title { get; private set; }

        /// <summary>表示するか</summary>
        public bool Visible { get; set; }

        /// <summary>レイヤ</summary>
        public List<BgiLayer> BgiLayers { get; private set; }
        #endregion

        #region static メソッド
        /// <summary>
        /// 背景画像のレイヤ名の接頭辞(例: ID 1 は "BackGroundImage1_")
        /// </summary>
        public static string GetBgiLayerName(int bgiID)
        {
            return BgiLayerHeader + bgiID.ToString() + "_";
        }

        /// <summary>
        /// ジョブの背景画像をすべて、レイヤ付きで ID 順に読み込みます。背景画像の表がないジョブには表を作ります。
        /// </summary>
        public static List<BgiControl> SearchDB(DBConnection dbConnection)
        {
            // Runs before the queries so that the two SELECTs below have tables to read; a job
            // with no images then yields an empty list.
            DBEngine.AddBackGroundImageTables(dbConnection);

            List<BgiControl> list = new List<BgiControl>();
            // Indexed by BgiID so each layer row finds its owner in one lookup; Dictionary.Add
            // throws if two image rows share a BgiID.
            Dictionary<int, BgiControl> controls = new Dictionary<int, BgiControl>();
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                cmd.CommandText = "SELECT BgiID, Title, Visible FROM BgiManager ORDER BY BgiID";
                using (SqlCeDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        // The casts expect non-null columns; a DBNull in any of them throws
                        // InvalidCastException.
                        BgiControl control = new BgiControl((int)rs["BgiID"], (string)rs["Title"], (bool)rs["Visible"]);
                        list.Add(control);
                        controls.Add(control.BgiID, control);
                    }
                }

                // The same command is reused with new text; ordering by BgiID then LayerID keeps
                // each image's layers in LayerID order.
                cmd.CommandText = "SELECT LayerID, BgiID, LayerName, ColorCode, LineStyle, Visible FROM BgiLayer ORDER BY BgiID, LayerID";
                using (SqlCeDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        BgiControl control;
                        // Layer rows whose BgiID has no image row are skipped rather than failing.
                        if (controls.TryGetValue((int)rs["BgiID"], out control))
                        {
                            // LineStyle is stored as an int and cast straight to the enum, so any
                            // number is accepted here.
                            control.BgiLayers.Add(new BgiLayer((int)rs["LayerID"], control.BgiID, (string)rs["LayerName"],
                                (int)rs["ColorCode"], (CadEntity.LineStyle)(int)rs["LineStyle"], (bool)rs["Visible"]));
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 背景画像を削除します(レイヤと要素は外部キーで一緒に消えます)。
        /// </summary>
        public static void DeleteDB(DBConnection dbConnection, int bgiID)
        {
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                // If no row has this BgiID, nothing is deleted and no error is raised.
                cmd.CommandText = "DELETE FROM BgiManager WHERE BgiID = @BgiID";
                cmd.Parameters.Add(new SqlCeParameter("@BgiID", SqlDbType.Int));
                cmd.Parameters["@BgiID"].Value = bgiID;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 背景画像の表示/非表示を書き込みます。
        /// </summary>
        public static void EditManager(DBConnection dbConnection, List<BgiControl> bgiControls)
        {
            // One command with fixed parameters is reused for every image; only the parameter
            // values change per row.
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                // Only Visible is written back; Title and the layers are left as they are.
                cmd.CommandText = "UPDATE BgiManager SET Visible = @Visible WHERE BgiID = @BgiID";
                cmd.Parameters.Add(new SqlCeParameter("@Visible", SqlDbType.Bit));
                cmd.Parameters.Add(new SqlCeParameter("@BgiID", SqlDbType.Int));
                foreach (BgiControl control in bgiControls)
                {
                    cmd.Parameters["@Visible"].Value = control.Visible;
                    cmd.Parameters["@BgiID"].Value = control.BgiID;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// レイヤの表示/非表示を書き込みます。
        /// </summary>
        public static bool EditLayer(DBConnection dbConnection, List<BgiLayer> layers)
        {
            using (SqlCeCommand cmd = dbConnection.SqlConnection.CreateCommand())
            {
                if (dbConnection.Transaction != null) { cmd.Transaction = dbConnection.Transaction; }
                // Writes each layer's Visible by LayerID; a LayerID with no row updates nothing.
                cmd.CommandText = "UPDATE BgiLayer SET Visible = @Visible WHERE LayerID = @LayerID";
                cmd.Parameters.Add(new SqlCeParameter("@Visible", SqlDbType.Bit));
                cmd.Parameters.Add(new SqlCeParameter("@LayerID", SqlDbType.Int));
                foreach (BgiLayer layer in layers)
                {
                    cmd.Parameters["@Visible"].Value = layer.Visible;
                    cmd.Parameters["@LayerID"].Value = layer.LayerID;
                    cmd.ExecuteNonQuery();
                }
            }
            // Returns true on every path that reaches this line; a database error surfaces as an
            // exception instead.
            return true;
        }
        #endregion
    }
}
