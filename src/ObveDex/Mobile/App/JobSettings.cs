/*
 * Edits coordinate correction settings and point-name prefixes in a two-tab dialog. The public
 * constructor loads the stored correction parameters into the first tab's boxes. OnPageLoad then
 * restores the last-used prefixes and point display style through RoadInfoPrmIO. OK writes
 * correction parameters, prefixes and display style back in that order and closes; Cancel only
 * closes. The point-name method box sets the NO and SP prefix selections and whether NO is
 * editable, and it is shown on every tab except the first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 座標設定
	/// </summary>
	internal sealed partial class JobSettings : BaseFormNextPrev
	{
	    /// <summary>
	    /// Holds the stored correction parameters; read once in the constructor and written back by
	    /// WriteCoordinatePrm.
	    /// </summary>
	    private CorrectionPrmIO m_CorrectionPrmIO = new CorrectionPrmIO();
        /// <summary>
        /// Replaced in GetPrefix by the last-used prefixes and saved again by SetPrefix.
        /// </summary>
        private PointPrefixInfo m_prefix = new PointPrefixInfo();
        private PointDspStyle m_ptDspStyle;
        /// <summary>
        /// Stays -1 when the private constructor is used; the public constructor stores its
        /// argument here.
        /// </summary>
        int m_JobTypeSelected = -1;

		/// <summary>
		///		初期化
		/// </summary>
		private JobSettings()
		{
			InitializeComponent();
		}

        /// <summary>
        /// 新規ジョブ作成の作業CD選択時
        /// </summary>
        public JobSettings(int JobTypeSelected)
        {
            InitializeComponent();

            m_JobTypeSelected = JobTypeSelected; 
           
            // Must run before ReadCoordinatePrm, which copies the loaded scale factor and flags
            // into the boxes.
            m_CorrectionPrmIO.Read();         //座標補正パラメータを読み込み
            ReadCoordinatePrm();

            panel_Prefix.BackColor = this.BackColor;
            groupBox_Prefix.BackColor = this.BackColor;
            SetTabAlignment(tabControl);

            // Applies the NO and SP defaults for whatever method index is current, before
            // OnPageLoad restores saved values.
            Event_ComboBoxPtNameMethod_SelectedIndexChanged(null, null);
        }

        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // GetPrefix runs first, so the explicit handler call below reapplies the method's
                // NO and SP defaults and replaces the saved values restored into those two boxes.
                GetPrefix();
                GetPointDspStyle();

                Event_ComboBoxPtNameMethod_SelectedIndexChanged(null, null);
            }
            catch (Exception ex)
            {
                // A failure is shown to the user, and the page keeps whatever was filled in before
                // it.
                ExceptionMessage.Show(ex);
            }
        }

        private void GetPrefix()
        {
            //プレフィックス
            m_prefix = RoadInfoPrmIO.GetLastUsePrefixInfo();
            SetSelectedIndex(comboBoxStringNO , m_prefix.PrefixNO );
            SetSelectedIndex(comboBoxStringIP , m_prefix.PrefixIP );
            SetSelectedIndex(comboBoxStringBC , m_prefix.PrefixBC );
            SetSelectedIndex(comboBoxStringEC , m_prefix.PrefixEC );
            SetSelectedIndex(comboBoxStringKA , m_prefix.PrefixKA );
            SetSelectedIndex(comboBoxStringKE , m_prefix.PrefixKE );
            SetSelectedIndex(comboBoxStringSP , m_prefix.PrefixSP );
        }

        /// <summary>
        /// Selects the first item whose text matches exactly. If none matches, the value goes into
        /// the editable text instead, so a saved prefix that is not in the list still appears.
        /// </summary>
        private void SetSelectedIndex(ComboBoxString comboBox, string text)
        {
            for (int j = 0; j < comboBox.Items.Count; j++)
            {
                if (comboBox.Items[j].ToString() == text)
                {
                    comboBox.SelectedIndex = j;
                    return;
                }
            }
            comboBox.Text = text;
        }

        private void GetPointDspStyle()
        {
            // 点名表示形式取得
            m_ptDspStyle = RoadInfoPrmIO.GetLastUsePointDspStyle();
            // Starts from the enum's numeric value. NO_AddDist, Absolute and any unlisted style
            // keep it, while the other three styles map to indices 1, 2 and 3.
            int index = (int)m_ptDspStyle;
            switch (m_ptDspStyle)
            {
                case PointDspStyle.NO_AddDist:
                case PointDspStyle.Absolute:
                    break;
                case PointDspStyle.CumulativeDist:
                    index = 1;
                    break;
                case PointDspStyle.SP_CumulativeDist:
                    index = 2;
                    break;
                case PointDspStyle.SK_3digit:
                    index = 3;
                    break;
            }
            comboBox_PtNameMethod.SelectedIndex = index;
        }

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void comboBox_PtNameMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxPtNameMethod_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Steps run in order. If a later one throws, the earlier writes stay saved and the
                // dialog remains open with the error shown.
                WriteCoordinatePrm();
                SetPrefix();
                SetPointDspStyle();

                CloseOK();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void SetPrefix()
        {
            m_prefix.PrefixNO =  comboBoxStringNO.Text;
            m_prefix.PrefixIP = comboBoxStringIP.Text;
            m_prefix.PrefixBC = comboBoxStringBC.Text;
            m_prefix.PrefixEC = comboBoxStringEC.Text;
            m_prefix.PrefixKA = comboBoxStringKA.Text;
            m_prefix.PrefixKE = comboBoxStringKE.Text;
            m_prefix.PrefixSP = comboBoxStringSP.Text;

            RoadInfoPrmIO.SetLastUsePrefixInfo(m_prefix);
        }

        private void SetPointDspStyle()
        {
            // The index is cast straight to the enum, so the item order decides which style is
            // saved.
            m_ptDspStyle = (PointDspStyle)comboBox_PtNameMethod.SelectedIndex;

            RoadInfoPrmIO.SetLastUsePointDspStyle(m_ptDspStyle);
        }
        
        
        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 点名表示形式　コンボボックスの初期表示
        /// </summary>
        private void Event_ComboBoxPtNameMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 1 clears and locks NO and resets SP to entry 0. Index 2 picks NO entry 4
                // and SP entry 2 and unlocks NO. Any other index, including -1, picks entry 0 in
                // both and unlocks NO.
                if (this.comboBox_PtNameMethod.SelectedIndex == 1)   //KS-PC-100 
                {
                    //役杭種別
                    comboBoxStringNO.Text = "";

                    //スプリットポイント
                    comboBoxStringSP.SelectedIndex = 0;
                    comboBoxStringNO.ReadOnly = true;   //テキストボックス    
                }
                else if (this.comboBox_PtNameMethod.SelectedIndex == 2)   //カスタム
                {
                    comboBoxStringNO.SelectedIndex = 4;
                    comboBoxStringSP.SelectedIndex = 2;

                    comboBoxStringNO.ReadOnly = false;   //テキストボックス    
                }
                else
                {
                    //役杭種別            
                    comboBoxStringNO.SelectedIndex = 0;

                    //スプリットポイント
                    comboBoxStringSP.SelectedIndex = 0;

                    comboBoxStringNO.ReadOnly = false;   //テキストボックス    

                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標設定パラメータを読み込む
        /// </summary>
        private void ReadCoordinatePrm()
        {
            // Rounding is set first. The box's saved history is then loaded with 1.0 as its
            // default, and Data is finally set to the stored scale factor, so the stored value is
            // what shows.
            comboBox_CorrectionScale.SetRoundDecimal(0.000001, DistanceUnit.Meter);
            comboBox_CorrectionScale.ReadStack("ScaleFactor", (Distance)1.0);
            comboBox_CorrectionScale.Data = (Distance)m_CorrectionPrmIO.ScaleFactor;

            // Item 0 stands for false and item 1 for true; WriteCoordinatePrm reads any nonzero
            // index as true.
            comboBox_Projection.SelectedIndex = (m_CorrectionPrmIO.CorrectionProjection ? 1 : 0);
            comboBox_CurvatureRefraction.SelectedIndex = (m_CorrectionPrmIO.CorrectionCurvatureRefraction ? 1 : 0);
        }

        /// <summary>
        /// 座標設定パラメータを書き出す
        /// </summary>
        private void WriteCoordinatePrm()
        {
            m_CorrectionPrmIO.ScaleFactor = (double)comboBox_CorrectionScale.Data;
            m_CorrectionPrmIO.CorrectionProjection = (comboBox_Projection.SelectedIndex == 0 ? false : true);
            m_CorrectionPrmIO.CorrectionCurvatureRefraction = (comboBox_CurvatureRefraction.SelectedIndex == 0 ? false : true);
            m_CorrectionPrmIO.Write();

            // Saved only after Write succeeds, so a failed Write leaves the history unchanged.
            comboBox_CorrectionScale.WriteStack();
        }

        /// <summary>
        /// メインタブ　SelectedIndexChanged
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Tab 0 hides the point-name method label and box; any other tab shows them.
                if (this.tabControl.SelectedIndex == 0)
                {
                    label_PtNameMethod.Visible = false;
                    comboBox_PtNameMethod.Visible = false;
                }
                else 
                {
                    label_PtNameMethod.Visible = true;
                    comboBox_PtNameMethod.Visible = true;                
                }
            }
            catch(Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

        }
	}
}
