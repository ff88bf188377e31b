/*
 * Lets the user type in survey points by hand: a name, N/E/Z values, a code, a note and, when
 * adding is allowed, a point class. The OK handler builds a SurveyCoordinate from the combo boxes
 * and runs a chain of checks, each of which can stop the entry. It then saves to the database by
 * class when SaveFlag is set, appends the point to CoordinateList and the stack, and either resets
 * the inputs for another point or closes. Closing happens once m_Repeat points have been
 * collected. OnPageLoad clears CoordinateList and prepares the inputs, so each showing of the form
 * counts from zero.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 座標手入力画面
    /// </summary>
    public sealed class InputManualCoordinateForm : BaseInputCoordinateForm
    {
		#region Win
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Number of points to enter before the form closes; the default of 1 closes after the
        /// first point.
        /// </summary>
        private int m_Repeat = 1;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            // The designer container may be null, so it is disposed only when both disposing and a
            // container are present.
            if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputManualCoordinateForm));
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            this.label_Name.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Name, "label_Name");
            // 
            // label_CoordN
            // 
            this.label_CoordN.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_CoordN, "label_CoordN");
            // 
            // label_CoordE
            // 
            this.label_CoordE.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_CoordE, "label_CoordE");
            // 
            // label_CoordZ
            // 
            this.label_CoordZ.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_CoordZ, "label_CoordZ");
            // 
            // comboBox_Name
            // 
            resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
            // 
            // comboBox_N
            // 
            resources.ApplyResources(this.comboBox_N, "comboBox_N");
            // 
            // comboBox_E
            // 
            resources.ApplyResources(this.comboBox_E, "comboBox_E");
            //
            // comboBox_Z
            //
            resources.ApplyResources(this.comboBox_Z, "comboBox_Z");
            // 
            // label_Code
            // 
            this.label_Code.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Code, "label_Code");
            // 
            // label_Note
            // 
            this.label_Note.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Note, "label_Note");
            // 
            // comboBox_Note
            // 
            resources.ApplyResources(this.comboBox_Note, "comboBox_Note");
            // 
            // comboBox_Code
            // 
            resources.ApplyResources(this.comboBox_Code, "comboBox_Code");
            // 
            // button_CodeList
            // 
            resources.ApplyResources(this.button_CodeList, "button_CodeList");
            // 
            // label_Class
            // 
            this.label_Class.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Class, "label_Class");
            // 
            // comboBox_Class
            // 
            resources.ApplyResources(this.comboBox_Class, "comboBox_Class");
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
            // InputManualCoordinateForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.HelpContents = "coord_new";
            this.Name = "InputManualCoordinateForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Wired to ButtonCancelClick in InitializeComponent; it only forwards to the handler in
        /// the event region.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// Wired to ButtonOKClick in InitializeComponent; it forwards to Event_ButtonOK_Click,
        /// where all entry logic lives.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }
		#endregion

        /// <summary>
        /// (使用しない)
        /// </summary>
        private InputManualCoordinateForm()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }
        /// <summary>
        /// This overload leaves m_Repeat at 1, so the form finishes after the first accepted point.
        /// </summary>
        public InputManualCoordinateForm(DataCenter dc, bool mode)
            : base(mode)
        {
            InitializeComponent();

            // DataCenter must be assigned before the page loads, because InitializeComboBox and
            // AddToDB both read it.
            this.DataCenter = dc;
        }

        /// <summary>
        /// Prepares the next entry: the name becomes the last used name incremented, and the N/E/Z
        /// fields are cleared.
        /// </summary>
        private void InitializeComboBox()
        {
            // 入力コンボボックス初期化
            this.comboBox_Name.SelectFirstStackItem();  // スタック先頭アイテム選択
            // The text of the stack's first item is replaced by its incremented form, so the next
            // point gets a fresh name from the last one entered.
            this.comboBox_Name.Text = PointNameUtility.IncrementPointName(this.comboBox_Name.Text);
            // The chained assignment empties all three coordinate fields at once with
            // Distance.DataEmpty.
            comboBox_N.Data = comboBox_E.Data = comboBox_Z.Data = Distance.DataEmpty;

            // The point-class selector is only shown when the data center allows adding points;
            // index 0 is still selected so the saved type defaults to the first class.
            bool isadd = CoordSelectModule.IsAddData(this.DataCenter);
            label_Class.Visible = isadd;
            comboBox_Class.Visible = isadd;
            comboBox_Class.SelectedIndex = 0;
        }

        /// <summary>
        /// This overload calls the base parameterless constructor. With repeat 3 the form stays
        /// open until three points are in CoordinateList. With 0 or less it closes after the first
        /// point, since a count of 1 is never below it.
        /// </summary>
        public InputManualCoordinateForm(DataCenter dc, int repeat)
        {
            InitializeComponent();

            this.DataCenter = dc;
            m_Repeat = repeat;
        }

        #region イベント処理メソッド
        /// <summary>
        /// [取消]ボタンが押下された時
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // When CheckExsitCoordData returns true, cancel does not close the form; focus
                // returns to the first coordinate box instead.
                if (this.CheckExsitCoordData())
                {
                    this.ComboBoxCoordFirstFocus();
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception exception)
            {
                // Errors are shown to the user rather than propagated out of the click handler.
                ExceptionMessage.Show(exception);
            }
        }

        /// <summary>
        /// [続行]ボタンが押下された時
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                Coordinate coord = new Coordinate(comboBox_N.Data,
                                                  comboBox_E.Data,
                                                  comboBox_Z.Data);
                // The SurveyCoordinate is built before any check runs, because the two same-name
                // checks need it.
                SurveyCoordinate newCoordinate = GetCoordinateInputData(coord);
                // Each check returns early, leaving the form open with the typed values intact. In
                // that case nothing is saved and nothing is added to the list or the stack.
                if (! JobManager.CheckDiskFreeSpace())
                {   //==ディスク容量不足====================================>
                    return;
                }

                //	入力値チェック
                if (! CheckInputCoordData(coord))
                {   //==入力値チェックエラー================================>
                    return;
                }

                //	同名チェック（すべてDBにあるか）
                if (! CheckSameNameNotExist(newCoordinate))
                {   //==同名点あり==========================================>
                    return;
                }
                //	同名チェック（すべてのtypeを対象にする場合。DBにあるか チェックする必要がある）
                if (!CheckSameNameNotExistBM_CP(newCoordinate))
                {   //==同名点あり==========================================>
                    return;
                }

                //	入力値チェック：入力値と座標タイプをチェック
                if (!CheckInputCoordDataWithPointType(coord))
                {
                    return;
                }
                // Saving to the database depends on SaveFlag, but the point is always added to the
                // in-memory list and the stack, so callers receive it either way.
                if (SaveFlag == true)
                {
                    // AddToDB picks the table from the class combo box; the recorded message and
                    // the log entry follow only a save.
                    AddToDB(newCoordinate);
                    MesBoxTimerForm.ShowRecordedMessage();
                    this.CoordinateLog(newCoordinate);
                }

                // 座標リストバッファに追加
                CoordinateList.Add(newCoordinate);

                //スタックに書き込む
                this.WriteStack();

                // 繰り返し回数分ループ
                if (this.CoordinateList.Count < m_Repeat)
                {
                    // Count is compared after the add. With m_Repeat 3, counts 1 and 2 reset the
                    // inputs, and count 3 closes the form.
                    this.InitializeComboBox();
                    this.ComboBoxCoordFirstFocus();
                }
                else
                {
                    // CloseOK is used when ShowFlag is set, and a plain Close otherwise.
                    if (this.ShowFlag == true)
                    {
                        this.CloseOK();
                    }
                    else
                    {
                        this.Close();
                    }
                }


            }
            catch (DCException dce)
            {
                // Data-center errors show only their message with an error icon; any other
                // exception goes to ExceptionMessage.
                MesBox.Show(dce.Message, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }

        }


        #endregion


        /// <summary>
        /// ページローダ
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The base load runs first, and the list is cleared after it, before the inputs
                // are initialised.
                base.OnPageLoad();

                // The buffer is cleared on every load so the repeat count starts from zero.
                this.CoordinateList.Clear();

                //初期値設定
                this.InitializeComboBox();
            }
            catch (Exception exception)
            {
                ExceptionMessage.Show(exception);
            }
        }

        private SurveyCoordinate GetCoordinateInputData(Coordinate coord)
        {
	        // Type is always 0 here, and the source is marked as manual input; the chosen class
	        // only decides which AddToDB call stores the point.
	        return new SurveyCoordinate()
            {
                DataSource = SurveyCoordinate.DataSourceT.ManuallyInput,
                Type = 0,
                Coordinate = coord,
                PointName = this.comboBox_Name.Text,
                PointCode = comboBox_Code.Text,
                Note = comboBox_Note.Text
            };
        }

        private void AddToDB(SurveyCoordinate coordinate)
        {
            // Any class name not recognised as a bench mark or control point is stored as an
            // ordinary coordinate.
            PointType type = GetPointType(this.comboBox_Class.Text);

			// The default label shares the None branch, so any value not handled below is stored
			// as an ordinary coordinate.
			switch (type)
            {
            default:
            case PointType.None:
	            CoordinateControl.AddToDB_Coordinate(this.DataCenter, coordinate);
	            break;
            case PointType.BenchMark:
	            // For bench marks and control points the class text is passed through along with
	            // the coordinate.
	            CoordinateControl.AddToDB_BenchMark(this.DataCenter, coordinate, this.comboBox_Class.Text);
	            break;
            case PointType.Control:
	            CoordinateControl.AddToDB_ControlPoint(this.DataCenter, coordinate, this.comboBox_Class.Text);
	            break;
            }
        }
    }
}
