/*
 * Holds the CAD state for a road drawing control: three coordinate layers, exposed through
 * read-only internal properties, and two cross-section data lists, one for all sections and one
 * for control sections. The setter methods let one component take over another's lists, so several
 * components can share the same cross-section data.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// AppUnit.CommonのCADコントロール基本クラス
    /// </summary>
    public partial class RoadCadComponent : BaseCadComponent
    {
        /// <summary>
        /// 座標初期表示フラグ
        /// </summary>
        public bool bDrawCoordinateDone = false;

        // CADコントロールレイヤ
       private CadLayer layerCoordinateEM = null;           // 基準点　レイアー
        private CadLayer layerCoordinateMid = null;           // 基準点　レイアー
        private CadLayer layerCoordinateIP = null;           // 基準点　レイアー

       /// <summary>
        /// 横断図タイプ
        /// </summary>
        #region RoadCadControl 用測定関係のデータクラス（RoadCadComponent移動）
        private List<XSectionData> xSectionDataAll = new List<XSectionData>();
        /// <summary>
        /// Both lists start empty rather than null, so they can be enumerated before any data is
        /// set.
        /// </summary>
        private List<XSectionData> xSectionDataCtrl = new List<XSectionData>();
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RoadCadComponent(IContainer container)
        {
            InitializeComponent();
        }

         
         /// <summary>座標のレイヤー</summary>
        internal CadLayer LayerCoordinateEM
        {
            // Returns null until the field is assigned, as do the Mid and IP layers.
            get { return this.layerCoordinateEM; }
        }
         /// <summary>座標のレイヤー</summary>
        internal CadLayer LayerCoordinateMid
        {
            get { return this.layerCoordinateMid; }
        }
         /// <summary>座標のレイヤー</summary>
        internal CadLayer LayerCoordinateIP
        {
            get { return this.layerCoordinateIP; }
        }

        /// <summary>RoadCadControl CAD描画関数定義</summary>
        internal List<XSectionData> XSectionDataAll
        {
            get { return this.xSectionDataAll; }
        }
         /// <summary>RoadCadControl CAD描画関数定義</summary>
       internal List<XSectionData> XSectionDataCtrl
        {
            get { return this.xSectionDataCtrl; }
        }

         public void SetXSectionDataCtrl(RoadCadComponent input)
         {
             // Copies the list reference, not its items, so later changes through either component
             // show in both; a null input throws NullReferenceException.
             this.xSectionDataCtrl = input.XSectionDataCtrl;
         }
         public void SetXSectionDataAll(RoadCadComponent input)
         {
             // Same sharing as SetXSectionDataCtrl, applied to the list of all sections.
             this.xSectionDataAll = input.XSectionDataAll;

         }

    }
}
