/*
 * Reads and writes a job's background images through one DBConnection. ImportFromDXF reads the
 * whole file first, then, in one transaction, adds an image row, one layer row per distinct layer
 * name, and for each entity a header row plus a row in the table for its type; a failure rolls all
 * of it back. ReadBackGroundImage joins those tables back into BgiEntity objects and attaches
 * polyline vertices in a second query. The identity read right after each insert links child rows
 * to their parent, and every command joins the connection's open transaction when there is one.
 */
namespace ObveDex.Mobile.BgiManager
{
    #region Using
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.IO;
    using Cad;
    using Common;
    using DBManager;
    #endregion

    /// <summary>
    /// ジョブの背景画像(Bgi* 表)の読み書き
    /// </summary>
    public class BgiManager
    {
        /// <summary>
        /// Null means no job is open. Only HasBackGroundImage checks for this (it returns false),
        /// so the other methods need a live connection.
        /// </summary>
        private readonly DBConnection m_Connection;

        public BgiManager(DBConnection connection)
        {
            this.m_Connection = connection;
        }

        /// <summary>
        /// 背景画像がひとつでもあるか。背景画像の表がないジョブには表を作ります。
        /// ジョブが開かれていない(接続がない)時は、背景画像はありません。
        /// </summary>
        public bool HasBackGroundImage()
        {
            if (this.m_Connection == null) { return false; }
            // Creates the Bgi* tables for a job that lacks them, so the count below has a table to
            // query.
            DBEngine.AddBackGroundImageTables(this.m_Connection);
            using (SqlCeCommand cmd = this.m_Connection.SqlConnection.CreateCommand())
            {
                // Joins the open transaction, if any, so the query runs in the same unit of work
                // as the other commands.
                if (this.m_Connection.Transaction != null) { cmd.Transaction = this.m_Connection.Transaction; }
                cmd.CommandText = "SELECT COUNT(*) FROM BgiManager";
                // COUNT(*) comes back as an int; an empty table gives 0 and so false.
                return (int)cmd.ExecuteScalar() > 0;
            }
        }

        /// <summary>
        /// 背景画像をすべて読み込みます。
        /// </summary>
        public BgiData ReadBackGroundImage()
        {
            // The entities read below are appended to the Entities list of the object that
            // BgiControl.SearchDB's result is wrapped in.
            BgiData data = new BgiData(BgiControl.SearchDB(this.m_Connection));
            // BgiEntity has no EntityID of its own, so polylines are kept here by their row ID
            // until the vertex query can find them.
            Dictionary<int, BgiEntity> polylines = new Dictionary<int, BgiEntity>();
            using (SqlCeCommand cmd = this.m_Connection.SqlConnection.CreateCommand())
            {
                if (this.m_Connection.Transaction != null) { cmd.Transaction = this.m_Connection.Transaction; }
                // AddEntity writes one detail row per entity, in the table for its type, so on
                // each joined row the columns of the other tables are null and only the matching
                // case below reads them. Ordering by BgiID, then EOrder, returns each image's
                // entities in import order.
                cmd.CommandText =
                    @"SELECT e.EntityID, e.LayerID, e.EntityType, e.ColorCode, e.LineStyle, e.SourceType,
                        p.N AS PointN, p.E AS PointE, p.Z AS PointZ,
                        l.N1, l.E1, l.Z1, l.N2, l.E2, l.Z2, l.Bulge,
                        c.CenterN, c.CenterE, c.CenterZ, c.Radius,
                        pl.Closed,
                        t.N AS TextN, t.E AS TextE, t.Z AS TextZ, t.Height, t.Anchor, t.Rotation, t.Text
                    FROM BgiEntity e
                        LEFT OUTER JOIN BgiEntityPoint p ON p.EntityID = e.EntityID
                        LEFT OUTER JOIN BgiEntityLine l ON l.EntityID = e.EntityID
                        LEFT OUTER JOIN BgiEntityCircle c ON c.EntityID = e.EntityID
                        LEFT OUTER JOIN BgiEntityPolyline pl ON pl.EntityID = e.EntityID
                        LEFT OUTER JOIN BgiEntityText t ON t.EntityID = e.EntityID
                    ORDER BY e.BgiID, e.EOrder";
                using (SqlCeDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        // Casts back the integers AddEntity stored for the type and source kind.
                        BgiEntity entity = new BgiEntity((CadEntity.EntityType)(int)rs["EntityType"], (BgiSourceType)(int)rs["SourceType"]);
                        entity.LayerID = (int)rs["LayerID"];
                        entity.ColorCode = (int)rs["ColorCode"];
                        entity.LineStyle = (CadEntity.LineStyle)(int)rs["LineStyle"];
                        // Types with no case here are still added, carrying only layer, colour and
                        // line style.
                        switch (entity.Type)
                        {
                            case CadEntity.EntityType.Point:
                                entity.Points.Add(ReadCoordinate(rs, "PointN", "PointE", "PointZ"));
                                break;
                            case CadEntity.EntityType.Line:
                                entity.Points.Add(ReadCoordinate(rs, "N1", "E1", "Z1"));
                                entity.Points.Add(ReadCoordinate(rs, "N2", "E2", "Z2"));
                                entity.Bulges.Add((double)rs["Bulge"]);
                                break;
                            case CadEntity.EntityType.Circle:
                                entity.Points.Add(ReadCoordinate(rs, "CenterN", "CenterE", "CenterZ"));
                                entity.Radius = (double)rs["Radius"];
                                break;
                            case CadEntity.EntityType.Polyline:
                                // A polyline gets no points yet; its vertices come from
                                // BgiPolylineVertex in the second query.
                                entity.Closed = (bool)rs["Closed"];
                                polylines.Add((int)rs["EntityID"], entity);
                                break;
                            case CadEntity.EntityType.Text:
                                entity.Points.Add(ReadCoordinate(rs, "TextN", "TextE", "TextZ"));
                                entity.Height = (double)rs["Height"];
                                entity.Anchor = (CadTextEntity.AnchorPosition)(int)rs["Anchor"];
                                entity.Rotation = (double)rs["Rotation"];
                                entity.Text = (string)rs["Text"];
                                break;
                        }
                        // Added before its vertices are read; the second loop appends to this same
                        // object, so the list already holds the finished polyline.
                        data.Entities.Add(entity);
                    }
                }

                // Reuses the command with new text. Ordering by VOrder gives each polyline its
                // vertices in the order AddEntity numbered them (0, 1, 2, …).
                cmd.CommandText = "SELECT EntityID, N, E, Z, Bulge FROM BgiPolylineVertex ORDER BY EntityID, VOrder";
                using (SqlCeDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        BgiEntity polyline;
                        // Vertex rows whose entity was not read as a polyline are skipped.
                        if (polylines.TryGetValue((int)rs["EntityID"], out polyline))
                        {
                            polyline.Points.Add(ReadCoordinate(rs, "N", "E", "Z"));
                            polyline.Bulges.Add((double)rs["Bulge"]);
                        }
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// 背景画像をすべて削除します。
        /// </summary>
        public void TruncateBackGroundImages()
        {
            // Runs outside any transaction that this class opens.
            DBEngine.TruncateBackGroundImageTables(this.m_Connection);
        }

        /// <summary>
        /// DXF ファイルを背景画像として取り込みます。名称はファイル名(拡張子なし)です。
        /// </summary>
        /// <param name="filePath">DXF ファイル</param>
        /// <param name="expandBlocks">ブロック参照を展開して取り込むか</param>
        /// <param name="importText">文字を取り込むか</param>
        /// <param name="progressCallback">書き込んだ要素の数を受け取る</param>
        public void ImportFromDXF(string filePath, bool expandBlocks, bool importText, Action<int> progressCallback)
        {
            // The whole file is read before the database is touched, so a read failure leaves the
            // job unchanged.
            BgiDxfReader reader = new BgiDxfReader(expandBlocks, importText);
            reader.Read(filePath);

            // Tables are ensured before the transaction begins, so a rollback below does not
            // remove them.
            DBEngine.AddBackGroundImageTables(this.m_Connection);
            this.m_Connection.BeginTransaction();
            try
            {
                // The image title is the file name without its extension: "site.dxf" gives "site".
                int bgiID = AddManager(Path.GetFileNameWithoutExtension(filePath));
                Dictionary<string, int> layerIDs = new Dictionary<string, int>();
                // First pass: one BgiLayer row per distinct layer name, taken at its first entity
                // and filled from the reader's layer settings. Layers with no entities are not
                // written. A null LayerName throws from the dictionary, which rolls the import
                // back.
                foreach (BgiEntity entity in reader.Entities)
                {
                    if (!layerIDs.ContainsKey(entity.LayerName))
                    {
                        BgiDxfReader.Layer layer = reader.GetLayer(entity.LayerName);
                        layerIDs.Add(entity.LayerName, AddLayer(bgiID, layer));
                    }
                }

                // Second pass: EOrder counts from 1, so the third entity gets EOrder 3. The
                // callback receives the running count after each entity is written.
                int count = 0;
                foreach (BgiEntity entity in reader.Entities)
                {
                    // Sets LayerID on the reader's own object, as AddEntity reads it from there.
                    entity.LayerID = layerIDs[entity.LayerName];
                    AddEntity(bgiID, count + 1, entity);
                    count++;
                    if (progressCallback != null)
                    {
                        progressCallback(count);
                    }
                }
                // Committed only after every entity is written. The catch rolls back and rethrows,
                // so the caller sees the original exception and no partial image remains.
                this.m_Connection.CommitTransaction();
            }
            catch
            {
                this.m_Connection.RollBackTransaction();
                throw;
            }
        }

        #region private メソッド
        /// <summary>
        /// N and E must be present. A null Z, which AddCoordinate writes for a coordinate without
        /// Z, reads back as Distance.DataEmpty.
        /// </summary>
        private static Coordinate ReadCoordinate(SqlCeDataReader rs, string n, string e, string z)
        {
            return new Coordinate((double)rs[n], (double)rs[e], rs[z] == DBNull.Value ? (double)Distance.DataEmpty : (double)rs[z]);
        }

        /// <summary>
        /// The caller owns the returned command and disposes it; it already joins the open
        /// transaction.
        /// </summary>
        private SqlCeCommand CreateCommand(string commandText)
        {
            SqlCeCommand cmd = this.m_Connection.SqlConnection.CreateCommand();
            if (this.m_Connection.Transaction != null) { cmd.Transaction = this.m_Connection.Transaction; }
            cmd.CommandText = commandText;
            return cmd;
        }

        /// <summary>
        /// The parameter is added, then looked up by name to set its value, so each name may be
        /// added only once per command.
        /// </summary>
        private static void AddParameter(SqlCeCommand cmd, string name, SqlDbType type, object value)
        {
            cmd.Parameters.Add(new SqlCeParameter(name, type));
            cmd.Parameters[name].Value = value;
        }

        private static void AddCoordinate(SqlCeCommand cmd, string n, string e, string z, Coordinate value)
        {
            AddParameter(cmd, n, SqlDbType.Float, (double)value.N);
            AddParameter(cmd, e, SqlDbType.Float, (double)value.E);
            // Z is optional: a missing value is written as DBNull.
            AddParameter(cmd, z, SqlDbType.Float, value.Z.HasValue ? (double)value.Z : DBNull.Value);
        }

        /// <summary>
        /// Each new image starts visible. Its ID is read right after the insert on the same
        /// connection, so nothing else may insert in between.
        /// </summary>
        private int AddManager(string title)
        {
            using (SqlCeCommand cmd = CreateCommand("INSERT INTO BgiManager (Title, Visible) VALUES (@Title, @Visible)"))
            {
                AddParameter(cmd, "@Title", SqlDbType.NVarChar, title);
                AddParameter(cmd, "@Visible", SqlDbType.Bit, true);
                cmd.ExecuteNonQuery();
            }
            return DBEngine.GetLastIndentity(this.m_Connection);
        }

        /// <summary>
        /// Returns the new LayerID, which ImportFromDXF maps from the layer name for the entities
        /// that follow.
        /// </summary>
        private int AddLayer(int bgiID, BgiDxfReader.Layer layer)
        {
            using (SqlCeCommand cmd = CreateCommand("INSERT INTO BgiLayer (BgiID, LayerName, ColorCode, LineStyle, Visible) VALUES (@BgiID, @LayerName, @ColorCode, @LineStyle, @Visible)"))
            {
                AddParameter(cmd, "@BgiID", SqlDbType.Int, bgiID);
                AddParameter(cmd, "@LayerName", SqlDbType.NVarChar, layer.Name);
                AddParameter(cmd, "@ColorCode", SqlDbType.Int, layer.ColorCode);
                AddParameter(cmd, "@LineStyle", SqlDbType.Int, (int)layer.LineStyle);
                AddParameter(cmd, "@Visible", SqlDbType.Bit, layer.Visible);
                cmd.ExecuteNonQuery();
            }
            return DBEngine.GetLastIndentity(this.m_Connection);
        }

        /// <summary>
        /// Writes the header row, then one detail row keyed by the new EntityID, plus one row per
        /// vertex for a polyline. entity.LayerID must already be set, and types with no case below
        /// get only the header row.
        /// </summary>
        private void AddEntity(int bgiID, int order, BgiEntity entity)
        {
            int entityID;
            using (SqlCeCommand cmd = CreateCommand("INSERT INTO BgiEntity (LayerID, BgiID, EOrder, EntityType, ColorCode, LineStyle, SourceType) VALUES (@LayerID, @BgiID, @EOrder, @EntityType, @ColorCode, @LineStyle, @SourceType)"))
            {
                AddParameter(cmd, "@LayerID", SqlDbType.Int, entity.LayerID);
                AddParameter(cmd, "@BgiID", SqlDbType.Int, bgiID);
                AddParameter(cmd, "@EOrder", SqlDbType.Int, order);
                AddParameter(cmd, "@EntityType", SqlDbType.Int, (int)entity.Type);
                AddParameter(cmd, "@ColorCode", SqlDbType.Int, entity.ColorCode);
                AddParameter(cmd, "@LineStyle", SqlDbType.Int, (int)entity.LineStyle);
                AddParameter(cmd, "@SourceType", SqlDbType.Int, (int)entity.SourceType);
                cmd.ExecuteNonQuery();
            }
            // Taken straight after the header insert; every detail row below is linked by it.
            entityID = DBEngine.GetLastIndentity(this.m_Connection);

            switch (entity.Type)
            {
                case CadEntity.EntityType.Point:
                    using (SqlCeCommand cmd = CreateCommand("INSERT INTO BgiEntityPoint (EntityID, N, E, Z) VALUES (@EntityID, @N, @E, @Z)"))
                    {
                        AddParameter(cmd, "@EntityID", SqlDbType.Int, entityID);
                        AddCoordinate(cmd, "@N", "@E", "@Z", entity.Points[0]);
                        cmd.ExecuteNonQuery();
                    }
                    break;
                case CadEntity.EntityType.Line:
                    using (SqlCeCommand cmd = CreateCommand("INSERT INTO BgiEntityLine (EntityID, N1, E1, Z1, N2, E2, Z2, Bulge) VALUES (@EntityID, @N1, @E1, @Z1, @N2, @E2, @Z2, @Bulge)"))
                    {
                        AddParameter(cmd, "@EntityID", SqlDbType.Int, entityID);
                        AddCoordinate(cmd, "@N1", "@E1", "@Z1", entity.Points[0]);
                        AddCoordinate(cmd, "@N2", "@E2", "@Z2", entity.Points[1]);
                        AddParameter(cmd, "@Bulge", SqlDbType.Float, entity.Bulges[0]);
                        cmd.ExecuteNonQuery();
                    }
                    break;
                case CadEntity.EntityType.Circle:
                    using (SqlCeCommand cmd = CreateCommand("INSERT INTO BgiEntityCircle (EntityID, CenterN, CenterE, CenterZ, Radius) VALUES (@EntityID, @CenterN, @CenterE, @CenterZ, @Radius)"))
                    {
                        AddParameter(cmd, "@EntityID", SqlDbType.Int, entityID);
                        AddCoordinate(cmd, "@CenterN", "@CenterE", "@CenterZ", entity.Points[0]);
                        AddParameter(cmd, "@Radius", SqlDbType.Float, entity.Radius);
                        cmd.ExecuteNonQuery();
                    }
                    break;
                case CadEntity.EntityType.Polyline:
                    using (SqlCeCommand cmd = CreateCommand("INSERT INTO BgiEntityPolyline (EntityID, Closed) VALUES (@EntityID, @Closed)"))
                    {
                        AddParameter(cmd, "@EntityID", SqlDbType.Int, entityID);
                        AddParameter(cmd, "@Closed", SqlDbType.Bit, entity.Closed);
                        cmd.ExecuteNonQuery();
                    }
                    // One command serves every vertex. Clear is needed because AddParameter adds
                    // rather than replaces. VOrder counts from 0, which ReadBackGroundImage orders
                    // by, and a polyline with no points writes only its Closed row.
                    using (SqlCeCommand cmd = CreateCommand("INSERT INTO BgiPolylineVertex (EntityID, VOrder, N, E, Z, Bulge) VALUES (@EntityID, @VOrder, @N, @E, @Z, @Bulge)"))
                    {
                        for (int i = 0; i < entity.Points.Count; i++)
                        {
                            cmd.Parameters.Clear();
                            AddParameter(cmd, "@EntityID", SqlDbType.Int, entityID);
                            AddParameter(cmd, "@VOrder", SqlDbType.Int, i);
                            AddCoordinate(cmd, "@N", "@E", "@Z", entity.Points[i]);
                            AddParameter(cmd, "@Bulge", SqlDbType.Float, entity.Bulges[i]);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    break;
                case CadEntity.EntityType.Text:
                    using (SqlCeCommand cmd = CreateCommand("INSERT INTO BgiEntityText (EntityID, N, E, Z, Height, Anchor, Rotation, Text) VALUES (@EntityID, @N, @E, @Z, @Height, @Anchor, @Rotation, @Text)"))
                    {
                        AddParameter(cmd, "@EntityID", SqlDbType.Int, entityID);
                        AddCoordinate(cmd, "@N", "@E", "@Z", entity.Points[0]);
                        AddParameter(cmd, "@Height", SqlDbType.Float, entity.Height);
                        AddParameter(cmd, "@Anchor", SqlDbType.Int, (int)entity.Anchor);
                        AddParameter(cmd, "@Rotation", SqlDbType.Float, entity.Rotation);
                        // Longer text is cut to its first 255 characters, so a 300-character
                        // string reads back shortened. Text must not be null.
                        AddParameter(cmd, "@Text", SqlDbType.NVarChar, entity.Text.Length > 255 ? entity.Text.Substring(0, 255) : entity.Text);
                        cmd.ExecuteNonQuery();
                    }
                    break;
            }
        }
        #endregion
    }
}
