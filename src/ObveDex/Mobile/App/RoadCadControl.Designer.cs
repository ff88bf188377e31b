using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    partial class RoadCadControl
    {
        private delegate bool DrawXSectionMainDelegate(XSectionCallBackData input);

        /// <summary>断面コールバック用のデータ</summary>
        internal class XSectionCallBackData
        {
            private XSection m_XSection;
            private List<DbBuildForm> m_BuildForm;
            private SelectEntityEventArgs m_e;
            public XSection XSection
            {
                get { return m_XSection; }
            }
            public List<DbBuildForm> BuildForm
            {
                get { return m_BuildForm; }
                set { m_BuildForm = value; }
            }
            public SelectEntityEventArgs e
            {
                get { return m_e; }
            }
            public void Set(XSection xSec, SelectEntityEventArgs e)
            {
                m_XSection = xSec;
                m_e = e;
            }
        }
        private class XSectionsContextMenuData
        {
            private MenuItem m_MenuItem;
            private int m_BuildFormID;
            public XSection m_XSection;
            public MenuItem MenuItem
            {
                get { return m_MenuItem; }
                set { m_MenuItem = value; }
            }
            public int BuildFormID
            {
                get { return m_BuildFormID; }
                set { m_BuildFormID = value; }
            }

            public XSection XSection
            {
                get { return m_XSection; }
                set { m_XSection = value; }
            }
        }
        /// <summary>描画タイプ</summary>
        private enum DrawType
        {
            XSectionCtrl,
            XSectionAll,
            ComposedPntsCtrl,
            ComposedPntsAll,
            ComposedPntsIcon,
        }

        private RecordControl m_RecordControl;
        private CadDraw m_CadDraw;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.roadCadComponent = new RoadCadComponent(components);
            this.contextMenu_XSection = new System.Windows.Forms.ContextMenu();
            this.SuspendLayout();
            // 
            // roadCadCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "RoadCadControl";
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
