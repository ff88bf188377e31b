/*
 * Collects a manually typed vertical angle and up to two slope distances for one pointing, and
 * hands them to the shared TsuikaiData for storage. On each page load, SetCtrlView decides which
 * distance rows are visible from the point type, the record kind and the required reading count,
 * and then all three boxes are cleared. OK runs ChkEditData. It rejects an inconsistent distance
 * pair, fills blank values from the instrument's raw data for non-center points, and stores them
 * through RecTsuikaiData. Only a true result closes this page toward the measuring page. Back
 * closes without storing, and the end menu item defers to the page form held by m_Data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    //***** 対回観測手動設定 *

    internal sealed class TsuikaiManualForm : BaseFormNextPrev
    {

        /// <summary>
        /// Shared observation state; it also owns the page form used to move to the measuring page.
        /// </summary>
        private TsuikaiData m_Data;


        /// <summary>
        /// Takes the shared observation state after the designer controls are built; any exception
        /// is caught and passed to ExceptionMessage.Show, so it does not leave the constructor.
        /// </summary>
        public TsuikaiManualForm(TsuikaiData data)
        {
            try
            {
                InitializeComponent();
                m_Data = data;
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        /********************* イベント *********************/

        private void Event_button_OK_Click(object sender, EventArgs e)
        {
            // An exception from checking, storing or the page lookup is caught here; if it happens
            // before Close, the form stays open.
            try
            {
                // The form closes to the measuring page only when the checks and storage succeed;
                // on false the operator stays here to correct input.
                if (ChkEditData())
                    this.Close(m_Data.TsuikaiPageForm.GetPageInstance(TsuikaiPage.Measure));
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        private void Event_button_Prev_Click(object sender, EventArgs e)
        {
            try
            {
                // Back closes this page without storing anything typed.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Boxes are reset on every page load so values from an earlier visit are not reused.
        /// </summary>
        protected override void OnPageLoad()
        {
            base.OnPageLoad();

            //コントロールの表示・非表示　
            SetCtrlView();

            //textBoxの初期化
            textBox_VerticalAngle.Data = Angle.DataEmpty;
            // Clearing runs after SetCtrlView and includes hidden boxes, so ChkEditData reads
            // every box the operator did not fill as blank.
            textBox_Distance1.Data = Distance.DataEmpty;
            textBox_Distance2.Data = Distance.DataEmpty;
        }

        /// <summary>
        /// Ending the observation is passed to the shared page form rather than closing only this
        /// page.
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                //終了
                m_Data.TsuikaiPageForm.AskEndModule(true, false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /********************* プライベートメソッド *********************/

        /// <summary>
        /// コントロールの表示・非表示
        /// </summary>
        private void SetCtrlView()
        {
            // Both flags start false, so center points and any record kind other than HaVaSd hide
            // both distance rows.
            bool ptSd = false;
            bool ptDH = false;

            // Center points show no distance fields; for other points only the normal record kind
            // shows them, one field for one reading and two for any other count.
            if (m_Data.TempPointType != TkPointType.CtrlType) //中心以外
            {
                switch (m_Data.TempRecordKind) // 通常観測
                {
                    case RecordKind.HaVaSd:

                        if (m_Data.TsuikaiPrm.SdDokuteiNum == 1)    //斜距離１回
                        {
                            ptSd = true;
                            label_Distance1.Text = Properties.Resources.SlopedDistance;
                        }
                        else        //斜距離２回
                        {
                            // Two readings: the second box appears and the first label changes to
                            // its numbered text.
                            ptSd = ptDH = true;;
                            label_Distance1.Text = Properties.Resources.SlopedDistance1;
                        }
                        break;
                }
            }

            // Hidden boxes still hold empty data, which the fill step in ChkEditData replaces from
            // the instrument.
            label_Distance1.Visible = ptSd;
            textBox_Distance1.Visible = ptSd;
            label_Distance2.Visible = ptDH;
            textBox_Distance2.Visible = ptDH;
        }




        /// <summary>
        /// データチェックと編集データの格納
        /// </summary>
        private bool ChkEditData()
        {
            // Read all three boxes before any fallback so the checks below see exactly what the
            // operator typed.
            Angle tempVAngle = textBox_VerticalAngle.Data;
            Distance tempDist1 = textBox_Distance1.Data;
            Distance tempDist2 = textBox_Distance2.Data;

            // For center points nothing is checked or filled, and the typed values, possibly
            // empty, go straight to storage.
            if (m_Data.TempPointType != TkPointType.CtrlType)     //中心必要無し
            {

                // A second distance without a first is refused whatever SdDokuteiNum is, so the
                // pair can never be stored as blank first, filled second.
                if(tempDist2.HasValue && ! tempDist1.HasValue) 
                {
                    // Returning false here, before any fallback or storage, leaves the form open
                    // and nothing recorded.
                    MesBox.Show(Properties.Resources.MsgWarning_SlopeDistance1Empty, MessageBoxIcon.Warning);
                    return false;
                }

                // With two readings required, a lone first distance is refused; both blank passes
                // and both are taken from the instrument below.
                if (m_Data.TsuikaiPrm.SdDokuteiNum == 2 && tempDist1.HasValue && !tempDist2.HasValue)
                {
                    // Example: with SdDokuteiNum 2 and only the first distance typed, the check
                    // stops here; with SdDokuteiNum 1 the same input passes and the second
                    // distance comes from the instrument.
                    MesBox.Show(Properties.Resources.MsgWarning_SlopeDistance2Empty , MessageBoxIcon.Warning);
                    return false;
                }


                //　Nullの場合は計算用データ格納
                if (!tempVAngle.HasValue)
                    tempVAngle = m_Data.TsuikaiTSRawData.VerticalAngle;

                // Only normal observations take distances from the instrument; other record kinds
                // pass the typed values through, possibly empty.
                if (m_Data.TempRecordKind == RecordKind.HaVaSd)
                {
                    // Example: a non-center HaVaSd point with only the angle typed keeps that
                    // angle and takes SlopeDistance and SlopeDistance2 from the instrument; with
                    // one required reading the hidden second box is blank, so it is filled as
                    // well.
                    if (!tempDist1.HasValue )
                        tempDist1 = m_Data.TsuikaiTSRawData.SlopeDistance;

                    if (!tempDist2.HasValue)
                        tempDist2 = m_Data.TsuikaiTSRawData.SlopeDistance2;

                }
            }
            //フィルタリングしてデータ格納
            return m_Data.RecTsuikaiData(false, tempVAngle, tempDist1, tempDist2);
        }

        //*********************************************
        // ボタンイベントラッパー
        private void button_OK_Click(object sender, EventArgs e)
        {
            // The designer wires both ButtonOKClick and Face2ButtonOKClick to this wrapper, so
            // both OK routes run the same check and store.
            this.Event_button_OK_Click(sender, e);
        }

        /// <summary>
        /// Wired to ButtonCancelClick, so cancel behaves exactly as Back and stores nothing.
        /// </summary>
        private void button_Prev_Click(object sender, EventArgs e)
        {
            this.Event_button_Prev_Click(sender, e);
        }
        /********************* デストラクタ *********************/

        Label labelTitle;
        /// <summary>
        /// Passed to each text box's constructor in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;	// 必要なデザイナ変数です。

        /// <summary>
        /// The container is disposed only when disposing is true, not on the finalizer path, and
        /// the base form cleans up afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }


        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelTitle = new System.Windows.Forms.Label();
            this.label_VerticalAngle = new System.Windows.Forms.Label();
            this.textBox_VerticalAngle = new ObveDex.Mobile.UIParts.TextBoxAngle(components);
            this.label_Distance1 = new System.Windows.Forms.Label();
            this.textBox_Distance1 = new ObveDex.Mobile.UIParts.TextBoxDistance(components);
            this.label_Distance2 = new System.Windows.Forms.Label();
            this.textBox_Distance2 = new ObveDex.Mobile.UIParts.TextBoxDistance(components);
            ((System.ComponentModel.ISupportInitialize)(this.textBox_VerticalAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_Distance1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_Distance2)).BeginInit();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.textBox_Distance2);
            this.panel_Top.Controls.Add(this.label_Distance2);
            this.panel_Top.Controls.Add(this.textBox_Distance1);
            this.panel_Top.Controls.Add(this.label_Distance1);
            this.panel_Top.Controls.Add(this.textBox_VerticalAngle);
            this.panel_Top.Controls.Add(this.label_VerticalAngle);
            this.panel_Top.Controls.Add(this.labelTitle);
            this.panel_Top.Size = new System.Drawing.Size(318, 149);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point(0, 151);
            this.panel_Bottom.Size = new System.Drawing.Size(318, 30);
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point(0, 183);
            this.panel_Button.Size = new System.Drawing.Size(164, 32);
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.labelTitle.Location = new System.Drawing.Point(2, 4);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(240, 20);
            this.labelTitle.Text = "データを入力し、OKを押してください。";
            // 
            // label_VerticalAngle
            // 
            this.label_VerticalAngle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_VerticalAngle.Location = new System.Drawing.Point(2, 35);
            this.label_VerticalAngle.Name = "label_VerticalAngle";
            this.label_VerticalAngle.Size = new System.Drawing.Size(74, 20);
            this.label_VerticalAngle.Text = "鉛直角：";
            // 
            // textBox_VerticalAngle
            // 
            this.textBox_VerticalAngle.Location = new System.Drawing.Point(137, 33);
            this.textBox_VerticalAngle.Name = "textBox_VerticalAngle";
            this.textBox_VerticalAngle.Null = true;
            this.textBox_VerticalAngle.Size = new System.Drawing.Size(100, 24);
            this.textBox_VerticalAngle.TabIndex = 0;
            this.textBox_VerticalAngle.Text = "";
            // 
            // label_Distance1
            // 
            this.label_Distance1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Distance1.Location = new System.Drawing.Point(3, 67);
            this.label_Distance1.Name = "label_Distance1";
            this.label_Distance1.Size = new System.Drawing.Size(74, 20);
            this.label_Distance1.Text = "斜距離1：";
            // 
            // textBox_Distance1
            // 
            this.textBox_Distance1.Location = new System.Drawing.Point(137, 65);
            this.textBox_Distance1.Name = "textBox_Distance1";
            this.textBox_Distance1.Null = true;
            this.textBox_Distance1.Size = new System.Drawing.Size(100, 24);
            this.textBox_Distance1.TabIndex = 1;
            this.textBox_Distance1.Text = "";
            // 
            // label_Distance2
            // 
            this.label_Distance2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_Distance2.Location = new System.Drawing.Point(3, 99);
            this.label_Distance2.Name = "label_Distance2";
            this.label_Distance2.Size = new System.Drawing.Size(74, 20);
            this.label_Distance2.Text = "斜距離2：";
            // 
            // textBox_Distance2
            // 
            this.textBox_Distance2.Location = new System.Drawing.Point(137, 97);
            this.textBox_Distance2.Name = "textBox_Distance2";
            this.textBox_Distance2.Null = true;
            this.textBox_Distance2.Size = new System.Drawing.Size(100, 24);
            this.textBox_Distance2.TabIndex = 2;
            this.textBox_Distance2.Text = "";
            // 
            // TsuikaiManualForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(318, 215);
            this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.HelpContents = "surv_tsuikai_manual";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.MenuItemEndString = "この観測の終了";
            this.MenuItemEndVisible = true;
            this.Name = "TsuikaiManualForm";
            this.Text = "対回観測";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_OK_Click);
            this.Face2ButtonOKClick += new System.EventHandler(this.button_OK_Click);
            ((System.ComponentModel.ISupportInitialize)(this.textBox_VerticalAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_Distance1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_Distance2)).EndInit();
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private Label label_VerticalAngle;
        private TextBoxAngle textBox_VerticalAngle;
        /// <summary>
        /// Designer-created controls; SetCtrlView sets the distance rows' visibility and replaces
        /// label_Distance1's text on every load.
        /// </summary>
        private Label label_Distance2;
        private TextBoxDistance textBox_Distance1;
        private Label label_Distance1;
        private TextBoxDistance textBox_Distance2;

    }
}
