/*
 * Drives a multi-angle measurement session on top of BaseMeasureMultiAngleForm. Events subscribed
 * in InitializeComponent go through form_* wrappers to Event_* handlers. These handlers switch
 * between a normal view page (PageAdd0) and a multi-angle view page (PageAdd1), both added in the
 * constructor. The private m_Flag is set together with each page switch and tells
 * SetF1F2DataString which values to write into the display slots. Each OK press either adds the
 * horizontal angle difference to Data and closes the form, or, once MeasureOK is true, stores the
 * averaged angle in Data.TSRawData, resets the form and raises RecordClick.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 多回non計測のフォーム
    /// </summary>
    internal sealed class MultiAngleMeasureFormFS : BaseMeasureMultiAngleForm
    {
        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 角度パラメータ
        /// </summary>
        private AnglePrmIO m_Prm = new AnglePrmIO();

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップする。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiAngleMeasureFormFS));
            this.panel_Back.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Info4
            // 
            resources.ApplyResources(this.label_Info4, "label_Info4");
            // 
            // label_Info3
            // 
            resources.ApplyResources(this.label_Info3, "label_Info3");
            // 
            // label_Info2
            // 
            resources.ApplyResources(this.label_Info2, "label_Info2");
            // 
            // label_Info1
            // 
            resources.ApplyResources(this.label_Info1, "label_Info1");
            // 
            // label_Data4
            // 
            resources.ApplyResources(this.label_Data4, "label_Data4");
            // 
            // label_Data3
            // 
            resources.ApplyResources(this.label_Data3, "label_Data3");
            // 
            // label_Data2
            // 
            resources.ApplyResources(this.label_Data2, "label_Data2");
            // 
            // label_Data1
            // 
            resources.ApplyResources(this.label_Data1, "label_Data1");
            // 
            // label_Title4
            // 
            resources.ApplyResources(this.label_Title4, "label_Title4");
            // 
            // label_Title3
            // 
            resources.ApplyResources(this.label_Title3, "label_Title3");
            // 
            // label_Title2
            // 
            resources.ApplyResources(this.label_Title2, "label_Title2");
            // 
            // label_Title1
            // 
            resources.ApplyResources(this.label_Title1, "label_Title1");
            // 
            // button_View
            // 
            resources.ApplyResources(this.button_View, "button_View");
            // 
            // pictureBox_Title4
            // 
            resources.ApplyResources(this.pictureBox_Title4, "pictureBox_Title4");
            // 
            // pictureBox_Title3
            // 
            resources.ApplyResources(this.pictureBox_Title3, "pictureBox_Title3");
            // 
            // pictureBox_Title2
            // 
            resources.ApplyResources(this.pictureBox_Title2, "pictureBox_Title2");
            // 
            // pictureBox_Title1
            // 
            resources.ApplyResources(this.pictureBox_Title1, "pictureBox_Title1");
            // 
            // label_Message
            // 
            resources.ApplyResources(this.label_Message, "label_Message");
            // 
            // pictureBox_Data1
            // 
            resources.ApplyResources(this.pictureBox_Data1, "pictureBox_Data1");
            // 
            // pictureBox_Data2
            // 
            resources.ApplyResources(this.pictureBox_Data2, "pictureBox_Data2");
            // 
            // pictureBox_Data3
            // 
            resources.ApplyResources(this.pictureBox_Data3, "pictureBox_Data3");
            // 
            // pictureBox_Data4
            // 
            resources.ApplyResources(this.pictureBox_Data4, "pictureBox_Data4");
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
            // MultiAngleMeasureFormFS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "MultiAngleMeasureFormFS";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.MeasureDataRecv += new BaseMeasureForm.MeasureDataRecvHandler(this.form_MeasureDataRecv);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonMeasureClick += new System.EventHandler(this.form_ButtonMeasure_Click);
            this.ButtonMeasureCanceled += new System.EventHandler(this.form_ButtonMeasure_Canceled);
            this.Face2ButtonOKClick += new System.EventHandler(this.form_Face2ButtonOK_Click);
            this.MeasureCompleted += new BaseMeasureForm.MeasureCompletedHandler(this.form_MeasureCompleted);
            this.panel_Back.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// このクラスの新しいインスタンスを初期化する。
        /// </summary>
        private MultiAngleMeasureFormFS(): base()
        {
            // Runs only the designer setup: no user pages are added, and Data stays as the base
            // parameterless constructor leaves it.
            InitializeComponent();
        }

        /// <summary>
        /// このクラスの新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="data">多回non計測情報</param>
        public MultiAngleMeasureFormFS(MultiangleData data) : base(data)
        {
            // base(data) has already stored Data and Station when the designer setup and event
            // subscriptions run here.
            InitializeComponent();

            // Point name and target height stay editable in this form; on OK the point name is
            // written back to its stack.
            ViewControl.ControlPointName.Enabled = true;
            ViewControl.ControlTargetHeight.Enabled = true;

            // ユーザ定義1用
            AddUserPage();
        }

        /// <summary>
        /// ユーザ定義1用
        /// </summary>
        private void AddUserPage()
        {
            //--- ユーザ定義1
            MeasureDataTool page4 = new MeasureDataTool();
            // Page 4 is the normal view; its F1 titles (horizontal reading, vertical angle,
            // horizontal distance) match what SetF1F2DataString writes when m_Flag is false, and
            // the fourth slot stays untitled.
            page4.SetDefaultTitleString();
            page4.ListTitleF1[0] = Resources.TitleF1_HR;
            page4.ListTitleF1[1] = Resources.TitleF1_VA;
            page4.ListTitleF1[2] = Resources.TitleF1_HD;
            page4.ListTitleF1[3] = string.Empty;
            page4.ListTitleF2[0] = MeasureDataTool.Title.TargetHeight;
            page4.ListTitleF2[1] = MeasureDataTool.Title.SD;
            page4.ListTitleF2[2] = MeasureDataTool.Title.PointNameBS;
            page4.ListTitleF2[3] = MeasureDataTool.Title.MenuOK;
            page4.ListViewType[0] = MeasureDataTool.MeasureViewType.Angle;
            page4.ListViewType[1] = MeasureDataTool.MeasureViewType.Distance;
            page4.ListViewType[2] = MeasureDataTool.MeasureViewType.Other;
            page4.ListViewType[3] = MeasureDataTool.MeasureViewType.None;
            // MoveMeasurePage uses PageAdd0 to come back here from the multi-angle view.
            page4.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;
            this.ListData.Add(page4);

            //--- ユーザ定義2
            MeasureDataTool page5 = new MeasureDataTool();
            // Page 5 is the multi-angle view; its first two F1 titles (average, horizontal angle)
            // match what SetF1F2DataString writes when m_Flag is true.
            page5.SetDefaultTitleString();
            page5.ListTitleF1[0] = Resources.TitleF1_Ave;
            page5.ListTitleF1[1] = Resources.TitleF1_HA;
            page5.ListTitleF1[2] = Resources.TitleF1_HD;
            page5.ListTitleF1[3] = string.Empty;
            page5.ListTitleF2[0] = MeasureDataTool.Title.MultiAngleCount;
            page5.ListTitleF2[1] = MeasureDataTool.Title.TargetHeight;
            page5.ListTitleF2[2] = MeasureDataTool.Title.PointNameBS;
            page5.ListTitleF2[3] = MeasureDataTool.Title.MenuOK;
            page5.ListViewType[0] = MeasureDataTool.MeasureViewType.Distance;
            page5.ListViewType[1] = MeasureDataTool.MeasureViewType.Distance;
            page5.ListViewType[2] = MeasureDataTool.MeasureViewType.Other;
            page5.ListViewType[3] = MeasureDataTool.MeasureViewType.None;
            page5.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd1;
            this.ListData.Add(page5);

            // 初期表示ページ設定
            this.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;
        }

        /// <summary>
        /// 計測データ記録時に発生する。
        /// </summary>
        public event EventHandler RecordClick;

        /// <summary>
        /// Event_Base - 距離計測ボタンクリック
        /// </summary>
        private void Event_ButtonMeasure_Click(object sender, EventArgs e)
        {
            try
            {
                // 距離計測中はボタン無効
                if (tsControl.MeasureDistStatus.Measuring == TSControl.MeasuringType.Measuring)
                {
                    // While a distance measurement is running, returning here leaves m_Flag and
                    // the page unchanged.
                    return;
                }

                // 多回non計測モードへの移行
                m_Flag = true;
                // m_Flag and the page change together, because SetF1F2DataString relies on the
                // flag matching the titles of the page shown.
                MoveMeasurePage((int)MeasureDataTool.MeasurePageIndexType.PageAdd1);
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// Event_Base - 距離計測キャンセルクリック
        /// </summary>
        private void Event_ButtonMeasure_Canceled(object sender, EventArgs e)
        {
            try
            {
                // 通常のページへ切替
                m_Flag = false;
                // Going back to PageAdd0 with m_Flag false restores the relative-angle display.
                MoveMeasurePage((int)MeasureDataTool.MeasurePageIndexType.PageAdd0);
                // 鉛直角が一致するとき、計測値なしになるので、強制更新
                OnAngleChanged();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// Event_Base - OKボタンクリック
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The entered point name is saved to its stack before the reading is stored.
                base.ViewControl.ControlPointName.WriteStack();

                // TSRawData2 receives the latest raw reading on both branches, before the
                // averaging or accumulation below.
                Data.TSRawData2.Copy(base.TSRawData);

                // MeasureOK marks the final press, which stores the averaged result and resets the
                // form; otherwise this reading's angle difference is accumulated and the form
                // closes.
                if (base.MeasureOK)
                {
                    // 計測完了
                    SetTSRawData();
                    // Clear runs after SetTSRawData has read TSRawData and before RecordClick, so
                    // subscribers see the form on PageAdd0 with MeasureOK false.
                    Clear();
                    if (RecordClick != null)
                    {
                        RecordClick(sender, e);
                    }
                }
                else
                {
                    // 変動角の積算
                    SetAngleData();
                    Close();
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 指定した水平角の変動をを取得する。
        /// </summary>
        private Angle GetAngleDiff(TSRawData tsRawData)
        {
            // The face-corrected horizontal angle is measured from Data.AngleBS, e.g. a reading of
            // 100° against AngleBS 10° gives 90°.
            Angle angleDiff = GetHA(tsRawData) - Data.AngleBS;
            angleDiff = angleDiff.Normalization();
            return angleDiff;
        }

        /// <summary>
        /// 多回non観測データを計算設定する。
        /// </summary>
        private void SetAngleData()
        {
            // 変動角を積算する。
            Data.AngleMulti += GetAngleDiff(TSRawData);

            // 平均角を求める。
            Data.AngleAverage = Data.AngleMulti / (Angle)Data.Count;
        }

        /// <summary>
        /// 最終データを設定する。
        /// </summary>
        private void SetTSRawData()
        {
            // 平均水平角を取得する。
            Angle haAngle = GetAverageHA(TSRawData, true);

            // 鉛直角を取得する。
            Angle vaAngle = GetVA(TSRawData);

            // TSRawDataを設定する。
            Data.TSRawData.Copy(TSRawData);
            // The copy keeps distances and other fields, but both angles are replaced: the
            // averaged horizontal angle with the first horizontal reading added back, and the
            // face-corrected vertical angle.
            Data.TSRawData.SetAngle(haAngle, vaAngle);
            // Every stored multi-angle result gets point type 32.
            Data.TSRawData.SetPointType(32);

            // 計測OKフラグを設定する。
            Data.MeasureOK = true;
        }

        /// <summary>
        /// 平均水平角を取得する。
        /// </summary>
        private Angle GetAverageHA(TSRawData tsRawData, bool mode)
        {
            // The current reading is included without being stored, e.g. AngleMulti 180°, current
            // difference 90° and Count 3 give 270° / 3 = 90°.
            Angle aveSumAngle = Data.AngleMulti;
            aveSumAngle += GetAngleDiff(tsRawData);
            aveSumAngle /= (Angle)Data.Count;

            // When mode is true, the average difference becomes an absolute direction by adding
            // Data.AngleFirlstHA, e.g. 90° + 15° = 105°; SetF1F2DataString asks for both forms.
            if (mode)
            {
                aveSumAngle += Data.AngleFirlstHA;
            }
            aveSumAngle = aveSumAngle.Normalization();
            return aveSumAngle;
        }

        /// <summary>
        /// Event_Base - キャンセルボタンクリック
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // When nothing is being measured, Cancel acts like the end menu, confirmation
                // included; during a measurement it only leaves the multi-angle view.
                if (IsMeasuring() == false)
                {
                    // データコレクタでキャンセルボタン押下時は観測終了メニュー実行
                    OnMenuItemEndClick(sender, e);
                }
                else
                {
                    // キャンセルボタンは多回non計測キャンセル
                    Event_ButtonMeasure_Canceled(sender, e);
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// Event_Base - 計測データ受信イベント
        /// </summary>
        private bool Event_MeasureCompleted(object sender, MeasureEventArgs e)
        {
            try
            {
                // 計測状態にもとづきメッセージ設定
                SetMessage();

                // F1-F2データ文字列設定
                SetF1F2DataString(e.ListData[1], e.TSRawData);
                // SetF1F2DataString fills only ListData[1] before the base SetDataString runs.
                base.SetDataString();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
            // False is returned on both the success path and the exception path.
            return false;
        }

        /// <summary>
        /// ステータスにもとづきメッセージ設定
        /// </summary>
        private void SetMessage()
        {
            // The message follows base.MeasureOK, and it is refreshed on activation and on each
            // completed measurement.
            if (base.MeasureOK == true)
            {
                base.MessageNormal = Resources.MultiAngle_CompletedMeasure;
            }
            else
            {
                base.MessageNormal = Resources.MultiAngle_NotCompletedMeasure;
            }
        }

        /// <summary>
        /// Event_Base - 観測点データ受信イベント
        /// </summary>
        private void Event_MeasureDataRecv(object sender, MeasureEventArgs e)
        {
            try
            {
                // F1-F2データ文字列設定
                SetF1F2DataString(e.ListData[1], e.TSRawData);
                // This is the same slot update as for a completed measurement, but the message is
                // not changed.
                base.SetDataString();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// ページが表示されたときに実行したい処理を実装する。
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base page load, which turns pre-measurement off, runs first; then the angle
                // parameters are read, and their V0Direction converts vertical angles in the
                // normal view.
                base.OnPageLoad();

                // 角度の入力単位の読み込み
                m_Prm.Read();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// アクティブ後に発生する。
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();
                // The completion message is set after the base activation has refreshed the count
                // label.
                SetMessage();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// 角度を表示したいときの処理を実装する。
        /// </summary>
        protected override void OnAngleChanged()
        {
            try
            {
                // A non-empty slope distance means a distance reading is on screen; live angles
                // would overwrite the angles that belong to it, so the display is left as it is.
                if (TSRawData.SlopeDistance != Distance.DataEmpty)
                {
                    // 距離計測中は角度の表示をしない
                    return;
                }
                // Otherwise the live angles from tsControl replace TSRawData's angles and DspData
                // is refreshed, which is how the cancel handler forces an update.
                TSControl.TMeasureAngleData angleEx = tsControl.MeasureAngleData;
                TSRawData.SetAngle(angleEx.HA, angleEx.VA);
                SetF1F2DataString(DspData, TSRawData);
                base.SetDataString();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// メニュー [観測終了] をクリックしたときに発生する。
        /// </summary>
        /// <param name="sender">イベントの発生源を格納しているObjectオブジェクトを指定する。</param>
        /// <param name="e">イベントのデータを格納しているEventArgsオブジェクトを指定する。</param>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // 多回non観測を終了しますか。
                if (MesBox.Show(Resources.QueMes_EndAngle, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // This is the same end sequence as the base override, but Clear here resolves
                    // to this class's Clear, which also resets m_Flag, MeasureOK and the page.
                    Data.Clear();
                    Face2ClearScreen();

                    Clear();
                    base.MoveToThePage(Data.PageParent);
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        #region "--- private メンバ変数"

        // 多回non観測か否か
        private bool m_Flag;

        #endregion

        /// <summary>
        /// Each form_* method is a target subscribed in InitializeComponent and forwards to the
        /// matching Event_* handler.
        /// </summary>
        private void form_ButtonMeasure_Click(object sender, EventArgs e)
        {
            Event_ButtonMeasure_Click(sender, e);
        }

        private void form_ButtonMeasure_Canceled(object sender, EventArgs e)
        {
            Event_ButtonMeasure_Canceled(sender, e);
        }

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }
        
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// The result of Event_MeasureCompleted is passed through as the MeasureCompleted
        /// delegate's return value.
        /// </summary>
        private bool form_MeasureCompleted(object sender, MeasureEventArgs e)
        {
            return Event_MeasureCompleted(sender, e);
        }

        private void form_MeasureDataRecv(object sender, MeasureEventArgs e)
        {
            Event_MeasureDataRecv(sender, e);
        }

        private void form_Face2ButtonOK_Click(object sender, EventArgs e)
        {
            // A Face-2 OK records only when the OK control is both visible and enabled, so it
            // follows the on-screen OK's availability.
            if (ViewControl.ControlOK.ControlBtn.Visible == true && base.ViewControl.ControlOK.ControlBtn.Enabled == true)
            {
                Event_ButtonOK_Click(sender, e);
            }
        }

        /// <summary>
        /// Face-2 描画 (多回non計測フォーム 用 タイトル)
        /// </summary>
        protected override void OnFace2DrawTitleString()
        {
            try
            {
                // Only the base drawing runs, with any exception shown instead of thrown.
                base.OnFace2DrawTitleString();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// F1F2データ文字列設定
        /// </summary>
        /// <param name="dspData"></param>
        /// <param name="tsRawData"></param>
        private void SetF1F2DataString(ListMeasureData dspData, TSRawData tsRawData)
        {
            Angle ha = (Angle)0.0;
            Angle va = (Angle)0.0;

            // The normal view shows the relative horizontal angle plus accumulated turns and a
            // converted vertical angle; the multi-angle view shows the average difference in slot
            // 0 and the averaged absolute horizontal direction, held in va, in slot 1.
            if (m_Flag == false)
            {
                //--- 通常観測

                // 水平角を取得する。
                ha = GetAngleDiff(tsRawData);
                // For example, a difference of 30° on top of AngleMulti 180° is shown as 210°.
                ha += Data.AngleMulti;
                // 鉛直角はA-0オプションで取得
                va = tsRawData.VerticalAngle;
                // The raw vertical reading is used here, not GetVA's face-corrected value, and it
                // is converted for the zero direction read into m_Prm.
                va = AppResources.ConvertVA(va, m_Prm.V0Direction);
            }
            else
            {
                //--- 多回non観測

                // 平均角を取得する
                ha = GetAverageHA(tsRawData, false);
                // 水平角を取得する。
                va = GetAverageHA(tsRawData, true);

                // 観測条件が座標系である場合は、表示単位が座標系で表示
                if (AngleH0Direction == AngleH0Direction.North)
                {
                    // With a north-referenced horizontal zero, the station's back-sight angle is
                    // subtracted and the result normalized, e.g. 105° − 40° gives 65°.
                    va -= Station.BackSightAngle;
                    va = va.Normalization();
                }
            }

            // 水平角
            if (Double.IsNaN((double)ha) == true)
            {
                // A NaN in either angle leaves every slot, distance included, as the previous
                // update left it.
                return;
            }
            if (Double.IsNaN((double)va) == true)
            {
                return;
            }

            dspData.ListMsrF1Data[0] = AppResources.ToString(ha);
            dspData.ListMsrF1Data[1] = AppResources.ToString(va);

            // 目標までの水平距離を取得する。
            Distance d = Distance.DataEmpty;
            // Horizontal distance is computed only when a slope distance is present; otherwise the
            // F1 distance slot is blanked.
            if (tsRawData.SlopeDistance != Distance.DataEmpty)
            {
                d = Station.GetTargetHorizontalDistance(tsRawData);
                dspData.ListMsrF1Data[2] = AppResources.ToString(d);
            }
            else
            {
                dspData.ListMsrF1Data[2] = string.Empty;
            }

            // 角度の表示単位
            switch (ConstantData.AngleUnit)
            {
                case AngleUnit.DMS:
                    string d1, m4, s4, ds3;
                    // DMS splits each angle into degree, minute and second strings for the three
                    // F2 sub-slots; the fourth output is not placed in any slot.
                    AppResources.ToStringDMSViewNoUnit(ha, out d1, out m4, out s4, out ds3);
                    dspData.ListMsrF2Data[0].ListF2Data[0] = d1;
                    dspData.ListMsrF2Data[0].ListF2Data[1] = m4;
                    dspData.ListMsrF2Data[0].ListF2Data[2] = s4;

                    AppResources.ToStringDMSViewNoUnit(va, out d1, out m4, out s4, out ds3);
                    dspData.ListMsrF2Data[1].ListF2Data[0] = d1;
                    dspData.ListMsrF2Data[1].ListF2Data[1] = m4;
                    dspData.ListMsrF2Data[1].ListF2Data[2] = s4;
                    break;
                case AngleUnit.Degree:
                case AngleUnit.Gon:
                case AngleUnit.Mil:
                    // Degree, grad and mil units are shown as a single string, so the slots are
                    // cleared first to remove leftover DMS parts.
                    dspData.ListMsrF2Data[0].Clear();
                    dspData.ListMsrF2Data[0].ListF2Data[0] = AppResources.ToString(ha, false);
                    dspData.ListMsrF2Data[1].Clear();
                    dspData.ListMsrF2Data[1].ListF2Data[0] = AppResources.ToString(va, false);
                    break;
            }
            // F2 slot 2 is written on every path that gets this far, with DataEmpty formatted when
            // no slope distance was measured.
            dspData.ListMsrF2Data[2].ListF2Data[0] = AppResources.ToString(d, false);
        }

        /// <summary>
        /// ページを初期化する。
        /// </summary>
        public void Clear()
        {
            // This is declared without override, so calls through this class also reset m_Flag and
            // base.MeasureOK and return to the normal view page.
            base.Clear();

            m_Flag = false;
            base.MeasureOK = false;
            MoveMeasurePage((int)MeasureDataTool.MeasurePageIndexType.PageAdd0);
        }
    }
}
