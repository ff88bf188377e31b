/*
 * Lets the user enter a new vertical change point, or edit an existing one, on the current
 * horizontal alignment. The point has a station name, an elevation, and either a straight line or
 * a curve with a length. The constructor makes sure a vertical record exists and fills the fields
 * from the point being edited. On OK, SetInstanceDbPVIPnt builds the point from the inputs, and
 * CheckSameCumulative and CheckCrossLine test it against the points already stored for the
 * vertical. RecordToDB then inserts or updates the point, hands it back through PVIList, saves the
 * input histories and closes. The list and map buttons fill the station name from a coordinate the
 * user picks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 縦断変化点の入力フォームです。
	/// </summary>
	internal sealed class InputVerticalForm : BaseFormNextPrevPicture
	{
		// ########################################

		#region 変数宣言

		private DataCenter m_dc;						// データセンタクラス

        /// <summary>
        /// NewInput builds a fresh DbPVIPnt on OK. Edit writes into the point passed to the
        /// constructor and lets the duplicate check ignore that point's own row.
        /// </summary>
        public enum InputMode {
            NewInput,
            Edit,
        }

        private InputMode m_mode;

        /// <summary>
        /// The point given to the constructor. When it is non-null it prefills the fields, and in
        /// Edit mode it is the very object that OK modifies and saves.
        /// </summary>
        private DbPVIPnt m_oldPvi;

		private System.Windows.Forms.Label label_PT;
		private System.Windows.Forms.Label label_Length;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Length;
		private System.Windows.Forms.RadioButton radioButton_Curve;
		private System.Windows.Forms.RadioButton radioButton_Line;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_PT;
		private System.Windows.Forms.Label label_Elevation;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_Elevation;
		private ObveDex.Mobile.UIParts.BaseButton button_CPntMap;
		private ObveDex.Mobile.UIParts.BaseButton button_CPntList;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		// ########################################

		#region パブリックメンバ

        /// <summary>
        /// PVIの座標取得用
        /// </summary>
        private SurveyCoordinate m_CoordCenter = new SurveyCoordinate();

        /// <summary>
        /// Receives the saved point after a successful OK so the caller can read it. The
        /// constructor clears it, and the setter replaces the reference rather than copying the
        /// list.
        /// </summary>
        private List<DbPVIPnt> m_pviList = new List<DbPVIPnt>();

        public List<DbPVIPnt> PVIList {
            get {
                return m_pviList;
            }

            set {
                m_pviList = value;
            }
        }

        /// <summary>
        /// 縦断変化点入力フォームを生成します。
        /// </summary>
        /// <param name="dc">データセンタ</param>
        /// <param name="pvi">編集する縦断変化点</param>
        /// <param name="mode">入力モード</param>
        public InputVerticalForm( DataCenter dc ,DbPVIPnt pvi, InputMode mode ) {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            m_dc = dc;
            m_mode = mode;
            m_oldPvi = pvi;
            // Clearing here means a list passed in through PVIList before construction holds only
            // this form's result afterwards.
            this.m_pviList.Clear();

            // 新規に縦断情報が作られたときに縦断IDを作っておく
            if ( m_dc.Vertical.VerticalID == 0 ) {
                // 縦断変化点に縦断情報を設定
                InitializeVertical();
            }

            // This must run after InitializeVertical, and the radio sync below must run after it,
            // because it may switch the Curve radio on.
            InitialComponentData();
            // The handler ignores its arguments, so null is passed only to make the length field's
            // visibility match the radio state the prefill just set.
            Event_RadioButton_CheckedChanged( null, null );

            RoadPlan.SetButtonIcon( button_CPntList, button_CPntMap );
        }

        /// <summary>
        /// Takes the first vertical stored for the current horizontal alignment. If there is none,
        /// it adds a new vertical and links a cross-section record to it, reusing the first
        /// existing one or adding a new one. The resulting ID goes into m_dc.Vertical so every
        /// point saved later attaches to it.
        /// </summary>
        private void InitializeVertical() {
            DbVertical addDbVertical = null;
            List<DbVertical> tempVert = DbVertical.GetVerticalListFromDB( m_dc.DBConnection, m_dc.Horizontal.HorizontalID );
            if ( tempVert == null || tempVert.Count == 0 ) {
                // 既存の縦断情報が無い場合
                // 縦断情報の追加
                addDbVertical = new DbVertical();
                addDbVertical.AlignmentID = m_dc.Horizontal.HorizontalID;
                addDbVertical.AddToDB( m_dc.DBConnection );

                // The new vertical ID is read back after AddToDB so the cross-section can point to
                // it.
                List<DbXSections> tempXSection = DbXSections.GetXSectionsListFromDB( m_dc.DBConnection, m_dc.Horizontal.HorizontalID );
                if ( tempXSection != null && tempXSection.Count > 0 ) {
                    tempXSection[0].VerticalID = addDbVertical.VerticalID;
                    tempXSection[0].UpdateToDB( m_dc.DBConnection );
                }
                else {
                    DbXSections addXSection = new DbXSections();
                    addXSection.VerticalID = addDbVertical.VerticalID;
                    addXSection.AlignmentID = m_dc.Horizontal.HorizontalID;
                    addXSection.AddToDB( m_dc.DBConnection );
                }
            }
            else {
                // When several verticals exist, only the first is used.
                addDbVertical = tempVert[0];
            }

            m_dc.Vertical.VerticalID = addDbVertical.VerticalID;
        }

		/// <summary>
		/// データの初期化を行います。
		/// </summary>
		void InitialComponentData()
		{
			// 中心線の測点名の入力スタック取得
			comboBox_PT.ReadStack( RoadTools.GetStackPath( RoadTools.StackDataType.StationNoName ), string.Empty );
			// 標高の入力スタック取得
			comboBox_Elevation.ReadStack( RoadTools.GetStackPath( RoadTools.StackDataType.Elevation ), ( Distance )0.0 );
			// 曲線長の入力スタック取得
			comboBox_Length.ReadStack( RoadTools.GetStackPath( RoadTools.StackDataType.VCL ), ( Distance )0.0 );

            if ( m_oldPvi != null ) {
                // The station name shown is derived from the stored cumulative distance, not
                // stored as text.
                comboBox_PT.Text = XSectionControlEx.GetXsectionName( m_oldPvi.CumulativeDist );
                comboBox_Elevation.Data = m_oldPvi.PH;

                // A null or zero curve length counts as a straight line, so the length field stays
                // hidden. Any other value selects Curve and shows that length.
                if ( ( m_oldPvi.VCL == ( Distance )0.0 ) || ( !m_oldPvi.VCL.HasValue ) ) {
                    radioButton_Line.Checked = true;
                }
                else {
                    radioButton_Curve.Checked = true;
                    comboBox_Length.Data = m_oldPvi.VCL;
                }
            }
            else {
                // A new point starts with an empty name. Elevation and length keep whatever
                // ReadStack put in them.
                comboBox_PT.Text = "";
            }
		}

		#endregion

		// ########################################

		#region コントロールイベント

		/// <summary>
		/// ラジオボタン変更イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void radioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			Event_RadioButton_CheckedChanged( sender, e );
		}
		
		/// <summary>
		/// OKボタン押下イベントに追加する処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonOK_Click( object sender, System.EventArgs e )
		{
			Event_ButtonOK_Click( sender, e );
		}

		/// <summary>
		/// キャンセルボタン押下イベントに追加する処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonCancel_Click( object sender, System.EventArgs e )
		{
			Event_ButtonCancel_Click( sender, e );
		}

		/// <summary>
		/// 点リスト ボタン押下時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_CPntList_Click( object sender, System.EventArgs e )
		{
			Event_button_CPntList_Click( sender, e );
		}

		/// <summary>
		/// 点事典 ボタン押下時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_CPntMap_Click( object sender, System.EventArgs e )
		{
			Event_button_CPntMap_Click( sender, e );
		}

		#endregion

		// ########################################

		#region 固有のイベント

		private void Event_RadioButton_CheckedChanged( object sender, System.EventArgs e ) {
			try {
				// The length is only hidden, not cleared. SetInstanceDbPVIPnt ignores it and
				// stores 0 whenever Line is checked.
				if ( radioButton_Line.Checked ) {
					comboBox_Length.Visible = false;
					label_Length.Visible = false;
				}
				else {
					comboBox_Length.Visible = true;
					label_Length.Visible = true;
				}
			} catch ( Exception ex ) {
				ExceptionMessage.Show( ex );
			}
		}

        /// <summary>
        /// Runs validation, then the two database checks, then the save. Any early return leaves
        /// the form open for correction, and any exception shows the record-failure message.
        /// </summary>
        private void Event_ButtonOK_Click( object sender, System.EventArgs e )
        {
            try {
                DbPVIPnt pvi = null;
                if ( !SetInstanceDbPVIPnt( out pvi ) ) {
                    return;
                }

                // リストに格納
                List<DbPVIPnt> tempList = DbPVIPnt.GetPVIPntListFromDB( m_dc.DBConnection, m_dc.Vertical.VerticalID );

                // With no stored points there is nothing to collide with, so the point goes
                // straight to saving.
                if ( ( tempList != null ) && ( tempList.Count != 0 ) ) {
                    if ( !CheckSameCumulative( pvi, tempList ) ) {
                        // 同じ累積値が存在した場合
                        tempList.Clear();
                        return;
                    }

                    if ( !CheckCrossLine( pvi, tempList ) ) {
                        // 点同士が交差している場合
                        tempList.Clear();
                        return;
                    }
                }
                tempList.Clear();

                // 記録
                RecordToDB( pvi );
            }
            catch {
                // 記録不可
                MesBox.Show( Resources.MessageFileRecord, MessageBoxIcon.Hand );
            }
        }

        /// <summary>
        /// Builds the point to save from the inputs, or returns false to keep the form open. In
        /// Edit mode the fields are written onto m_oldPvi itself, so they stay changed on that
        /// object even if a later check rejects the save.
        /// </summary>
        private bool SetInstanceDbPVIPnt( out DbPVIPnt pvi ) {
            if ( m_mode == InputMode.Edit ) {
                pvi = m_oldPvi;
            }
            else {
                pvi = new DbPVIPnt();
            }

            // 入力チェック
            if ( radioButton_Curve.Checked ) {
                // 曲線
                if ( ( comboBox_Length.Data.HasValue ) && ( ( double )comboBox_Length.Data > 0.0 ) ) {
                    // 長さ設定
                    pvi.VCL = comboBox_Length.Data;
                }
                else {
                    // メッセージ“入力データが不正です”を表示
                    MesBox.Show( Resources.MessageCheckInputData, MessageBoxIcon.Exclamation );
                    // A Curve with a missing or non-positive length is rejected. The designer
                    // already limits the field to 0 to 9999.99.
                    return false;
                }
            }
            else {
                // 直線
                pvi.VCL = ( Distance )0.0;
            }
            // 標高
            pvi.PH = comboBox_Elevation.Data;
            // 位置
            RoadPosition objPos = null;
            // The typed station name is resolved to a position on the centre line. A false result
            // or a null position both stop the save.
            if ( !ListMapSelectRoadForm.CalcRoadPosition( m_dc, ListMapSelectRoadForm.TypeSelect.Name, comboBox_PT.Text, Resources.MessageCheckInputOnCenterLine, out objPos ) ) {
                return false;
            }
            if ( objPos == null ) {
                return false;
            }
            pvi.CumulativeDist = objPos.CumulativeDist;
            return true;
        }

        /// <summary>
        /// Two points clash when RoundCalc.Compare reports equal cumulative distances. In Edit mode
        /// a match with the same PVIPntID is the point itself and is allowed; in NewInput any match
        /// is rejected.
        /// </summary>
        private bool CheckSameCumulative( DbPVIPnt pvi, List<DbPVIPnt> tempList ) {
            // 同じ累積値の存在チェック
            foreach ( DbPVIPnt pv in tempList ) {
                if ( RoundCalc.Compare( pvi.CumulativeDist, pv.CumulativeDist ) == 0 ) {

                    if ( m_mode != InputMode.Edit || pvi.PVIPntID != pv.PVIPntID ) {
                        // メッセージ“同じ参照杭名を入力できません”を表示
                        MesBox.Show( Resources.MessageCheckInputDataSameCumulative, MessageBoxIcon.Exclamation );
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the stored list with the new or edited point in it, sorted by cumulative
        /// distance. It then tests whether half of a curve's length reaches past the neighbouring
        /// point. It stops at the first overlap found, so later pairs go unchecked. A Yes answer
        /// returns false and cancels the save, while No returns true and saves anyway.
        /// </summary>
        private bool CheckCrossLine( DbPVIPnt pvi, List<DbPVIPnt> tempList ) {

            // A nonzero ID means the list holds the stored copy of this point. It is swapped for
            // the edited instance so the checks see the new values.
            if (pvi.PVIPntID != 0) {
                // 既存リストから削除
                int nCheckIndex = tempList.FindIndex( pv => pvi.PVIPntID == pv.PVIPntID );
                tempList.RemoveAt( nCheckIndex );
            }

            tempList.Add( pvi );
            tempList.Sort( DbPVIPnt.CompareByCumulativeDist );

            // 先頭の点は次の計画高との逆転チェック
            if ( tempList.Count > 1 && tempList[ 0 ].PVIPntID == pvi.PVIPntID && pvi.VCL.HasValue && pvi.VCL != ( Distance )0.0 ) {
                Distance firstCross = pvi.VCL / 2;
                Distance firstDist = tempList[ 1 ].CumulativeDist - pvi.CumulativeDist;
                if ( RoundCalc.Compare( firstCross, firstDist ) > 0 ) {
                    if ( MesBox.Show( Resources.MessageVerticalCrossNext, AppResources.GetCaptionConfirm(), MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation ) == DialogResult.Yes ) {
                        return false;
                    }
                    return true;
                }
            }

            // 始点は逆転チェック
            for ( int i = 1; i < tempList.Count; i++ ) {
                DbPVIPnt pvi1 = tempList[ i ];
                DbPVIPnt pvi2 = tempList[ i - 1 ];

                // 点の距離
                Distance dist = pvi1.CumulativeDist - pvi2.CumulativeDist;

                // 重なり合う長さ
                Distance cross = ( Distance )0.0;
                // pvi1 has no curve. Pairs where neither point is curved are skipped. Otherwise
                // the half-length of pvi2's curve is compared with the gap, and the user is asked
                // only if pvi1 is the point being entered.
                if ( !( ( pvi1.VCL.HasValue && pvi1.VCL != ( Distance )0.0 ) || ( pvi1.VCR.HasValue && pvi1.VCR != ( Distance )0.0 ) ) ) {

                    if ( !( ( pvi2.VCL.HasValue && pvi2.VCL != ( Distance )0.0 ) || ( pvi2.VCR.HasValue && pvi2.VCR != ( Distance )0.0 ) ) ) {
                        continue;
                    }

                    cross = pvi2.VCL / 2;
                    if ( RoundCalc.Compare( cross, dist ) > 0 && pvi.PVIPntID == pvi1.PVIPntID ) {
                        if ( MesBox.Show( Resources.MessageVerticalCrossPrevCurve, AppResources.GetCaptionConfirm(), MessageBoxButtons.YesNo,
                            MessageBoxIcon.Exclamation ) == DialogResult.Yes ) {
                            return false;
                        }
                        return true;
                    }
                    continue;
                }

                // 重なり合う長さ
                cross = pvi1.VCL / 2;
                if ( RoundCalc.Compare( cross, dist ) > 0 ) {
                    // When the overlap belongs to the point being entered, the user decides. An
                    // overlap between points already stored is only reported, and the save goes
                    // ahead.
                    if ( pvi.PVIPntID == pvi1.PVIPntID ) {
                        if ( MesBox.Show( Resources.MessageVerticalCrossPrev, AppResources.GetCaptionConfirm(), MessageBoxButtons.YesNo,
                            MessageBoxIcon.Exclamation ) == DialogResult.Yes ) {
                            return false;
                        }
                        return true;
                    }
                    else {
                        MesBox.Show( Resources.MessageVerticalExistCrossPrev, MessageBoxIcon.Exclamation );
                    }
                    return true;
                }

                // 終点は次の計画高との逆転チェック
                if ( tempList.Count > i + 1 ) {
                    dist = tempList[ i + 1 ].CumulativeDist - pvi1.CumulativeDist;

                    if ( RoundCalc.Compare( cross, dist ) > 0 ) {
						if ( pvi.PVIPntID == pvi1.PVIPntID ) {
							if ( MesBox.Show( Resources.MessageVerticalCrossNext, AppResources.GetCaptionConfirm(), MessageBoxButtons.YesNo,
								MessageBoxIcon.Exclamation ) == DialogResult.Yes ) {
								return false;
							}
							return true;
						}
						else {
							MesBox.Show( Resources.MessageVerticalExistCrossNext, MessageBoxIcon.Exclamation );
						}
						return true;
					}
                }
            }
            // No overlap was found, so the save may proceed.
            return true;
        }

        private void RecordToDB( DbPVIPnt pvi ) {

            // Every point is tied to the vertical chosen or created in the constructor.
            pvi.VerticalID = m_dc.Vertical.VerticalID;

            // ID 0 marks a point that is not yet stored, which covers NewInput; a stored point is
            // updated in place.
            if ( pvi.PVIPntID == 0 ) {
                // 記録
                pvi.AddToDB( m_dc.DBConnection );
            }
            else {
                pvi.UpdateToDB( m_dc.DBConnection );
            }

            // リストに格納
            m_pviList.Add( pvi );

            // Input histories are saved only after a successful write, just before the form closes
            // with an OK result.
            WriteStack();

            CloseOK();
        }

        /// <summary>
        /// Pushes the current entries into the three histories that InitialComponentData reads when
        /// the form next opens.
        /// </summary>
        private void WriteStack() {

            // １．中心線の測点名の出力スタック更新-------------------
            comboBox_PT.WriteStack();

            // ２．標高の出力スタック更新-------------------
            comboBox_Elevation.WriteStack();

            // ３．曲線長の出力スタック更新-------------------
            comboBox_Length.WriteStack();
        }

        private void Event_ButtonCancel_Click( object sender, System.EventArgs e )
        {
            try {

                // The base form's IsCancelOK decides whether the form may close; when it is false,
                // the form stays open.
                if ( !IsCancelOK ) {
                    return;
                }

                // 終了
                Close();
            } catch ( Exception ex ) {
                ExceptionMessage.Show( ex );
            }
        }



        #region ■□■ 点事典/点リストボタン関連 ■□■

        /// <summary>
        /// 点リスト ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_button_CPntList_Click( object sender, EventArgs e ) {
            try {
                // The list dialog reports the chosen coordinate back through
                // listmap_ButtonOK_Click.
                RoadPlan.ListButton( new EventHandler( listmap_ButtonOK_Click ), m_dc, m_CoordCenter );
            }
            catch ( Exception ex ) {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// 点事典 ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_button_CPntMap_Click( object sender, EventArgs e ) {
            try {
                RoadPlan.MapButton( new EventHandler( listmap_ButtonOK_Click ), m_dc, m_CoordCenter );
            }
            catch ( Exception ex ) {
                ExceptionMessage.Show( ex );
            }
        }

        /// <summary>
        /// 事典/リストボタンでOKボタンを押下したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listmap_ButtonOK_Click( object sender, EventArgs e ) {
            // The picker passes the chosen coordinate as sender. Its ID is reset to 0 before the
            // name is placed in the station field with "+" appended.
            try {
                m_CoordCenter = ( SurveyCoordinate )sender;
                m_CoordCenter.CoordID = 0;
                comboBox_PT.SetComboBoxItems( m_CoordCenter.PointName + "+", m_CoordCenter.CoordID );
                comboBox_PT.Focus();
                comboBox_PT.SelectionLength = 0;
                // Moves the caret to the end of the text, after the "+", so typing continues from
                // there.
                comboBox_PT.SelectionStart = comboBox_PT.Text.Length;
            }
            catch ( Exception ex ) {
                ExceptionMessage.Show( ex );
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer container, which owns the three combo boxes created with it,
            // before the base form releases its own resources.
            if ( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_Length = new System.Windows.Forms.Label();
            this.comboBox_Length = new ObveDex.Mobile.UIParts.ComboBoxDistance( components );
            this.radioButton_Curve = new System.Windows.Forms.RadioButton();
            this.radioButton_Line = new System.Windows.Forms.RadioButton();
            this.comboBox_PT = new ObveDex.Mobile.UIParts.ComboBoxString( components );
            this.label_PT = new System.Windows.Forms.Label();
            this.comboBox_Elevation = new ObveDex.Mobile.UIParts.ComboBoxDistance( components );
            this.label_Elevation = new System.Windows.Forms.Label();
            this.button_CPntMap = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_CPntList = new ObveDex.Mobile.UIParts.BaseButton();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_Mes
            // 
            this.textBox_Mes.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular );
            this.textBox_Mes.Location = new System.Drawing.Point( 126, 0 );
            this.textBox_Mes.Size = new System.Drawing.Size( 34, 80 );
            this.textBox_Mes.Visible = false;
            // 
            // pictureBox_Mes
            // 
            this.pictureBox_Mes.Visible = false;
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add( this.button_CPntMap );
            this.panel_Top.Controls.Add( this.button_CPntList );
            this.panel_Top.Controls.Add( this.label_Elevation );
            this.panel_Top.Controls.Add( this.comboBox_Elevation );
            this.panel_Top.Controls.Add( this.label_PT );
            this.panel_Top.Controls.Add( this.label_Length );
            this.panel_Top.Controls.Add( this.radioButton_Curve );
            this.panel_Top.Controls.Add( this.radioButton_Line );
            this.panel_Top.Controls.Add( this.comboBox_PT );
            this.panel_Top.Controls.Add( this.comboBox_Length );
            this.panel_Top.Size = new System.Drawing.Size( 420, 149 );
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point( 372, 0 );
            this.panel_Bottom.Size = new System.Drawing.Size( 165, 100 );
            this.panel_Bottom.Visible = false;
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point( 0, 235 );
            this.panel_Button.Size = new System.Drawing.Size( 386, 32 );
            // 
            // panel_ButtonOK
            // 
            this.panel_ButtonOK.Location = new System.Drawing.Point( 390, 237 );
            // 
            // label_Length
            // 
            this.label_Length.Font = new System.Drawing.Font( "Tahoma", 11F, System.Drawing.FontStyle.Regular );
            this.label_Length.Location = new System.Drawing.Point( 15, 99 );
            this.label_Length.Name = "label_Length";
            this.label_Length.Size = new System.Drawing.Size( 96, 20 );
            this.label_Length.TabIndex = 3;
            this.label_Length.Text = "縦断曲線長:";
            // 
            // comboBox_Length
            // 
            this.comboBox_Length.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Length.JobDepend = true;
            this.comboBox_Length.Location = new System.Drawing.Point( 140, 95 );
            this.comboBox_Length.Max = 9999.99;
            this.comboBox_Length.Min = 0.0;
            this.comboBox_Length.Name = "comboBox_Length";
            this.comboBox_Length.Size = new System.Drawing.Size( 160, 26 );
            this.comboBox_Length.TabIndex = 4;
            // 
            // radioButton_Curve
            // 
            this.radioButton_Curve.Font = new System.Drawing.Font( "Tahoma", 11F, System.Drawing.FontStyle.Regular );
            this.radioButton_Curve.Location = new System.Drawing.Point( 139, 71 );
            this.radioButton_Curve.Name = "radioButton_Curve";
            this.radioButton_Curve.Size = new System.Drawing.Size( 79, 20 );
            this.radioButton_Curve.TabIndex = 0;
            this.radioButton_Curve.Text = "曲線";
            this.radioButton_Curve.CheckedChanged += new System.EventHandler( this.radioButton_CheckedChanged );
            // 
            // radioButton_Line
            // 
            this.radioButton_Line.Checked = true;
            this.radioButton_Line.Font = new System.Drawing.Font( "Tahoma", 11F, System.Drawing.FontStyle.Regular );
            this.radioButton_Line.Location = new System.Drawing.Point( 55, 71 );
            this.radioButton_Line.Name = "radioButton_Line";
            this.radioButton_Line.Size = new System.Drawing.Size( 70, 20 );
            this.radioButton_Line.TabIndex = 0;
            this.radioButton_Line.TabStop = true;
            this.radioButton_Line.Text = "直線";
            this.radioButton_Line.CheckedChanged += new System.EventHandler( this.radioButton_CheckedChanged );
            // 
            // comboBox_PT
            // 
            this.comboBox_PT.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_PT.JobDepend = true;
            this.comboBox_PT.Location = new System.Drawing.Point( 140, 13 );
            this.comboBox_PT.Name = "comboBox_PT";
            this.comboBox_PT.Null = true;
            this.comboBox_PT.Size = new System.Drawing.Size( 160, 26 );
            this.comboBox_PT.TabIndex = 0;
            this.comboBox_PT.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
            this.comboBox_PT.UseSIP_NTKeyPad = true;
            // 
            // label_PT
            // 
            this.label_PT.Font = new System.Drawing.Font( "Tahoma", 11F, System.Drawing.FontStyle.Regular );
            this.label_PT.Location = new System.Drawing.Point( 15, 15 );
            this.label_PT.Name = "label_PT";
            this.label_PT.Size = new System.Drawing.Size( 80, 20 );
            this.label_PT.TabIndex = 2;
            this.label_PT.Text = "点名:";
            // 
            // comboBox_Elevation
            // 
            this.comboBox_Elevation.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Elevation.JobDepend = true;
            this.comboBox_Elevation.Location = new System.Drawing.Point( 140, 41 );
            this.comboBox_Elevation.Max = 9999.99;
            this.comboBox_Elevation.Min = -999.99;
            this.comboBox_Elevation.Name = "comboBox_Elevation";
            this.comboBox_Elevation.Size = new System.Drawing.Size( 160, 26 );
            this.comboBox_Elevation.TabIndex = 1;
            // 
            // label_Elevation
            // 
            this.label_Elevation.Font = new System.Drawing.Font( "Tahoma", 11F, System.Drawing.FontStyle.Regular );
            this.label_Elevation.Location = new System.Drawing.Point( 15, 43 );
            this.label_Elevation.Name = "label_Elevation";
            this.label_Elevation.Size = new System.Drawing.Size( 80, 20 );
            this.label_Elevation.TabIndex = 0;
            this.label_Elevation.Text = "標高:";
            // 
            // button_CPntMap
            // 
            this.button_CPntMap.Font = new System.Drawing.Font( "Tahoma", 11F, System.Drawing.FontStyle.Regular );
            this.button_CPntMap.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button_CPntMap.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_CPntMap.Location = new System.Drawing.Point( 354, 13 );
            this.button_CPntMap.Name = "button_CPntMap";
            this.button_CPntMap.Size = new System.Drawing.Size( 62, 26 );
            this.button_CPntMap.Text = "マップ";
            this.button_CPntMap.TabIndex = 11;
            this.button_CPntMap.Click += new System.EventHandler( this.button_CPntMap_Click );
            // 
            // button_CPntList
            // 
            this.button_CPntList.Font = new System.Drawing.Font( "Tahoma", 11F, System.Drawing.FontStyle.Regular );
            this.button_CPntList.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            this.button_CPntList.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_CPntList.Location = new System.Drawing.Point( 304, 13 );
            this.button_CPntList.Name = "button_CPntList";
            this.button_CPntList.Size = new System.Drawing.Size( 46, 26 );
            this.button_CPntList.Text = "一覧";
            this.button_CPntList.TabIndex = 10;
            this.button_CPntList.Click += new System.EventHandler( this.button_CPntList_Click );
            // 
            // InputVerticalForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size( 544, 272 );
            this.HelpContents = "design_vertical_edit";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
            this.Name = "InputVerticalForm";
            this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.MoveNextControl;
            this.Text = "縦断変化点";
            this.ButtonOKClick += new System.EventHandler( this.form_ButtonOK_Click );
            this.ButtonCancelClick += new System.EventHandler( this.form_ButtonCancel_Click );
            this.panel_Top.ResumeLayout( false );
            this.panel_Bottom.ResumeLayout( false );
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #endregion
        
    }
}
