/*
 * Carries one row of the BgiLayer table for display. Every value except Visible is fixed at
 * construction. Name joins the prefix that BgiControl.GetBgiLayerName returns for BgiID to the
 * drawing's own layer name.
 */
namespace ObveDex.Mobile.BgiManager
{
    #region Using
    using Cad;
    #endregion

    /// <summary>
    /// 背景画像のレイヤ(BgiLayer 表の一行)
    /// </summary>
    public class BgiLayer
    {
        internal BgiLayer(int layerID, int bgiID, string layerName, int colorCode, CadEntity.LineStyle lineStyle, bool visible)
        {
            this.LayerID = layerID;
            this.BgiID = bgiID;
            this.LayerName = layerName;
            this.ColorCode = colorCode;
            this.LineStyle = lineStyle;
            this.Visible = visible;
        }

        #region Properties
        internal int LayerID { get; private set; }

        internal int BgiID { get; private set; }

        /// <summary>取り込んだ図面でのレイヤ名</summary>
        internal string LayerName { get; private set; }

        internal int ColorCode { get; private set; }

        internal CadEntity.LineStyle LineStyle { get; private set; }

        /// <summary>
        /// 地図でのレイヤ名(背景画像ごとの接頭辞 + 図面でのレイヤ名)
        /// </summary>
        public string Name
        {
            // Built again on every read rather than stored, so it reflects the prefix for BgiID at
            // the moment it is read.
            get { return BgiControl.GetBgiLayerName(this.BgiID) + this.LayerName; }
        }

        /// <summary>表示するか</summary>
        public bool Visible { get; set; }
        #endregion
    }
}
