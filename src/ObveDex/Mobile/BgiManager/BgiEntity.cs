/*
 * Holds one background-image entity as BgiManager moves it between the DXF reader and the Bgi*
 * tables. Type decides which fields carry meaning and which detail table the entity is written to.
 * Points and Bulges hold its geometry, and the colour and line style follow the layer until they
 * are set.
 */
namespace ObveDex.Mobile.BgiManager
{
    #region Using
    using System.Collections.Generic;
    using Cad;
    using Common;
    #endregion

    /// <summary>
    /// 背景画像の要素ひとつ(DXF から読んだもの、DB から読んだもの)
    /// </summary>
    internal class BgiEntity
    {
        /// <summary>
        /// Both lists start empty and must be filled to match Type before BgiManager.AddEntity
        /// runs, because it indexes them directly: one point for a point, circle or text, two
        /// points and one bulge for a line, and one bulge per point for a polyline.
        /// </summary>
        public BgiEntity(CadEntity.EntityType type, BgiSourceType sourceType)
        {
            this.Type = type;
            this.SourceType = sourceType;
            this.Points = new List<Coordinate>();
            this.Bulges = new List<double>();
            this.ColorCode = CadEntity.LayerDependence;
            this.LineStyle = CadEntity.LineStyle.LayerDependence;
        }

        #region Properties
        /// <summary>要素の種類(点・線・ポリライン・円・文字)</summary>
        public CadEntity.EntityType Type { get; private set; }

        /// <summary>取り込み元の要素の種類</summary>
        public BgiSourceType SourceType { get; private set; }

        /// <summary>レイヤ名(DXF のレイヤ名)</summary>
        public string LayerName { get; set; }

        /// <summary>レイヤの ID(DB から読んだ時)</summary>
        public int LayerID { get; set; }

        /// <summary>色番号(0 はレイヤに従う)</summary>
        public int ColorCode { get; set; }

        /// <summary>線種</summary>
        public CadEntity.LineStyle LineStyle { get; set; }

        /// <summary>点・線の両端・ポリラインの頂点・円の中心・文字の位置</summary>
        public List<Coordinate> Points { get; private set; }

        /// <summary>線・ポリラインの各頂点から次の頂点までのふくらみ</summary>
        public List<double> Bulges { get; private set; }

        /// <summary>ポリラインが閉じているか</summary>
        public bool Closed { get; set; }

        /// <summary>円の半径</summary>
        public double Radius { get; set; }

        /// <summary>文字列</summary>
        public string Text { get; set; }

        /// <summary>文字の高さ</summary>
        public double Height { get; set; }

        /// <summary>文字の基準位置</summary>
        public CadTextEntity.AnchorPosition Anchor { get; set; }

        /// <summary>文字の回転(ラジアン、反時計回り)</summary>
        public double Rotation { get; set; }
        #endregion
    }

    /// <summary>
    /// 背景画像の要素の取り込み元(DXF の要素の種類)
    /// </summary>
    internal enum BgiSourceType
    {
        /// <summary>
        /// Saved as the member's integer in the SourceType column and cast back when read, so
        /// reordering or inserting members changes what saved rows mean.
        /// </summary>
        Point,
        Line,
        Arc,
        Circle,
        LwPolyline,
        Polyline,
        Text,
        MText,
    }
}
