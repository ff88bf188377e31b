/*
 * Windows Forms wizard page for naming a cross-section by its center point. The user types a point
 * name or picks one through the coordinate selector, and can optionally copy points and build
 * conditions from an existing cross-section and choose whether the new section joins the previous
 * one. The name has one trailing '+' removed and is resolved to a road position (cumulative
 * distance and center coordinate). That position is then range-checked against the horizontal
 * alignment and checked against the distances of existing cross-sections. On success the section
 * is stored in the shared XSectionEditData and the checkbox states are saved to the registry. The
 * page then moves to a build-condition selection page (Add mode with several conditions) or
 * straight to the map input page. Type must be set before the page loads, because initialization,
 * the duplicate check and the next page all branch on it.
 */
namespace ObveDex.Mobile.App
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Collections.Generic;
   using System.Windows.Forms;
   using ObveDex.Mobile.App.Properties;
   using ObveDex.Mobile.Common;
   using ObveDex.Mobile.DBManager;
   using ObveDex.Mobile.UIParts;


   /// <summary>横断図編集(横断測量 - 設計と比較 - 横断面計画)の入力ページクラスです。</summary>
   internal sealed class EditXSectionNameForm : BaseFormNextPrevPicture
   {
      /// <summary>測点追加/編集の編集タイプを表す定数です。</summary>
      public enum TypeEdit
      {
         /// <summary>追加を表します。</summary>
         Add = 0,

         /// <summary>編集を表します。</summary>
         Edit,
      }

      #region Member

      /// <summary>編集データです。</summary>
      XSectionEditData m_Data;
      /// <summary>座標選択部品のインスタンスです。</summary>
      CoordSelectModule m_CoordSelect;

      /// <summary>選択した中心座標を格納するクラスです。</summary>
      SurveyCoordinate m_CoordCenter = new SurveyCoordinate();

      /// <summary>横断図編集の横断図入力ページのインスタンスです。</summary>
      EditXSectionMapForm m_EditXSectionMap;
      /// <summary>
      /// 選択した横断面を格納するクラスです。(nullを設定するとnullを保持しているとみなされます)
      /// </summary>
      XSection m_XSection = new XSection();

      /// <summary>新規横断面作成ページのインスタンスです。</summary>
      SelectBuildForm m_SelectBuildForm;
      /// <summary>測点No.の初期値です。</summary>
      int m_PointNameNo = 1;

      #endregion

      #region 生成と破棄

      /// <summary>
      /// Parameterless constructor that only builds the controls; it leaves m_Data and the
      /// coordinate selector unset, so the page logic that reads them cannot run on such an
      /// instance.
      /// </summary>
      private EditXSectionNameForm()
      {
         // この呼び出しは、Windows フォーム デザイナで必要です。
         InitializeComponent();
      }

      /// <summary>コンストラクタです。</summary>
      /// <param name="data">編集データです。</param>
      public EditXSectionNameForm(XSectionEditData data)
      {
         // この呼び出しは、Windows フォーム デザイナで必要です。
         InitializeComponent();

         // m_Data must be set before InitializeSelectCoord, which reads its DataCenter, and
         // InitializeComponent must already have run because the selector is bound to
         // comboBox_Center.
         m_Data = data;
         InitializeSelectCoord();      // 座標選択部品の初期化

         SetIconButton();     // アイコンの設定
      }

      /// <summary>
      /// 座標選択部品を初期化します。
      /// </summary>
      private void InitializeSelectCoord()
      {
         // 座標選択部品のインスタンス生成
         m_CoordSelect = new CoordSelectModule(m_Data.DataCenter);

         // Selections from both the list and the map picker come back only through this event,
         // which copies the picked coordinate into CoordCenter.
         m_CoordSelect.ButtonOKClick += new System.EventHandler(coordSelect_ButtonOK_Click);

         // 紐付け
         m_CoordSelect.ComboBox = comboBox_Center;
      }

      /// <summary>アイコンの設定。</summary>
      private void SetIconButton()
      {
         // Row 1 (center point) and row 2 (copy source cross-section) each get a list icon and a
         // map icon.
         button_List1.Icon = AppResources.LoadIcon(IconType.SelectList);
         button_Map1.Icon = AppResources.LoadIcon(IconType.SelectMap);
         button_List2.Icon = AppResources.LoadIcon(IconType.SelectList);
         button_Map2.Icon = AppResources.LoadIcon(IconType.SelectMap);
      }

      #endregion

      #region イベント

      /// <summary>
      /// ボタン(一覧:中心座標)クリック時の処理
      /// </summary>
      /// <param name="sender">イベント発生元</param>
      /// <param name="e">イベント発生引数</param>
      private void Event_ButtonList1_Click(object sender, EventArgs e)
      {
         try
         {
            // The point type is set before each call because one selector instance serves both
            // buttons; the chosen point arrives later through coordSelect_ButtonOK_Click, not as a
            // return value.
            m_CoordSelect.SearchPointType = CoordSelectModule.Type.CenterPoint;
            // 座標選択部品を呼び出し
            m_CoordSelect.SelectListCoord(this, CoordCenter);
         }
         catch (Exception ex)
         {
            // Any exception from the selector is shown and swallowed, so the page stays open with
            // its previous input.
            ExceptionMessage.Show(ex);
         }
      }

      /// <summary>
      /// ボタン(地図:中心座標)クリック時の処理
      /// </summary>
      /// <param name="sender">イベント発生元</param>
      /// <param name="e">イベント発生引数</param>
      private void Event_ButtonMap1_Click(object sender, EventArgs e)
      {
         try
         {
            // Same flow as the list button, but the center point is picked on the map.
            m_CoordSelect.SearchPointType = CoordSelectModule.Type.CenterPoint;
            m_CoordSelect.SelectMapCoord(this, CoordCenter);
         }
         catch (Exception ex)
         {
            ExceptionMessage.Show(ex);
         }
      }

      /// <summary>
      /// 座標選択部品で座標を選択した時の処理
      /// </summary>
      /// <param name="sender">イベント発生元</param>
      /// <param name="e">イベント発生引数</param>
      private void coordSelect_ButtonOK_Click(object sender, EventArgs e)
      {
         try
         {
            // The selector's coordinate replaces CoordCenter; the combo text set next is later
            // passed through GetCenterName, which removes one trailing '+' before the road lookup.
            CoordCenter = m_CoordSelect.SurveyCoordinate;
            comboBox_Center.Text = AppResources.AddPlus(CoordCenter.PointName);
         }
         catch (Exception ex)
         {
            ExceptionMessage.Show(ex);
         }
      }

      /// <summary>
      /// ボタン(一覧:横断面)クリック時の処理
      /// </summary>
      /// <param name="sender">イベント発生元</param>
      /// <param name="e">イベント発生引数</param>
      private void Event_ButtonList2_Click(object sender, EventArgs e)
      {
         try
         {
            // false selects the list dialog; SelectControlXSection treats true as the map dialog.
            SelectControlXSection(false);
         }
         catch (Exception ex)
         {
            ExceptionMessage.Show(ex);
         }
      }

      /// <summary>
      /// 横断図管理処理選択
      /// </summary>
      /// <param name="mode">false:一覧選択 true:地図選択</param>
      private void SelectControlXSection(bool mode)
      {
         // 横断図管理データ存在チェック
         if (XSectionControl.CheckXsectionList(m_Data.DataCenter))
         {
            // ダイアログ戻り値
            System.Windows.Forms.DialogResult exitCode = System.Windows.Forms.DialogResult.Cancel;

            // 選択する横断面の指定(指定しない)
            XSection xSection = new XSection();

            // 横断面処理管理
            XSectionControlApp app = new XSectionControlApp(m_Data.DataCenter);

            // When CheckXsectionList fails, this method shows nothing and the copy source stays as
            // it was; the empty XSection handed to the dialog means no section is preselected.
            switch (mode)
            {
               case false:
                  // 一覧
                  exitCode = app.ListSelect(xSection);
                  break;

               case true:
                  // 地図
                  exitCode = app.MapSelect(xSection);
                  break;
               default:
                  break;
            }

            // 戻り値判定
            if (exitCode == System.Windows.Forms.DialogResult.OK)
            {
               // Only an OK result replaces the copy source, and its name goes into textBox_Copy
               // at the same time, because ButtonOK_Main treats an empty textBox_Copy as no source
               // chosen.
               this.XSection = app.SelectedXSection;
               textBox_Copy.Text = app.SelectedXSection.Name;
            }
         }
      }

      /// <summary>
      /// ボタン(地図:横断面)クリック時の処理
      /// </summary>
      /// <param name="sender">イベント発生元</param>
      /// <param name="e">イベント発生引数</param>
      private void Event_ButtonMap2_Click(object sender, EventArgs e)
      {
         try
         {
            SelectControlXSection(true);
         }
         catch (Exception ex)
         {
            ExceptionMessage.Show(ex);
         }
      }

      /// <summary>
      /// チェックボックスチェック状態変更時の処理
      /// </summary>
      /// <param name="sender">イベント発生元</param>
      /// <param name="e">イベント発生引数</param>                                                                                                                                                  
      private void Event_CheckBoxCopy_CheckedChanged(object sender, EventArgs e)
      {
         try
         {
            // 编辑页面无需响应此事件
            if (Type == TypeEdit.Edit)
            {
               // EditInitControl reaches this handler through AddInitControl while Type is already
               // Edit, so in edit mode the enabled states stay as ReadReg set them.
               return;
            }

            // コントロールのチェック状態変更
            SetControlEnabled(checkBox_Copy.Checked);

            // Unchecking copy clears the copy source section and the reference name, so an earlier copy
            // source is not used later.
            if (checkBox_Copy.Checked == false)
            {
               // クリア
               XSection xSection = XSection;
               // ClearXSection takes the section by ref, so it goes through a local and the result
               // is written back through the property.
               XSectionEditTool.ClearXSection(ref xSection);
               XSection = xSection;
               // テキストボックスクリア
               textBox_Copy.Text = string.Empty;
            }
         }
         catch (Exception ex)
         {
            ExceptionMessage.Show(ex);
         }
      }

      /// <summary>
      /// OKボタン押下時の処理
      /// </summary>
      /// <param name="sender">イベント発生元</param>
      /// <param name="e">イベント発生引数</param>
      private void Event_ButtonOK_Click(object sender, EventArgs e)
      {
         try
         {
            // 押下チェック
            switch (this.Type)
            {
               case TypeEdit.Add:
                  // AddXSection and EditXSection return false when a check fails; the page then
                  // stays open and neither the history, the registry nor the page position
                  // changes.
                  if (false == AddXSection())
                  {
                     return;
                  }
                  break;

               case TypeEdit.Edit:
                  if (false == EditXSection())
                  {
                     return;
                  }
                  break;
               default:
                  break;
            }

            // 中心座標点名情報のフィードバック
            comboBox_Center.WriteStack_AsString();

            // 点名の中から '+' を削除して、中心点名の編集内容を横断面情報に反映する
            comboBox_Center.Text = m_Data.XSection.Name;

            // 最終設定データの記録
            WriteReg();

            // By now m_Data.XSection holds the validated section, and its Name is the point name
            // without the trailing '+', which is why it was written back to the combo above.
            switch (this.Type)
            {
               case TypeEdit.Add:
                  // 選択ページに続く
               {
                  XSection selectedXSection = m_Data.XSection;
                  // In Add mode a section with two or more build conditions, for example one
                  // copied from a source with several, goes to SelectBuildForm to keep one; with
                  // zero or one it goes straight to the map page, where an empty condition is
                  // added if none exists.
                  if (selectedXSection.BuildForm.Count > 1)
                  {
                     // 横断面作成条件が複数ある場合は、選択画面へ
                     MoveToThe_SelectBuildFormPage(selectedXSection);
                  }
                  else
                  {
                     // 単一の横断面作成条件であれば、次の画面へ
                     MoveToThe_EditXSectionMapPage();
                  }
               }
               break;

               // Edit mode always skips the build-condition choice, even when the section holds
               // several conditions.
               case TypeEdit.Edit:
                  // 最終画面に続く
                  MoveToThe_EditXSectionMapPage();
                  break;
               default:
                  break;
            }
         }
         catch (Exception ex)
         {
            ExceptionMessage.Show(ex);
         }
      }

      /// <summary>横断面の追加処理。</summary>
      /// <returns>
      /// True:続ける
      /// False:続けない
      /// </returns>
      private bool AddXSection()
      {
         // With copy unchecked and a previous section present, that same object is reused, so
         // CalcRoadPosition overwrites its name, distance and center in place and keeps its other
         // data; with copy checked, null makes CalcRoadPosition create a fresh section that is
         // then filled from the copy source.
         XSection xSection = null;
         if ((null != m_Data.XSection) && !this.checkBox_Copy.Checked)
         {
            // 通常入力のときは、前回入力された横断面情報を初期値に設定する。
            xSection = m_Data.XSection;
         }

         // m_Data.XSection is reassigned only on success, but when the reused object was passed
         // in, fields already written by CalcRoadPosition stay changed even if a later check
         // fails.
         if (ButtonOK_Main(ref xSection))
         {
            m_Data.XSection = xSection;

            // 次の画面に続く
            return true;
         }

         return false;
      }

      /// <summary>横断面の編集処理。</summary>
      /// <returns>
      /// True : 次の画面へ
      /// False: 次の画面に続けない
      /// </returns>
      private bool EditXSection()
      {
         // Edit always works on the current section object itself, so its name and position are
         // rewritten in place during validation.
         XSection xSection = m_Data.XSection;
         if (ButtonOK_Main(ref xSection))
         {
            m_Data.XSection = xSection;

            // 次の画面に続く
            return true;
         }

         // 次の画面に続けない
         return false;
      }

      /// <summary>OKボタン押下時の処理。</summary>
      /// <param name="xSection">中心線座標と距離情報を格納するクラス。(調整後の結果が入ります)</param>
      private bool ButtonOK_Main(ref XSection xSection)
      {
         // Checks run in a fixed order: center coordinate and road position, then alignment range,
         // then duplicate distance; each later step relies on xSection having been filled by the
         // first.
         if (!EditXSectionNameForm.CheckInputData(m_Data.DataCenter, comboBox_Center.Text, CoordCenter, ref xSection))
         {
                // 処理中止
                comboBox_Center.Focus();
            return false;
         }

         if (!EditXSectionNameForm.CheckInputCumulativDist(m_Data.DataCenter.Horizontal, xSection))
         {
                // 範囲チェック(エラー時は処理中止)
                comboBox_Center.Focus();
            return false;
         }

         // The duplicate test differs by mode: Add rejects any existing section at the same
         // cumulative distance, while Edit ignores a match with the section's own original
         // distance.
         if (TypeEdit.Add == Type)
         {
            // 追加時のエラー判定
            if (EditXSectionNameForm.IsExsitXSectionAdd(m_Data.DataCenter, xSection))
            {
               // 指定距離既存エラー
               MesBox.Show(Resources.MessageSameCumulativeDistExistsHere, MessageBoxIcon.Exclamation);
                    comboBox_Center.Focus();

               // 処理中止
               return false;
            }

            // まとめて設定
            if (checkBox_Copy.Visible && checkBox_Copy.Checked)
            {
               // データチェック
               if (textBox_Copy.Text == string.Empty || null == XSection)
               {
                  // "参照する横断面を選んでください。"
                  MesBox.Show(Resources.WarMes_InputRefXSection, MessageBoxIcon.Warning);
                        textBox_Copy.Focus();
                  return false;
               }

               // 累積距離のみ選択した横断面からコピーしない。
               Distance cumulativeDist = xSection.CumulativDist;

               // The cumulative distance from the road lookup is saved before ClearXSection and
               // restored after it, so the new section stays at its own position while points and
               // build conditions come from the source.
               if (!XSectionEditTool.ClearXSection(ref xSection))
               {
                  return false;
               }

               xSection.CumulativDist = cumulativeDist;

               // Here the property XSection is the chosen copy source and the ref parameter
               // xSection is the section being built.
               if (!XSectionEditTool.CopyComposedPoints(XSection, ref xSection))
               {
                  return false;
               }

               // 中心高さはオフセットとしてコピーする。
               Distance baseHeight = XSection.CenterCoordinate.Z;
               // The source's center height is compared with the target's center height as it
               // stands after the clear and copy; if either is DataEmpty, the copied heights are
               // left unshifted.
               Distance copyHeight = xSection.CenterCoordinate.Z;
               if (baseHeight != Distance.DataEmpty && copyHeight != Distance.DataEmpty)
               {
                  // Each copied height is shifted by the difference of the two center heights, so
                  // the profile keeps its shape relative to the new center. Example: source center
                  // 10.000 and target center 12.000 give offset -2.000, so a point at 9.500
                  // becomes 11.500.
                  Distance offset = baseHeight - copyHeight;
                  if (xSection.ComposedPoints != null)
                  {
                     foreach (ComposedPoint cPoint in xSection.ComposedPoints)
                     {
                        cPoint.Height -= offset;
                     }
                  }
               }

               // Build conditions are copied last; their count then decides in the OK handler
               // whether the selection page is shown.
               if (!XSectionEditTool.CopyBuildForm(XSection, ref xSection))
               {
                  return false;
               }
            }
         }
         else if (TypeEdit.Edit == Type)
         {
            // 編集時のエラー判定
            if (EditXSectionNameForm.IsExsitXSectionEdit(m_Data.DataCenter, xSection, m_Data.XSectionOrg))
            {
               // 指定距離既存エラー
               MesBox.Show(Resources.MessageSameCumulativeDistExistsHere, MessageBoxIcon.Exclamation);
                    comboBox_Center.Focus();

               // 処理中止
               return false;
            }
         }

         // 続ける
         return true;
      }


      /// <summary>横断図入力ページに移動する。</summary>
      private void MoveToThe_EditXSectionMapPage()
      {
         // The map page is created and registered with Add only once; later passes reuse it and
         // refresh its Type and PointNameNo before each move.
         if (m_EditXSectionMap == null)
         {
            m_EditXSectionMap = new EditXSectionMapForm(m_Data);
            Add(m_EditXSectionMap);
         }


         // 繋がり情報をセットして移動する。
         m_EditXSectionMap.Type = Type;
         XSection xSection = m_Data.XSection;
         // The link flag is written into the first build condition on every move, so both a choice
         // made on the selection page and the link checkbox are in place before the map page
         // opens.
         SetXSectionBuildForm(ref xSection, checkBox_Link.Checked);
         m_Data.XSection = xSection;

         m_EditXSectionMap.PointNameNo = PointNameNo;
         MoveToThePage(m_EditXSectionMap);
      }

      /// <summary>横断面作成条件の選択ページへ移動する。</summary>
      /// <param name="xSection">横断面情報</param>
      private void MoveToThe_SelectBuildFormPage(XSection xSection)
      {
         // Created once with its OK handler attached; the section passed in is m_Data.XSection, so
         // the handler edits the same object it reads from.
         if (this.m_SelectBuildForm == null)
         {
            this.m_SelectBuildForm = new SelectBuildForm();
            this.m_SelectBuildForm.ButtonOK_Click += selectBuildForm_ButtonOK_Click;
            Add(this.m_SelectBuildForm);
         }

         this.m_SelectBuildForm.XSectionOrg = xSection;
         MoveToThePage(this.m_SelectBuildForm);
      }

      /// <summary>横断面作成条件の選択ページのOKボタン押下処理。</summary>
      /// <param name="sender">イベント発生元</param>
      /// <param name="e">イベント引数</param>
      private void selectBuildForm_ButtonOK_Click(object sender, EventArgs e)
      {
         try
         {
            // The chosen condition is read from the original section at the page's Index; when
            // GetBuildForm returns null, the list keeps all its conditions and the flow still goes
            // on to the map page.
            DbBuildForm newBuildForm = XSectionEditTool.GetBuildForm(this.m_SelectBuildForm.XSectionOrg, this.m_SelectBuildForm.Index);
            if (newBuildForm != null)
            {
               List<DbBuildForm> buildForms = new List<DbBuildForm>();
               buildForms.Add(newBuildForm);

               XSection xSection = m_Data.XSection;

               // All existing conditions are removed so that only the selected one remains, and
               // SetXSectionBuildForm then flags that single entry.
               while (xSection.BuildForm.Count > 0)
               {
                  xSection.BuildForm.RemoveAt(0);
               }

               xSection.BuildForm.Add(buildForms[0]);
            }

            MoveToThe_EditXSectionMapPage();
         }
         catch (Exception ex)
         {
            ExceptionMessage.Show(ex);
         }
      }

      /// <summary>
      /// 画面の入力データをチェックする
      /// </summary>
      /// <param name="dc">データセンター</param>
      /// <param name="name">中心座標点名</param>
      /// <param name="coordCenter">中心座標</param>
      /// <param name="xSection">出力横断面情報</param>
      /// <returns>チェック結果</returns>
      private static bool CheckInputData(DataCenter dc, string name, SurveyCoordinate coordCenter, ref XSection xSection)
      {
         // 入力チェック(中心座標)
         if (!EditXSectionNameForm.IsExist2D(coordCenter))
         {
            // なし
            MesBox.Show(Resources.MessageCheckInputOnCenterLine, MessageBoxIcon.Exclamation);
            // CoordCenter must hold an existing 2D coordinate, but the position stored in the
            // section comes from the road lookup by name, not from this coordinate.
            return false;
         }

         // 入力チェック(横断図設定管理) 点名に入れた'+'やスペースを無視してチェック
         string centerName = EditXSectionNameForm.GetCenterName(name);

         // CalcRoadPosition shows WarMes_NoDataOnDB itself when the lookup succeeds without a road
         // position.
         if (!EditXSectionNameForm.CalcRoadPosition(dc, centerName, ref xSection))
         {
            // 入力エラー時
            return false;
         }

         if (null == xSection)
         {
            MesBox.Show(Properties.Resources.WarningNoCalc, MessageBoxIcon.Warning);
            return false;
         }

         return true;
      }

      /// <summary>
      /// 座標が2Dデータで存在するかを判定する
      /// </summary>
      /// <param name="coord">座標</param>
      /// <returns>判定結果</returns>
      private static bool IsExist2D(SurveyCoordinate coord)
      {
         // A null coordinate counts as missing, as does one whose IsExist2D is false.
         return (coord != null && coord.IsExist2D());
      }

      /// <summary>
      /// 点名から末尾の '+' を削除する
      /// </summary>
      private static string GetCenterName(string centerName)
      {
         // Null and empty both give an empty name, which the road lookup then receives.
         if (centerName == null || centerName == string.Empty)
         {
            return string.Empty;
         }

         // '+'を削除する
         int plusIndex = centerName.Length - 1;
         // Only one trailing '+' is removed: "A12+" becomes "A12", "A12++" becomes "A12+", and a
         // '+' elsewhere in the name is kept.
         if (0 <= plusIndex && plusIndex < centerName.Length && centerName[plusIndex] == '+')
         {
            centerName = centerName.Remove(plusIndex, 1);
         }

         return centerName;
      }

      /// <summary>
      /// 中心に一致する路線情報取得
      /// </summary>
      /// <param name="dc">DataCenter</param>
      /// <param name="centerName">中心座標名称</param>
      /// <param name="xSection">横断面</param>
      /// <returns>true:成功 false:失敗</returns>
      private static bool CalcRoadPosition(DataCenter dc, string centerName, ref XSection xSection)
      {
         // The wait cursor is reset to the default on both the failure and the success path of the
         // lookup, before any message box is shown.
         System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

         // 中心点に一致する路線情報の取得
         RoadPosition roadPosition = null;
         // The lookup goes by point name; its result supplies the cumulative distance and center
         // coordinate along the road.
         if (!ListMapSelectRoadForm.CalcRoadPosition(dc, ListMapSelectRoadForm.TypeSelect.Name, centerName, Properties.Resources.WarningNoCalc, out roadPosition))
         {
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            return false;
         }

         System.Windows.Forms.Cursor.Current = Cursors.Default;

         if (null == roadPosition)
         {
            MesBox.Show(Resources.WarMes_NoDataOnDB, MessageBoxIcon.Exclamation);
            return false;
         }

         // 横断面情報の設定
         if (null == xSection)
         {
            // 引数がnullの場合は新規インスタンスを生成して受け渡す。
            xSection = new XSection();
         }

         // 中心点名称
         xSection.Name = centerName;
         // 位置情報の設定
         xSection.CumulativDist = roadPosition.CumulativeDist;
         // Only name, cumulative distance and center coordinate are set here; composed points and
         // build conditions of a reused section are left as they were.
         xSection.CenterCoordinate = roadPosition.CenterCoord;

         return true;
      }

      /// <summary>
      /// 累積距離範囲チェック
      /// </summary>
      /// <param name="horizontal">設計累積情報</param>
      /// <param name="xSection">横断面設定情報</param>
      /// <returns>true : 範囲内, false : 範囲外</returns>
      private static bool CheckInputCumulativDist(DbHorizontal horizontal, XSection xSection)
      {
         // A missing alignment or section fails the range check with no message shown.
         if (null == horizontal || null == xSection)
         {
            return false;
         }

         // 範囲チェック
         if (RoundCalc.Compare(horizontal.CumulativeDist - (Distance)0.001, xSection.CumulativDist) > 0)
         {
            // エラー
            // "【入力エラー】
            // 指定可能な位置のBP点より前になっています。
            MesBox.Show(Resources.MessageCheckInputDataBeforeBP, MessageBoxIcon.Exclamation);
            return false;
         }

         // Together with the check above, the accepted range runs from the BP cumulative distance
         // to BP plus the alignment length, widened by 0.001 on each side. Example: BP 100.000 and
         // length 50.000 accept 99.999 through 150.001, while 150.002 is rejected as past EP.
         if (RoundCalc.Compare(xSection.CumulativDist, horizontal.CumulativeDist + horizontal.Length + (Distance)0.001) > 0)
         {
            // エラー
            // "【入力エラー】
            // 指定可能な位置のEP点より後ろになっています。
            MesBox.Show(Resources.MessageCheckInputDataOverEP, MessageBoxIcon.Exclamation);
            return false;
         }

         return true;
      }

      /// <summary>
      /// 指定された累積距離が横断面データに存在するかを判定する
      /// </summary>
      /// <param name="cumulativeDist">判定用の累積距離</param>
      /// <param name="listData">横断面データ</param>
      /// <returns>判定結果</returns>
      private static bool IsOnXSectionFormData(Distance cumulativeDist, List<DbXSectionFormData> listData)
      {
         // A DataEmpty distance or a null list never counts as a duplicate; distances match when
         // RoundCalc.Compare returns zero, not by exact equality.
         if (cumulativeDist == Distance.DataEmpty || listData == null)
         {
            return false;
         }

         foreach (DbXSectionFormData data in listData)
         {
            if (RoundCalc.Compare(data.CumulativeDist, cumulativeDist) == 0)
            {
               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// 【追加】指定された累積距離が横断面データに存在するかを判定する
      /// </summary>
      /// <param name="dc">データセンター インスタンス</param>
      /// <param name="xSection">判定用の横断面</param>
      /// <returns>判定結果</returns>
      private static bool IsExsitXSectionAdd(DataCenter dc, XSection xSection)
      {
         if (dc == null || xSection == null)
         {
            return false;
         }

         // 一覧検索
         List<DbXSectionFormData> xsectionFormData = XSectionDataEditDB.GetListDbXSectionFormData(dc);

         // The list of existing sections is fetched through XSectionDataEditDB on each call rather
         // than kept on the page.
         return IsOnXSectionFormData(xSection.CumulativDist, xsectionFormData);
      }

      /// <summary>
      /// 【編集】指定された累積距離が横断面データに存在するかを判定する
      /// </summary>
      /// <param name="dc">データセンター インスタンス</param>
      /// <param name="xSection">判定用の横断面</param>
      /// <param name="xSectionOrg">編集元の横断面</param>
      /// <returns>判定結果</returns>
      private static bool IsExsitXSectionEdit(DataCenter dc, XSection xSection, XSection xSectionOrg)
      {
         if (dc == null || xSection == null || xSectionOrg == null)
         {
            return false;
         }

         // 編集元の横断面の累積距離と同じだったら
         if (RoundCalc.Compare(xSectionOrg.CumulativDist, xSection.CumulativDist) == 0)
         {
            // Keeping the original distance is never a duplicate. Example: a section at 120.000
            // left at 120.000 passes, but moving it to 140.000 fails if another section is stored
            // at 140.000.
            return false;
         }

         return IsExsitXSectionAdd(dc, xSection);
      }

      /// <summary>
      /// 横断面ビルドフォーム情報に繋がり情報を設定する。
      /// </summary>
      /// <param name="xSection">横断面データ</param>
      /// <param name="link">true:他断面と繋げる false:他断面と繋げない</param>
      /// <returns>結果</returns>
      private static bool SetXSectionBuildForm(ref XSection xSection, bool link)
      {
         if (xSection == null)
         {
            // A null section returns false; the caller in MoveToThe_EditXSectionMapPage ignores
            // the result.
            return false;
         }

         // ビルドフォームリストがnullの場合
         if (null == xSection.BuildForm)
         {
            xSection.BuildForm = new List<DbBuildForm>();
         }

         // An empty condition is added so that there is always an entry to carry the link flag.
         if (xSection.BuildForm.Count == 0)
         {
            // 作成条件がない場合は空の作成条件を追加する。
            xSection.BuildForm.Add(new DbBuildForm());
         }

         // Bit 1 of Attributes on the first condition means not joined to the previous section: it
         // is set when link is false and cleared when true, with the other bits kept; only index 0
         // is changed.
         if (xSection.BuildForm.Count >= 1)
         {
            if (!link)
            {
               // 左側と繋がりがない場合：繋がりなしのフラグを立てる。
               xSection.BuildForm[0].Attributes |= 1;
            }
            else
            {
               // 左側と繋がりがある場合：繋がりなしのフラグを落とす。
               xSection.BuildForm[0].Attributes &= ~1;
            }
         }

         return true;
      }

      /// <summary>
      /// Cancelボタン押下時の処理
      /// </summary>
      /// <param name="sender">イベント発生元</param>
      /// <param name="e">イベント発生引数</param>
      private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
      {
         // Cancel clears the shared section to null before closing, so the edit data holds no
         // section after this page is cancelled.
         try
         {
            //結果取得用に更新
            m_Data.XSection = null;

            // 画面を閉じる
            Close();
         }
         catch (Exception ex)
         {
            ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
         }
      }

      #endregion

      #region プロパティ

      /// <summary>中心座標のプロパティです。</summary>
      SurveyCoordinate CoordCenter
      {
         get { return m_CoordCenter; }
         set { m_CoordCenter = value; }
      }

      /// <summary>横断面データのプロパティです。</summary>
      private XSection XSection
      {
         // Holds the copy source chosen through SelectControlXSection; it starts as an empty
         // XSection, not null.
         get { return m_XSection; }
         set { m_XSection = value; }
      }

      #endregion

      #region プロパティ定義(アクセサ)

      /// <summary>
      /// 追加/編集処理を設定します。
      /// </summary>
      public TypeEdit Type
      {
         // Defaults to Add, the enum's zero value; OnPageLoad, the OK handler and ButtonOK_Main
         // all branch on it, so it must be set before the page loads.
         get;
         set;
      }

      /// <summary>
      /// 測点Noの初期値を設定します。
      /// </summary>
      public int PointNameNo
      {
         get
         {
            // Starts at 1 and is handed to the map page each time that page is opened.
            return this.m_PointNameNo;
         }

         set
         {
            this.m_PointNameNo = value;
         }
      }

      #endregion

      protected override void OnPageLoad()
      {
         try
         {
            // Base loading runs first, then the mode-specific setup; Edit setup runs the whole Add
            // setup before hiding the copy controls.
            base.OnPageLoad();

            switch (Type)
            {
               case TypeEdit.Add:
                  // 初期化
                  AddInitControl();
                  break;

               case TypeEdit.Edit:
                  // 初期化
                  EditInitControl();
                  break;
               default:
                  break;
            }

            // ガイドメッセージを表示
            pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.Mes1080108);
            textBox_Mes.Text = Resources.Help_XSectionName;

         }
         catch (Exception ex)
         {
            ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
         }
      }

      /// <summary>
      /// 追加時の初期化処理
      /// </summary>
      private void AddInitControl()
      {
         // 保存した項目を読み込み
         ReadReg();

         // (Copy)
         VisibleCopy = true;

         // チェックボックスの活性状態を設定
         List<XSectionData> createdXsecList = XSectionControlEx.GetGlobalXSectionDataList();
         // Copy and link are possible only when the global list of created cross-sections has at
         // least one entry; a null or empty list disables both and unchecks copy.
         bool check = !(createdXsecList == null || createdXsecList.Count == 0);

         if (!check)
         {
            checkBox_Copy.Checked = false;
         }

         checkBox_Copy.Enabled = check;
         checkBox_Link.Enabled = check;
         // The link state is set from the list here, replacing the link value ReadReg loaded from
         // the registry just before.
         checkBox_Link.Checked = check;

         // TextBox(入力不可状態)
         textBox_Copy.ReadOnly = true;

         // ComboBox : 履歴項目から取得して設定する。
         // 読み込み
         comboBox_Center.ReadStack(XSectionEditReg.StackCenterName, string.Empty);

         // 編集コントロールの状態を設定します。
         Event_CheckBoxCopy_CheckedChanged(this, EventArgs.Empty);

         // 入力に使用する横断面の情報を初期化する。
         XSection xSection = m_Data.XSection;
         // A section left in m_Data from an earlier pass fills in the name and center for the user
         // to adjust; otherwise both start empty.
         if (xSection != null)
         {
            comboBox_Center.Text = xSection.Name;

            CoordCenter.Coordinate = xSection.CenterCoordinate;
         }
         else
         {
            comboBox_Center.Text = string.Empty;
            CoordCenter.Coordinate = new Coordinate();
         }
      }

      /// <summary>
      /// 編集時の初期化処理
      /// </summary>
      private void EditInitControl()
      {
         // 追加用のGUIを初期化する。
         AddInitControl();

         // 自身の画面で行う初期化
         XSection xSection = m_Data.XSection;
         // Edit setup needs a section in m_Data; without one, the page keeps the Add-style
         // controls.
         if (xSection != null)
         {
            // コピー要素を使わない。
            VisibleCopy = false;
            // テキストボックスクリア
            textBox_Copy.Text = string.Empty;

            // 編集時のみ値を受け渡しする。
            // 繋がり状態
            bool linkStatus = false;
            // The link checkbox is overwritten only when the section has a build-condition list.
            if (GetXSectionLinkStatus(xSection.BuildForm, out linkStatus))
            {
               checkBox_Link.Checked = linkStatus;
            }
         }
      }

      /// <summary>
      /// コピー要素の表示/非表示切り替えのプロパティ
      /// </summary>
      /// <value>
      /// True  : 表示
      /// False : 非表示
      /// </value>
      private bool VisibleCopy
      {
         set
         {
            // The four copy controls are shown or hidden together; the property has no getter.
            checkBox_Copy.Visible = value;
            textBox_Copy.Visible = value;
            button_List2.Visible = value;
            button_Map2.Visible = value;
         }
      }

      private static bool GetXSectionLinkStatus(List<DbBuildForm> buildForms, out bool linkStatus)
      {
         linkStatus = false;

         // 存在しない。
         if (null == buildForms)
         {
            // A null list returns false and leaves linkStatus false; EditInitControl then keeps
            // the checkbox value set during AddInitControl.
            return false;
         }
         else
         {
            // 繋がりなしのフラグを持つ作成条件を探す。
            for (int index = 0; index < buildForms.Count; index++)
            {
               // A condition with bit 1 set at any index means not linked, and only when none has
               // it is the section linked, so an empty list reads as linked.
               if ((buildForms[index].Attributes & 1) != 0)
               {
                  linkStatus = false;
                  return true;
               }
            }

            linkStatus = true;
         }

         return true;
      }

      /// <summary>メニューの終了ボタン押下時の処理。</summary>
      protected override void OnMenuItemEndClick(object sender, EventArgs e)
      {
         try
         {
            // 終了
            if (DialogResult.Yes == MesBox.Show(Resources.MessageExsitXSectionData, MessageBoxIcon.Question))
            {
               // The page closes only when the user answers Yes.
               CloseAll(true);
            }
         }
         catch (Exception ex)
         {
            ExceptionMessage.Show(ex);
         }
      }

      #region レジストリ処理

      /// <summary>
      /// レジストリ情報から設定状態を取得する
      /// </summary>
      private void ReadReg()
      {
         // Registry defaults when no value is stored are copy off (0) and link on (1); any nonzero
         // stored value reads as checked.
         bool boolValue = (0 != (int)RegistryMgr.GetValue(XSectionEditReg.RegRoot, XSectionEditReg.RegXSectionCopy, 0));
         checkBox_Copy.Checked = boolValue;

         // コントロールのチェック状態変更
         SetControlEnabled(boolValue);

         boolValue = (0 != (int)RegistryMgr.GetValue(XSectionEditReg.RegRoot, XSectionEditReg.RegXSectionLink, 1));
         checkBox_Link.Checked = boolValue;
      }

      /// <summary>チェックボックス連動のコントロールのチェック状態を設定する。</summary>
      /// <param name="input">
      /// 入力コントロールがチェックされているかどうか
      /// True:   チェックされている
      /// False:  チェックされていない
      /// </param>
      private void SetControlEnabled(bool input)
      {
         bool enabled = input;
         // With copy checked, the text box is enabled but read-only, so its name can only come
         // from the list or map picker; unchecked, the box and both picker buttons are disabled.
         textBox_Copy.ReadOnly = enabled;
         textBox_Copy.Enabled = enabled;
         button_List2.Enabled = enabled;
         button_Map2.Enabled = enabled;
      }

      /// <summary>
      /// レジストリに設定状態を記録する
      /// </summary>
      private void WriteReg()
      {
         // Called only after a successful OK, so cancelled or failed input leaves the previous
         // registry values in place.
         int curInt = (checkBox_Copy.Checked ? 1 : 0);
         RegistryMgr.SetValue(XSectionEditReg.RegRoot, XSectionEditReg.RegXSectionCopy, curInt);

         curInt = (checkBox_Link.Checked ? 1 : 0);
         RegistryMgr.SetValue(XSectionEditReg.RegRoot, XSectionEditReg.RegXSectionLink, curInt);
      }

      #endregion

      #region デザイナ

      /// <summary>
      /// The designer wires these thin handlers; each one forwards to the matching Event_ method,
      /// which holds the logic and the exception handling.
      /// </summary>
      private void button_List1_Click(object sender, System.EventArgs e)
      {
         Event_ButtonList1_Click(sender, e);
      }

      private void button_Map1_Click(object sender, System.EventArgs e)
      {
         Event_ButtonMap1_Click(sender, e);
      }

      private void button_List2_Click(object sender, System.EventArgs e)
      {
         Event_ButtonList2_Click(sender, e);
      }

      private void button_Map2_Click(object sender, System.EventArgs e)
      {
         Event_ButtonMap2_Click(sender, e);
      }

      /// <summary>
      /// Hooked to CheckStateChanged in InitializeComponent, so it also runs when code changes
      /// Checked, as ReadReg and AddInitControl do.
      /// </summary>
      private void checkBox_Copy_CheckedChanged(object sender, System.EventArgs e)
      {
         Event_CheckBoxCopy_CheckedChanged(sender, e);
      }

      private void form_ButtonOK_Click(object sender, System.EventArgs e)
      {
         Event_ButtonOK_Click(sender, e);
      }

      private void form_ButtonCancel_Click(object sender, System.EventArgs e)
      {
         Event_ButtonCancel_Click(sender, e);
      }

      #endregion

      #region Windows フォーム デザイナで生成されたコード

      /// <summary>必要なデザイナ変数です。</summary>
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label label_XSection;
      /// <summary>
      /// Holds the center point name and keeps an input history, which is read in AddInitControl
      /// and written on OK.
      /// </summary>
      private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Center;
      private ObveDex.Mobile.UIParts.BaseButton button_List1;
      private System.Windows.Forms.CheckBox checkBox_Copy;
      private System.Windows.Forms.CheckBox checkBox_Link;
      private ObveDex.Mobile.UIParts.BaseButton button_Map2;
      private ObveDex.Mobile.UIParts.BaseButton button_List2;
      private ObveDex.Mobile.UIParts.BaseTextBox textBox_Copy;
      private ObveDex.Mobile.UIParts.BaseButton button_Map1;

      /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
      /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
      protected override void Dispose(bool disposing)
      {
         // Disposes the designer container, then lets the base page dispose its own resources.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
      /// コード エディタで変更しないでください。
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.label_XSection = new System.Windows.Forms.Label();
         this.comboBox_Center = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
         this.checkBox_Copy = new System.Windows.Forms.CheckBox();
         this.button_List1 = new ObveDex.Mobile.UIParts.BaseButton();
         this.button_Map1 = new ObveDex.Mobile.UIParts.BaseButton();
         this.button_Map2 = new ObveDex.Mobile.UIParts.BaseButton();
         this.button_List2 = new ObveDex.Mobile.UIParts.BaseButton();
         this.textBox_Copy = new ObveDex.Mobile.UIParts.BaseTextBox(this.components);
         this.checkBox_Link = new System.Windows.Forms.CheckBox();
         this.panel_Top.SuspendLayout();
         this.panel_Bottom.SuspendLayout();
         this.panel_Button.SuspendLayout();
         this.SuspendLayout();
         // 
         // textBox_Mes
         // 
         this.textBox_Mes.Font = new System.Drawing.Font("Tahoma", 10F);
         this.textBox_Mes.Location = new System.Drawing.Point(120, 0);
         this.textBox_Mes.Size = new System.Drawing.Size(417, 80);
         // 
         // button_First
         // 
         this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
         // 
         // button_Second
         // 
         this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
         // 
         // button_Third
         // 
         this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
         // 
         // button_Fourth
         // 
         this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
         // 
         // panel_Top
         // 
         this.panel_Top.Controls.Add(this.checkBox_Link);
         this.panel_Top.Controls.Add(this.button_Map2);
         this.panel_Top.Controls.Add(this.button_List2);
         this.panel_Top.Controls.Add(this.textBox_Copy);
         this.panel_Top.Controls.Add(this.button_Map1);
         this.panel_Top.Controls.Add(this.button_List1);
         this.panel_Top.Controls.Add(this.checkBox_Copy);
         this.panel_Top.Controls.Add(this.comboBox_Center);
         this.panel_Top.Controls.Add(this.label_XSection);
         this.panel_Top.Size = new System.Drawing.Size(544, 158);
         // 
         // panel_Bottom
         // 
         this.panel_Bottom.Location = new System.Drawing.Point(0, 158);
         this.panel_Bottom.Size = new System.Drawing.Size(544, 80);
         // 
         // panel_Button
         // 
         this.panel_Button.Location = new System.Drawing.Point(0, 421);
         // 
         // panel_ButtonOK
         // 
         this.panel_ButtonOK.Location = new System.Drawing.Point(480, 421);
         // 
         // label_XSection
         // 
         this.label_XSection.Font = new System.Drawing.Font("Tahoma", 11F);
         this.label_XSection.Location = new System.Drawing.Point(33, 22);
         this.label_XSection.Name = "label_XSection";
         this.label_XSection.Size = new System.Drawing.Size(50, 20);
         this.label_XSection.TabIndex = 7;
         this.label_XSection.Text = "断面:";
         // 
         // comboBox_Center
         // 
         this.comboBox_Center.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
         this.comboBox_Center.JobDepend = true;
         this.comboBox_Center.Location = new System.Drawing.Point(83, 18);
         this.comboBox_Center.Name = "comboBox_Center";
         this.comboBox_Center.Null = true;
         this.comboBox_Center.Size = new System.Drawing.Size(150, 26);
         this.comboBox_Center.TabIndex = 5;
         this.comboBox_Center.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
         this.comboBox_Center.UseSIP_NTKeyPad = true;
         // 
         // checkBox_Copy
         // 
         this.checkBox_Copy.Font = new System.Drawing.Font("Tahoma", 11F);
         this.checkBox_Copy.Location = new System.Drawing.Point(37, 54);
         this.checkBox_Copy.Name = "checkBox_Copy";
         this.checkBox_Copy.Size = new System.Drawing.Size(160, 20);
         this.checkBox_Copy.TabIndex = 6;
         this.checkBox_Copy.Text = "既存断面のコピー";
         this.checkBox_Copy.CheckStateChanged += new System.EventHandler(this.checkBox_Copy_CheckedChanged);
         // 
         // button_List1
         // 
         this.button_List1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
         this.button_List1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
         this.button_List1.Location = new System.Drawing.Point(237, 14);
         this.button_List1.Name = "button_List1";
         this.button_List1.Size = new System.Drawing.Size(50, 30);
         this.button_List1.Text = "一覧";
         this.button_List1.TabIndex = 5;
         this.button_List1.Click += new System.EventHandler(this.button_List1_Click);
         // 
         // button_Map1
         // 
         this.button_Map1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
         this.button_Map1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
         this.button_Map1.Location = new System.Drawing.Point(291, 14);
         this.button_Map1.Name = "button_Map1";
         this.button_Map1.Size = new System.Drawing.Size(70, 30);
         this.button_Map1.Text = "マップ";
         this.button_Map1.TabIndex = 4;
         this.button_Map1.Click += new System.EventHandler(this.button_Map1_Click);
         // 
         // button_Map2
         // 
         this.button_Map2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
         this.button_Map2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
         this.button_Map2.Location = new System.Drawing.Point(291, 74);
         this.button_Map2.Name = "button_Map2";
         this.button_Map2.Size = new System.Drawing.Size(70, 30);
         this.button_Map2.Text = "マップ";
         this.button_Map2.TabIndex = 1;
         this.button_Map2.Click += new System.EventHandler(this.button_Map2_Click);
         // 
         // button_List2
         // 
         this.button_List2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
         this.button_List2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
         this.button_List2.Location = new System.Drawing.Point(237, 74);
         this.button_List2.Name = "button_List2";
         this.button_List2.Size = new System.Drawing.Size(50, 30);
         this.button_List2.Text = "一覧";
         this.button_List2.TabIndex = 2;
         this.button_List2.Click += new System.EventHandler(this.button_List2_Click);
         // 
         // textBox_Copy
         // 
         this.textBox_Copy.Location = new System.Drawing.Point(83, 77);
         this.textBox_Copy.Name = "textBox_Copy";
         this.textBox_Copy.Size = new System.Drawing.Size(150, 25);
         this.textBox_Copy.TabIndex = 3;
         // 
         // checkBox_Link
         // 
         this.checkBox_Link.Font = new System.Drawing.Font("Tahoma", 11F);
         this.checkBox_Link.Location = new System.Drawing.Point(37, 121);
         this.checkBox_Link.Name = "checkBox_Link";
         this.checkBox_Link.Size = new System.Drawing.Size(160, 20);
         this.checkBox_Link.TabIndex = 0;
         this.checkBox_Link.Text = "前断面と結合する";
         // 
         // EditXSectionNameForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.ClientSize = new System.Drawing.Size(632, 453);
         this.HelpContents = "design_xsect_edit_name";
         this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
         this.MenuItemEndVisible = true;
         this.Name = "EditXSectionNameForm";
         this.Text = "横断面入力";
         this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
         this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
         this.panel_Top.ResumeLayout(false);
         this.panel_Top.PerformLayout();
         this.panel_Bottom.ResumeLayout(false);
         this.panel_Bottom.PerformLayout();
         this.panel_Button.ResumeLayout(false);
         this.ResumeLayout(false);
      }

      #endregion
   }
}
