/*
 * Shows a station's instrument name, instrument height and backsight name as read-only values for
 * the user to confirm. The station, the survey data and the raw TS data come in through the
 * constructor and are held in fields for the handlers. OK first runs SetHangle, which in Release
 * mode sets the normalized backsight angle on the raw data and sends the backsight angle to the
 * instrument through tsControl. It then copies the station into DataCenter.CurrentStation and
 * marks setup done unless the station restores the last view. Cancel and F1 close the form without
 * changes, and Map opens a map dialog for the station.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 基本測量-器械点チェックフォーム
    /// </summary>
    /// <see cref="BaseInputRawInstForm">基本測量-器械点チェックフォーム</see>
    internal sealed class BasicMeasureSaveRawInstCheckForm : BaseInputRawInstForm
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BasicMeasureSaveRawInstCheckForm()
        {
            // Leaves m_Data, m_Station and m_TSRawData null, so OK only closes the form.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instance">基本測量データプロパティクラスのインスタンス</param>
        /// <param name="tsRawData">基本TSデータ</param>
        /// <param name="station">基本計測時の新設置点</param>
        public BasicMeasureSaveRawInstCheckForm(SurveyBasicData instance, TSRawData tsRawData, Station station)
            :base(instance.DataCenter)
        {
            // The fields are assigned after InitializeComponent and before OnPageLoad, which reads
            // m_Station.
            InitializeComponent();
            m_Data = instance;
            m_TSRawData = tsRawData;
            m_Station = station;
        }
        #endregion

        #region メンバ

        /// <summary>
        /// フォームロード時処理
        /// </summary>
        /// <remarks>
        /// 計測の新設置点の値をキーボードにセットします。
        /// </remarks>
        protected override void OnPageLoad()
        {
            try
            {
                // The base load runs before the station values are filled in, so the values below
                // are what the user sees.
                base.OnPageLoad();
                // Without a station the fields keep whatever state the base form gave them.
                if (m_Station != null)
                {
                    // Each field gets the station's value and is locked, so the user confirms
                    // rather than edits.
                    this.comboBox_NameInst.Text = m_Station.InstrumentName;
                    this.comboBox_NameInst.ReadOnly = true;
                    this.comboBox_HI.Data       = m_Station.InstrumentHeight;
                    this.comboBox_HI.ReadOnly   = true;
                    this.comboBox_NameBS.Text   = m_Station.BackSightName;
                    this.comboBox_NameBS.ReadOnly = true;
                    this.textBox_Mes.Text = Properties.Resources.Help_StationCheck;
                    // For a last-view restore the standard help text is replaced by a fixed
                    // message.
                    if (m_Station.SetupWay == SetupWay.SetupWayLastView)
                    {
                        this.textBox_Mes.Text = "最終器械点を復帰します。"; 
                    }

                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }
        /// <summary>
        /// ＯＫボタンイベント
        /// </summary>
        /// <param name="sender">イベントが接続されたコントロール</param>
        /// <param name="e">イベント データを格納しているEventArgs</param>
        private void Event_ButtonOK_Click(Object sender, EventArgs e)
        {
            try
            {
                // With no station, OK skips every update and only closes.
                if (m_Station != null)
                {
                    // SetHangle runs before the station is copied and only acts in Release mode.
                    SetHangle(m_TSRawData);

                    m_Data.DataCenter.CurrentStation.Copy(m_Station);
                    // A last-view restore is copied as is. SetSetupDone(true) is called only for
                    // other setup ways.
                    if (m_Station.SetupWay != SetupWay.SetupWayLastView)
                    {
                        m_Data.DataCenter.CurrentStation.SetSetupDone((true));
                    }
                }
                // Reached with or without a station. An exception in the steps above skips it and
                // leaves the form open.
                this.CloseOK();
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            } 
        }

        /// <summary>
        /// H0設定なし情報のセット
        /// </summary>
        /// <remarks>
        /// H0無しの場合、TSRawDataのHコード170°になっているので
        /// 基準方位角を水平角としてセットする
        /// </remarks>
        private void SetHangle(TSRawData tsRawData)
        {
            // Debug parameters are read on each call. Unless StationSetupWay is Release, the
            // method does nothing.
            DebugPrmIO debugPrm = new DebugPrmIO();
            debugPrm.Read();
            if (debugPrm.StationSetupWay == DebugWay.Release)
            {
                Angle hAngle;
                // The backsight angle is normalized and stored as the horizontal angle, keeping
                // the current vertical angle. The caller passes m_TSRawData, so the field and the
                // parameter are the same object here.
                hAngle = this.m_Station.BackSightAngle;
                hAngle = hAngle.Normalization();
                m_TSRawData.SetAngle(hAngle, m_TSRawData.VerticalAngle);

                // A snapshot is taken after the angle is set. The un-normalized backsight angle is
                // sent to the instrument, and DoEvents lets pending messages be processed on this
                // form, which is tsControl's SynchronizationObject. Copying the snapshot back
                // leaves tsRawData as it was before the instrument call.
                TSRawData newData = new TSRawData();
                newData.Copy(tsRawData);
                tsControl.SetHAngle(m_Station.BackSightAngle);
                Application.DoEvents();
                tsRawData.Copy(newData);
            }
        }
        /// <summary>
        /// Reads the angle parameters on every access. Returns true only when H0Direction is
        /// BackSight.
        /// </summary>
        private bool H0Direction
        {
            get
            {
                AnglePrmIO anglePrm = new AnglePrmIO();
                anglePrm.Read();
                if (anglePrm.H0Direction == AngleH0Direction.BackSight)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// キャンセルボタンイベント
        /// </summary>
        /// <param name="sender">イベントが接続されたコントロール</param>
        /// <param name="e">イベント データを格納しているEventArgs</param>
        private void Event_ButtonCancel_Click(Object sender, EventArgs e)
        {
            try
            {
                // Close rather than CloseOK, so CurrentStation is left untouched.
                this.Close();
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            } 
        }
        /// <summary>
        /// 地図ボタンイベント
        /// </summary>
        /// <param name="sender">イベントが接続されたコントロール</param>
        /// <param name="e">イベント データを格納しているEventArgs</param>
        private void Event_ButtonMap_Click(Object sender, EventArgs e)
        {
            try
            {
                // Opens the map for this station's ID. The using block disposes the dialog once
                // the modal call returns.
                using (BasicMeasureMapForm frm = new BasicMeasureMapForm(m_Data.DataCenter, m_Station.StationID))
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception err)
            {
                ExceptionMessage.Show(err);
            }
        }

        /// <summary>
        /// 入力ボタンイベント
        /// </summary>
        /// <param name="sender">イベントが接続されたコントロール</param>
        /// <param name="e">イベント データを格納しているEventArgs</param>
        /// <remarks>OKボタンイベントのプロキシメソッドです。</remarks>
        private void form_Face2ButtonOK_Click(Object sender, EventArgs e)
        {
            // Forwards to OK without checking the OK button's state.
            Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// 入力-表2-F1ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベントが接続されたコントロール</param>
        /// <param name="e">イベント データを格納しているEventArgs</param>
        /// <remarks>F1ボタンイベントのプロキシメソッドです。</remarks>
        private void form_Face2ButtonF1_Click(Object sender, EventArgs e)
        {
            // F1 on the second face acts as Cancel.
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// OKボタンイベント
        /// </summary>
        /// <param name="sender">イベントが接続されたコントロール</param>
        /// <param name="e">イベント データを格納しているEventArgs</param>
        /// <remarks>OKボタンイベントのプロキシメソッドです。</remarks>
        private void form_ButtonOK_Click(Object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }
        /// <summary>
        /// 中止ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベントが接続されたコントロール</param>
        /// <param name="e">イベント データを格納しているEventArgs</param>
        /// <remarks>[中止]ボタンクリックイベントのプロキシメソッドです。</remarks>
        private void form_ButtonCancel_Click(Object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }
        /// <summary>
        /// 地図ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">イベントが接続されたコントロール</param>
        /// <param name="e">イベント データを格納しているEventArgs</param>
        /// <remarks>[地図]ボタンクリックイベントのプロキシメソッドです。</remarks>
        private void form_ButtonMap_Click(Object sender, EventArgs e)
        {
            Event_ButtonMap_Click(sender, e);
        }
        #endregion

        #region Window フォーム デザイナで生成されたコード 
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes tsControl, which was created inside that
            // container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicMeasureSaveRawInstCheckForm));
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.textBox_Mes = new System.Windows.Forms.TextBox();
            panel_Top.SuspendLayout();
            panel_Bottom.SuspendLayout();
            panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_NameInst
            // 
            resources.ApplyResources(this.comboBox_NameInst, "comboBox_NameInst");
            // 
            // comboBox_HI
            // 
            resources.ApplyResources(this.comboBox_HI, "comboBox_HI");
            // 
            // comboBox_NameBS
            // 
            resources.ApplyResources(this.comboBox_NameBS, "comboBox_NameBS");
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
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.textBox_Mes);
            this.panel_Bottom.Controls.SetChildIndex(this.textBox_Mes, 1);
            // 
            // tsControl
            // 
            this.tsControl.SynchronizationObject = this;
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            this.textBox_Mes.Name = "textBox_Mes";
            this.textBox_Mes.ReadOnly = true;
            this.textBox_Mes.TabStop = false;
            // 
            // BasicMeasureSaveRawInstCheckForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "msr_stn_lastview";
            this.Name = "BasicMeasureSaveRawInstCheckForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.Face2ButtonF1Click += new System.EventHandler(this.form_Face2ButtonF1_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.Face2ButtonOKClick += new System.EventHandler(this.form_Face2ButtonOK_Click);
            this.ButtonMapClick += new System.EventHandler(this.form_ButtonMap_Click);
            panel_Top.ResumeLayout(false);
            panel_Bottom.ResumeLayout(false);
            panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion 

        #region メンバ変数
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in the components container with this form as its SynchronizationObject.
        /// </summary>
        private ObveDex.Mobile.Communications.TSControl tsControl;

        /// <summary>
        /// Set only by the parameterized constructor. The parameterless one leaves all three null.
        /// </summary>
        SurveyBasicData m_Data = null;
        Station m_Station      = null;
        TSRawData m_TSRawData  = null;

        /// <summary>
        /// Added to panel_Bottom at child index 1. It is read-only, takes no tab stop, and shows
        /// the help or last-view message.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_Mes;
        #endregion
    }
}
