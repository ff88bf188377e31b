/*
 * Lets the user pick a start and an end cross-section on a road and either fill the stretch
 * between them with sub-pitch points at a fixed width or clear such points. Each end can be picked
 * from a combo box, a filtered list dialog or the map. The combo handlers and pick buttons keep
 * m_XSectionStart and m_XSectionEnd current, and m_BlockComboBoxSelectedIndexChanged stops the
 * handlers while the code fills a box itself. On OK, CheckInputData and SetupData validate the
 * input. AddPitchXSection then removes the old sub-pitch points in the span, has RoadStakeout
 * create new ones and reloads the list, and WriteStack saves the inputs that ReadStack restores
 * next time. Distances are compared after rounding to whole millimetres.
 */
namespace ObveDex.Mobile.App
{
    using System.ComponentModel;
    using System.Collections.Generic;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.UIParts;
    using System.Windows.Forms;

    /// <summary>
    /// 道路用出来形 細分割画面
    /// </summary>
    internal sealed class RoadListSubPitchForm : BaseFormNextPrevPicture
    {
        /// <summary>開始点・終了点の横断面</summary>
        private XSection m_XSectionStart = new XSection ( );
        /// <summary>
        /// The pick handlers replace these objects outright; choosing the "no point" entry instead
        /// sets the current object's CumulativDist to Distance.DataEmpty. CheckInputData,
        /// CheckClearData and the remove/create steps all read CumulativDist from these two fields.
        /// </summary>
        private XSection m_XSectionEnd = new XSection ( );

        /// <summary>道路アプリデータ</summary>
        private RoadListData m_Data;

        /// <summary>コンボボックス変更イベントの抑止フラグ</summary>
        private bool m_BlockComboBoxSelectedIndexChanged;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">道路アプリデータ</param>
        public RoadListSubPitchForm( RoadListData data )
        {
            try
            {
                // m_Data is stored first because the setup steps below can change combo
                // selections, and the selection handlers read m_Data.DataCenter.
                m_Data = data;

                this.InitializeComponent();

                SetIconButton();
                // The "no point" entry is added before ReadStack runs, so it stays at index 0 even
                // after the saved entries are restored.
                this.SetComboBoxItems();

                // メッセージ表示
                this.SetBitmapAndMsg();

                // Restores the last saved start point, end point and width. Any selection this
                // causes goes through the normal handlers and fills m_XSectionStart and
                // m_XSectionEnd.
                ReadStack();
            }
            catch ( System.Exception ex )
            {
                // A failure during construction is shown to the user instead of being thrown, so
                // the form can still open partly set up.
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>Windows フォーム デザイナで必要です。</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Start (Sp) and end (Ep) each get a combo box, a list-pick button and a map-pick button.
        /// </summary>
        private BaseButton button_MapSp;
        private BaseButton button_ListSp;
        private ComboBoxString comboBox_SPoint;
        private System.Windows.Forms.Label label_SPoint;
        private BaseButton button_MapEp;
        private BaseButton button_ListEp;
        private ComboBoxString comboBox_EPoint;
        private System.Windows.Forms.Label label_EPoint;
        /// <summary>
        /// Accepts 0.01 to 9999.99 and may be left empty. An empty box is caught by the text-length
        /// check in CheckInputData.
        /// </summary>
        private ComboBoxDistance comboBox_PitchWidth;
        private System.Windows.Forms.Label label_Width;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer container, which owns the three combo boxes created with it,
            // and then lets the base form release its own resources.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( RoadListSubPitchForm ) );
            this.label_SPoint = new System.Windows.Forms.Label();
            this.comboBox_SPoint = new ComboBoxString( this.components );
            this.button_ListSp = new BaseButton();
            this.button_MapSp = new BaseButton();
            this.label_EPoint = new System.Windows.Forms.Label();
            this.comboBox_EPoint = new ComboBoxString( this.components );
            this.button_ListEp = new BaseButton();
            this.button_MapEp = new BaseButton();
            this.label_Width = new System.Windows.Forms.Label();
            this.comboBox_PitchWidth = new ComboBoxDistance( this.components );
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources( this.pictureBox_Mes, "pictureBox_Mes" );
            // 
            // textBox_Mes
            // 
            resources.ApplyResources( this.textBox_Mes, "textBox_Mes" );
            // 
            // button_First
            // 
            resources.ApplyResources( this.button_First, "button_First" );
            // 
            // button_Second
            // 
            resources.ApplyResources( this.button_Second, "button_Second" );
            // 
            // button_Third
            // 
            resources.ApplyResources( this.button_Third, "button_Third" );
            // 
            // button_Fourth
            // 
            resources.ApplyResources( this.button_Fourth, "button_Fourth" );
            this.button_Fourth.Click += new System.EventHandler( this.button_Clear_Click );
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add( this.comboBox_PitchWidth );
            this.panel_Top.Controls.Add( this.label_Width );
            this.panel_Top.Controls.Add( this.button_MapEp );
            this.panel_Top.Controls.Add( this.button_ListEp );
            this.panel_Top.Controls.Add( this.comboBox_EPoint );
            this.panel_Top.Controls.Add( this.label_EPoint );
            this.panel_Top.Controls.Add( this.button_MapSp );
            this.panel_Top.Controls.Add( this.button_ListSp );
            this.panel_Top.Controls.Add( this.comboBox_SPoint );
            this.panel_Top.Controls.Add( this.label_SPoint );
            // 
            // label_SPoint
            // 
            resources.ApplyResources( this.label_SPoint, "label_SPoint" );
            this.label_SPoint.Name = "label_SPoint";
            // 
            // comboBox_SPoint
            // 
            this.comboBox_SPoint.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SPoint.JobDepend = true;
            resources.ApplyResources( this.comboBox_SPoint, "comboBox_SPoint" );
            this.comboBox_SPoint.Name = "comboBox_SPoint";
            this.comboBox_SPoint.TwoByte = StringType.ASCII;
            this.comboBox_SPoint.Type = ComboBoxStringType.Default;
            this.comboBox_SPoint.SelectedIndexChanged += new System.EventHandler( this.comboBox_SPoint_SelectedIndexChanged );
            // 
            // button_ListSp
            // 
            this.button_ListSp.ButtonType = ButtonType.Normal;
            this.button_ListSp.Icon_Disable = null;
            this.button_ListSp.ImagePosition = ImagePosition.Left;
            resources.ApplyResources( this.button_ListSp, "button_ListSp" );
            this.button_ListSp.Name = "button_ListSp";
            this.button_ListSp.Click += new System.EventHandler( this.button_ListSp_Click );
            // 
            // button_MapSp
            // 
            this.button_MapSp.ButtonType = ButtonType.Normal;
            this.button_MapSp.Icon_Disable = null;
            this.button_MapSp.ImagePosition = ImagePosition.Left;
            resources.ApplyResources( this.button_MapSp, "button_MapSp" );
            this.button_MapSp.Name = "button_MapSp";
            this.button_MapSp.Click += new System.EventHandler( this.button_MapSp_Click );
            // 
            // label_EPoint
            // 
            resources.ApplyResources( this.label_EPoint, "label_EPoint" );
            this.label_EPoint.Name = "label_EPoint";
            // 
            // comboBox_EPoint
            // 
            this.comboBox_EPoint.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_EPoint.JobDepend = true;
            resources.ApplyResources( this.comboBox_EPoint, "comboBox_EPoint" );
            this.comboBox_EPoint.Name = "comboBox_EPoint";
            this.comboBox_EPoint.TwoByte = StringType.ASCII;
            this.comboBox_EPoint.Type = ComboBoxStringType.Default;
            this.comboBox_EPoint.SelectedIndexChanged += new System.EventHandler( this.comboBox_EPoint_SelectedIndexChanged );
            // 
            // button_ListEp
            // 
            this.button_ListEp.ButtonType = ButtonType.Normal;
            this.button_ListEp.Icon_Disable = null;
            this.button_ListEp.ImagePosition = ImagePosition.Left;
            resources.ApplyResources( this.button_ListEp, "button_ListEp" );
            this.button_ListEp.Name = "button_ListEp";
            this.button_ListEp.Click += new System.EventHandler( this.button_ListEp_Click );
            // 
            // button_MapEp
            // 
            this.button_MapEp.ButtonType = ButtonType.Normal;
            this.button_MapEp.Icon_Disable = null;
            this.button_MapEp.ImagePosition = ImagePosition.Left;
            resources.ApplyResources( this.button_MapEp, "button_MapEp" );
            this.button_MapEp.Name = "button_MapEp";
            this.button_MapEp.Click += new System.EventHandler( this.button_MapEp_Click );
            // 
            // label_Width
            // 
            resources.ApplyResources( this.label_Width, "label_Width" );
            this.label_Width.Name = "label_Width";
            // 
            // comboBox_PitchWidth
            // 
            this.comboBox_PitchWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_PitchWidth.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_PitchWidth.JobDepend = true;
            resources.ApplyResources( this.comboBox_PitchWidth, "comboBox_PitchWidth" );
            this.comboBox_PitchWidth.Max = 9999.99;
            this.comboBox_PitchWidth.Min = 0.01;
            this.comboBox_PitchWidth.Name = "comboBox_PitchWidth";
            this.comboBox_PitchWidth.Null = true;
            this.comboBox_PitchWidth.Type = ComboBoxDistanceType.Default;
            // 
            // RoadListSubPitchForm
            // 
            this.ActiveControl = this.comboBox_PitchWidth;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources( this, "$this" );
            this.HelpContents = "so_road_list_subpch";
            this.Name = "RoadListSubPitchForm";
            this.SIPEnabled = true;
            this.ButtonCancelClick += new System.EventHandler( this.button_Cancel_Click );
            this.ButtonOKClick += new System.EventHandler( this.button_OK_Click );
            this.panel_Top.ResumeLayout( false );
            this.panel_Bottom.ResumeLayout( false );
            this.panel_Button.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        /// <summary>
        /// These designer-wired handlers do nothing but forward to the matching Event_ methods
        /// below, which do the work and catch exceptions.
        /// </summary>
        private void button_Cancel_Click( object sender, System.EventArgs e )
        {
            Event_ButtonCancel_Click( sender, e );
        }

        private void button_OK_Click( object sender, System.EventArgs e )
        {
            Event_ButtonOK_Click( sender, e );
        }

        private void button_Clear_Click( object sender, System.EventArgs e )
        {
            Event_ButtonClear_Click( sender, e );
        }

        private void comboBox_SPoint_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            Event_ComboBoxSPoint_SelectedIndexChanged( sender, e );
        }

        private void comboBox_EPoint_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            Event_ComboBoxEPoint_SelectedIndexChanged( sender, e );
        }

        private void button_ListSp_Click( object sender, System.EventArgs e )
        {
            Event_ButtonListSp_Click( sender, e );
        }

        private void button_ListEp_Click( object sender, System.EventArgs e )
        {
            Event_ButtonListEp_Click( sender, e );
        }

        private void button_MapSp_Click( object sender, System.EventArgs e )
        {
            Event_ButtonMapSp_Click( sender, e );
        }

        private void button_MapEp_Click( object sender, System.EventArgs e )
        {
            Event_ButtonMapEp_Click( sender, e );
        }

        /// <summary>アイコン設定</summary>
        private void SetIconButton( )
        {
            // アイコン
            button_ListSp.Icon = AppResources.LoadIcon( IconType.SelectList );
            // List buttons use the list icon and map buttons the map icon, for both start and end.
            button_MapSp.Icon = AppResources.LoadIcon( IconType.SelectMap );
            button_ListEp.Icon = AppResources.LoadIcon( IconType.SelectList );
            button_MapEp.Icon = AppResources.LoadIcon( IconType.SelectMap );
        }

        /// <summary>コンポーネントの ComboBox にアイテムを設定する。</summary>
        private void SetComboBoxItems()
        {
            // The same one-entry list is given to both combo boxes. Its only entry, the "no point"
            // text, becomes index 0, which the selection handlers treat as clearing the point.
            List<string> addItem = new List<string> ( );

            // 開始点
            addItem.Clear ( );
            addItem.Add (Properties.Resources.View_ComboBox_NoPoint );
            this.comboBox_SPoint.SetAddString ( addItem );

            // 終了点
            this.comboBox_EPoint.SetAddString ( addItem );

            // With no selection, the boxes start blank until ReadStack or the user picks a point.
            this.comboBox_SPoint.SelectedIndex = -1;
            this.comboBox_EPoint.SelectedIndex = -1;
        }

        /// <summary>
        /// メッセージとビットマップをテキストボックスにセットする
        /// </summary>
        void SetBitmapAndMsg()
        {
            // The message text and the picture are loaded from resources. Invalidate forces the
            // new image to be repainted.
            this.textBox_Mes.Text = Properties.Resources.MsgRoadListSubPitchSetting;
            this.pictureBox_Mes.Image = AppResources.LoadBitMap( BitMapType.StakeOut_RoadListSubPitch );
            this.pictureBox_Mes.Invalidate();
        }

        /// <summary>
        /// CANCELボタンのダウンイベント
        /// </summary>
        private void Event_ButtonCancel_Click( object sender, System.EventArgs e )
        {
            try
            {
                // Closes without creating or removing anything and without saving the inputs to
                // the stack.
                this.Close();
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// OKボタンダウンイベント
        /// </summary>
        private void Event_ButtonOK_Click( object sender, System.EventArgs e )
        {
            try
            {
                // The && short-circuits, so SetupData's pitch-versus-span check runs only after
                // every check in CheckInputData has passed, including the user's confirmation for
                // large counts.
                if ( CheckInputData ( ) && SetupData( ) )
                {
                    // 待ち時間は待機カーソルを表示する
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    // Removes any sub-pitch points already in the span, then creates the new set
                    // and reloads the list.
                    AddPitchXSection ( );

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                    // 現在入力値情報をスタック情報として書き込み
                    WriteStack( );

                    // The inputs are saved before closing, so they are restored the next time the
                    // form opens.
                    this.CloseOK();
                }
            }
            catch ( System.Exception ex )
            {
                // An exception can skip the reset inside the try block, so the cursor is restored
                // here as well.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// 入力エラー仕様書 No.137
        /// </summary>
        private bool CheckInputData()
        {
            // The checks run in order and stop at the first failure, each showing its own warning.
            // Empty start, end and width boxes come first, then point order, then range, then the
            // number of divisions.
            if ( this.comboBox_SPoint.Text.Length == 0 )
            {
                // [ワーニング] 開始点が未入力
                MesBox.Show ( Properties.Resources.WarningNoStartXSection, MessageBoxIcon.Warning );
                return false;
            }

            if ( this.comboBox_EPoint.Text.Length == 0 )
            {
                // [ワーニング] 終了点が未入力
                MesBox.Show( Properties.Resources.WarningNoEndXSection, MessageBoxIcon.Warning );
                return false;
            }

            if ( this.comboBox_PitchWidth.Text.Length == 0 )
            {
                // [ワーニング] 幅が未入力
                MesBox.Show( Properties.Resources.WarningNoWidth, MessageBoxIcon.Warning );
                return false;
            }

            // The start may equal the end. Only a start lying beyond the end is rejected.
            if ( m_XSectionStart.CumulativDist > m_XSectionEnd.CumulativDist )
            {
                // [ワーニング] 開始点と終了点の比較を行い、昇順になっていることを確認してください。
                MesBox.Show( Properties.Resources.WarningNotOrder, MessageBoxIcon.Warning );
                return false;
            }

            // 開始点が選択延長距離内であること
            if ( m_XSectionStart.CumulativDist < m_Data.XSectionS.CumulativDist ||
                m_XSectionStart.CumulativDist > m_Data.XSectionE.CumulativDist )
            {
                // [ワーニング] 選択した開始点が延長距離外です。
                MesBox.Show( Properties.Resources.WarningNotPitchStart, MessageBoxIcon.Warning );
                // The start point must lie inside the extension fixed by m_Data.XSectionS and
                // m_Data.XSectionE, bounds included.
                return false;
            }

            // 終了点が選択延長距離内であること
            if ( m_XSectionEnd.CumulativDist < m_Data.XSectionS.CumulativDist ||
                m_XSectionEnd.CumulativDist > m_Data.XSectionE.CumulativDist )
            {
                // [ワーニング] 選択した終了点が延長距離外です。
                MesBox.Show( Properties.Resources.WarningNotPitchEnd, MessageBoxIcon.Warning );
                // The end point is held to the same inclusive range as the start point.
                return false;
            }

            // 細分割数が１００以上の場合は警告、５０以上１００未満の場合は作成の確認を表示
            Distance spanLength = m_XSectionEnd.CumulativDist - m_XSectionStart.CumulativDist;
            // The division count is the span divided by the pitch width. For example, a 60 m span
            // with a 1 m width gives 60, which asks for confirmation. A 100 m span with a 0.5 m
            // width gives 200, which is refused. A 30 m span with a 1 m width gives 30 and passes
            // without a question.
            Distance devideCount = spanLength / this.comboBox_PitchWidth.Data;
            // At 100 or more divisions the request is refused outright with a warning.
            if ( 100 <= devideCount )
            {
                MesBox.Show( Properties.Resources.WarMes_OverSubPitch, MessageBoxIcon.Warning );
                return false;
            }
            else if ( 50 <= devideCount && devideCount < 100 )
            {
                // From 50 up to but not including 100, the user must answer Yes. The empty Yes
                // branch falls through to return true, and any other answer cancels.
                if ( DialogResult.Yes == MesBox.Show( Properties.Resources.QueMes_CreateSubPitch, MessageBoxIcon.Question ) )
                {
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 細分割データ格納処理
        /// </summary>
        /// <returns>true:成功, false:失敗</returns>
        private bool SetupData()
        {
            // 幅員が開始点と終了点の距離より大きい場合、中断する
            Distance culumDist = m_XSectionEnd.CumulativDist - m_XSectionStart.CumulativDist;
            // A width larger than the span is refused, and a width equal to the span passes. For
            // example, a 3.5 m span with a 5 m width is refused, while 5 m with 5 m passes.
            if ( culumDist < comboBox_PitchWidth.Data )
            {
                // [ワーニング] 幅員は開始点と終了点の距離以下にして下さい。
                MesBox.Show( Properties.Resources.WarningPitchLength, MessageBoxIcon.Warning );
                return false;
            }

            return true;
        }

        /// <summary>
        /// 細分割点作成
        /// </summary>
        private void AddPitchXSection()
        {
            //--------------------------
            // 格納済みの細分割点を削除
            //--------------------------
            this.RemoveSubPitchXSection ( m_XSectionStart.CumulativDist, m_XSectionEnd.CumulativDist );

            //--------------------------
            // 細分割点の作成
            // 開始点と終了点は既にできているので、製作しない
            //--------------------------
            Distance pitch = comboBox_PitchWidth.Data;
            // Removal of the old points has already run at this point, so the span holds only the
            // two end points when the new ones are created.
            Distance sDist, eDist;
            // Works out the first and last new point. For a start at 100, an end at 120 and a
            // pitch of 5, sDist is 105 and eDist is 115. The start and end points already exist,
            // so they are not made again.
            this.GetSubPitchDist ( m_XSectionStart.CumulativDist, m_XSectionEnd.CumulativDist, pitch, out sDist, out eDist );

            // The new points are created from sDist to eDist in steps of the pitch, with the
            // current cross-section list passed in.
            m_Data.RoadStakeout.CreateXSectionSubPitch ( sDist, eDist, pitch, m_Data.XSectionList );

            // リストの付け直し
            m_Data.ReLoadSubPitch();
        }

        /// <summary>
        /// クリアボタンダウンイベント
        /// </summary>
        private void Event_ButtonClear_Click( object sender, System.EventArgs e )
        {
            // Clearing uses the same start and end range as creation, but needs no width and
            // always asks for confirmation first.
            try
            {
                if ( CheckClearData ( ) )
                {
                    // 待ち時間は待機カーソルを表示する
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    // Removes every sub-pitch point between the chosen start and end, then reloads
                    // the list.
                    this.RemoveSubPitchXSection ( m_XSectionStart.CumulativDist, m_XSectionEnd.CumulativDist );

                    // リストの付け直し
                    m_Data.ReLoadSubPitch();

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                    // クリア操作
                    this.comboBox_SPoint.SelectedIndex = 0;
                    // As with the start box above, selecting index 0 runs the handler's "no point"
                    // branch. That branch sets the stored distance to DataEmpty and leaves the box
                    // with no selection. The width is emptied on the next line.
                    this.comboBox_EPoint.SelectedIndex = 0;
                    this.comboBox_PitchWidth.Data = Distance.DataEmpty;
                }
            }
            catch ( System.Exception ex )
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// クリアボタンチェック処理
        /// </summary>
        private bool CheckClearData()
        {
            // Runs the same checks as CheckInputData except those on width and division count, and
            // adds a final Yes/No question before anything is removed.
            if ( this.comboBox_SPoint.Text.Length == 0 )
            {
                // [ワーニング] 開始点が未入力
                MesBox.Show( Properties.Resources.WarningNoStartXSection, MessageBoxIcon.Warning );
                return false;
            }

            if ( this.comboBox_EPoint.Text.Length == 0 )
            {
                // [ワーニング] 終了点が未入力
                MesBox.Show( Properties.Resources.WarningNoEndXSection, MessageBoxIcon.Warning );
                return false;
            }

            if ( m_XSectionStart.CumulativDist > m_XSectionEnd.CumulativDist )
            {
                // [ワーニング] 開始点と終了点の比較を行い、昇順になっていることを確認してください。
                MesBox.Show( Properties.Resources.WarningNotOrder, MessageBoxIcon.Warning );
                return false;
            }

            // 開始点が選択延長距離内であること
            if ( m_XSectionStart.CumulativDist < m_Data.XSectionS.CumulativDist ||
                m_XSectionStart.CumulativDist > m_Data.XSectionE.CumulativDist )
            {
                // [ワーニング] 選択した開始点が延長距離外です。
                MesBox.Show( Properties.Resources.WarningNotPitchStart, MessageBoxIcon.Warning );
                return false;
            }

            // 終了点が選択延長距離内であること
            if ( m_XSectionEnd.CumulativDist < m_Data.XSectionS.CumulativDist ||
            m_XSectionEnd.CumulativDist > m_Data.XSectionE.CumulativDist )
            {
                // [ワーニング] 選択した終了点が延長距離外です。
                MesBox.Show( Properties.Resources.WarningNotPitchEnd, MessageBoxIcon.Warning );
                return false;
            }

            // 警告
            if ( DialogResult.Yes != MesBox.Show( Properties.Resources.QueMes_ClearSubPitch, MessageBoxIcon.Question ) )
            {
                // Any answer other than Yes cancels the clear.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 格納済みの細分割点削除
        /// </summary>
        /// <param name="culumDistSt">開始距離</param>
        /// <param name="culumDistEn">終了距離</param>
        private void RemoveSubPitchXSection( Distance culumDistSt, Distance culumDistEn )
        {
            // 通常点のみの区間を探す処理
            List<CulumDistStEnData> listSEPosi = FindNormalSpan ( culumDistSt, culumDistEn );

            // 通常点のみの区間から、指定の位置に合う細分割点を削除し、出来形帖を更新する
            // 細分割点は区間内のすべてを対象とする
            // 細分割点削除
            for ( int i = 0; i < listSEPosi.Count; i++ )
            {
                // -1 means "not found". FindSubPitchIndex writes through ref only when it finds a
                // match, so both values must start at -1.
                int subSIndex = -1;
                int subEIndex = -1;

                // Indices are looked up again for each span because RemoveSubPitch shrinks
                // XSectionList. The spans are kept as distances, so they stay valid after earlier
                // removals.
                this.FindSubPitchIndex ( listSEPosi[i].CulumDistSt, listSEPosi[i].CulumDistEn, ref subSIndex, ref subEIndex );

                // A span without sub-pitch points, or without a normal point closing its run,
                // leaves an index at -1 and is skipped.
                if ( 0 <= subSIndex && 0 <= subEIndex )
                {
                    // 出来形点削除
                    RemoveSubPitch ( subSIndex, subEIndex );
                }
            }
        }

        /// <summary>
        /// 通常点のみの区間を探す
        /// </summary>
        /// <param name="culumDistSt">開始距離</param>
        /// <param name="culumDistEn">終了距離</param>
        /// <returns>通常区間リスト</returns>
        private List<CulumDistStEnData> FindNormalSpan( Distance culumDistSt, Distance culumDistEn )
        {
            // Pairs each normal (non-sub-pitch) cross-section in range with the next one. For
            // example, normal points at 100, 120 and 140 with sub points between them give the
            // spans (100, 120) and (120, 140).
            List<CulumDistStEnData> listSEPosi = new List<CulumDistStEnData> ( );

            // The bounds and every list distance are rounded to millimetres, so points that match
            // to within half a millimetre still count as inside the range.
            culumDistSt = RoundDistance( culumDistSt );
            culumDistEn = RoundDistance( culumDistEn );

            // 指定区間内の通常点の間を区間として格納 区間に入った場所を開始点とする
            Distance sPos = Distance.DataEmpty;
            // count is -1 until the first normal point in range is seen. That point only opens a
            // span; each later normal point closes the current span and opens the next.
            int count = -1;
            for ( int i = 0; i < m_Data.XSectionList.Count; i++ )
            {
                XSection xSec = m_Data.XSectionList[i];
                Distance culumDist = RoundDistance ( xSec.CumulativDist );

                if ( culumDistSt <= culumDist && culumDist <= culumDistEn )
                {
                    // 細分割点はスルー
                    if ( !this.IsSubPitchState ( xSec ) )
                    {
                        count++;

                        if ( count == 0 )
                        {
                            // The stored bounds keep the unrounded distances; only the comparisons
                            // use rounded values.
                            sPos = xSec.CumulativDist;
                        }
                        else
                        {
                            CulumDistStEnData culumDistData = new CulumDistStEnData ( );
                            culumDistData.CulumDistSt = sPos;
                            culumDistData.CulumDistEn = xSec.CumulativDist;
                            listSEPosi.Add ( culumDistData );

                            sPos = xSec.CumulativDist;
                        }
                    }
                }
            }

            return listSEPosi;
        }

        /// <summary>
        /// 細分割点を探す
        /// </summary>
        private void FindSubPitchIndex( Distance culumDistSt, Distance culumDistEn, ref int sIndex, ref int eIndex )
        {
            // Searches the list in order. sIndex becomes the entry just before the first sub-pitch
            // point in range, and eIndex the first normal point after it. For example, with 100 at
            // index 3, sub points at indices 4 to 6 and 120 at index 7, the result is sIndex 3 and
            // eIndex 7.
            bool startFlg = false;

            culumDistSt = RoundDistance ( culumDistSt );
            culumDistEn = RoundDistance ( culumDistEn );

            for ( int i = 0; i < m_Data.XSectionList.Count; i++ )
            {
                XSection xSec = m_Data.XSectionList[i];
                Distance culumDist = RoundDistance ( xSec.CumulativDist );

                if ( culumDistSt <= culumDist && culumDist <= culumDistEn )
                {
                    if ( !startFlg )
                    {
                        // 初めての細分割点
                        if ( this.IsSubPitchState ( xSec ) )
                        {
                            // Takes the entry before the first sub-pitch point to be the normal
                            // point that opens the run. The list is walked in stored order.
                            sIndex = i - 1;
                            startFlg = true;
                        }
                    }
                    else
                    {
                        // 初めて通常点の出現
                        if ( !this.IsSubPitchState ( xSec ) )
                        {
                            eIndex = i;
                            // Stops at the first normal point after the run, so only one run per
                            // span is found.
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 細分割データ判定
        /// </summary>
        private bool IsSubPitchState( XSection xSec )
        {
            // 細分割データ判定
            return !( ( xSec.Attributes & DBManager.XSectAttributesT.SubPitchStake ) == 0 );
        }

        /// <summary>
        /// 出来形点の削除
        /// </summary>
        /// <param name="sIndex">開始 Index</param>
        /// <param name="eIndex">終了 Index</param>
        private void RemoveSubPitch( int sIndex, int eIndex )
        {
            // 細分割距離を再計算する
            Distance ans = m_Data.XSectionList[sIndex + 1].CumulativDist - m_Data.XSectionList[sIndex].CumulativDist;

            // 始点、終点を得る
            Distance culumDistSt = m_Data.XSectionList[sIndex].CumulativDist;
            // The spacing is not passed in. It is taken from the gap between the opening normal
            // point and the first sub-pitch point, on the reading that the run was made with one
            // even width.
            Distance culumDistEn = m_Data.XSectionList[eIndex].CumulativDist;

            // The width and both ends are rounded to millimetres before the range is rebuilt, so
            // that it matches the distances used when the points were created.
            Distance width = RoundDistance( ans );
            culumDistSt = RoundDistance( culumDistSt );
            culumDistEn = RoundDistance( culumDistEn );

            Distance sDist, eDist;

            // Rebuilds the first-to-last range the same way as creation does. For example, a start
            // of 100, an end of 120 and a gap of 5 give a range of 105 to 115 to delete from
            // RoadStakeout.
            this.GetSubPitchDist( culumDistSt, culumDistEn, width, out sDist, out eDist );
            m_Data.RoadStakeout.DeleteXSectionSubPitch( sDist, eDist );

            // 細分割点をリストから削除する
            for ( int i = eIndex - 1; i > sIndex; i-- )
            {
                // Removes only the entries strictly between the two normal points. Going from the
                // highest index down keeps the lower indices still to be removed in place.
                m_Data.XSectionList.RemoveAt( i );
            }
        }

        /// <summary>
        /// 細分割点の作成
        /// </summary>
        /// <param name="culumDistSt">計算始点</param>
        /// <param name="culumDistEn">計算終点</param>
        /// <param name="pitchWidth">板割幅</param>
        /// <param name="sDist">最初の細分割点の距離</param>
        /// <param name="eDist">最後の細分割点の距離</param>
        /// <returns>丸めた計算始点の距離</returns>
        private Distance GetSubPitchDist( Distance culumDistSt, Distance culumDistEn, Distance pitchWidth, out Distance sDist, out Distance eDist )
        {
            // The first point is one width past the rounded start. The loop then moves eDist
            // forward while one more step would still fall strictly before the rounded end.
            Distance firstCulum = RoundDistance( culumDistSt );

            sDist = firstCulum + pitchWidth;
            eDist = firstCulum + pitchWidth;

            // The strict < keeps the end point itself from being produced. With a start of 100, an
            // end of 120 and a width of 5, the loop stops at 115 because 120 < 120 is false.
            while ( eDist + pitchWidth < RoundDistance( culumDistEn ) )
            {
                eDist = eDist + pitchWidth;
            }

            return firstCulum;
        }

        /// <summary>
        /// 開始点コンボボックス変更イベント発生時
        /// </summary>
        private void Event_ComboBoxSPoint_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            // The flag is set while code fills this box itself, so the lookup below does not
            // replace the section just chosen.
            if ( m_BlockComboBoxSelectedIndexChanged )
                return;

            try
            {
                // Index 0 is the "no point" entry. It clears the stored distance and then drops
                // the selection.
                if ( this.comboBox_SPoint.SelectedIndex == 0 ) // 指定なし
                {
                    m_XSectionStart.CumulativDist = Distance.DataEmpty;

                    this.comboBox_SPoint.SelectedIndex = -1;
                }
                else if ( this.comboBox_SPoint.Text != string.Empty )
                {
                    int coordID = this.comboBox_SPoint.CoordID;

                    // Looks up the cross-section by the coordinate ID of the chosen entry. A null
                    // result is removed from the saved history, so it is not offered again.
                    m_XSectionStart = XSectionControlEx.GetXSection( m_Data.DataCenter, coordID );

                    // 点が見つからなかったら、stackから抹消
                    if ( m_XSectionStart == null )
                    {
                        this.comboBox_SPoint.RemoveStack_CoordID( coordID );
                    }
                }
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// 終了点コンボボックス変更イベント発生時
        /// </summary>
        private void Event_ComboBoxEPoint_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            // Mirrors the start handler for the end point and m_XSectionEnd.
            if ( m_BlockComboBoxSelectedIndexChanged )
                return;

            try
            {
                if ( this.comboBox_EPoint.SelectedIndex == 0 ) // 指定なし
                {
                    m_XSectionEnd.CumulativDist = Distance.DataEmpty;

                    this.comboBox_EPoint.SelectedIndex = -1;
                }
                else if ( this.comboBox_EPoint.Text != string.Empty )
                {
                    int coordID = this.comboBox_EPoint.CoordID;

                    m_XSectionEnd = XSectionControlEx.GetXSection( m_Data.DataCenter, coordID );

                    // 点が見つからなかったら、stackから抹消
                    if ( m_XSectionEnd == null )
                    {
                        this.comboBox_EPoint.RemoveStack_CoordID( coordID );
                    }
                }
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// 開始点リスト表示ボタンダウンイベント
        /// </summary>
        private void Event_ButtonListSp_Click( object sender, System.EventArgs e )
        {
            // The extraction filter is attached only while the list dialog is open, so the list
            // shows only cross-sections inside the selected extension.
            try
            {
                SeupDelegete();
                DialogResult dlgResult = m_Data.XSectionControl.ListSelect( m_XSectionStart );
                UnSeupDelegete();

                if ( DialogResult.OK == dlgResult )
                {
                    m_XSectionStart = m_Data.XSectionControl.SelectedXSection;

                    m_BlockComboBoxSelectedIndexChanged = true;
                    // SetComboBoxItems shows the chosen section by name and BuildFormID. The flag
                    // keeps the resulting selection change from running a second lookup.
                    this.comboBox_SPoint.SetComboBoxItems( m_XSectionStart.Name, m_XSectionStart.BuildFormID );
                    m_BlockComboBoxSelectedIndexChanged = false;
                }
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// 終了点リスト表示ボタンダウンイベント
        /// </summary>
        private void Event_ButtonListEp_Click( object sender, System.EventArgs e )
        {
            try
            {
                SeupDelegete();
                DialogResult dlgResult = m_Data.XSectionControl.ListSelect( m_XSectionEnd );
                UnSeupDelegete();

                if ( DialogResult.OK == dlgResult )
                {
                    m_XSectionEnd = m_Data.XSectionControl.SelectedXSection;

                    m_BlockComboBoxSelectedIndexChanged = true;
                    this.comboBox_EPoint.SetComboBoxItems( m_XSectionEnd.Name, m_XSectionEnd.BuildFormID );
                    m_BlockComboBoxSelectedIndexChanged = false;
                }
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// 開始点マップ選択ボタンダウンイベント
        /// </summary>
        private void Event_ButtonMapSp_Click( object sender, System.EventArgs e )
        {
            try
            {
                // Map picking goes straight to MapSelect. Unlike the list buttons, it does not
                // register the extraction filter.
                DialogResult dlgResult = XSectionMapSelect( m_XSectionStart );

                if ( DialogResult.OK == dlgResult )
                {
                    m_XSectionStart = m_Data.XSectionControl.SelectedXSection;

                    m_BlockComboBoxSelectedIndexChanged = true;
                    this.comboBox_SPoint.SetComboBoxItems( m_XSectionStart.Name, m_XSectionStart.BuildFormID );
                    m_BlockComboBoxSelectedIndexChanged = false;
                }
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// 終了点マップ選択ボタンダウンイベント
        /// </summary>
        private void Event_ButtonMapEp_Click( object sender, System.EventArgs e )
        {
            try
            {
                DialogResult dlgResult = XSectionMapSelect( m_XSectionEnd );

                if ( DialogResult.OK == dlgResult )
                {
                    m_XSectionEnd = m_Data.XSectionControl.SelectedXSection;

                    m_BlockComboBoxSelectedIndexChanged = true;
                    this.comboBox_EPoint.SetComboBoxItems( m_XSectionEnd.Name, m_XSectionEnd.BuildFormID );
                    m_BlockComboBoxSelectedIndexChanged = false;
                }
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// ページ表示だけ、初期化
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // Each time the page is shown, the start, end and width boxes are reset to empty.
                // The stored cross-section objects are left as they are.
                this.comboBox_SPoint.SelectedIndex = -1;
                this.comboBox_EPoint.SelectedIndex = -1;
                this.comboBox_PitchWidth.Data = Distance.DataEmpty;
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// 計測終了ダウンイベント
        /// </summary>
        protected override void OnMenuItemEndClick( object sender, System.EventArgs e )
        {
            try
            {
                // メッセージを表示
                DialogResult dlgResult = MesBox.Show( Properties.Resources.QueMes_EndStakeout, MessageBoxIcon.Question );

                // Only a Yes answer marks the layer for deletion and closes every form.
                if ( DialogResult.Yes == dlgResult )
                {
                    // 削除フラグ印字
                    m_Data.DelLayer = true;
                    this.CloseAll( true );    // 引数：管理上一旦表示してから閉じるので panelBottom.BackColor を赤へ変更の抑止フラグ
                }
            }
            catch ( System.Exception ex )
            {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// スタック情報の読み込み
        /// </summary>
        private void ReadStack()
        {
            // Each box reads its own stack key, with an empty string or an empty distance as the
            // default when nothing is saved.
            this.comboBox_SPoint.ReadStack( StakeoutRoad.StackXSecSubSp, string.Empty );
            this.comboBox_EPoint.ReadStack( StakeoutRoad.StackXSecSubEp, string.Empty );
            this.comboBox_PitchWidth.ReadStack( StakeoutRoad.StackPitchWidth, Distance.DataEmpty );
        }

        /// <summary>
        /// スタック情報の書き込み
        /// </summary>
        private void WriteStack()
        {
            // Writing the stacks may change a box's selection, so the selection handlers are held
            // off until all three have been written.
            m_BlockComboBoxSelectedIndexChanged = true;
            this.comboBox_SPoint.WriteStack();
            this.comboBox_EPoint.WriteStack();
            this.comboBox_PitchWidth.WriteStack();
            m_BlockComboBoxSelectedIndexChanged = false;
        }

        /// <summary>
        /// 距離を mm 単位で丸める
        /// </summary>
        /// <param name="cumulativDist">距離</param>
        /// <returns>丸めた距離</returns>
        private Distance RoundDistance( Distance cumulativDist )
        {
            // Rounds to the nearest millimetre. For example, 12.3456 becomes 12345.6, then 12346,
            // then 12.346. Math.Round with no mode rounds an exact .5 to the nearest even number.
            Distance dist = cumulativDist / ( Distance ) 0.001;
            dist = ( Distance ) System.Math.Round( ( double ) dist, 0 );
            dist /= ( Distance ) 1000.0;
            return dist;
        }

        /// <summary>
        /// 横断面抽出デリゲートの登録
        /// </summary>
        private void SeupDelegete()
        {
            // Each call to SeupDelegete must be paired with one to UnSeupDelegete, or
            // form_Extraction stays subscribed.
            m_Data.XSectionControl.Extraction += new XSectionControlApp.ExtractionDelegete( form_Extraction );
        }

        /// <summary>
        /// 横断面抽出デリゲートの解除
        /// </summary>
        private void UnSeupDelegete()
        {
            // Removal works with a new delegate instance because .NET delegates compare equal when
            // they have the same target and method.
            m_Data.XSectionControl.Extraction -= new XSectionControlApp.ExtractionDelegete( form_Extraction );
        }

        /// <summary>
        /// 選択延長距離内の横断面のみを抽出する
        /// </summary>
        /// <param name="xsecList">横断面リスト</param>
        /// <returns>抽出した横断面リスト</returns>
        private List<XSectionData> form_Extraction( List<XSectionData> xsecList )
        {
            // Keeps only the cross-sections whose millimetre-rounded cumulative distance lies
            // between the extension's start and end, bounds included, in their original order.
            List<XSectionData> extracted = new List<XSectionData>();
            Distance startDist = RoundDistance( m_Data.XSectionS.CumulativDist );
            Distance endDist = RoundDistance( m_Data.XSectionE.CumulativDist );
            Distance culumDist;

            foreach ( XSectionData xsecData in xsecList )
            {
                culumDist = RoundDistance( xsecData.XSection.DbXSection.CumulativeDist );
                if ( startDist <= culumDist && culumDist <= endDist )
                {
                    extracted.Add( xsecData );
                }
            }

            return extracted;
        }

        /// <summary>
        /// マップから横断面を選択する
        /// </summary>
        private DialogResult XSectionMapSelect( XSection xSection )
        {
            // The result is OK when a section was picked. Callers then read the pick from
            // XSectionControl.SelectedXSection.
            return m_Data.XSectionControl.MapSelect( xSection );
        }

        /// <summary>
        /// 区間の開始距離と終了距離
        /// </summary>
        private class CulumDistStEnData
        {
            /// <summary>開始距離</summary>
            public Distance CulumDistSt { get; set; }

            /// <summary>終了距離</summary>
            public Distance CulumDistEn { get; set; }
        }
    }
}
