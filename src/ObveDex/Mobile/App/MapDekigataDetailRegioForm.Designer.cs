using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public sealed class MapDekigataDetailRegioForm : BaseFormNextPrev
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private RecordModuleData m_Data = null;
        private CadDraw m_CadDraw = null;
        private bool m_RegioZoom = false;
        private bool m_DetailFlag = false;	// true:「詳細」画面を開いた
        private bool m_ComboBoxBlock;
        private CadIconEntity m_SelectedIcon = null;

        private BaseButton button_Calc;
        private BaseButton button_Delete;
        private BaseButton button_Detail;
        private RoadCadControl roadCadControl;
        private CadButtonControl cadButtonControl;
        private BaseListView listView;
        private System.Windows.Forms.Label label_UnMeasured;
        private System.Windows.Forms.Label label_UnMeasureTitle;
        private System.Windows.Forms.Label label_xSectionTitle;
        private System.Windows.Forms.Label label_XSectionNameInput;
        private System.Windows.Forms.Label label_UnMeasuredInput;
        private System.Windows.Forms.Label label_MsrSectionType;
        private ComboBoxString comboBox_MsrType;

        private static string IconLayerName = "RegioIcon";

        private List<string> m_ListCode = new List<string>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MapDekigataDetailRegioForm( RecordModuleData data )
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                InitializeComponent();
                SetButtonInstance();

                this.m_Data = data;
                this.m_CadDraw = new CadDraw( this.roadCadControl );
                CreateTabButton();
                InitListView();
                SetComboBoxItems();

                this.roadCadControl.OperationMode = CadControl.OpeMode.Pan;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void InitListView()
        {
            //========================================================
            listView.AddColumns( Properties.Resources.DekigataMeasurePointName, 90 );
            listView.AddColumns( Properties.Resources.DekigataCode, 50, HorizontalAlignment.Center );
            listView.AddColumns( Properties.Resources.DekigataDeletaElevation, listView.ColumnsWidthMax );
            //========================================================
        }

        private void SetComboBoxItems()
        {
            this.comboBox_MsrType.Items.Clear();

            if ( this.m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.MtrType_InspectForm )
            {
                this.comboBox_MsrType.Items.Add( Properties.Resources.FormCtrl_ExtraFormControl );			
                this.comboBox_MsrType.ReadOnly = true;
            }
            else {
				this.comboBox_MsrType.Items.Add(Properties.Resources.FormCtrl_Controled);			
				this.comboBox_MsrType.Items.Add(Properties.Resources.FormCtrl_QualityInspection);			
				this.comboBox_MsrType.Items.Add(Properties.Resources.FormCtrl_BySupervisor);			
				this.comboBox_MsrType.Items.Add(Properties.Resources.FormCtrl_ByInspector);			
				this.comboBox_MsrType.ReadOnly = false;
			}

            m_ComboBoxBlock = true;

            this.comboBox_MsrType.SelectedIndex = 0;

            m_ComboBoxBlock = false;

        }

        private void Event_ButtonCancel_Click( object sender, EventArgs e )
        {
            try
            {
                this.m_Data.DrawFlag = false;
                Close();
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// 「詳細」ボタンのイベントハンドラ。
        /// </summary> 
        private void Event_ButtonDetail_Click( object sender, EventArgs e )
        {
            try
            {
                this.m_Data.CurrentListIndex = GetSelectedIndex();

                this.m_DetailFlag = true;				// 詳細画面が開かれたフラグを発生させる
                this.MoveToThePage( m_Data.GetPageInstance( FormCtrlEditPage.View ) );
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        private int GetSelectedIndex()
        {
            int index = this.listView.GetSelectedIndex();
            if(index == -1 && this.listView.Items.Count >= 1)
            {
                index = 0;
            }
            return index;
        }

        private void Event_ButtonCalc_Click( object sender, EventArgs e )
        {
            try
            {
                FormCtrlEditPage pageType;
                if ( m_Data.TypeSurvey == RecordModuleData.FormCtrlType.Area )
                    pageType = FormCtrlEditPage.CalcArea;
                else
                    pageType = FormCtrlEditPage.CalcProfile;

                this.MoveToThePage( m_Data.GetPageInstance( pageType ) );
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        private void Event_ButtonDelete_Click( object sender, EventArgs e )
        {
            try
            {
                // リストビューから選択位置を取得する
                int index = this.listView.GetSelectedIndex();
                if ( !(0 <= index && index < m_Data.MeasurePointList.Count) )
                {
                    return;
                }

                if (m_Data.DeleteMsrPoint(index, false))
                {
                    this.m_Data.MeasurePointList.RemoveAt(index);
                    this.m_Data.ListIndexReg.RemoveAt(index);
                    SetupViewData();
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }
        //*********************************************************************
        //*	概　要／コンボボックス(観測種類)の値が変更されたときに呼び出されます。
        //*
        //*	引　数／sender… 無
        //*	引　数／e     … 無
        //*
        //*	返　値／なし
        //*
        //*	詳　細／断面タイプは測点、設計点、入力点等設計断面に持つ断面であるため変更できません。
        //*********************************************************************
        private void Event_ComboBoxMsrtype_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            try
            {
                if (!m_ComboBoxBlock)
                {
                    // 断面属性の場合の処理
                    if ( this.m_Data.WorkerType != FormControlMeasurePoint.MeasureSectionType.MtrType_InspectForm )
                    {
                        // 設定値を更新する
                        this.m_Data.WorkerType = (FormControlMeasurePoint.MeasureSectionType)comboBox_MsrType.SelectedIndex;
                        this.m_Data.GetMsrPntData();
                    }
                    SetupViewData();
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        private void Event_ListView_SelectedIndexChanged( object sender, EventArgs e )
        {
            try
            {
                DrawSelectIcon_FromListIndex();
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        private void Event_XSectionCadControl_SelectEntity( object sender, CadControl.SelectEntityEventArgs e )
        {
            try
            {
                bool pointHit = false;
                foreach ( CadEntity entity in e.EntityList )
                {
                    // エンティティが点の場合の処理
                    if ( entity.Type == CadEntity.EntityType.Point )
                    {
                        // 対象となる点を取得
                        CadPointEntity cadPointEntity = (CadPointEntity)entity;
                        pointHit = true;

                        if ( 0 <= cadPointEntity.DataHandle && cadPointEntity.DataHandle < m_Data.RegioPointList.Count )
                        {
                            for ( int i = 0; i < m_Data.ListIndexReg.Count; i++ )
                            {
                                if ( m_Data.ListIndexReg[i] == cadPointEntity.DataHandle )
                                {
                                    Sound_Pic();
                                    DrawSelectIcon( cadPointEntity.Location );
                                    this.listView.ScrollToSelectedItems( i );
                                    return;
                                }
                            }
                        }
                    }
                }
                if ( pointHit )
                {
                    Sound_Fail();
                }
            }
            catch ( Exception exc )
            {
                ExceptionMessage.Show( exc );
            }
        }

        private void Sound_Pic()
        {
            Sound sound = new Sound( Sound.CommonSound.Tap );
            sound.Play();
        }

        private void Sound_Fail()
        {
            Sound sound = new Sound( Sound.CommonSound.Fail );
            sound.Play();
        }

        //*********************************************************************
        //*	概　要／ページの呼出し。
        //*
        //*	引　数／なし
        //*
        //*	返　値／なし
        //*********************************************************************
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                m_Data.ViewData.Read();

                roadCadControl.DrawCenterLine(m_Data.DataCenter);
                roadCadControl.DrawXSectionAll(m_Data.DataCenter);
                this.m_RegioZoom = true;
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        private void SetupViewData()
        {
            SetItemToListView();
            DrawRoadCadControl();
            UpdateLabelView();
            UpdateButtonEnable();
        }

        private void SetItemToListView()
        {
            this.listView.Items.Clear();
            this.m_ListCode.Clear();
            if ( m_Data.MeasurePointList != null )
            {
                AddList();

                if (m_Data.CurrentListIndex >= this.listView.Items.Count )
                {
                    m_Data.CurrentListIndex = this.listView.Items.Count - 1;
                }
                if (m_Data.CurrentListIndex == -1)
                {
                    m_Data.CurrentListIndex = 0;
                }

                this.listView.ScrollToSelectedItems( m_Data.CurrentListIndex );
            }
            else
            {
                m_Data.CurrentListIndex = -1;
            }
        }

        private void AddList()
        {
            // リストボックスに表示する項目を追加する
            for ( int i = 0; i < m_Data.MeasurePointList.Count; i++ )
            {

                //========================================================
                Distance zValDiff = Distance.DataEmpty;
                // RegioPointListのIndexはmeasurepointlistの並びではないので、検索を行ってから画面に表示する
                ComposedPoint pointData = m_Data.RegioPointList[m_Data.ListIndexReg[i]];
                if ( pointData != null )
                {
                    zValDiff = RoundCalc.Subtract( m_Data.MeasurePointList[i].SurveyCoordinate.Coordinate.Z,
                        pointData.Height );
                }
                else
                {
                    zValDiff = RoundCalc.Round(Distance.DataEmpty);
                }
                //========================================================

                string[] item = new string[] {
                    m_Data.MeasurePointList[i].SurveyCoordinate.PointName,
                    m_Data.MeasurePointList[i].TargetPointCode,
                    AppResources.ToString(zValDiff, true)
                };
                //========================================================
                listView.AddList( item );

                m_ListCode.Add( m_Data.MeasurePointList[i].TargetPointCode );

            }
        }

        // 断面図を描画する
        private void DrawRoadCadControl()
        {
            m_SelectedIcon = null;			// アイコンは削除されているので参照を消す
            m_Data.DrawRegioLine(m_CadDraw, IconLayerName, true);

            List<Coordinate> addList = new List<Coordinate>();

            for ( int i = 0; i < m_Data.RegioPointList.Count; i++ )
            {
                // アイコンタイプを未観測にしておく
                IconType iconType = IconType.UN_MEASURED_1;

                // アイコンタイプを観測キャプチャーしたものに変える
                for ( int j = 0; j < m_Data.ListIndexReg.Count; j++ )
                {
                    if ( m_Data.ListIndexReg[j] == i )
                    {
                        iconType = IconType.MEASURED_1;
                        break;
                    }
                }
                // 未観測点だったらRoadControlにアイコンを表示する
                if(iconType == IconType.UN_MEASURED_1)
                {
                    // 写真多角
                    switch (m_Data.WorkerType)
                    {
                        case FormControlMeasurePoint.MeasureSectionType.MtrType_InputPoint:		// 入力点
                        case FormControlMeasurePoint.MeasureSectionType.MtrType_XSectionControl:	// 断面管理点
                        case FormControlMeasurePoint.MeasureSectionType.MtrType_FrameMeasure:	// 細別管理点
                            if ( m_Data.RegioPointList[i].MeasuredFormCtrl )
                                iconType = IconType.MEASURED_PHOTO;	// 写真多角設計点
                            else if ( m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.MtrType_XSectionControl ||
                                m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.MtrType_FrameMeasure )
                            {
                                m_CadDraw.DrawPoint( null, m_Data.RegioPointList[i].Coordinate );
                                continue;
                            }
                            break;

                    }
                }

                CadPointEntity ptPoint1 = m_CadDraw.DrawPoint( null, m_Data.RegioPointList[i].Coordinate );
                ptPoint1.DataHandle = i;
                m_CadDraw.DrawIcon(iconType, m_Data.RegioPointList[i].Coordinate);
                addList.Add( m_Data.RegioPointList[i].Coordinate );
            }
            if ( m_RegioZoom )
            {
                m_CadDraw.ZoomWindow( addList );
                m_RegioZoom = false;
            }
            DrawSelectIcon_FromListIndex();
        }

        private void UpdateLabelView()
        {
            if ( this.m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.MtrType_NoType )
            {
                this.label_UnMeasuredInput.Visible = true;
                this.label_UnMeasureTitle.Visible = true;
                // 未観測なし
                if ( m_Data.MeasurePointList.Count == m_Data.RegioPointList.Count )
                {
                    this.label_UnMeasuredInput.Text = Properties.Resources.DekigataUnMeasuredNotExist;
                }
                else
                {
                    this.label_UnMeasuredInput.Text = Properties.Resources.DekigataUnMeasuredExist;
                }
            }
            else
            {
                this.label_UnMeasuredInput.Visible = false;
                this.label_UnMeasureTitle.Visible = false;
            }


            if ( m_Data.MeasurePointList.Count > 0 )
                this.label_XSectionNameInput.Visible = true;
            else
                this.label_XSectionNameInput.Visible = false;
        }

        private void UpdateButtonEnable()
        {
            bool hasItems = (this.listView.Items.Count != 0);

            ButtonEnabled = hasItems;

            if ( m_Data.MeasurePointList.Count != m_Data.RegioPointList.Count )
                this.button_Calc.Enabled = false;
        }



        //*********************************************************************
        //*	概　要／「詳細」ボタンやコントロールを制御するプロパティ
        //*********************************************************************
        private bool ButtonEnabled
        {
            set
            {
                this.button_Calc.Enabled = value;
				this.button_Delete.Enabled = value;
				this.button_Detail.Enabled = value;
            }
        }


        #region ページの呼出し


        //*********************************************************************
        //*	概　要／ページの呼出し。
        //*
        //*	引　数／なし
        //*
        //*	返　値／なし
        //*
        //*	詳　細／ボタンに表示する文字列の設定と、機能の設定をする。
        //*********************************************************************
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();

                InitializeTabPage();

                if (!m_Data.DrawFlag)
                {
                    m_Data.DrawFlag = true;
                    if (m_DetailFlag)
                    {						// OnActivatedはForm_Detailに行ったあと必ずはいってくるので
                        m_DetailFlag = false;
                        m_Data.GetMsrPntData();
                    }
                    SetupViewData();
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }
        #endregion


        //*********************************************************************
        //*	概　要／メニューの処理を行う。
        //*
        //*	引　数／sender… 無
        //*	引　数／e     … 無
        //*
        //*	返　値／なし
        //*********************************************************************
        protected override void OnMenuItemEndClick( object sender, EventArgs e )
        {
            try
            {
                if (m_Data.AskEndModule())
                {
                    this.CloseAll(true);
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }
        //*********************************************************************
        //*	概　要／リストボックスのインデックスから対象となるポイントを選択状態にする
        //*********************************************************************
        private void DrawSelectIcon_FromListIndex()
        {
            if ( this.listView.Items.Count == 0 )
            {
                return;
            }

            int index = this.listView.GetSelectedIndex();
            if ( index < 0 || index >= m_ListCode.Count )
            {
                return;
            }

            // 断面名を更新する
            label_XSectionNameInput.Text = XSectionControlEx.GetXsectionName(
                m_Data.MeasurePointList[index].ControlSectCumulative );

            ComposedPoint pointData = m_Data.RegioPointList[m_Data.ListIndexReg[index]];
            DrawSelectIcon(pointData.Coordinate);
        }

        //*********************************************************************
        //*	概　要／インデックスの描画
        //*********************************************************************
        private void DrawSelectIcon(Coordinate coord)
        {
            if (m_SelectedIcon == null)
            {
                m_SelectedIcon = this.m_CadDraw.DrawIcon(IconType.SelectedPoint, coord);
            }
            else
            {
                m_SelectedIcon.Location = coord;
                this.m_CadDraw.EditEntity(m_SelectedIcon);
            }
        }

        private void UnVisibleLayer()
        {
            if(m_CadDraw != null)
            {
                m_CadDraw.DeleteLayer(IconLayerName);
            }
        }

        //--------------------------------------------
        // オーバーライド
        //--------------------------------------------
        public new void Close()
        {
            UnVisibleLayer();
            base.Close();
        }

        public void CloseOK()
        {
            UnVisibleLayer();
            base.CloseOK();
        }

        public void CloseAll( bool mode )
        {
            UnVisibleLayer();
            base.CloseAll(mode);
        }

        private void button_Detail_Click(object sender, EventArgs e)
        {
            this.Event_ButtonDetail_Click(sender, e);
        }

        /// <summary>
        /// ボタンのインスタンスとイベントを初期化します。
        /// </summary>
        private void SetButtonInstance()
        {
            this.button_Calc = this.button_Third;
            this.button_Delete = this.button_Second;
            this.button_Detail = this.button_First;
        }

        private void CreateTabButton()
        {
            
        }

        private void InitializeTabPage()
        {
         
        }

        #region 実行

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        private void button_Calc_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCalc_Click(sender, e);
        }

        private void button_Delete_Click(object sender, EventArgs e)
        {
            this.Event_ButtonDelete_Click(sender, e);
        }

        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            this.Event_XSectionCadControl_SelectEntity(sender, e);
        }

        private void comboBox_Msrtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ComboBoxMsrtype_SelectedIndexChanged(sender, e);
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ListView_SelectedIndexChanged(sender, e);
        }
        #endregion
        /// <summary>
        /// オブジェクト破棄時に呼ばれる処理。
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースが破棄される場合 true、破棄されない場合は false です。
        /// </param>
        protected override void Dispose( bool disposing )
        {
            // マネージ リソースが破棄される場合
            if ( disposing )
            {
                if ( this.components != null )
                {
                    this.components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView = new BaseListView(this.components);
            this.label_UnMeasured = new System.Windows.Forms.Label();
            this.label_UnMeasureTitle = new System.Windows.Forms.Label();
            this.label_xSectionTitle = new System.Windows.Forms.Label();
            this.label_XSectionNameInput = new System.Windows.Forms.Label();
            this.label_UnMeasuredInput = new System.Windows.Forms.Label();
            this.comboBox_MsrType = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_MsrSectionType = new System.Windows.Forms.Label();
            this.cadButtonControl = new CadButtonControl();
            this.roadCadControl = new RoadCadControl();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            //
            // button_First
            //
            this.button_First.Text = "詳細";
            this.button_First.Visible = true;
            this.button_First.Click += new System.EventHandler(this.button_Detail_Click);
            //
            // button_Second
            //
            this.button_Second.Text = "削除";
            this.button_Second.Visible = true;
            this.button_Second.Click += new System.EventHandler(this.button_Delete_Click);
            //
            // button_Third
            //
            this.button_Third.Text = "計算";
            this.button_Third.Visible = true;
            this.button_Third.Click += new System.EventHandler(this.button_Calc_Click);
            //
            // button_Fourth
            //
            this.button_Fourth.Click += new System.EventHandler(this.button_Detail_Click);
            //
            // panel_Top
            //
            this.panel_Top.Controls.Add(this.comboBox_MsrType);
            this.panel_Top.Controls.Add(this.label_MsrSectionType);
            this.panel_Top.Controls.Add(this.label_UnMeasuredInput);
            this.panel_Top.Controls.Add(this.label_UnMeasureTitle);
            this.panel_Top.Controls.Add(this.label_xSectionTitle);
            this.panel_Top.Controls.Add(this.label_XSectionNameInput);
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Size = new System.Drawing.Size(320, 415);
            //
            // panel_Bottom
            //
            this.panel_Bottom.Controls.Add(this.cadButtonControl);
            this.panel_Bottom.Controls.Add(this.roadCadControl);
            this.panel_Bottom.Location = new System.Drawing.Point(320, 100);
            this.panel_Bottom.Size = new System.Drawing.Size(320, 315);
            //
            // listView
            //
            this.listView.Font = new System.Drawing.Font("Tahoma", 11F);
            this.listView.Location = new System.Drawing.Point(0, 101);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(320, 315);
            this.listView.TabIndex = 10;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            //
            // label_UnMeasured
            //
            this.label_UnMeasured.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_UnMeasured.Location = new System.Drawing.Point(134, 131);
            this.label_UnMeasured.Name = "label_UnMeasured";
            this.label_UnMeasured.Size = new System.Drawing.Size(79, 20);
            this.label_UnMeasured.TabIndex = 0;
            this.label_UnMeasured.Text = "label2";
            this.label_UnMeasured.Visible = false;
            //
            // label_UnMeasureTitle
            //
            this.label_UnMeasureTitle.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_UnMeasureTitle.Location = new System.Drawing.Point(15, 71);
            this.label_UnMeasureTitle.Name = "label_UnMeasureTitle";
            this.label_UnMeasureTitle.Size = new System.Drawing.Size(78, 20);
            this.label_UnMeasureTitle.TabIndex = 32;
            this.label_UnMeasureTitle.Text = "未観測点:";
            //
            // label_xSectionTitle
            //
            this.label_xSectionTitle.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_xSectionTitle.Location = new System.Drawing.Point(15, 15);
            this.label_xSectionTitle.Name = "label_xSectionTitle";
            this.label_xSectionTitle.Size = new System.Drawing.Size(48, 20);
            this.label_xSectionTitle.TabIndex = 33;
            this.label_xSectionTitle.Text = "断面:";
            //
            // label_XSectionNameInput
            //
            this.label_XSectionNameInput.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_XSectionNameInput.Location = new System.Drawing.Point(130, 16);
            this.label_XSectionNameInput.Name = "label_XSectionNameInput";
            this.label_XSectionNameInput.Size = new System.Drawing.Size(162, 20);
            this.label_XSectionNameInput.TabIndex = 34;
            this.label_XSectionNameInput.Text = "labelXSectionName";
            //
            // label_UnMeasuredInput
            //
            this.label_UnMeasuredInput.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_UnMeasuredInput.Location = new System.Drawing.Point(130, 72);
            this.label_UnMeasuredInput.Name = "label_UnMeasuredInput";
            this.label_UnMeasuredInput.Size = new System.Drawing.Size(160, 20);
            this.label_UnMeasuredInput.TabIndex = 31;
            this.label_UnMeasuredInput.Text = "labelUnMeasure";
            //
            // comboBox_MsrType
            //
            this.comboBox_MsrType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MsrType.Location = new System.Drawing.Point(130, 41);
            this.comboBox_MsrType.Name = "comboBox_MsrType";
            this.comboBox_MsrType.Size = new System.Drawing.Size(160, 26);
            this.comboBox_MsrType.TabIndex = 29;
            this.comboBox_MsrType.SelectedIndexChanged += new System.EventHandler(this.comboBox_Msrtype_SelectedIndexChanged);
            //
            // label_MsrSectionType
            //
            this.label_MsrSectionType.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_MsrSectionType.Location = new System.Drawing.Point(15, 43);
            this.label_MsrSectionType.Name = "label_MsrSectionType";
            this.label_MsrSectionType.Size = new System.Drawing.Size(80, 20);
            this.label_MsrSectionType.TabIndex = 30;
            this.label_MsrSectionType.Text = "観測タイプ:";
            //
            // cadButtonControl
            //
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.WideCadButton;
            this.cadButtonControl.CadControl = this.roadCadControl;
            this.cadButtonControl.DisplayRateVisible = false;
            this.cadButtonControl.Location = new System.Drawing.Point(277, 0);
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            this.cadButtonControl.Size = new System.Drawing.Size(32, 169);
            this.cadButtonControl.TabIndex = 0;
            //
            // roadCadControl
            //
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.DataCenter = null;
            this.roadCadControl.Location = new System.Drawing.Point(0, 0);
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.Pan;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.Size = new System.Drawing.Size(278, 315);
            this.roadCadControl.TabIndex = 1;
            this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            //
            // MapDekigataDetailRegioForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Close;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "msrdata_formctrl.ctrl_dit";
            this.MenuItemEndString = "出来形観測データ編集の終了";
            this.MenuItemEndVisible = true;
            this.Name = "MapDekigataDetailRegioForm";
            this.Text = "出来形観測データ";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
