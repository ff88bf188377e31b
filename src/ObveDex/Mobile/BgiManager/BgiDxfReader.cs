/*
 * Parses an ASCII DXF file into BgiEntity objects. Read decodes the bytes with ReadText, splits
 * them into code/value pairs grouped by section, then reads layers from TABLES, block definitions
 * from BLOCKS and finally walks ENTITIES with AddRecords. When a block reference is expanded,
 * AddRecords recurses into the block's records with an Insert chain. ToCoordinate, GetScale,
 * GetRotation and ToBulge unwind that chain from the innermost reference outward, and the chain
 * also supplies layer, color and line style for BYBLOCK and layer 0 entities. Entities, layers and
 * blocks accumulate across calls to Read, and layers are looked up afterwards with GetLayer.
 */
namespace ObveDex.Mobile.BgiManager
{
    #region Using
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using Cad;
    using Common;
    #endregion

    /// <summary>
    /// DXF(ASCII)ファイルの読み込み。レイヤ表と、点・線・円弧・円・ポリライン・文字の要素を読み、
    /// ブロック参照は指定があれば展開します。座標は DXF の X を E、Y を N として扱います。
    /// </summary>
    internal class BgiDxfReader
    {
        /// <summary>DXF のレイヤ</summary>
        internal class Layer
        {
            public string Name;
            /// <summary>
            /// Always stored as a non-negative value; the sign of the DXF color only decides
            /// Visible.
            /// </summary>
            public int ColorCode;
            public CadEntity.LineStyle LineStyle;
            public bool Visible;
        }

        /// <summary>DXF の要素ひとつ(グループコードと値の並び)</summary>
        private class Record
        {
            public string Type;
            /// <summary>
            /// Groups keep file order and may repeat a code; ToLwPolyline and the MTEXT branch of
            /// ToText rely on this.
            /// </summary>
            public List<KeyValuePair<int, string>> Groups = new List<KeyValuePair<int, string>>();

            /// <summary>
            /// Returns the first value with the code, or null when the code is absent; later
            /// repeats are reached only by scanning Groups directly.
            /// </summary>
            public string Get(int code)
            {
                foreach (KeyValuePair<int, string> group in this.Groups)
                {
                    if (group.Key == code) return group.Value;
                }
                return null;
            }

            public double GetDouble(int code, double defaultValue)
            {
                string value = Get(code);
                // The default is used only when the code is missing; a value that is present but
                // not numeric throws FormatException.
                return value == null ? defaultValue : double.Parse(value.Trim(), CultureInfo.InvariantCulture);
            }

            public int GetInt(int code, int defaultValue)
            {
                string value = Get(code);
                return value == null ? defaultValue : int.Parse(value.Trim(), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>DXF のブロック</summary>
        private class Block
        {
            /// <summary>
            /// The block's base point, subtracted from every coordinate inside the block before
            /// scaling.
            /// </summary>
            public double BaseX;
            public double BaseY;
            public double BaseZ;
            public List<Record> Records = new List<Record>();
        }

        /// <summary>
        /// ブロック参照の中の要素を置く時の変換(外側の参照ほど後ろ)と、参照の持つレイヤ・色・線種
        /// </summary>
        private class Insert
        {
            /// <summary>
            /// Link to the enclosing reference, null at the top level; the transform helpers walk
            /// this chain from inner to outer.
            /// </summary>
            public Insert Outer;
            public double BaseX, BaseY, BaseZ;
            public double X, Y, Z;
            public double ScaleX, ScaleY, ScaleZ;
            /// <summary>
            /// In radians, converted from the DXF degrees when the Insert is built.
            /// </summary>
            public double Rotation;
            public string LayerName;
            public int ColorCode;
            public CadEntity.LineStyle LineStyle;
        }

        /// <summary>
        /// Both options are fixed for the reader's life; the layer and block maps fill as files are
        /// read and are never cleared.
        /// </summary>
        private readonly bool m_ExpandBlocks;
        private readonly bool m_ImportText;
        private readonly Dictionary<string, Layer> m_Layers = new Dictionary<string, Layer>();
        private readonly Dictionary<string, Block> m_Blocks = new Dictionary<string, Block>();

        public BgiDxfReader(bool expandBlocks, bool importText)
        {
            this.m_ExpandBlocks = expandBlocks;
            this.m_ImportText = importText;
            this.Entities = new List<BgiEntity>();
        }

        /// <summary>読んだ要素</summary>
        public List<BgiEntity> Entities { get; private set; }

        /// <summary>
        /// レイヤを返します。レイヤ表にないレイヤは、白・実線・表示です。
        /// </summary>
        public Layer GetLayer(string name)
        {
            Layer layer;
            if (!this.m_Layers.TryGetValue(name, out layer))
            {
                // The default is created fresh on each miss and is not stored, so changes made to
                // it are not kept.
                layer = new Layer { Name = name, ColorCode = 7, LineStyle = CadEntity.LineStyle.SOLID, Visible = true };
            }
            return layer;
        }

        /// <summary>
        /// DXF ファイルを読みます。
        /// </summary>
        public void Read(string filePath)
        {
            // Splitting on LF leaves a CR on each line of a CRLF file; code lines are trimmed, and
            // value lines lose only a trailing CR, so leading spaces stay.
            string[] lines = ReadText(filePath).Split('\n');
            Dictionary<string, List<Record>> sections = new Dictionary<string, List<Record>>();
            List<Record> section = null;
            Record record = null;
            // Lines are read in pairs, group code then value; a trailing odd line is ignored.
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                // A code line that is not an integer throws FormatException and aborts the whole
                // read.
                int code = int.Parse(lines[i].Trim(), CultureInfo.InvariantCulture);
                string value = lines[i + 1].TrimEnd('\r');
                if (code == 0)
                {
                    record = null;
                    // The section name is the value two lines ahead, after its group code. The
                    // extra skip plus the loop's own step moves past that pair. A repeated section
                    // name replaces the earlier section.
                    if (value == "SECTION" && i + 3 < lines.Length)
                    {
                        section = new List<Record>();
                        sections[lines[i + 3].Trim()] = section;
                        i += 2;
                    }
                    else if (value == "ENDSEC" || value == "EOF")
                    {
                        section = null;
                    }
                    else if (section != null)
                    {
                        // Each code 0 inside a section starts a new record; records outside any
                        // section are dropped.
                        record = new Record { Type = value.Trim() };
                        section.Add(record);
                    }
                }
                else if (record != null)
                {
                    // Groups with no current record, such as those right after SECTION or ENDSEC,
                    // are discarded.
                    record.Groups.Add(new KeyValuePair<int, string>(code, value));
                }
            }

            if (sections.ContainsKey("TABLES"))
            {
                ReadLayers(sections["TABLES"]);
            }
            // Blocks must be read before ENTITIES so that INSERT records can find their
            // definitions.
            if (sections.ContainsKey("BLOCKS"))
            {
                ReadBlocks(sections["BLOCKS"]);
            }
            if (sections.ContainsKey("ENTITIES"))
            {
                AddRecords(sections["ENTITIES"], null, 0);
            }
        }

        #region private メソッド
        /// <summary>
        /// ファイルを文字列で読みます。R2007 以降は UTF-8、それより前はヘッダのコードページ($DWGCODEPAGE)です。
        /// </summary>
        private static string ReadText(string filePath)
        {
            byte[] bytes = File.ReadAllBytes(filePath);
            // ISO-8859-1 maps each byte to one character, so the header can be searched with
            // regular expressions before the real encoding is known.
            string latin = Encoding.GetEncoding(28591).GetString(bytes);
            Encoding encoding = Encoding.Default;
            Match version = Regex.Match(latin, @"\$ACADVER\s*\r?\n\s*1\s*\r?\n\s*AC(\d+)");
            Match codePage = Regex.Match(latin, @"\$DWGCODEPAGE\s*\r?\n\s*3\s*\r?\n\s*ANSI_(\d+)");
            // Example: AC1024 gives 1024 ≥ 1021, so UTF-8 is used; AC1015 with ANSI_932 uses code
            // page 932; with neither match, the system default encoding is used.
            if (version.Success && int.Parse(version.Groups[1].Value) >= 1021)
            {
                encoding = Encoding.UTF8;
            }
            else if (codePage.Success)
            {
                encoding = Encoding.GetEncoding(int.Parse(codePage.Groups[1].Value));
            }
            // A leading byte order mark is stripped so that the first group code parses.
            return encoding.GetString(bytes).TrimStart('\uFEFF');
        }

        private void ReadLayers(List<Record> records)
        {
            foreach (Record record in records)
            {
                // Only named LAYER records count; entries of the other tables in TABLES are passed
                // over by their Type.
                if (record.Type == "LAYER" && record.Get(2) != null)
                {
                    // A missing color defaults to 7; a color of -5 stores 5.
                    int color = record.GetInt(62, 7);
                    Layer layer = new Layer();
                    layer.Name = record.Get(2).Trim();
                    layer.ColorCode = Math.Abs(color);
                    layer.LineStyle = ToLineStyle(record.Get(6), CadEntity.LineStyle.SOLID);
                    // 色が負のレイヤは非表示、フラグ 1 は凍結
                    layer.Visible = color >= 0 && (record.GetInt(70, 0) & 1) == 0;
                    // A later definition of the same name replaces the earlier one.
                    this.m_Layers[layer.Name] = layer;
                }
            }
        }

        private void ReadBlocks(List<Record> records)
        {
            Block block = null;
            foreach (Record record in records)
            {
                if (record.Type == "BLOCK")
                {
                    block = new Block();
                    block.BaseX = record.GetDouble(10, 0.0);
                    block.BaseY = record.GetDouble(20, 0.0);
                    block.BaseZ = record.GetDouble(30, 0.0);
                    // Blocks are keyed by trimmed name, and a block with no name goes under the
                    // empty string; a repeated name replaces the earlier block.
                    this.m_Blocks[(record.Get(2) ?? string.Empty).Trim()] = block;
                }
                else if (record.Type == "ENDBLK")
                {
                    block = null;
                }
                else if (block != null)
                {
                    // Everything between BLOCK and ENDBLK is kept, VERTEX and SEQEND records
                    // included, so AddRecords can treat a block's records like those of ENTITIES.
                    block.Records.Add(record);
                }
            }
        }

        /// <summary>
        /// 要素の並びを読みます(ブロック参照の中は insert で置きます)。
        /// </summary>
        private void AddRecords(List<Record> records, Insert insert, int depth)
        {
            for (int i = 0; i < records.Count; i++)
            {
                Record record = records[i];
                BgiEntity entity = null;
                // Types with no case, such as SEQEND or HATCH, produce nothing.
                switch (record.Type)
                {
                    case "POINT":
                        entity = new BgiEntity(CadEntity.EntityType.Point, BgiSourceType.Point);
                        entity.Points.Add(ToCoordinate(insert, record.GetDouble(10, 0.0), record.GetDouble(20, 0.0), record.GetDouble(30, 0.0)));
                        break;
                    case "LINE":
                        entity = new BgiEntity(CadEntity.EntityType.Line, BgiSourceType.Line);
                        entity.Points.Add(ToCoordinate(insert, record.GetDouble(10, 0.0), record.GetDouble(20, 0.0), record.GetDouble(30, 0.0)));
                        entity.Points.Add(ToCoordinate(insert, record.GetDouble(11, 0.0), record.GetDouble(21, 0.0), record.GetDouble(31, 0.0)));
                        // A straight line carries one zero bulge, which is the value BgiData reads
                        // for lines.
                        entity.Bulges.Add(0.0);
                        break;
                    case "CIRCLE":
                    case "ARC":
                        entity = ToArc(record, insert);
                        break;
                    case "LWPOLYLINE":
                        entity = ToLwPolyline(record, insert);
                        break;
                    case "POLYLINE":
                        List<Record> vertices = new List<Record>();
                        // The VERTEX records that follow a POLYLINE are consumed here by advancing
                        // i, so the outer loop does not see them again.
                        while (i + 1 < records.Count && records[i + 1].Type == "VERTEX")
                        {
                            vertices.Add(records[++i]);
                        }
                        entity = ToPolyline(record, vertices, insert);
                        break;
                    case "TEXT":
                    case "MTEXT":
                        if (this.m_ImportText)
                        {
                            entity = ToText(record, insert);
                        }
                        break;
                    case "INSERT":
                        Block block;
                        // A block is expanded only when expansion is enabled, the name is known
                        // and fewer than 16 levels are nested; the depth limit also stops a block
                        // that refers to itself. Otherwise the reference is dropped.
                        if (this.m_ExpandBlocks && depth < 16 && this.m_Blocks.TryGetValue((record.Get(2) ?? string.Empty).Trim(), out block))
                        {
                            Insert inner = new Insert();
                            inner.Outer = insert;
                            inner.BaseX = block.BaseX;
                            inner.BaseY = block.BaseY;
                            inner.BaseZ = block.BaseZ;
                            inner.X = record.GetDouble(10, 0.0);
                            inner.Y = record.GetDouble(20, 0.0);
                            inner.Z = record.GetDouble(30, 0.0);
                            // Missing scale factors default to 1, so an INSERT without codes 41 to
                            // 43 places the block unscaled.
                            inner.ScaleX = record.GetDouble(41, 1.0);
                            inner.ScaleY = record.GetDouble(42, 1.0);
                            inner.ScaleZ = record.GetDouble(43, 1.0);
                            inner.Rotation = record.GetDouble(50, 0.0) * Math.PI / 180.0;
                            // Layer, color and line style are resolved against the outer reference
                            // first, so BYBLOCK and layer 0 inherit through every nesting level.
                            inner.LayerName = GetLayerName(record, insert);
                            inner.ColorCode = GetColorCode(record, insert);
                            inner.LineStyle = GetLineStyle(record, insert);
                            AddRecords(block.Records, inner, depth + 1);
                        }
                        break;
                }

                if (entity != null)
                {
                    entity.LayerName = GetLayerName(record, insert);
                    entity.ColorCode = GetColorCode(record, insert);
                    entity.LineStyle = GetLineStyle(record, insert);
                    this.Entities.Add(entity);
                }
            }
        }

        private BgiEntity ToArc(Record record, Insert insert)
        {
            double x = record.GetDouble(10, 0.0);
            double y = record.GetDouble(20, 0.0);
            double z = record.GetDouble(30, 0.0);
            double radius = record.GetDouble(40, 0.0);
            double start = record.GetDouble(50, 0.0);
            // A missing end angle, as on CIRCLE records, defaults to 360. Example: start 350 and
            // end 10 give a sweep of -340, which is raised to 20; equal start and end give 0,
            // which is raised to 360.
            double sweep = record.GetDouble(51, 360.0) - start;
            while (sweep <= 0.0) sweep += 360.0;
            while (sweep > 360.0) sweep -= 360.0;

            // A full 360° sweep becomes a circle even for an ARC, with Arc kept as the source
            // type.
            if (record.Type == "CIRCLE" || sweep == 360.0)
            {
                BgiEntity circle = new BgiEntity(CadEntity.EntityType.Circle, record.Type == "CIRCLE" ? BgiSourceType.Circle : BgiSourceType.Arc);
                circle.Points.Add(ToCoordinate(insert, x, y, z));
                // Only the X scale is applied to the radius, so a non-uniform scale still leaves a
                // circle.
                circle.Radius = radius * GetScale(insert);
                return circle;
            }

            // 円弧は両端と、ふくらみ(中心角の 1/4 の正接、反時計回りが正)の線にします。
            double a0 = start * Math.PI / 180.0;
            double a1 = (start + sweep) * Math.PI / 180.0;
            BgiEntity arc = new BgiEntity(CadEntity.EntityType.Line, BgiSourceType.Arc);
            arc.Points.Add(ToCoordinate(insert, x + radius * Math.Cos(a0), y + radius * Math.Sin(a0), z));
            arc.Points.Add(ToCoordinate(insert, x + radius * Math.Cos(a1), y + radius * Math.Sin(a1), z));
            // Example: a 20° sweep gives a bulge of tan(5°) ≈ 0.0875; a 180° sweep gives 1.
            arc.Bulges.Add(ToBulge(insert, Math.Tan(sweep * Math.PI / 180.0 / 4.0)));
            return arc;
        }

        private BgiEntity ToLwPolyline(Record record, Insert insert)
        {
            BgiEntity polyline = new BgiEntity(CadEntity.EntityType.Polyline, BgiSourceType.LwPolyline);
            polyline.Closed = (record.GetInt(70, 0) & 1) != 0;
            // Group 38 is the elevation shared by every vertex.
            double z = record.GetDouble(38, 0.0);
            List<double[]> points = new List<double[]>();
            // Each 10 starts a new vertex, and the 20 and 42 that follow fill its Y and bulge.
            // Example: 10,1 20,2 42,0.5 10,3 20,4 give (1,2,0.5) and (3,4,0). A 20 or 42 before
            // any 10 is ignored.
            foreach (KeyValuePair<int, string> group in record.Groups)
            {
                double value;
                if (group.Key != 10 && group.Key != 20 && group.Key != 42) continue;
                value = double.Parse(group.Value.Trim(), CultureInfo.InvariantCulture);
                if (group.Key == 10)
                {
                    points.Add(new double[] { value, 0.0, 0.0 });
                }
                else if (points.Count > 0)
                {
                    points[points.Count - 1][group.Key == 20 ? 1 : 2] = value;
                }
            }
            foreach (double[] point in points)
            {
                polyline.Points.Add(ToCoordinate(insert, point[0], point[1], z));
                polyline.Bulges.Add(ToBulge(insert, point[2]));
            }
            // Fewer than two vertices give null, so AddRecords drops the entity.
            return polyline.Points.Count > 1 ? polyline : null;
        }

        private BgiEntity ToPolyline(Record record, List<Record> vertices, Insert insert)
        {
            int flags = record.GetInt(70, 0);
            // メッシュ(16)とポリフェース(64)は取り込まない
            if ((flags & (16 | 64)) != 0)
            {
                return null;
            }
            BgiEntity polyline = new BgiEntity(CadEntity.EntityType.Polyline, BgiSourceType.Polyline);
            polyline.Closed = (flags & 1) != 0;
            double elevation = record.GetDouble(30, 0.0);
            foreach (Record vertex in vertices)
            {
                // スプラインの制御点(16)は飛ばす
                if ((vertex.GetInt(70, 0) & 16) != 0) continue;
                // Flag 8 marks a 3D polyline whose vertices carry their own Z; otherwise the
                // header's elevation is used.
                double z = (flags & 8) != 0 ? vertex.GetDouble(30, 0.0) : elevation;
                polyline.Points.Add(ToCoordinate(insert, vertex.GetDouble(10, 0.0), vertex.GetDouble(20, 0.0), z));
                polyline.Bulges.Add(ToBulge(insert, vertex.GetDouble(42, 0.0)));
            }
            return polyline.Points.Count > 1 ? polyline : null;
        }

        private static BgiEntity ToText(Record record, Insert insert)
        {
            BgiEntity text;
            double rotation = record.GetDouble(50, 0.0) * Math.PI / 180.0;
            double x = record.GetDouble(10, 0.0);
            double y = record.GetDouble(20, 0.0);
            double z = record.GetDouble(30, 0.0);
            if (record.Type == "TEXT")
            {
                text = new BgiEntity(CadEntity.EntityType.Text, BgiSourceType.Text);
                int horizontal = record.GetInt(72, 0);
                int vertical = record.GetInt(73, 0);
                // 寄せの指定がある時(両端揃え・フィット以外)は第 2 位置合わせ点が基準
                if ((horizontal != 0 && horizontal != 3 && horizontal != 5) || vertical != 0)
                {
                    x = record.GetDouble(11, x);
                    y = record.GetDouble(21, y);
                    z = record.GetDouble(31, z);
                }
                // Horizontal 4 centres the text on both axes, whatever the vertical value.
                if (horizontal == 4)
                {
                    text.Anchor = CadTextEntity.AnchorPosition.HCenter_VCenter;
                }
                else
                {
                    // Other cases map onto a grid of three columns: the column comes from
                    // horizontal (1 → 1, 2 → 2, else 0) and the row from vertical (3 → 0, 2 → 1, 1
                    // → 2, else 3). Example: horizontal 1 and vertical 1 give 2 × 3 + 1 = 7; both
                    // 0 give 9.
                    int column = horizontal == 1 ? 1 : horizontal == 2 ? 2 : 0;
                    int row = vertical == 3 ? 0 : vertical == 2 ? 1 : vertical == 1 ? 2 : 3;
                    text.Anchor = (CadTextEntity.AnchorPosition)(row * 3 + column);
                }
                text.Text = DecodeText(record.Get(1) ?? string.Empty);
            }
            else
            {
                text = new BgiEntity(CadEntity.EntityType.Text, BgiSourceType.MText);
                int attachment = record.GetInt(71, 1);
                // Attachment points 1 to 9 map to 0 to 8; an out-of-range value gives 0.
                text.Anchor = (CadTextEntity.AnchorPosition)(attachment >= 1 && attachment <= 9 ? attachment - 1 : 0);
                StringBuilder value = new StringBuilder();
                // Group 3 holds the leading chunks of long text in order and group 1 holds the
                // last part, so the 3s are joined first and the 1 after them.
                foreach (KeyValuePair<int, string> group in record.Groups)
                {
                    if (group.Key == 3) value.Append(group.Value);
                }
                value.Append(record.Get(1) ?? string.Empty);
                text.Text = DecodeMText(value.ToString());
                // 向きが X 軸方向のベクトルで書かれている時
                if (record.Get(11) != null)
                {
                    rotation = Math.Atan2(record.GetDouble(21, 0.0), record.GetDouble(11, 1.0));
                }
            }
            text.Points.Add(ToCoordinate(insert, x, y, z));
            // Height and rotation follow the reference chain: the height is multiplied by the X
            // scales, and the reference angles are added to the rotation.
            text.Height = record.GetDouble(40, 0.0) * GetScale(insert);
            text.Rotation = rotation + GetRotation(insert);
            return text;
        }

        /// <summary>
        /// 文字の特殊記号(\U+nnnn、%%d %%p %%c %%%)を文字にします。
        /// </summary>
        private static string DecodeText(string value)
        {
            // Example: \U+00B0 becomes the character with code 0xB0, and 25%%d becomes 25°.
            value = Regex.Replace(value, @"\\U\+([0-9A-Fa-f]{4})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
            return value.Replace("%%d", "\u00B0").Replace("%%D", "\u00B0").Replace("%%p", "\u00B1").Replace("%%P", "\u00B1")
                .Replace("%%c", "\u2300").Replace("%%C", "\u2300").Replace("%%%", "%");
        }

        /// <summary>
        /// 複数行文字の書式(\P の改行、\f...; などの指定、{ })を除きます。改行は空白にします。
        /// </summary>
        private static string DecodeMText(string value)
        {
            // Example: {\fArial;A\S1^2;} becomes A1/2: the font code is removed, the stack turns
            // into 1/2 and the braces are dropped.
            value = DecodeText(value);
            value = Regex.Replace(value, @"\\[Pp]", " ");
            value = Regex.Replace(value, @"\\[AaCcFfHhQqTtWw][^;]*;", string.Empty);
            value = Regex.Replace(value, @"\\[LlOoKk~]", string.Empty);
            value = Regex.Replace(value, @"\\S([^;]*);", m => m.Groups[1].Value.Replace('^', '/').Replace('#', '/'));
            // Escaped backslashes and braces keep their character, while bare braces are removed.
            value = Regex.Replace(value, @"\\([\\{}])|[{}]", m => m.Groups[1].Value);
            return value;
        }

        private static Coordinate ToCoordinate(Insert insert, double x, double y, double z)
        {
            // The innermost reference is applied first: subtract its base point, scale, rotate,
            // then move to its insertion point, and repeat outward. Example: base (0,0), insertion
            // (10,5), scale 2 and 90° take point (1,0) to (10,7).
            for (Insert i = insert; i != null; i = i.Outer)
            {
                double px = (x - i.BaseX) * i.ScaleX;
                double py = (y - i.BaseY) * i.ScaleY;
                x = i.X + px * Math.Cos(i.Rotation) - py * Math.Sin(i.Rotation);
                y = i.Y + px * Math.Sin(i.Rotation) + py * Math.Cos(i.Rotation);
                z = i.Z + (z - i.BaseZ) * i.ScaleZ;
            }
            // Y goes in the first argument and X in the second.
            return new Coordinate(y, x, z);
        }

        /// <summary>ブロック参照の中の長さ(半径・文字高)の倍率</summary>
        private static double GetScale(Insert insert)
        {
            double scale = 1.0;
            for (Insert i = insert; i != null; i = i.Outer)
            {
                // Only the X scales count, made positive; two nested references scaled 2 and -3
                // give 6.
                scale *= Math.Abs(i.ScaleX);
            }
            return scale;
        }

        private static double GetRotation(Insert insert)
        {
            double rotation = 0.0;
            for (Insert i = insert; i != null; i = i.Outer)
            {
                // Rotations add up across levels, in radians.
                rotation += i.Rotation;
            }
            return rotation;
        }

        /// <summary>ブロック参照が鏡像の時はふくらみの向きが逆になります。</summary>
        private static double ToBulge(Insert insert, double bulge)
        {
            for (Insert i = insert; i != null; i = i.Outer)
            {
                // Each mirrored level, where the X and Y scales have opposite signs, flips the
                // sign once, so two mirrors cancel.
                if (i.ScaleX * i.ScaleY < 0.0) bulge = -bulge;
            }
            return bulge;
        }

        /// <summary>ブロックの中のレイヤ 0 の要素は、ブロック参照のレイヤに置きます。</summary>
        private static string GetLayerName(Record record, Insert insert)
        {
            string name = (record.Get(8) ?? "0").Trim();
            // A missing layer reads as 0; at the top level it stays 0.
            return (name == "0" && insert != null) ? insert.LayerName : name;
        }

        /// <summary>256(BYLAYER)はレイヤに従う(0)、0(BYBLOCK)はブロック参照の色</summary>
        private static int GetColorCode(Record record, Insert insert)
        {
            // A missing color reads as 256, and any negative sign is dropped.
            int color = Math.Abs(record.GetInt(62, 256));
            if (color == 256) return CadEntity.LayerDependence;
            if (color == 0) return insert != null ? insert.ColorCode : CadEntity.LayerDependence;
            return color;
        }

        private static CadEntity.LineStyle GetLineStyle(Record record, Insert insert)
        {
            string name = record.Get(6);
            // The comparison ignores case and surrounding spaces.
            if (name != null && name.Trim().ToUpperInvariant() == "BYBLOCK")
            {
                return insert != null ? insert.LineStyle : CadEntity.LineStyle.LayerDependence;
            }
            return ToLineStyle(name, CadEntity.LineStyle.LayerDependence);
        }

        /// <summary>
        /// DXF の線種名を線種にします(CONTINUOUS は実線、BYLAYER と名前のない時は defaultStyle、知らない線種は実線)。
        /// </summary>
        private static CadEntity.LineStyle ToLineStyle(string name, CadEntity.LineStyle defaultStyle)
        {
            if (name == null) return defaultStyle;
            name = name.Trim().ToUpperInvariant();
            if (name == "BYLAYER" || name.Length == 0) return defaultStyle;
            // A name matches only when it equals an enum member's name written in upper case;
            // LayerDependence is never returned by a match.
            foreach (CadEntity.LineStyle style in Enum.GetValues(typeof(CadEntity.LineStyle)))
            {
                if (style != CadEntity.LineStyle.LayerDependence && style.ToString() == name) return style;
            }
            return CadEntity.LineStyle.SOLID;
        }
        #endregion
    }
}
