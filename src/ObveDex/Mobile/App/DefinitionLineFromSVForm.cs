/*
 * Implements one page of the survey offset wizard, where the user measures the line or curve
 * points P1 and P2 (P2 only when the offset data needs two) and then moves on. Each point button
 * copies this form's results into the shared OffsetData, then opens that point's MeasureForm page;
 * the page is created once and reused. When the form is activated again, measured results are
 * copied back from the shared data and the status texts are refreshed. Next checks the
 * measurements, runs the curve calculation when the offset is a curve, and advances to page 1. It
 * only acts after the drawing has been painted at least once since the form was last deactivated.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;
 
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// SurveyOffset.DefinitionLineFromSVFormのクラスです。
    /// </summary>
    internal sealed class DefinitionLineFromSVForm : BaseFormNextPrevPicture  
    {
        #region コントロール

        private System.ComponentModel.IContainer components;
        private BaseGroupBox groupBox;
        private Label label_P2;
        private Label label_P1;
        private BaseButton button_P2;
        private BaseButton button_P1;
        private TextBox textBox_P2;
        private TextBox textBox_P1;

        #endregion

        #region フィールド

        /// <summary>
        /// オフセットのデータクラスです。
        /// </summary>
        private OffsetData m_Data;

        // Pageの再描画が完了したか
        private bool m_EventPaint;

        // P1の測定結果を保持する。
        private TSRawData m_tsRawDataP1 = new TSRawData();
        
        // P2の測定結果を保持する。
        private TSRawData m_tsRawDataP2 = new TSRawData();

        // P1の測定画面。
        private MeasureForm m_MeasureFormP1;

        // P2の測定画面。
        private MeasureForm m_MeasureFormP2;

        #endregion

        #region デザイナ

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills the base panels from the form's resources and places the P1/P2 group box in the
        /// top panel. It maps the base Cancel button to Prev and the OK button to Next, and wires
        /// both buttons and the two point buttons to this form's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefinitionLineFromSVForm));
            this.groupBox = new BaseGroupBox();
            this.textBox_P2 = new TextBox();
            this.textBox_P1 = new TextBox();
            this.button_P2 = new BaseButton();
            this.button_P1 = new BaseButton();
            this.label_P2 = new Label();
            this.label_P1 = new Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.groupBox);
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.textBox_P2);
            this.groupBox.Controls.Add(this.textBox_P1);
            this.groupBox.Controls.Add(this.button_P2);
            this.groupBox.Controls.Add(this.button_P1);
            this.groupBox.Controls.Add(this.label_P2);
            this.groupBox.Controls.Add(this.label_P1);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            // 
            // textBox_P2
            // 
            this.textBox_P2.BackColor = Color.White;
            resources.ApplyResources(this.textBox_P2, "textBox_P2");
            this.textBox_P2.Name = "textBox_P2";
            this.textBox_P2.ReadOnly = true;
            // 
            // textBox_P1
            // 
            this.textBox_P1.BackColor = Color.White;
            resources.ApplyResources(this.textBox_P1, "textBox_P1");
            this.textBox_P1.Name = "textBox_P1";
            this.textBox_P1.ReadOnly = true;
            // 
            // button_P2
            // 
            this.button_P2.ButtonType = ButtonType.Normal;
            this.button_P2.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_P2, "button_P2");
            this.button_P2.Name = "button_P2";
            this.button_P2.Click += new EventHandler(this.button_P2_Click);
            // 
            // button_P1
            // 
            this.button_P1.ButtonType = ButtonType.Normal;
            this.button_P1.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_P1, "button_P1");
            this.button_P1.Name = "button_P1";
            this.button_P1.Click += new EventHandler(this.button_P1_Click);
            // 
            // label_P2
            // 
            resources.ApplyResources(this.label_P2, "label_P2");
            this.label_P2.Name = "label_P2";
            // 
            // label_P1
            // 
            resources.ApplyResources(this.label_P1, "label_P1");
            this.label_P1.Name = "label_P1";
            // 
            // DefinitionLineFromSVForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ButtonCancelType = ButtonCancelType.Prev;
            this.ButtonOKType = ButtonOKType.Next;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_ofs_ln";
            this.MenuItemEndVisible = true;
            this.Name = "DefinitionLineFromSVForm";
            this.ButtonCancelClick += new EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region 初期化

        ///------------------------------------------------------------------------------------
        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        ///------------------------------------------------------------------------------------
        private DefinitionLineFromSVForm()
        {
            // This constructor makes its own empty OffsetData, so there are no stored measurements
            // and no help key taken from data.
            this.InitializeComponent();
            m_Data = new OffsetData();
            SetBitmapAndMsg();
        }

        ///------------------------------------------------------------------------------------
        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        ///------------------------------------------------------------------------------------
        public DefinitionLineFromSVForm(OffsetData data)
        {
            try
            {
                // m_Data must be assigned before InitializeComponent and SetBitmapAndMsg, because
                // SetBitmapAndMsg reads the offset type and the curve mode from it.
                m_Data = data;
                this.InitializeComponent();
                this.SetBitmapAndMsg();
                base.HelpContents = m_Data.GetHelpContents();
            }
            catch (Exception e)
            {
                // The exception is only shown, so the form is still returned, possibly with its
                // labels or help key not set.
                ExceptionMessage.Show(e);
            }
        }

        ///------------------------------------------------------------------------------------
        /// <summary>
        /// ガイド文、ラベル、測定状態の表示を設定します。
        /// </summary>
        ///------------------------------------------------------------------------------------
        private void SetBitmapAndMsg()
        {
            // ガイド文を設定する。
            if (m_Data.OffsetType == OffsetType.Line)
            {
                // 直線オフセットの場合
                groupBox.Title = Properties.Resources.Title_LineBPEP;
                this.textBox_Mes.Text  = Properties.Resources.Help_LineOffsetSv;
                this.label_P1.Text     = Properties.Resources.View_LineP1;
                this.label_P2.Text     = Properties.Resources.View_LineP2;
            }
            else
            {
                // 曲線オフセットの場合
                switch (m_Data.CurvePrmWay)
                {
                    // StartFinish_Radius and Finish_HA share the start-and-end title and a taller
                    // box (240 x 80). Radius_HA and Radius_Length use the start-only text and a
                    // 55-high box. Any other curve mode leaves the title, message and size as they
                    // were.
                    case CurvePrmWay.StartFinish_Radius: // 左カーブ、右カーブ
                    case CurvePrmWay.Finish_HA:          // IA か Length
                        groupBox.Title         = Properties.Resources.Title_CurveBPEP;
                        this.textBox_Mes.Text  = Properties.Resources.Help_CurveOffsetSv;
                        groupBox.Size          = base.NewSize( 240, 80);
                        break;

                    case CurvePrmWay.Radius_HA: // RadiusHA、RadiusLength
                    case CurvePrmWay.Radius_Length:
                        groupBox.Title         = Properties.Resources.Title_CurveBP;
                        this.textBox_Mes.Text  = Properties.Resources.Help_CurveOffsetSvP1;
                        groupBox.Size          = base.NewSize( 240, 55);
                        break;
                }
                this.label_P1.Text     = Properties.Resources.View_CurveP1;
                this.label_P2.Text     = Properties.Resources.View_CurveP2;
            }

            // Pointが1点しかいらないとき
            bool bIsTwo = m_Data.IsSelectTwoPoint();
            // When only one point is needed, every P2 control is hidden, and CheckInputData
            // follows the same IsSelectTwoPoint test.
            this.label_P2.Visible     = bIsTwo;
            this.textBox_P2.Visible   = bIsTwo;
            this.button_P2.Visible    = bIsTwo;

            // 見返したときに取得済みメッセージを表示する。
            if (m_tsRawDataP1.SlopeDistance != Distance.DataEmpty)
            {
                // An empty slope distance means the point has not been measured, so the status
                // text follows the local copy, which OnActivated refreshes before calling this
                // method.
                textBox_P1.Text = Resources.View_MSRComplete;
            }
            else
            {
                textBox_P1.Text = Resources.View_MSRNotFinished;
            }
            if (m_tsRawDataP2.SlopeDistance != Distance.DataEmpty)
            {
                textBox_P2.Text = Resources.View_MSRComplete;
            }
            else
            {
                textBox_P2.Text = Resources.View_MSRNotFinished;
            }
            // Puts the caret back at the start of the guide text so the text is shown from its
            // beginning.
            this.textBox_Mes.SelectionStart = 0;
        }

        // ボタンを押した時のイベント
        private void Event_ButtonP1_Click(object sender, EventArgs e)
        {
            try
            {
                // The measure page is built on the shared record in m_Data, so the local results
                // are copied there first and the page sees the latest values.
                this.CopyTSRawData();

                // ページ変更 測定へ
                this.MoveToThe_MeasureP1Page();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // ボタンを押した時のイベント
        private void Event_ButtonP2_Click(object sender, EventArgs e)
        {
            try
            {
                this.CopyTSRawData();

                // ページ変更 測定へ
                this.MoveToThe_MeasureP2Page();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void CopyTSRawData()
        {
            // データ保持用に各測定画面の内容をコピーしておく
            m_Data.TSRawDataP1.Copy(m_tsRawDataP1);
            // Both records are copied on either button, keeping P1 and P2 in m_Data in step with
            // this form. Copy is called on the shared record with the local record as argument,
            // the mirror of its use in OnActivated.
            m_Data.TSRawDataP2.Copy(m_tsRawDataP2);
        }

        // 測定P1の画面に遷移する。
        private void MoveToThe_MeasureP1Page()
        {
            // The page is created and added only on the first visit. Later visits reuse it, so the
            // OffsetData handlers are attached only once.
            if( m_MeasureFormP1 == null)
            {
                m_MeasureFormP1          = new MeasureForm(m_Data.DataCenter, m_Data.TSRawDataP1);
                m_MeasureFormP1.DataHAReset         += m_Data.DataHAReset;
                m_MeasureFormP1.CheckStationSetupDone  += m_Data.CheckStationSetupDone;
                m_MeasureFormP1.CheckTSRawData      += m_Data.CheckTSRawData;
                m_MeasureFormP1.Text     = this.Text;
                base.Add(m_MeasureFormP1);
            }
            // Leaving this page deactivates it, which clears m_EventPaint. Coming back runs
            // OnActivated, which copies any result stored in m_Data.TSRawDataP1 into the local
            // record.
            base.MoveToThePage(m_MeasureFormP1);
        }

        // 測定P2の画面に遷移する。
        private void MoveToThe_MeasureP2Page()
        {
            if( m_MeasureFormP2 == null)
            {
                m_MeasureFormP2          = new MeasureForm(m_Data.DataCenter, m_Data.TSRawDataP2);
                m_MeasureFormP2.DataHAReset         += m_Data.DataHAReset;
                m_MeasureFormP2.CheckStationSetupDone  += m_Data.CheckStationSetupDone;
                m_MeasureFormP2.CheckTSRawData      += m_Data.CheckTSRawData;
                m_MeasureFormP2.Text     = this.Text;
                base.Add(m_MeasureFormP2);
            }
            base.MoveToThePage(m_MeasureFormP2);
        }

        // 次へのボタンを押した時のイベント
        private void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Pageの再描画が完了していない場合は
                // draw.Point.Addで例外エラーが起こるため。
                if (!m_EventPaint) { return; }

                // 入力で座標計算ができなかったときはreturn
                if (!CheckInputData()) { return; }

                // 曲線オフセットのときのみ
                if (m_Data.OffsetType == OffsetType.Curve)
                {
                    // CalcOffset runs before IsCheckIA so that the check tests the values just
                    // calculated. It can throw BasicCalc2DException, which the catch below shows
                    // as a stop message.
                    m_Data.CalcOffset();

                    // 反曲線角＋偏角が120度を越えても継続しますか？
                    if ((m_Data.CurvePrmWay == CurvePrmWay.StartFinish_Radius) && (!m_Data.IsCheckIA()))
                    {
                        if (DialogResult.Yes != MesBox.Show(
                            Resources.QueMes_CurveResultsIHOver120,
                            MessageBoxIcon.Question))
                        {
                            // Answering anything other than Yes keeps the user on this page, with
                            // the calculated values left in m_Data.
                            return;
                        }
                    }
                }

                // ページ送り
                MoveToThePage(1);
            }
            catch (BasicCalc2DException e2)
            {
                // Calculation errors are shown as plain messages. Any other exception goes to the
                // general exception display.
                MesBox.Show(e2.Message, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        // 記憶した設定値を利用して設置した点および計算値の入力チェック
        private bool CheckInputData()
        {
            // Chooses the two-point check or the one-point check with the same IsSelectTwoPoint
            // test that sets whether the P2 controls are visible.
            if (m_Data.IsSelectTwoPoint())
            {
                 return this.CheckInputData_TwoPoint();
            }
            else // Pointが1点しか必要がない場合
            {
                 return this.CheckInputData_OnePoint();
            }
        }

        // Pointが2点必要なときの入力チェック
        private bool CheckInputData_TwoPoint()
        {
            // どちらかの測定結果が空かどうか
            if (m_tsRawDataP1.SlopeDistance != Distance.DataEmpty
             && m_tsRawDataP2.SlopeDistance != Distance.DataEmpty)
            {
                // 測定結果か座標値から座標値を算出
                m_Data.CalcMsrPoints(m_tsRawDataP1, m_tsRawDataP2);

                // 同一座標値入力チェック
                if (m_Data.CoordP1.Coordinate.Equals2D(m_Data.CoordP2.Coordinate))
                {
                    // Two points that coincide in plan (X/Y only, by the 2D comparison) cannot
                    // define a direction, so Next is refused even though both points were
                    // measured.
                    MesBox.Show(Resources.MsgErrorSameCoord, MessageBoxIcon.Warning);
                    return false;
                }

                return true;
            }
            else 
            {
                // Reached when either point is still unmeasured, for example P1 measured but P2
                // empty.
                MesBox.Show(Resources.WarMes_MeasurePoint, MessageBoxIcon.Warning);
                return false;
            }
        }


        // Pointが1点必要なときの入力チェック
        private bool CheckInputData_OnePoint()
        {
            if (m_tsRawDataP1.SlopeDistance != Distance.DataEmpty)
            {
                // 測定点を設定
                m_Data.CalcMsrPoints( m_tsRawDataP1, m_tsRawDataP2);
                // Only P1 is checked. P2 is still passed to CalcMsrPoints, and it may be empty.
                return true;
            }
            else 
            {
                MesBox.Show(Resources.WarMes_MeasurePoint, MessageBoxIcon.Warning);
                return false;
            }
        }
        
        // 終了ボタンを押した時のイベント
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // Prev closes only this form, while the End menu closes every form.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// The designer-wired handlers below forward to the Event_ methods, which hold the logic
        /// and the exception handling.
        /// </summary>
        private void button_P1_Click(object sender, EventArgs e)
        {
            Event_ButtonP1_Click(sender, e);
        }

        private void button_P2_Click(object sender, EventArgs e)
        {
            Event_ButtonP2_Click(sender, e);
        }

        private void button_Next_Click(object sender, EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }

        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }
        #endregion

        #region OverrideMethod

        ///------------------------------------------------------------------------------------
        /// <summary>
        /// エンドメニューが押された時の処理
        /// </summary>
        ///------------------------------------------------------------------------------------
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // 終了しますか？
                if (SurveyOffset.AskEndModule())
                {
                    // CloseAll(true) runs only after AskEndModule confirms, so declining leaves
                    // every page open.
                    this.CloseAll(true); // すべてのFormを閉じて、FlowFormを戻る。
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        ///------------------------------------------------------------------------------------
        /// <summary>
        /// アクティブになった時に発生します。
        /// </summary>
        ///------------------------------------------------------------------------------------
        protected override void OnActivated()
        {
            try
            {
                // 共通処理
                base.OnActivated();
        
                // 設置して観測をクリアした
                if (m_Data.ClearObservedCoord)
                {
                    // The flag is reset before the records are emptied, so the clear happens once
                    // per request. Because the copy from m_Data follows, a local record stays
                    // empty only if the matching shared record is also empty.
                    m_Data.ClearObservedCoord  = false;
                    m_tsRawDataP1.Empty();
                    m_tsRawDataP2.Empty();
                }

                // データ保持メンバに測定済み座標があれば内容をコピー
                if (m_Data.TSRawDataP1.SlopeDistance != Distance.DataEmpty)
                {
                    // Only non-empty shared results overwrite the local ones, so an empty shared
                    // record never erases a local measurement.
                    m_tsRawDataP1.Copy(m_Data.TSRawDataP1);
                }
                if (m_Data.TSRawDataP2.SlopeDistance != Distance.DataEmpty)
                {
                    m_tsRawDataP2.Copy(m_Data.TSRawDataP2);
                }

                this.SetBitmapAndMsg();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// --------------------------------------------------
        /// <summary>
        /// Formが非アクティブになったときに発生する
        /// </summary>
        /// --------------------------------------------------
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            // Clearing the flag makes Next wait until the page has been repainted after it becomes
            // active again.
            m_EventPaint = false;
        }

        /// --------------------------------------------------
        /// <summary>
        /// 始点描画操作
        /// </summary>
        /// <param name="draw">描画クラス</param>
        /// --------------------------------------------------
        protected override void OnPaintDraw(DrawDraw draw)
        {
            try
            {
                // The flag is set before drawing, so it is already true even if OffsetDraw.Draw
                // throws.
                m_EventPaint = true;
                OffsetDraw.Draw(draw, m_Data);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion // オーバーライド メソッド
    }
}
