using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using DataMgr;

namespace ObveDex.Mobile.App
{
    partial class RoadCadComponent
    {
        private const string Const_CenterLineLayerName = "CenterLine";     // 中心線のレイヤー名
        private const string Const_XSectionCtrlLayerName = "XSectionCtrl";
        private const string Const_XSectionAllLayerName = "XSectionAll";

        /// <summary>
        /// CADコントロールレイヤ
        /// </summary>
        private CadLayer layerCenterLine = null;           // 中心線　レイアー
        private CadLayer layerXSectionCtrl = null;         // 管理断面　レイアー 
        private CadLayer layerXSectionAll = null;          // 設計断面　レイアー 
        
        #region コンポネント管理
        private ReferenceSurface m_ReferenceSurface;
        private DataManager m_DataManager;
        /// <summary>コンポネント管理</summary>
        private void InitializeComponent()
        {

        }
        #endregion
    }
}
