/*
 * Enters or edits a 2D road coordinate and returns it through CoordinateList. The constructors
 * choose the mode. The first starts a new entry. The second edits a given coordinate. The third
 * shows a given coordinate with read-only N/E/Z and puts the cumulative distance in Z. An optional
 * IsExistSameName callback changes several paths: Z is relabelled on activation, Cancel always
 * checks for edits, OK drops Z and rejects a name the callback reports as taken. Earlier N, E and
 * name entries are read from named stacks, and a successful OK writes the current ones back.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Common;    
    using UIParts;

    /// <summary>
    /// 座標入力フォームクラス。
    /// </summary>
    public sealed class InputRoadCoordinateForm : BaseInputCoordinateForm
    {
        /// <summary>
        /// Stack keys for remembered N, E and point-name entries, read in InitComboBoxStack.
        /// </summary>
        private const string m_RegInputCoordN = "InputRoadCoordN";
        private const string m_RegInputCoordE = "InputRoadCoordE";
        private const string m_RegInputRoadName = "InputRoadPointName";
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// False for a new entry, true for an edit; it chooses the Cancel check when no callback is
        /// set.
        /// </summary>
        private bool m_EditMode;

        /// <summary>
        /// リソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called with disposing true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 設計ツールのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputRoadCoordinateForm));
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
            // label_Class
            // 
            this.label_Class.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Class, "label_Class");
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
            // InputRoadCoordinateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "road_input_bearing3";
            this.Name = "InputRoadCoordinateForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer-only constructor; it skips Initialize, so no data or field defaults are set.
        /// </summary>
        private InputRoadCoordinateForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InputRoadCoordinateForm(DataCenter instance, IsExistSameNameDelegate callback)
        {
            // CoordInput is still unset here, so InitializeComboBox clears N/E and proposes the
            // next name from the stack.
            Initialize(instance);

            if (callback != null)
            {
                // A null callback leaves IsExistSameName unset, which selects the new/edit Cancel
                // logic and keeps Z on OK.
                IsExistSameName = callback;
            }

            // 編集フラグ true:編集 false: 新規
            m_EditMode = false;
            // Replaces the help topic set in InitializeComponent; the third constructor keeps the
            // designer value.
            base.HelpContents = "road_input_coordinate";
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InputRoadCoordinateForm(DataCenter instance, SurveyCoordinate coord, IsExistSameNameDelegate callback)
        {
            // 座標ロード
            CoordInput = coord;

            // 初期化処理呼び出し
            Initialize(instance);

            if (callback != null)
            {
                IsExistSameName = callback;
            }

            // 編集フラグ true:編集 false: 新規
            m_EditMode = true;
            // CoordInput was assigned before Initialize, so the fields were filled from the given
            // coordinate.
            Text = Properties.Resources.Title_Edit;

            base.HelpContents = "road_input_coordinate";
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Initialize(DataCenter instance)
        {
            // Shared setup for the first two constructors: Z is hidden and N/E/name are filled
            // before focus goes to the name.
            InitializeComponent();

            // インスタンス
            DataCenter = instance;

            label_CoordZ.Visible = false;
            comboBox_Z.Visible = false;

            // コンボボックス初期化処理呼び出し
            InitializeComboBox(Distance.DataEmpty);

            // 座標入力画面の緯度東経表示
            ActiveControlComboBoxCoord();

            // フォーカス設定
            ActiveControl = comboBox_Name;
        }

        /// <summary>
        /// コンボボックス初期化処理
        /// </summary>
        private void InitializeComboBox(Distance coordZ)
        {
            // 備考
            label_Note.Visible = false;
            // The note field is hidden in all modes; code is hidden separately in
            // OnInitalCodeVisible.
            comboBox_Note.Visible = false;

            // 読み込みした座標がある場合
            if (CoordInput != null)
            {
                // コンボボックスに2次元座標をセット
                comboBox_N.Data = CoordInput.Coordinate.N;
                comboBox_E.Data = CoordInput.Coordinate.E;
                // Z takes the passed distance: DataEmpty from Initialize, or the cumulative value
                // from the third constructor.
                comboBox_Z.Data = coordZ;

                if (CoordInput.PointName == null)
                {
                    // Turns a null name into an empty one, so the Length test below is safe and
                    // later checks see "" rather than null.
                    CoordInput.PointName = string.Empty;
                }

                // 座標名がセットされていれば
                if (CoordInput.PointName.Length > 0)
                {
                    // An existing name is kept; only an empty name gets an incremented suggestion
                    // from the stack.
                    comboBox_Name.Text = CoordInput.PointName;
                }
                else
                {
                    // スタックにデータがあれば
                    comboBox_Name.SelectFirstStackItem();

                    // 文字列から数字部文字列を抜き取りインクリメント
                    comboBox_Name.Text = PointNameUtility.IncrementPointName(comboBox_Name.Text);
                }
            }
            else
            {
                // コンボボックスから削除
                comboBox_N.Data = comboBox_E.Data = Distance.DataEmpty;

                // スタックにデータがあれば
                comboBox_Name.SelectFirstStackItem();

                // 文字列から数字部文字列を抜き取りインクリメント
                comboBox_Name.Text = PointNameUtility.IncrementPointName(comboBox_Name.Text);
            }
        }

        /// <summary>   
        /// コンストラクタ
        /// </summary>
        /// <param name="instance">DataCenterインスタンス</param>
        /// <param name="coord">座標クラスインスタンス</param>
        /// <param name="cumulative">累距</param>
        public InputRoadCoordinateForm(DataCenter instance, ref SurveyCoordinate coord, Distance cumulative, IsExistSameNameDelegate callback)
        {
            // 初期化処理
            InitializeComponent();

            // インスタンス
            DataCenter = instance;
            // The third constructor does not call Initialize, so Z stays visible and shows the
            // cumulative distance.
            CoordInput = coord;

            // 編集モードでは編集は不可
            comboBox_N.ReadOnly = true;
            // N, E and Z are locked, so only the name can change in this mode.
            comboBox_E.ReadOnly = true;
            comboBox_Z.ReadOnly = true;

            ActiveControl = comboBox_Name;

            // コンボボックス初期化
            InitializeComboBox(cumulative);

            if (callback != null)
            {
                IsExistSameName = callback;
            }

            // 編集フラグ true:編集 false: 新規
            if (CoordInput.PointName == string.Empty)
            {
                // An empty name (including a null one emptied by InitializeComboBox) counts as a
                // new entry and keeps the default title.
                m_EditMode = false;
            }
            else
            {
                m_EditMode = true;
                Text = Properties.Resources.Title_Edit;
            }
        }

        /// <summary>
        /// 座標名の重複をチェックします。
        /// </summary>
        public delegate bool IsExistSameNameDelegate(SurveyCoordinate coord);

        /// <summary>
        /// 座標名の重複をチェックします。
        /// </summary>
        private event IsExistSameNameDelegate IsExistSameName;

        /// <summary>
        /// アクティブ化イベント。
        /// </summary>
        protected override void OnActivated()
        {
            base.OnActivated();

            // With a callback set, the Z label is relabelled as the cumulative distance and moved
            // to the left edge at the same height.
            if (IsExistSameName != null)
            {
                label_CoordZ.Text = Properties.Resources.Title_Cumulative;
                Point p = label_CoordZ.Location;
                label_CoordZ.Location = new Point(0, p.Y);
            }
        }

        /// <summary>
        /// コンボボックス にスタックにあるアイテムを設定
        /// </summary>
        protected override void InitComboBoxStack()
        {
            // Restores remembered entries with empty defaults; code and note are cleared, and the
            // class selection goes to its first item.
            comboBox_N.ReadStack(m_RegInputCoordN, Distance.DataEmpty);
            comboBox_E.ReadStack(m_RegInputCoordE, Distance.DataEmpty);
            comboBox_Name.ReadStack(m_RegInputRoadName, string.Empty);
            comboBox_Code.Text = string.Empty;
            comboBox_Note.Text = string.Empty;
            comboBox_Class.SelectedIndex = 0;
        }

        /// <summary>
        /// 座標名コンボボックスを初期表示するとき実行されます。
        /// </summary>
        protected override void OnReadPointNameStack()
        {
        }

        /// <summary>
        /// 座標) 初回起動イベント
        /// </summary>
        protected override void OnInitalCodeVisible()
        {
            // コード欄は表示しない
            label_Code.Visible = false;
            // Hides the code label, field and list button together.
            comboBox_Code.Visible = false;
            button_CodeList.Visible = false;
        }

        /// <summary>
        /// キャンセルボタン 押下処理
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // With a callback, the edit check runs whatever m_EditMode is.
                if (IsExistSameName != null)
                {
                    if (CheckEditData() == true)
                    {
                        return;
                    }

                    // フォーム終了
                    Close();
                }
                else if (m_EditMode == false)
                {
                    // 既に登録されている2次元座標に既存座標以下の座標があるかどうかをチェック
                    if (CheckExsitCoordData() == true)
                    {
                        // Nコンボボックスにフォーカスをセット(文字列を全文選択する)
                        ComboBoxCoordFirstFocus();
                        // CheckExsitCoordData reported a blocking case, so focus returns to N and
                        // the form stays open.
                        return;
                    }

                    // フォーム終了
                    Close();
                }
                else
                {
                    if (CheckEditData() == true)
                    {
                        return;
                    }

                    // フォーム終了
                    Close();
                }
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標編集チェック
        /// </summary>
        private bool CheckEditData()
        {
            // 修正文字列があるなら
            if (IsEditData() == true)
            {
                if (MesBox.Show(Properties.Resources.QueMes_DeleteEditData, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 座標文字列修正チェック
        /// </summary>
        private bool IsEditData()
        {
            // Gives an unset CoordInput an empty coordinate so the comparisons below have
            // something to compare against.
            if (CoordInput == null)
            {
                CoordInput = new SurveyCoordinate();
            }

            // 座標名チェック
            if (comboBox_Name.Text != CoordInput.PointName)
            {
                comboBox_Name.Focus();
                return true;
            }

            // 座標比較
            Coordinate coord0 = new Coordinate((double)comboBox_N.Data, (double)comboBox_E.Data, (double)Distance.DataEmpty); ;

            // Z is compared as DataEmpty, so only N, E and the name count as edits.
            if (RoundCalc.Equals(coord0, CoordInput.Coordinate) == false)
            {
                ComboBoxCoordFirstFocus();
                return true;
            }

            // Returns false when name, N and E all match, so Cancel closes without a prompt.
            return false;
        }
       
        /// <summary>
        /// OKボタン 押下処理
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // 2次元座標 Coordinate 作成
                Coordinate coord;

                // Without a callback the Z field's value is kept; with one, Z is stored as
                // DataEmpty.
                if (IsExistSameName == null)
                {
                    coord = new Coordinate((double)comboBox_N.Data, (double)comboBox_E.Data, (double)comboBox_Z.Data);
                }
                else
                {
                    coord = new Coordinate((double)comboBox_N.Data, (double)comboBox_E.Data, (double)Distance.DataEmpty);
                }

                // 2次元データ作成
                SurveyCoordinate survey_coordinate = GetCoordinateInputData(coord);

                // 座標名 Nullチェック Nullでないなら 座標リストに座標名があるかの存在チェック
                if (CheckInputCoordData(coord) == false)
                {
                    // CheckInputCoordData rejected the input; the form stays open with nothing
                    // added.
                    return;
                }

                // 退避エリア用座標名チェック
                if (IsExistSameName != null && IsExistSameName(survey_coordinate) == true)
                {
                    // The callback reported the name as already taken, so focus goes to the name
                    // and nothing is saved.
                    comboBox_Name.Focus();
                    return;
                }

                // 最終エントリデータスタック
                CoordinateList.Add(survey_coordinate);

                // スタックにコンボボックスデータをセットする
                // 座標リストに座標名があったか
                WriteStack();

                // フォーム終了
                CloseOK();
            }
            catch (System.Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標入力データ取得
        /// </summary>
        private SurveyCoordinate GetCoordinateInputData(Coordinate coord)
        {
            SurveyCoordinate coordinate = new SurveyCoordinate();
            // A nonzero CoordID means the coordinate is stored: the stored object found by ID is
            // overwritten instead of building a new one.
            if (CoordInput != null && CoordInput.CoordID != 0)
            {
                coordinate = CoordinateControl.SearchCoordinateByID(DataCenter, CoordInput.CoordID);
            }

            // Every result is marked as manually input with Type 0, whatever the stored object
            // held before.
            coordinate.DataSource = SurveyCoordinate.DataSourceT.ManuallyInput;
            coordinate.Type = 0;
            coordinate.Coordinate = coord;
            coordinate.PointName = comboBox_Name.Text;
            return coordinate;
        }

        #region ボタン イベント関数

        /// <summary>
        /// Wired to the base form's ButtonCancelClick in InitializeComponent.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// Wired to the base form's ButtonOKClick in InitializeComponent.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }

        #endregion
    }
}
