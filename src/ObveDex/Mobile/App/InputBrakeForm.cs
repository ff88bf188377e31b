/*
 * Provides the input screen for adding or editing a brake point on the current horizontal
 * alignment. The constructor loads every brake point of that alignment from the database and fills
 * the fields, from the edited brake or blank for a new one. When the user leaves the
 * cumulative-distance or after-station field, the before-station and the brake length are
 * recalculated. The OK handler validates the entry, inserts or updates the record, reloads the
 * list into the DataCenter, saves the input history and closes. In Edit mode the passed brake
 * object is changed in place and restored from a backup if nothing was saved.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ブレーキ点入力画面
    /// </summary>
    internal sealed class InputBrakeForm : BaseFormNextPrevPicture
    {
        /// <summary>
        /// 入力モード
        /// </summary>
        public enum InputMode
        {
            /// <summary>
            /// 新規入力
            /// </summary>
            NewInput = 0,
            /// <summary>
            /// 変更
            /// </summary>
            Edit = 1
        }

        private DataCenter m_dc = null;
        private InputMode m_mode = InputMode.NewInput;
        /// <summary>
        /// Null for new input; in Edit mode the OK handler writes the new values straight into this
        /// object.
        /// </summary>
        private DbBrake m_oldBrake = null;
        /// <summary>
        /// All brake points of the current horizontal alignment. It is filtered to compute station
        /// numbers and is replaced from the database after each save.
        /// </summary>
        private List<DbBrake> m_brakeList = null;

        private List<DbPVIPnt> m_pviList = null;

        private IContainer components = null;
        private Label label1;
        private Label label_Length;
        private ComboBoxDistance comboBox_Brake;
        private ComboBoxString comboBox_PT1;
        private Label label_Cumulative;
        private Label label3;
        private ComboBoxString comboBox_PT2;
        private ComboBoxDistance comboBox_Cumulative;

        public List<DbPVIPnt> PVIList
        {
            get { return m_pviList; }
            set { m_pviList = value; }
        }

        #region コンストラクタ

        /// <summary>
        /// brake may be null only in NewInput mode, because Edit mode reads m_oldBrake's fields in
        /// the OK handler and focus handlers.
        /// </summary>
        public InputBrakeForm(DataCenter dc, DbBrake brake, InputMode mode)
        {

            InitializeComponent();

            this.m_dc = dc;
            this.m_mode = mode;
            this.m_oldBrake = brake;

            if (m_brakeList == null)
                m_brakeList = new List<DbBrake>();
            else
                m_brakeList.Clear();

            // The list must be loaded before InitialComponentData, which filters it to compute the
            // displayed station numbers.
            m_brakeList = DbBrake.GetBrakeListFromDB(m_dc.DBConnection, m_dc.Horizontal.HorizontalID);

            //コンポーネントに前回のデータを表示
            InitialComponentData();
            panel_Bottom.Visible = false;
        }

        #endregion

        #region 編集履歴書き出し

        /// <summary>
        /// 編集履歴の書き出し
        /// </summary>
        private void WriteStack()
        {
            // Called only after a successful save, so abandoned or rejected entries are not added
            // to the input history.
            comboBox_Cumulative.WriteStack();
            comboBox_PT2.WriteStack_AsString();
        }

        #endregion

        #region コンストラクタからの呼び出し

        #region コンポーネント初期化処理

        /// <summary>
        /// ﾃﾞｰﾀ格納クラスから各ｺﾝﾎﾟｰﾈﾝﾄの情報を初期化
        /// </summary>
        private void InitialComponentData()
        {
            // 編集履歴読込
            comboBox_Cumulative.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.CumulativeDist), (Distance)0d);
            // History is loaded first; the data assignments below then set the displayed values.
            comboBox_PT2.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.StationNoName), string.Empty);

            if (m_oldBrake is not null)
            {
                comboBox_Cumulative.Data = m_oldBrake.CumulativeDist;

                // Only brakes strictly before this one are passed in, so the before-station
                // reflects earlier brakes but not the brake being edited.
                List<DbBrake> brakeList = new List<DbBrake>();
                foreach (DbBrake dbBrake in m_brakeList)
                {
                    if ((double)dbBrake.CumulativeDist < (double)m_oldBrake.CumulativeDist)
                        brakeList.Add(dbBrake);
                }

                NumberPoint number1 = new NumberPoint(m_dc.Horizontal, brakeList);
                number1.CalcStationNo(m_oldBrake.CumulativeDist);
                comboBox_PT1.Text = number1.ToString(RoadInfoPrmIO.GetPrefix(m_dc));

                NumberPoint number = new NumberPoint(m_dc.Horizontal, brakeList);
                // Resolves the stored after-station to a cumulative distance. The brake length is
                // that distance minus the brake's own, e.g. after-station at 125.0 and brake at
                // 120.0 shows 5.0.
                number.CalcCumulativeDist(m_oldBrake.AfterStationNO, m_oldBrake.AfterAddDist);
                comboBox_PT2.Text = number.ToString(m_dc.Prefix.PrefixNO);

                Distance cumulativeDist = number.CumulativeDist;
                comboBox_Brake.Data = cumulativeDist - m_oldBrake.CumulativeDist;
            }
            else
            {
                // For new input the fields start blank, except the after-station field, which is
                // prefilled with the route prefix so the user types only the number.
                comboBox_Cumulative.Data = Distance.DataEmpty;
                comboBox_PT1.Text = string.Empty;
                comboBox_PT2.Text = RoadInfoPrmIO.GetPrefix(m_dc);
                comboBox_Brake.Data = Distance.DataEmpty;
            }
        }

        #endregion

        /// <summary>
        /// 数値に変換可能か判定
        /// </summary>
        /// <param name="stTarget">判定対象文字列</param>
        /// <returns>可能かどうか</returns>
        public static bool IsNumeric(string stTarget)
        {
            // Parses with NumberStyles.Any and the current culture; null, empty or unparsable text
            // throws and yields false.
            try
            {
                double.Parse(stTarget, NumberStyles.Any);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region イベト処理

        #region 確定ボタン押下

        // 確定ボタン押下
        private void Event_ButtonOKClick(object sender, EventArgs e)
        {
            // backup and saved let the finally block undo the in-place edits to m_oldBrake
            // whenever the record was not stored.
            DbBrake backup = null;
            bool saved = false;
            try
            {
                // Same filter as the cumulative LostFocus handler. Brakes before the entered
                // distance are kept, and in Edit mode any brake at the old distance is skipped so
                // the edited brake does not count itself.
                List<DbBrake> dbBrakeList1 = new List<DbBrake>();
                foreach (DbBrake dbBrake in m_brakeList)
                {
                    if ((double)dbBrake.CumulativeDist < (double)comboBox_Cumulative.Data)
                    {
                        if (m_mode == InputMode.NewInput || m_mode == InputMode.Edit && m_oldBrake.CumulativeDist != dbBrake.CumulativeDist)
                            dbBrakeList1.Add(dbBrake);
                    }
                }

                DbBrake dbBrake1 = null;
                if (m_mode == InputMode.Edit)
                {
                    // The values are copied to a backup before m_oldBrake is overwritten below.
                    dbBrake1 = m_oldBrake;
                    backup = new DbBrake();
                    CopyBrakeValues(m_oldBrake, backup);
                }
                else
                    dbBrake1 = new DbBrake();

                dbBrake1.CumulativeDist = comboBox_Cumulative.Data;

                NumberPoint number1 = new NumberPoint(m_dc.Horizontal, dbBrakeList1);
                number1.CalcStationNo(dbBrake1.CumulativeDist);

                dbBrake1.BeforStationNO = number1.StationNO;
                dbBrake1.BeforAddDist = number1.AddDist;

                // A null result means the after-station text could not be read; returning here
                // still runs the finally block, which restores the edited brake.
                NumberPoint number = XSectionControl.ToNumberPoint(comboBox_PT2.Text, RoadInfoPrmIO.GetPrefix(m_dc), m_dc.Horizontal.IntervalMain, m_dc.Horizontal, dbBrakeList1);
                if (number is not null)
                {
                    dbBrake1.AfterStationNO = number.StationNO;
                    dbBrake1.AfterAddDist = number.AddDist;
                }
                else
                {
                    MesBox.Show(Properties.Resources.MessageCheckInputData, MessageBoxIcon.Exclamation);
                    return;
                }

                // Checks run in this order, and each failure shows a message and leaves the form
                // open. For example, an alignment starting at 100.0 with length 500.0 accepts
                // 100.0 to 600.0 under RoundCalc's rounding; the end check is skipped when Length
                // has no value.
                if (m_dc.Horizontal.Length == 0.0)
                {
                    MesBox.Show(Properties.Resources.MessageCannotCreateBrakePoint, MessageBoxIcon.Exclamation);
                }
                else if (RoundCalc.Compare(dbBrake1.CumulativeDist, m_dc.Horizontal.CumulativeDist) < 0)
                {
                    MesBox.Show(Properties.Resources.MessageCheckInputDataBeforeBP, MessageBoxIcon.Exclamation);
                }
                else if (m_dc.Horizontal.Length.HasValue && RoundCalc.Compare(dbBrake1.CumulativeDist, m_dc.Horizontal.CumulativeDist + m_dc.Horizontal.Length) > 0)
                {
                    MesBox.Show(Properties.Resources.MessageCheckInputDataOverEP, MessageBoxIcon.Exclamation);
                }
                else
                {
                    foreach (DbBrake dbBrake2 in m_brakeList)
                    {
                        // A duplicate is another brake at the same rounded distance. The matching
                        // BrakeID lets an edited brake keep its own distance.
                        if (RoundCalc.Compare(dbBrake2.CumulativeDist, dbBrake1.CumulativeDist) == 0 && dbBrake2.BrakeID != dbBrake1.BrakeID)
                        {
                            MesBox.Show(Properties.Resources.MessageCheckInputDataSameCumulative, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    // The brake length comes only from the recalculation in the constructor or
                    // focus handlers, so a zero or empty value means the two stations were not
                    // resolved into a gap.
                    if (comboBox_Brake.Data == 0.0 || comboBox_Brake.Data == Distance.DataEmpty)
                    {
                        MesBox.Show(Properties.Resources.MessageCheckInputData, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        dbBrake1.HorizontalID = m_dc.Horizontal.HorizontalID;
                        // A BrakeID of 0 marks an unsaved record, which is inserted; otherwise the
                        // existing row is updated.
                        if (dbBrake1.BrakeID == 0)
                        {
                            dbBrake1.AddToDB(m_dc.DBConnection);
                            m_brakeList.Add(dbBrake1);
                        }
                        else
                        {
                            dbBrake1.UpdateToDB(m_dc.DBConnection);
                        }
                        // saved is set only after the database write succeeds, so an exception
                        // from AddToDB or UpdateToDB still triggers the restore.
                        saved = true;

                        // Reloading from the database gives the DataCenter a list that includes
                        // the new or changed row with its database state.
                        m_brakeList = DbBrake.GetBrakeListFromDB(m_dc.DBConnection, m_dc.Horizontal.HorizontalID);

                        m_dc.BrakeList = m_brakeList;

                        WriteStack();
                        CloseOK();
                    }
                }
            }
            catch
            {
                // Any exception in validation, calculation or the database write shows a
                // record-failure message, and the form stays open.
                MesBox.Show(Properties.Resources.MessageFailRecord, MessageBoxIcon.Hand);
            }
            finally
            {
                // Restores only in Edit mode when nothing was stored, so m_oldBrake never keeps
                // rejected values.
                if (backup is not null && !saved)
                    CopyBrakeValues(backup, m_oldBrake);
            }
        }

        /// <summary>
        /// Copies the position and station fields only; BrakeID is left unchanged in the target.
        /// </summary>
        private static void CopyBrakeValues(DbBrake from, DbBrake to)
        {
            to.CumulativeDist = from.CumulativeDist;
            to.BeforStationNO = from.BeforStationNO;
            to.BeforAddDist = from.BeforAddDist;
            to.AfterStationNO = from.AfterStationNO;
            to.AfterAddDist = from.AfterAddDist;
            to.HorizontalID = from.HorizontalID;
        }

        #endregion

        #region ｷｬﾝｾﾙボタン押下

        // ｷｬﾝｾﾙボタン押下
        private void Event_ButtonCancelClick(object sender, EventArgs e)
        {
            // Closes without touching m_oldBrake, since only the OK handler modifies it.
            Close();
        }

        #endregion

        #region ポイントの追加距離の設定
        // ポイントの追加距離の設定
        private void Event_comboBox_Cumulative_LostFocus(object sender, EventArgs e)
        {
            // The recalculation runs only when the text parses as a number, so partial or invalid
            // typing leaves the derived fields as they were.
            if (IsNumeric(comboBox_Cumulative.Text))
            {
                if (comboBox_Cumulative.Data.HasValue)
                {
                    List<DbBrake> brakeList = new List<DbBrake>();
                    foreach (DbBrake dbBrake in this.m_brakeList)
                    {
                        if ((double)dbBrake.CumulativeDist < (double)comboBox_Cumulative.Data)
                        {
                            if (m_mode == InputMode.NewInput || m_mode == InputMode.Edit && m_oldBrake.CumulativeDist != dbBrake.CumulativeDist)
                                brakeList.Add(dbBrake);
                        }
                    }

                    // The before-station uses the same filtered list as the OK handler, so the
                    // displayed value matches what will be stored.
                    NumberPoint number1 = new NumberPoint(m_dc.Horizontal, brakeList);
                    number1.CalcStationNo(comboBox_Cumulative.Data);
                    comboBox_PT1.Text = number1.ToString(m_dc.Prefix.PrefixNO);

                    // The brake length is refreshed only if an after-station has already been
                    // entered. It is the difference between the cumulative distances parsed from
                    // the after-station and before-station texts.
                    if (!string.IsNullOrEmpty(comboBox_PT2.Text))
                    {
                        NumberPoint number = XSectionControl.ToNumberPoint(comboBox_PT2.Text, m_dc.Prefix.PrefixNO, m_dc.Horizontal.IntervalMain, m_dc.Horizontal, m_brakeList);
                        if (number is not null)
                        {
                            RoadPointName roadPointName = new RoadPointName();
                            roadPointName.CreateRoadData_FromPointName(comboBox_PT2.Text);

                            RoadPointName roadPointName2 = new RoadPointName();
                            roadPointName2.CreateRoadData_FromPointName(comboBox_PT1.Text);

                            comboBox_Brake.Data = roadPointName.CumulativeDist - roadPointName2.CumulativeDist;
                        }
                        else
                        {
                            comboBox_Brake.Data = Distance.DataEmpty;
                        }
                    }
                }
                else
                {
                    // When the control holds no value, the before-station is cleared and the brake
                    // length keeps its last value.
                    comboBox_PT1.Text = string.Empty;
                }
            }
        }
        #endregion

        #region ポイントの計算
        // ポイントの計算
        private void Event_comboBox_PT2_LostFocus(object sender, EventArgs e)
        {
            // This uses the current before-station text, so the result is correct only after the
            // cumulative distance has been entered and PT1 filled. An unreadable after-station
            // empties the brake length, which the OK handler then rejects.
            if (!string.IsNullOrEmpty(comboBox_PT2.Text))
            {
                NumberPoint number = XSectionControl.ToNumberPoint(comboBox_PT2.Text, m_dc.Prefix.PrefixNO, m_dc.Horizontal.IntervalMain, m_dc.Horizontal, m_brakeList);
                if (number is not null)
                {
                    RoadPointName roadPointName = new RoadPointName();
                    roadPointName.CreateRoadData_FromPointName(comboBox_PT2.Text);

                    RoadPointName roadPointName2 = new RoadPointName();
                    roadPointName2.CreateRoadData_FromPointName(comboBox_PT1.Text);

                    comboBox_Brake.Data = roadPointName.CumulativeDist - roadPointName2.CumulativeDist;
                }
                else
                {
                    comboBox_Brake.Data = Distance.DataEmpty;
                }
            }
        }
        #endregion

        /// <summary>
        /// These wrappers are the handlers wired up in InitializeComponent; they forward to the
        /// Event_ methods that hold the logic.
        /// </summary>
        private void InputBrakeForm_ButtonOKClick(object sender, EventArgs e)
        {
            Event_ButtonOKClick(sender, e);
        }

        private void InputBrakeForm_ButtonCancelClick(object sender, EventArgs e)
        {
            Event_ButtonCancelClick(sender, e);
        }

        private void comboBox_Cumulative_LostFocus(object sender, EventArgs e)
        {
            Event_comboBox_Cumulative_LostFocus(sender, e);
        }

        private void comboBox_PT2_LostFocus(object sender, EventArgs e)
        {
            Event_comboBox_PT2_LostFocus(sender, e);
        }

        #endregion

        #region ｺﾝﾎﾟｰﾈﾝﾄ初期化

        /// <summary> 
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the combo boxes created with it, before
            // the base form is disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナ生成コード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            label_Length = new Label();
            comboBox_Brake = new ComboBoxDistance(components);
            comboBox_PT1 = new ComboBoxString(components);
            label1 = new Label();
            comboBox_Cumulative = new ComboBoxDistance(components);
            label_Cumulative = new Label();
            label3 = new Label();
            comboBox_PT2 = new ComboBoxString(components);
            panel_Top.SuspendLayout();
            panel_Bottom.SuspendLayout();
            panel_Button.SuspendLayout();
            SuspendLayout();

            pictureBox_Mes.Visible = false;
            textBox_Mes.Font = new System.Drawing.Font("Tahoma", 9F);
            textBox_Mes.Visible = false;
            panel_Top.Controls.Add(comboBox_PT1);
            panel_Top.Controls.Add(label3);
            panel_Top.Controls.Add(comboBox_PT2);
            panel_Top.Controls.Add(label_Cumulative);
            panel_Top.Controls.Add(comboBox_Cumulative);
            panel_Top.Controls.Add(label1);
            panel_Top.Controls.Add(label_Length);
            panel_Top.Controls.Add(comboBox_Brake);
            panel_Bottom.Visible = false;
            label_Length.Font = new System.Drawing.Font("Tahoma", 11F);
            label_Length.Location = new System.Drawing.Point(15, 118);
            label_Length.Name = "label_Length";
            label_Length.Size = new System.Drawing.Size(96, 20);
            label_Length.TabIndex = 5;
            label_Length.Text = "ﾌﾞﾚｰｷ:";
            comboBox_Brake.DropDownStyleEx = ComboBoxStyle.DropDown;
            comboBox_Brake.Enabled = false;
            comboBox_Brake.JobDepend = true;
            comboBox_Brake.Location = new System.Drawing.Point(140, 115);
            comboBox_Brake.Max = 9999.99D;
            comboBox_Brake.Min = -9999.99D;
            comboBox_Brake.Name = "comboBox_Brake";
            comboBox_Brake.Size = new System.Drawing.Size(160, 26);
            comboBox_Brake.TabIndex = 3;
            comboBox_Brake.TabStop = false;
            comboBox_Brake.Unit = false;
            comboBox_PT1.DropDownStyleEx = ComboBoxStyle.DropDown;
            comboBox_PT1.Enabled = false;
            comboBox_PT1.JobDepend = true;
            comboBox_PT1.Location = new System.Drawing.Point(140, 41);
            comboBox_PT1.Name = "comboBox_PT1";
            comboBox_PT1.Null = true;
            comboBox_PT1.Size = new System.Drawing.Size(160, 26);
            comboBox_PT1.TabIndex = 1;
            comboBox_PT1.TabStop = false;
            comboBox_PT1.Type = ComboBoxStringType.Road;
            comboBox_PT1.UseSIP_NTKeyPad = true;
            label1.Font = new System.Drawing.Font("Tahoma", 11F);
            label1.Location = new System.Drawing.Point(15, 44);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(106, 20);
            label1.TabIndex = 4;
            label1.Text = "ﾌﾞﾚｰｷ前測点:";
            comboBox_Cumulative.DropDownStyleEx = ComboBoxStyle.DropDown;
            comboBox_Cumulative.JobDepend = true;
            comboBox_Cumulative.Location = new System.Drawing.Point(140, 12);
            comboBox_Cumulative.Max = 999999.99D;
            comboBox_Cumulative.Name = "comboBox_Cumulative";
            comboBox_Cumulative.Null = true;
            comboBox_Cumulative.Size = new System.Drawing.Size(160, 26);
            comboBox_Cumulative.TabIndex = 0;
            comboBox_Cumulative.Unit = false;
            comboBox_Cumulative.LostFocus += comboBox_Cumulative_LostFocus;
            label_Cumulative.Font = new System.Drawing.Font("Tahoma", 11F);
            label_Cumulative.Location = new System.Drawing.Point(15, 15);
            label_Cumulative.Name = "label_Cumulative";
            label_Cumulative.Size = new System.Drawing.Size(100, 20);
            label_Cumulative.TabIndex = 3;
            label_Cumulative.Text = "追加距離:";
            label3.Font = new System.Drawing.Font("Tahoma", 11F);
            label3.Location = new System.Drawing.Point(15, 78);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(106, 20);
            label3.TabIndex = 2;
            label3.Text = "ﾌﾞﾚｰｷ後測点:";
            comboBox_PT2.DropDownStyleEx = ComboBoxStyle.DropDown;
            comboBox_PT2.JobDepend = true;
            comboBox_PT2.Location = new System.Drawing.Point(140, 76);
            comboBox_PT2.Name = "comboBox_PT2";
            comboBox_PT2.Null = true;
            comboBox_PT2.Size = new System.Drawing.Size(160, 26);
            comboBox_PT2.TabIndex = 2;
            comboBox_PT2.Type = ComboBoxStringType.Road;
            comboBox_PT2.UseSIP_NTKeyPad = true;
            comboBox_PT2.LostFocus += comboBox_PT2_LostFocus;
            AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(632, 453);
            HelpContents = "design_center_break";
            MapTsIcon = MapTsType.Nothing;
            Name = "InputBrakeForm";
            SIPEntType = SIPEntType.MoveNextControl;
            Text = "ブレーキ点";
            ButtonOKClick += InputBrakeForm_ButtonOKClick;
            ButtonCancelClick += InputBrakeForm_ButtonCancelClick;
            panel_Top.ResumeLayout(false);
            panel_Bottom.ResumeLayout(false);
            panel_Bottom.PerformLayout();
            panel_Button.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
