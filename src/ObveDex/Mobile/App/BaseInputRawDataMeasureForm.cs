/*
 * A measure page built on the raw-data input form. The caller hands in an observation through
 * TSRawData, which fills the list and the name and height boxes, and RecordToDB writes the edited
 * observation to the database. Before that write, AddToDB_BSRaw also stores the observation as the
 * station's backsight when the station has no basic measure points. Every activation reloads the
 * target-height history, passing zero.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.BgiManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    ///   幻検羨床
    /// </summary>
    public class BaseInputRawDataMeasureForm : BaseInputRawDataForm
    {
        // 幻検峺協
        private TSRawData m_TSRawData;

        #region 宿倖々器悶焚
        /// <summary>
        /// 幻検羨床 共和
        /// </summary>
        public BaseInputRawDataMeasureForm()
        {
            // Implicitly runs the base parameterless constructor, so both designer methods run and
            // DataCenter stays unset.
            InitializeComponent();
        }

        /// <summary>
        /// 幻検羨床 共和
        /// </summary>
        /// <param name="instance"></param>
        public BaseInputRawDataMeasureForm(DataCenter instance)
            : base(instance)
        {
            // The base constructor does the full setup first. This then applies the measure-page
            // layout and the Validated handlers on top of the base controls.
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// 幻検羨床議だ嬬兜兵旺弘
        /// </summary>
        public string PointName
        {
            get
            {
                // Reads the combo directly, so it reflects edits that are not yet recorded.
                return this.comboBox_Name.Text;
            }
        }

        /// <summary>
        ///  幻検峺協インスタンス
        /// </summary>
        public TSRawData TSRawData
        {
            set
            {
                // value must not be null: the list update ignores null, but the following lines
                // read its point name and target height.
                m_TSRawData = value;
                this.SetListView_TSRawData(value);
                // The boxes take the observation's own values, and RecordToDB later copies the
                // edited boxes back into the same object.
                this.comboBox_Name.Text = value.PointName;
                this.comboBox_HT.Data = value.TargetHeight;
            }
            get
            {
                return m_TSRawData;
            }
        }

        /// <summary>
        /// 幻検議岷俊KBSBackBsWork協兜啌頭昧杰双來合層頭、幻検異擦KBSBackBsRAW柴亟舞譜音將譜頭。
        /// </summary>
        protected bool RecordToDB()
        {
            // TSRawData must be set before calling. A blank name stops here, and nothing is
            // written.
            if (!this.CheckPointName())
            {
                return false;
            }

            // The edited name, height and code overwrite the stored observation in place, so the
            // object the caller passed in changes too.
            m_TSRawData.PointName = this.comboBox_Name.Text;
            m_TSRawData.TargetHeight = this.comboBox_HT.Data;
            m_TSRawData.PointCode = this.comboBox_Code.Text;

            //BS幻検峺協議庁方0議呵械譜音將譜頭
            this.AddToDB_BSRaw();

            //亟舞議庁方0議呵械譜音將譜頭
            BasicMeasureControl.AddToDB_NewRawData(base.DataCenter, m_TSRawData, comboBox_Note.Text);

            // The confirmation appears only after both database writes, and the histories are
            // saved after it.
            MesBoxTimerFormEx.ShowRecordedMessage();

            this.WriteStack();

            return true;
        }

        /// <summary>
        /// BS幻検峺協議庁方0議呵械譜音將譜頭
        /// </summary>
        private void AddToDB_BSRaw()
        {
            // A backsight record is added only when this search finds no basic measure points for
            // the current station, whether it returns null or an empty list.
            List<DbBasicMeasurePnt> beList = DbBasicMeasurePnt.SearchDbByStationID(this.DataCenter.DBConnection, this.DataCenter.CurrentStation.StationID);

            if (null == beList || beList.Count == 0)
            {
                Station station = this.DataCenter.CurrentStation;
                // The station's backsight name becomes the current point name before the station
                // is written together with the observation.
                station.SetBackSightName(comboBox_Name.Text);
                StationControl.AddToDB_BSRaw(this.DataCenter, m_TSRawData, station);
            }
        }

        /// <summary>
        ///  幻検峺協議庁方0議呵械譜音將譜頭
        ///     指強議屈曖兜琴謹峽圭聞仟順幻検峺協議庁方0議呵械譜音將譜頭
        /// </summary>
        protected void RecordToDB_UnVisible(string note)
        {
            //BS幻検峺協議庁方0議呵械譜音將譜頭
            this.AddToDB_BSRaw();

            //亟舞議庁方0議呵械譜音將譜頭
            BasicMeasureControl.AddToDB_NewRawData(base.DataCenter, m_TSRawData, note);

            // Unlike RecordToDB, this path skips the name check, does not copy the boxes into the
            // observation, takes the note as an argument, saves no history and uses
            // MesBoxTimerForm instead of MesBoxTimerFormEx.
            MesBoxTimerForm.ShowRecordedMessage();
        }

        /// <summary>
        ///  幻検嫌欺
        ///   StationInform0の器悶焚佚連兜啌
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                // Base activation sets the height box's visibility first, then the height history
                // is reloaded on every activation, passing zero.
                base.OnActivated();

                // StationInform0の器悶焚佚連兜啌
                comboBox_HT.ReadStack_Height((Distance)0.0);
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        ///  セルをタッチした凄に俊晒とポイント兜兵議送縞軟叔曝晒し
        /// </summary>
        private void DrawFace2()
        {
        }

        /// <summary>
        ///  兜兵旺弘申コ～ードコンボボックスの捲肢凄に敬瑚
        /// </summary>
        private void comboBox_Name_Validated(object sender, EventArgs e)
        {
            try
            {
                // Acts only while the form is visible, and exceptions are shown rather than
                // thrown. The name, height and code handlers follow the same pattern.
                if (this.Visible)
                {
                    this.DrawFace2();
                }
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        ///  ハイトの捲肢凄に敬瑚
        /// </summary>
        private void comboBox_HT_Validated(object sender, EventArgs e)
        {
            try
            {
                if (this.Visible)
                {
                    this.DrawFace2();
                }
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// コ距旺弘むコンボボックスの捲肢凄に敬瑚
        /// </summary>
        private void comboBox_Code_Validated(object sender, EventArgs e)
        {
            try
            {
                if (this.Visible)
                {
                    this.DrawFace2();
                }
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        #region Componentデザイナによって坿紗されたコ～ド
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: 塘妬持窮Windows Form デザイナで励集坿追さています。
        // 園現塘妬持厚だ選仇噐Windows Form デザイナで塘妬持するか、
        // IDE丼寂 この選仇凋謹すると、励貫糎さ喘ことがあります。
        // 吉貧坪貧念長宥鮫編盾坿嶄侭隈と方頭でご塘妬がください。
        // 謝女厚だにこのルーチンの塘妬持痕を削人しないでください。
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BaseInputRawDataMeasureForm));
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            // 
            // label_HT
            // 
            this.label_HT.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_HT, "label_HT");
            // 
            // comboBox_HT
            // 
            resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
            this.comboBox_HT.Validated += new System.EventHandler(this.comboBox_HT_Validated);
            // 
            // comboBox_Name
            // 
            resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
            this.comboBox_Name.Validated += new System.EventHandler(this.comboBox_Name_Validated);
            // 
            // comboBox_Code
            // 
            resources.ApplyResources(this.comboBox_Code, "comboBox_Code");
            this.comboBox_Code.Validated += new System.EventHandler(this.comboBox_Code_Validated);
            // 
            // comboBox_Note
            // 
            resources.ApplyResources(this.comboBox_Note, "comboBox_Note");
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

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "surv_collect_msr";
            this.Name = "BaseInputRawDataMeasureForm";
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
