using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 出来形管理 座標入力(DB)画面
    /// </summary>
    internal sealed class DivisionFromDBForm : ObveDex.Mobile.UIParts.BaseFormNextPrevPicture
    {
        private void SetButtonInstance()
        {
            this.button_StationSetup = this.button_Fourth;
        }

        #region イベント

        /// <summary>
        /// 「ｽﾃｰｼｮﾝ設定」ボタンをクリック
        /// </summary>
        private void button_StationSetup_Click(object sender, System.EventArgs e)
        {
            Event_ButtonStationSetup_Click(sender, e);
        }

        /// <summary>
        /// 「前へ」ボタンをクリック
        /// </summary>
        private void button_Prev_Click(object sender, System.EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }

        /// <summary>
        /// 「次へ」ボタンをクリック
        /// </summary>
        private void button_Next_Click(object sender, System.EventArgs e)
        {
            Event_ButtonNext_Click(sender, e);
        }

        /// <summary>
        /// 分割数コンボボックス変更時
        /// </summary>
        private void comboBox_DivNum_SelectedValueChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxDivNum_SelectedValueChanged(sender, e);
        }

        /// <summary>
        /// 分割数コンボボックスフォーカス外れ時
        /// </summary>
        private void comboBox_DivNum_Validated(object sender, System.EventArgs e)
        {
            Event_ComobBoxDivNum_Validated(sender, e);
        }

        /// <summary>
        /// P１座標リストボタンクリック時
        /// </summary>
        private void button_ListP1_Click(object sender, System.EventArgs e)
        {
            Event_ButtonListP1_Click(sender, e);
        }

        /// <summary>
        /// P２座標リストボタンクリック時
        /// </summary>
        private void button_ListP2_Click(object sender, System.EventArgs e)
        {
            Event_ButtonListP2_Click(sender, e);
        }

        /// <summary>
        /// P１マップボタンクリック時
        /// </summary>
        private void button_MapP1_Click(object sender, System.EventArgs e)
        {
            Event_ButtonMapP1_Click(sender, e);
        }

        /// <summary>
        /// P2マップボタンクリック時
        /// </summary>
        private void button_MapP2_Click(object sender, System.EventArgs e)
        {
            Event_ButtonMapP2_Click(sender, e);
        }

        /// <summary>
        /// P1座標コンボボックス変更時
        /// </summary>
        private void comboBox_P1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxP1_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// P2座標コンボボックス変更時
        /// </summary>
        private void comboBox_P2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Event_ComboBoxP2_SelectedIndexChanged(sender, e);
        }

        #endregion

        #region 後始末

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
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

        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DivisionFromDBForm));
            this.label_P1 = new System.Windows.Forms.Label();
            this.comboBox_P1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.button_ListP1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_MapP1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.label_P2 = new System.Windows.Forms.Label();
            this.comboBox_P2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.button_ListP2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_MapP2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.label_DivNum = new System.Windows.Forms.Label();
            this.cmbBox_DivNum = new ObveDex.Mobile.UIParts.ComboBoxInt(this.components);
            this.button_UpDiv = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_DownDiv = new ObveDex.Mobile.UIParts.BaseButton();
            this.checkBox_OutsidePoint = new System.Windows.Forms.CheckBox();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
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
            this.button_Fourth.Click += new System.EventHandler(this.button_StationSetup_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.checkBox_OutsidePoint);
            this.panel_Top.Controls.Add(this.button_DownDiv);
            this.panel_Top.Controls.Add(this.button_UpDiv);
            this.panel_Top.Controls.Add(this.cmbBox_DivNum);
            this.panel_Top.Controls.Add(this.label_DivNum);
            this.panel_Top.Controls.Add(this.button_MapP2);
            this.panel_Top.Controls.Add(this.button_ListP2);
            this.panel_Top.Controls.Add(this.comboBox_P2);
            this.panel_Top.Controls.Add(this.label_P2);
            this.panel_Top.Controls.Add(this.button_MapP1);
            this.panel_Top.Controls.Add(this.button_ListP1);
            this.panel_Top.Controls.Add(this.comboBox_P1);
            this.panel_Top.Controls.Add(this.label_P1);
            // 
            // label_P1
            // 
            resources.ApplyResources(this.label_P1, "label_P1");
            this.label_P1.Name = "label_P1";
            // 
            // comboBox_P1
            // 
            this.comboBox_P1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P1.JobDepend = true;
            resources.ApplyResources(this.comboBox_P1, "comboBox_P1");
            this.comboBox_P1.Name = "comboBox_P1";
            this.comboBox_P1.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_P1.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_P1.SelectedIndexChanged += new System.EventHandler(this.comboBox_P1_SelectedIndexChanged);
            // 
            // button_ListP1
            // 
            this.button_ListP1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ListP1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ListP1, "button_ListP1");
            this.button_ListP1.Name = "button_ListP1";
            this.button_ListP1.Click += new System.EventHandler(this.button_ListP1_Click);
            // 
            // button_MapP1
            // 
            this.button_MapP1.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_MapP1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_MapP1, "button_MapP1");
            this.button_MapP1.Name = "button_MapP1";
            this.button_MapP1.Click += new System.EventHandler(this.button_MapP1_Click);
            // 
            // label_P2
            // 
            resources.ApplyResources(this.label_P2, "label_P2");
            this.label_P2.Name = "label_P2";
            // 
            // comboBox_P2
            // 
            this.comboBox_P2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P2.JobDepend = true;
            resources.ApplyResources(this.comboBox_P2, "comboBox_P2");
            this.comboBox_P2.Name = "comboBox_P2";
            this.comboBox_P2.TwoByte = ObveDex.Mobile.UIParts.StringType.TwoByte;
            this.comboBox_P2.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_P2.SelectedIndexChanged += new System.EventHandler(this.comboBox_P2_SelectedIndexChanged);
            // 
            // button_ListP2
            // 
            this.button_ListP2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_ListP2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ListP2, "button_ListP2");
            this.button_ListP2.Name = "button_ListP2";
            this.button_ListP2.Click += new System.EventHandler(this.button_ListP2_Click);
            // 
            // button_MapP2
            // 
            this.button_MapP2.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_MapP2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_MapP2, "button_MapP2");
            this.button_MapP2.Name = "button_MapP2";
            this.button_MapP2.Click += new System.EventHandler(this.button_MapP2_Click);
            // 
            // label_DivNum
            // 
            resources.ApplyResources(this.label_DivNum, "label_DivNum");
            this.label_DivNum.Name = "label_DivNum";
            // 
            // cmbBox_DivNum
            // 
            this.cmbBox_DivNum.Data = 2;
            this.cmbBox_DivNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbBox_DivNum.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmbBox_DivNum.JobDepend = true;
            resources.ApplyResources(this.cmbBox_DivNum, "cmbBox_DivNum");
            this.cmbBox_DivNum.Max = 100;
            this.cmbBox_DivNum.Min = 1;
            this.cmbBox_DivNum.Name = "cmbBox_DivNum";
            this.cmbBox_DivNum.SelectedValueChanged += new System.EventHandler(this.comboBox_DivNum_SelectedValueChanged);
            this.cmbBox_DivNum.Validated += new System.EventHandler(this.comboBox_DivNum_Validated);
            // 
            // button_UpDiv
            // 
            this.button_UpDiv.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_UpDiv.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_UpDiv, "button_UpDiv");
            this.button_UpDiv.Name = "button_UpDiv";
            this.button_UpDiv.Click += new System.EventHandler(this.Event_ButtonUpDiv_Click);
            // 
            // button_DownDiv
            // 
            this.button_DownDiv.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_DownDiv.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_DownDiv, "button_DownDiv");
            this.button_DownDiv.Name = "button_DownDiv";
            this.button_DownDiv.Click += new System.EventHandler(this.Event_ButtonDownDiv_Click);
            // 
            // checkBox_OutsidePoint
            // 
            resources.ApplyResources(this.checkBox_OutsidePoint, "checkBox_OutsidePoint");
            this.checkBox_OutsidePoint.Name = "checkBox_OutsidePoint";
            // 
            // DivisionFromDBForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "so_div_selpt";
            this.MenuItemEndVisible = true;
            this.Name = "DivisionFromDBForm";
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ObveDex.Mobile.UIParts.BaseButton button_StationSetup;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_P1;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P1;
        private ObveDex.Mobile.UIParts.BaseButton button_ListP1;
        private ObveDex.Mobile.UIParts.BaseButton button_MapP1;
        private System.Windows.Forms.Label label_P2;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P2;
        private ObveDex.Mobile.UIParts.BaseButton button_ListP2;
        private ObveDex.Mobile.UIParts.BaseButton button_MapP2;
        private System.Windows.Forms.Label label_DivNum;
        private ObveDex.Mobile.UIParts.ComboBoxInt cmbBox_DivNum;
        private ObveDex.Mobile.UIParts.BaseButton button_UpDiv;
        private ObveDex.Mobile.UIParts.BaseButton button_DownDiv;
        private System.Windows.Forms.CheckBox checkBox_OutsidePoint;

        #region 変数

        private const int MinDivisionCnt = 1;
        private const int MaxDivisionCnt = 100;

        // 座標選択モジュール P1点と P2点
        private CoordSelectModule m_CoordSelectP1;
        private CoordSelectModule m_CoordSelectP2;

        // 座標P1点
        private SurveyCoordinate m_coordinateP1 = new SurveyCoordinate();
        // 座標P2点
        private SurveyCoordinate m_coordinateP2 = new SurveyCoordinate();
        // データクラス
        private DivisionData m_Data;

        // レジストリ
        private const string keyName = @"App\StakeoutDivision";
        private const string valName = @"OutsidePoint";

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DivisionFromDBForm()
        {
            // Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();

            // StakeoutDivisionData作成
            m_Data = new DivisionData();

            // ビットマップとメッセージの設定
            SetBitmapAndMsg();

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DivisionFromDBForm(DivisionData data)
        {
            try
            {
                // 出来形管理データ
                m_Data = data;
                // Windows フォーム デザイナ サポートに必要です。
                InitializeComponent();

                SetButtonInstance();

                // 座標選択モジュール
                InitializeSelectCoord();

                // レジストリ読込
                ReadReg();

                // ボタンのアイコンを読み込む
                SetIconButton();

                // ｺﾝﾎﾞﾎﾞｯｸｽの初期化
                InitializeComboBoxItems();

                // ビットマップとメッセージの設定
                SetBitmapAndMsg();

                // 分割数コンボボックスにセットスタック読込
                cmbBox_DivNum.ReadStack(StakeoutDivision.StackDivNum, 2);
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// 分割数更新・減少ボタンのアイコンを読み込む
        /// </summary>
        private void SetIconButton()
        {
            this.button_UpDiv.Icon = AppResources.LoadIcon(IconType.Up);
            this.button_DownDiv.Icon = AppResources.LoadIcon(IconType.Down);

            // 点の履歴ボタンアイコン
            this.button_ListP1.Icon = AppResources.LoadIcon(IconType.SelectList);
            this.button_MapP1.Icon = AppResources.LoadIcon(IconType.SelectMap);
            this.button_ListP2.Icon = AppResources.LoadIcon(IconType.SelectList);
            this.button_MapP2.Icon = AppResources.LoadIcon(IconType.SelectMap);

        }
        #endregion

        #region 座標選択モジュールイベント登録

        /// <summary>
        /// 座標選択モジュールをインスタンス化
        /// </summary>
        private void InitializeSelectCoord()
        {
            // Ｐ１
            m_CoordSelectP1 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP1.ButtonOKClick += new System.EventHandler(coordSelectP1_ButtonOK_Click);
            m_CoordSelectP1.ComboBox = this.comboBox_P1;
            m_CoordSelectP1.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP1_SelectedIndexChangedSecond);

            // Ｐ２
            m_CoordSelectP2 = new CoordSelectModule(m_Data.DataCenter);
            m_CoordSelectP2.ButtonOKClick += new System.EventHandler(coordSelectP2_ButtonOK_Click);
            m_CoordSelectP2.ComboBox = this.comboBox_P2;
            m_CoordSelectP2.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelectP2_SelectedIndexChangedSecond);

        }
        #endregion

        #region 初期設定

        /// <summary>
        /// ｺﾝﾎﾞﾎﾞｯｸｽの初期化
        /// </summary>
        private void InitializeComboBoxItems()
        {
            //==選択項目
            List<string> printList = new List<string>();

            // 新規入力
            printList.Clear();
            printList.Add(AppResources.ComboBox_NewPoint);          // "(新規入力)"
            printList.Add(AppResources.ComboBox_Measure);           // "(測定)"

            //----設定
            comboBox_P1.SetAddString(printList);
            comboBox_P2.SetAddString(printList);

            // ----スタック設定
            comboBox_P1.ReadStack(StakeoutDivision.StackCoordP0, string.Empty);
            comboBox_P2.ReadStack(StakeoutDivision.StackCoordP1, string.Empty);

            // Index に-1を設定
            comboBox_P1.SelectedIndex = -1;
            comboBox_P2.SelectedIndex = -1;
        }
        #endregion

        #region 表示メッセージ
        /// <summary>
        /// ビットマップとメッセージの設定
        /// </summary>
        private void SetBitmapAndMsg()
        {
            // メッセージ
            this.textBox_Mes.Text = Properties.Resources.MsgInput2PointFromDB;
            // ビットマップ設定
            this.pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.StakeOut_Division);
            // 再描画
            pictureBox_Mes.Invalidate();

        }
        #endregion

        #region ボタンイベント

        /// <summary>
        /// 【次へ】ボタン
        /// </summary>
        private void Event_ButtonNext_Click(object sender, EventArgs e)
        {
            try
            {
                // 座標取得
                GetCoordinate();

                // 座標入力確認
                if (!CheckInputCoord())
                {
                    return;
                }

                // P１、P2が同じ座標チェック
                if (!CheckSameCoord())
                {
                    return;
                }

                // 器械点未設定時
                if (!m_Data.CheckStationSetup())
                {
                    return;
                }

                // 座標計算
                if (!CalcStakeOutDivision())
                {
                    return;
                }

                // レジストリ書込
                WriteReg();

                // 次ページへ
                MoveToThePage(1);
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 座標取得
        /// </summary>
        private void GetCoordinate()
        {
            // 基準点１、基準点２座標取得
            m_Data.CoordP1 = m_coordinateP1;
            m_Data.CoordP2 = m_coordinateP2;

            // 分割数
            cmbBox_DivNum.WriteStack();
            comboBox_P1.WriteStack();
            comboBox_P2.WriteStack();
            m_Data.DivNum = cmbBox_DivNum.Data;

            // 出来形データ数
            m_Data.StakeoutNum = m_Data.DivNum * 3;   // 分割数の3倍で計算

            // 外部点利用あり/なし
            m_Data.OutsidePoint = checkBox_OutsidePoint.Checked;
        }

        /// <summary>
        /// 座標入力確認
        /// </summary>
        private bool CheckInputCoord()
        {
            // 座標未入力なら
            if (!StakeoutTools.CheckSelectCoord(m_Data.CoordP1, m_Data.Station))
            {
                // P1にフォーカス
                comboBox_P1.Focus();
                return false;
            }
            if (!StakeoutTools.CheckSelectCoord(m_Data.CoordP2, m_Data.Station))
            {
                // P2にフォーカス
                comboBox_P2.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// P１Ｐ２が同じ座標チェック
        /// </summary>
        /// <returns></returns>
        private bool CheckSameCoord()
        {
            // 水平距離を出す
            if (UIParts.RoundCalc.Equals2D(m_Data.CoordP1.Coordinate, m_Data.CoordP2.Coordinate))
            {
                // 距離が０なので
                UIParts.MesBox.Show(Properties.Resources.MsgErrorSameCoord, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 出来形座標計算処理
        /// </summary>
        private bool CalcStakeOutDivision()
        {
            switch (m_Data.CalcStakeOutDivision())
            {
                case Common.Calculation.BasicCalc2D.Status.General:
                    break;

                case Common.Calculation.BasicCalc2D.Status.ErrorSameCoord:
                    UIParts.MesBox.Show(Properties.Resources.MsgErrorSameCoord, MessageBoxIcon.Warning);    // 同一の座標です。
                    return false;

                case Common.Calculation.BasicCalc2D.Status.ErrorInvalidCoord:
                    UIParts.MesBox.Show(Properties.Resources.MsgErrorInvalidCoord, MessageBoxIcon.Warning); // 正しい座標ではありません。
                    return false;

                default:
                    UIParts.MesBox.Show(Properties.Resources.MsgErrorInvalidCoord, MessageBoxIcon.Warning); // 正しい座標ではありません。
                    return false;
            }

            return true;
        }
        /// <summary>
        /// 【前へ】ボタン
        /// </summary>
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 【ｽﾃｰｼｮﾝ設定】ボタンイベント
        /// </summary>
        private void Event_ButtonStationSetup_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_Data.StationSetupModule())
                {
                    // ﾗﾝﾄﾞﾏｰｸ座標クリア
                    ClearObservedCoord();

                    m_Data.ReStationSetup = true;
                }
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// ﾗﾝﾄﾞﾏｰｸ座標、測定座標クリア
        /// </summary>
        private void ClearObservedCoord()
        {
            if (comboBox_P1.SelectedIndex == 1)
            {
                m_coordinateP1.Empty();
                comboBox_P1.SelectedIndex = -1;
            }
            if (comboBox_P2.SelectedIndex == 1)
            {
                m_coordinateP2.Empty();
                comboBox_P2.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// 【分割数減少】ボタン
        /// </summary>
        private void Event_ButtonDownDiv_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbBox_DivNum.Data <= MinDivisionCnt)
                    return;
                cmbBox_DivNum.Data -= MinDivisionCnt;
                // ボタンの有効性更新
                UpdateUpDownButton();
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 上下ボタンの有効性更新
        /// </summary>
        private void UpdateUpDownButton()
        {
            if (cmbBox_DivNum.Data <= MinDivisionCnt)
            {
                button_UpDiv.Focus();
                button_DownDiv.Enabled = false;
            }
            else
            {
                button_DownDiv.Enabled = true;
            }
            if (cmbBox_DivNum.Data >= MaxDivisionCnt)
            {
                button_DownDiv.Focus();
                button_UpDiv.Enabled = false;
            }
            else
            {
                button_UpDiv.Enabled = true;
            }
        }
        /// <summary>
        /// 【分割数更新】ボタン
        /// </summary>
        private void Event_ButtonUpDiv_Click(object sender, EventArgs e)
        {
            try
            {
                if (MaxDivisionCnt <= cmbBox_DivNum.Data)
                    return;
                cmbBox_DivNum.Data += MinDivisionCnt;

                // ボタンの有効性更新
                UpdateUpDownButton();
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 【分割数コンボボックスクリック】ボタン
        /// </summary>
        private void Event_ComboBoxDivNum_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // ボタンの有効性更新
                UpdateUpDownButton();
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 【分割数コンボボックスフォーカス外れ時】ボタン
        /// </summary>
        private void Event_ComobBoxDivNum_Validated(object sender, EventArgs e)
        {
            try
            {
                // ボタンの有効性更新
                UpdateUpDownButton();
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 【P１座標リストボタンクリック】ボタン
        /// </summary>
        private void Event_ButtonListP1_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP1.SelectListCoord(this, m_coordinateP1);
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 【P2座標リストボタンクリック】ボタン
        /// </summary>
        private void Event_ButtonListP2_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP2.SelectListCoord(this, m_coordinateP2);
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 【P１マップボタンクリック】ボタン
        /// </summary>
        private void Event_ButtonMapP1_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP1.SelectMapCoord(this, m_coordinateP1);
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 【P２マップボタンクリック】ボタン
        /// </summary>
        private void Event_ButtonMapP2_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP2.SelectMapCoord(this, m_coordinateP2);
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 【P１座標コンボボックス変更】
        /// </summary>
        private void Event_ComboBoxP1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                m_coordinateP1 = m_CoordSelectP1.SelectedIndexChanged();
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 【P２座標コンボボックス変更】
        /// </summary>
        private void Event_ComboBoxP2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                m_coordinateP2 = m_CoordSelectP2.SelectedIndexChanged();
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標選択モジュール_【OK】ﾎﾞﾀﾝイベント P1用
        /// </summary>
        private void coordSelectP1_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_coordinateP1 = m_CoordSelectP1.SurveyCoordinate;
                m_CoordSelectP1.SetComboBoxItems(m_coordinateP1);

            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標選択モジュール_【OK】ﾎﾞﾀﾝイベント P2用
        /// </summary>
        private void coordSelectP2_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_coordinateP2 = m_CoordSelectP2.SurveyCoordinate;
                m_CoordSelectP2.SetComboBoxItems(m_coordinateP2);
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標選択モジュール_コンボボックスで[測定]を選択した時のイベント P1用
        /// </summary>
        private bool coordSelectP1_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            if (!m_Data.StationSetup.CheckStationSetup())
                return false;
            return m_CoordSelectP1.MsrForm(m_Data.StationSetup.Station, ref coord);
        }
        /// <summary>
        /// 座標選択モジュール_コンボボックスで[測定]を選択した時のイベント P2用
        /// </summary>
        private bool coordSelectP2_SelectedIndexChangedSecond(ref SurveyCoordinate coord)
        {
            if (!m_Data.StationSetup.CheckStationSetup())
                return false;
            return m_CoordSelectP2.MsrForm(m_Data.StationSetup.Station, ref coord);
        }


        /// <summary>
        /// 終了メニュー Click
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // 確認メッセージ
                DialogResult msgRet = UIParts.MesBox.Show(Properties.Resources.QueMes_EndStakeout, MessageBoxIcon.Question);
                if (DialogResult.Yes == msgRet)
                {
                    // 画面を閉じる
                    this.CloseAll(true);
                }
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// アクティブになったイベント
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();

                // ﾗﾝﾄﾞﾏｰｸ座標クリアが設定されていたら
                if (m_Data.ClearObservedCoord)
                {
                    // ﾗﾝﾄﾞﾏｰｸ座標、測定座標クリア
                    ClearObservedCoord();

                    // フラグクリア
                    m_Data.ClearObservedCoord = false;
                }
            }
            catch (System.Exception ex)
            {
                UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion
        #region　レジストリ
        /// <summary>
        /// レジストリ読込み
        /// </summary>
        private void ReadReg()
        {
            int temp = 0;
            // 外部点を使用 する/しない
            temp = (int)Common.RegistryMgr.GetValue(keyName, valName, 1);
            this.checkBox_OutsidePoint.Checked = false;

        }

        /// <summary>
        /// レジストリ書込み
        /// </summary>
        private void WriteReg()
        {
            int flg;

            // 外部点を使用 する/しない
            if (this.checkBox_OutsidePoint.Checked)
            {
                flg = 1;
            }
            else
            {
                flg = 0;
            }

            Common.RegistryMgr.SetValue(keyName, valName, flg);

        }
        #endregion

    }
}
