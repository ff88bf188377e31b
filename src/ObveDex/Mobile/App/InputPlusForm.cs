/*
 * Collects one or two road points in a form, checks them against the DataCenter's horizontal
 * center line, and fills the caller's InputPlusData on OK. Names come from typing, from
 * registry-backed stack history, or from two CoordSelectModule pickers. A picker's OK event sets a
 * flag, and OnActivated then turns that flag into combo text. The divide checkbox switches between
 * single-point mode and divided mode, which adds an end point and a division count. OK resolves
 * names through ListMapSelectRoadForm, rejects invalid or duplicate positions, saves history and
 * closes. Cancel and the End menu prompt before discarding text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 追加点入力クラス
    /// </summary>
    internal sealed partial class InputPlusForm : BaseFormNextPrevPicture
    {
        /// <summary>
        /// 入力モード
        /// </summary>
        public enum InputMode
        {
            /// <summary>
            /// NewInput keeps the divide option available. Edit hides it, forces single-point mode
            /// and preloads P1 with the existing point's name.
            /// </summary>
            NewInput,
            Edit
        }

        /// <summary>
        /// 編集モード
        /// </summary>
        private InputMode m_mode = InputMode.NewInput;

        /// <summary>
        /// 編集前の追加点（NewInputのときはnull）
        /// </summary>
        private DbIntermediatePnt m_oldPlus = null;

        /// <summary>
        /// 分割数の最小値
        /// </summary>
        private const int MinDivisionCnt = 2;

        /// <summary>
        /// 分割数の最大値
        /// </summary>
        private const int MaxDivisionCnt = 20;

        /// <summary>
        /// Supplies the center line (Horizontal) and the point lists searched for duplicates. The
        /// form also passes it to both coordinate modules and to the road position lookup.
        /// </summary>
        private DataCenter m_dc;

        /// <summary>
        /// 座標選択モジュールP1
        /// </summary>
        private CoordSelectModule m_CoordSelectP1 = null;

        /// <summary>
        /// 座標選択モジュールP2
        /// </summary>
        private CoordSelectModule m_CoordSelectP2 = null;

        //SurveyCoordinateの初期化用
        SurveyCoordinate m_coordinateP1 = new SurveyCoordinate();
        /// <summary>
        /// Each object is passed into its picker's SelectListCoord or SelectMapCoord call and is
        /// replaced by that module's SurveyCoordinate when its OK fires. OnActivated then reads
        /// PointName from it.
        /// </summary>
        SurveyCoordinate m_coordinateP2 = new SurveyCoordinate();

        //選択後コンボボックスのテキストをすべて揃えて表示
        private Timer m_StackTimerP1 = new Timer();
        /// <summary>
        /// The P2 timer mirrors P1's: it is enabled by SelectedIndexChanged with a non-negative
        /// index and disabled again on its first tick.
        /// </summary>
        private Timer m_StackTimerP2 = new Timer();

        /// <summary>
        /// Set by the picker OK handlers and cleared in OnActivated. The flag carries a selection
        /// across the gap between the picker closing and this form becoming active again.
        /// </summary>
        private bool m_CoordSelectP1OK = false;
        private bool m_CoordSelectP2OK = false;

        /// <summary>
        /// Caller-owned result object, written only by Event_ButtonOK_Click and only after every
        /// check passes. Single mode sets Type and Pos1. Divided mode also sets Pos2 and Div, so
        /// any field not set keeps the value the caller gave it.
        /// </summary>
        InputPlusData m_Data;

        /// <summary>
        /// デザインモード用コンストラクタ
        /// </summary>
        private InputPlusForm()
        {
            // Designer-only path: no DataCenter, modules, stack history or timers are set up, so
            // only the layout and the initial picture and message exist.
            InitializeComponent();

            SetBitmapAndMsg();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InputPlusForm(DataCenter dc, DbIntermediatePnt plus, InputMode mode, InputPlusData data)
        {
            // An exception is shown and swallowed, so the caller still gets a form object, but
            // every setup step after the failing one, including the timer wiring at the end, is
            // skipped.
            try
            {
                this.m_dc = dc;
                this.m_oldPlus = plus;
                this.m_mode = mode;
                this.m_Data = data;

                // Must run first, because every later step touches controls that it creates.
                InitializeComponent();
                //各種共通ボタンをインスタンス化
                SetButtonInstance();

                // 座標選択モジュール
                this.InitializeSelectCoord();

                //入力データのスタックを取得
                ReadReg();

                //リソースファイルから読み込んだアイコンボタンを設定
                SetIconButton();

                //入力値範囲を設定
                comboBox_DivNum.Max = MaxDivisionCnt;
                // These run after InitializeComponent and replace the designer's 1 to 100, so the
                // effective range is 2 to 20. ReadReg above has already run while the designer
                // range was still in place.
                comboBox_DivNum.Min = MinDivisionCnt;

                //編集の場合
                if (mode == InputMode.Edit)
                {
                    // Unchecking first makes the layout call below pick single-point mode. Hiding
                    // the box keeps an edit from being switched into a division.
                    this.checkBox_Divide.Checked = false;
                    this.checkBox_Divide.Visible = false;

                    // The old point name is shown without the '+' mark, which is why the Cancel
                    // comparison uses the raw PointName.
                    this.comboBox_P1.Text = this.m_oldPlus.PointCtrl.PointName;
                }

                //区間割り有のラベル等の表示を反映
                Event_CheckBox_Divide_CheckStateChanged(null, null);

                SetBitmapAndMsg();

                // The 100 ms delay lets the combo finish its own selection handling before the
                // caret is moved. Collapsing the selection immediately would be overwritten,
                // leaving the whole text selected.
                m_StackTimerP1.Interval = 100;
                // The handlers are attached once here. Each timer stays disabled until a stack
                // entry is picked in its combo.
                m_StackTimerP1.Tick += new EventHandler(StackSelectTickP1);

                m_StackTimerP2.Interval = 100;
                m_StackTimerP2.Tick += new EventHandler(StackSelectTickP2);
            }
            catch (Exception ex)
            {
                // The constructor returns normally after the message, so the form can still be
                // shown in a partly set up state.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// アイコンのセット
        /// </summary>
        private void SetIconButton()
        {
            // 分点のUpDownボタン
            this.button_UpDiv.Icon = AppResources.LoadIcon(IconType.Up);
            this.button_DownDiv.Icon = AppResources.LoadIcon(IconType.Down);

            // The P1 and P2 list and map buttons share icons, but each pair drives its own
            // CoordSelectModule.
            this.button_ListP1.Icon = AppResources.LoadIcon(IconType.SelectList);
            this.button_MapP1.Icon = AppResources.LoadIcon(IconType.SelectMap);
            this.button_ListP2.Icon = AppResources.LoadIcon(IconType.SelectList);
            this.button_MapP2.Icon = AppResources.LoadIcon(IconType.SelectMap);
        }
        
        #region 登録済みコンボボックスの初期化

        /// <summary>
        /// 座標選択モジュールの初期化
        /// </summary>
        private void InitializeSelectCoord()
        {
            // 点名入力１
            m_CoordSelectP1 = new CoordSelectModule(m_dc);
            // Each module is constructed with the form's DataCenter and given its own combo and OK
            // handler. P2 gets a separate module wired the same way, so the two selections are
            // tracked apart.
            m_CoordSelectP1.ButtonOKClick += new EventHandler(coordSelectP1_ButtonOK_Click);
            m_CoordSelectP1.ComboBox = this.comboBox_P1;

            // 点名入力２
            m_CoordSelectP2 = new CoordSelectModule(m_dc);
            m_CoordSelectP2.ButtonOKClick += new EventHandler(coordSelectP2_ButtonOK_Click);
            m_CoordSelectP2.ComboBox = this.comboBox_P2;
        }
        #endregion 登録済みコンボボックスの初期化

        /// <summary>
        /// YES/NOでビットマップを切り替える
        /// </summary>
        private void SetBitmapAndMsg()
        {
            // Reads Checked directly, so callers must change the checkbox before calling. Both the
            // constructor and the checkbox handler do this.
            if (this.checkBox_Divide.Checked)
            {
                this.textBox_Mes.Text = Properties.Resources.Help_PulusStake_Divide;
                this.pictureBox_Mes.Image = Properties.Resources.RoadPlus_div;
            }
            else
            {
                this.textBox_Mes.Text = Properties.Resources.Help_PulusStake;
                this.pictureBox_Mes.Image = Properties.Resources.RoadPlus;

            }

            // Invalidate queues a repaint so the newly assigned Image is drawn.
            this.pictureBox_Mes.Invalidate();
        }

        #region 画面ボタンイベント（OKボタン）


        /// <summary>
        /// OKボタンイベント処理
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            // Each failed check shows a message and returns inside the try. The finally resets the
            // cursor, and the return skips CloseAll, so the form stays open for correction.
            try
            {
                // ここで設定値の最終チェックを行う

                //P1
                RoadPosition pos1 = null;
                // P1 is resolved in both modes before any other test. A Cancel from the lookup
                // returns without a message.
                if(this.CheckOnCenterLine(comboBox_P1, out pos1)==DialogResult.Cancel)
                {
                    return;
                }
                
                //中心線がない
                if(m_dc.Horizontal.Length == 0.0)
                {
                    // The zero-length test runs only after the P1 lookup, so a Cancel there
                    // returns before this message could appear.
                    MesBox.Show(Properties.Resources.MessageCannotCreatePlusNoCreateCenterLine, MessageBoxIcon.Exclamation);
                    return;
                }

                //区間割りありの場合
                if(this.checkBox_Divide.Checked)
                {
                    // 始点が中心線上にある場合だけしか登録できない
                    if(pos1==null ||RoundCalc.Subtract(pos1.CumulativeDist,m_dc.Horizontal.CumulativeDist)<0.0 || RoundCalc.Subtract(m_dc.Horizontal.CumulativeDist+m_dc.Horizontal.Length,pos1.CumulativeDist)<0.0)
                    {
                        // The accepted range is inclusive at both ends, because only a negative
                        // difference rejects. With Horizontal.CumulativeDist 100 and Length 250,
                        // positions 100 through 350 pass, while 360 gives 350 − 360 = −10 and
                        // lands here. A null pos1 also lands here.
                        MesBox.Show(Properties.Resources.MessageCannotSetPlusStart, MessageBoxIcon.Exclamation);
                        return;
                    }

                    //2点目
                    RoadPosition pos2 = null;
                    // P2 is looked up only in divided mode, so in single mode its text is neither
                    // trimmed nor resolved.
                    if (this.CheckOnCenterLine(comboBox_P2, out pos2) == DialogResult.Cancel)
                    {
                        return;
                    }

                    // 終点が中心線上にある場合だけしか登録できない
                    if (pos2 == null || RoundCalc.Subtract(pos2.CumulativeDist, m_dc.Horizontal.CumulativeDist) < 0.0 || RoundCalc.Subtract(m_dc.Horizontal.CumulativeDist + m_dc.Horizontal.Length,pos2.CumulativeDist)<0.0)
                    {
                        // Applies the same inclusive range test as the start point, this time to
                        // pos2.
                        MesBox.Show(Properties.Resources.MessageCannotSetPlusEnd, MessageBoxIcon.Exclamation);
                        return;
                    }

                    //始点と終点の順序が逆
                    if(RoundCalc.Subtract(pos1.CumulativeDist,pos2.CumulativeDist)>0)
                    {
                        // A positive pos1 − pos2 means the start lies after the end, for example
                        // 300 − 150 = 150.
                        MesBox.Show(Properties.Resources.MessageCannotSetPlusReverseStartEnd, MessageBoxIcon.Exclamation);
                        return;
                    }

                    //始点と終点が同じ
                    if (RoundCalc.Subtract(pos1.CumulativeDist, pos2.CumulativeDist) == 0.0)
                    {
                        // After the reverse test, a zero difference means both names resolve to
                        // the same cumulative distance, for example 120 − 120.
                        MesBox.Show(Properties.Resources.MessageCannotSetSameStartEnd, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // 始点と終点
                    if(!this.CheckDivide(pos1,pos2))
                    {
                        // エラー
                        return;
                    }

                    // Reaching here means both positions are on the line and strictly ordered.
                    // When CheckDivide returns false, the handler returns above without a message
                    // of its own.
                    m_Data.Type = InputPlusData.CreateType.Div;
                    m_Data.Pos1 = pos1;
                    m_Data.Pos2 = pos2;
                    // Div is read from the combo at OK time, so whatever the spin buttons or typed
                    // entry left there is used. The code shown enforces 2 to 20 only through Min
                    // and Max, which the constructor sets.
                    m_Data.Div = this.comboBox_DivNum.Data;

                }
                else
                {
                    // 1点計算

                    // 始点が中心線上にある場合だけしか登録できない
                    if(pos1==null ||RoundCalc.Subtract(pos1.CumulativeDist,m_dc.Horizontal.CumulativeDist)<0.0 || RoundCalc.Subtract(m_dc.Horizontal.CumulativeDist+m_dc.Horizontal.Length,pos1.CumulativeDist)<0.0)
                    {
                        // Applies the same inclusive range test as divided mode, with the
                        // single-point message. A zero-length line was already rejected earlier.
                        MesBox.Show(Properties.Resources.MessageCannotCreatePlus, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // 測点、または普通点、または追加点が、同一測点にあるか確認する
                    DbIntermediatePnt mpnt = m_dc.CoordinateControlList.ListMid.Find(delegate(DbIntermediatePnt pt)
                                                                     {
                                                                         // Matches by cumulative distance through
                                                                         // RoundCalc.Compare, not by name, so any
                                                                         // intermediate point at the same distance blocks the
                                                                         // new one.
                                                                         return RoundCalc.Compare(pt.CumulativeDist, pos1.CumulativeDist) == 0;
                                                                     });

                    // 測点、普通点、追加点がなかったら要素点を確認
                    if (mpnt == null)
                    {
                        // Element points are searched only when no intermediate point matched. A
                        // match in either list stops the OK.
                        DbElementPnt mpnt2 = m_dc.CoordinateControlList.ListEM.Find(
                                                                        delegate(DbElementPnt pt)
                                                                        {
                                                                            return RoundCalc.Compare(pt._CumulativeDist, pos1.CumulativeDist) == 0;
                                                                        });

                        if (mpnt2 != null)
                        {
                            MesBox.Show(Properties.Resources.MessageAlreadyExistPlusSameCumulative, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    else
                    {
                        // 測点が含まれているかチェック
                        if ((mpnt.Attributes & 0x02) != 0)
                        {
                            // 測点が含まれていたら
                            MesBox.Show(Properties.Resources.MessageAlreadyExistPlusStake, MessageBoxIcon.Exclamation);
                            // Both branches return. Bit 0x02 of the matched point's Attributes
                            // decides only which message is shown.
                            return;
                        }
                        else
                        {
                            // 同一里程、または普通点が含まれていたら
                            MesBox.Show(Properties.Resources.MessageAlreadyExistPlusSameCumulative, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }

                    // Single mode leaves Pos2 and Div on m_Data untouched.
                    m_Data.Type = InputPlusData.CreateType.Single;
                    m_Data.Pos1 = pos1;
                }
                
                //入力データをStackに追加
                WriteReg();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            finally
            {
                // Runs on every exit, including the early returns of the checks.
                Cursor.Current = Cursors.Default;
            }

            //画面終了
            this.CloseAll(true);
        }

        /// <summary>
        /// 区間割りの始点と終点の順序を確認
        /// </summary>
        /// <param name="pos1"></param>
        /// <param name="pos2"></param>
        /// <returns></returns>
        private bool CheckDivide(RoadPosition pos1, RoadPosition pos2)
        {
            // Null on either side means the position could not be resolved, and it is treated as
            // an invalid division rather than throwing.
            if(pos1==null || pos2==null)
            {
                return false;
            }

            // The difference must be strictly positive. Equal or reversed points both fail, for
            // example 120.0 to 120.0 gives 0.0.
            if((pos2.CumulativeDist-pos1.CumulativeDist) <=0.0)
            {
                return false;
            }

            // True only when pos2 lies strictly beyond pos1, for example 100.0 to 180.5.
            return true;
        }

        /// <summary>
        /// コンボボックスの現在の入力が中心線上にあるか確認
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        private DialogResult CheckOnCenterLine(BaseComboBox comboBox, out RoadPosition position)
        {
            // The name comes from the visible combo text, so typed names and picker results go
            // through the same lookup.
            string name = this.GetCenterName(comboBox);

            // The trailing '+' is written back into the combo, so after OK is pressed the box
            // shows the bare name. WriteReg later stores that bare text.
            comboBox.Text = name;

            RoadPosition result = null;

            // The result is passed straight through. Cancel means the user aborted a follow-up
            // choice, and the OK handler then returns silently with the dialog still open. Any
            // other result may still leave position null, which the callers check.
            DialogResult dr =  ListMapSelectRoadForm.CalcRoadPositionForDupulicate(this.m_dc,ListMapSelectRoadForm.TypeSelect.Name, name, null, out result);

            // The out parameter is assigned on every path, even when the lookup returns Cancel.
            position = result;

            return dr;
        }

        /// <summary>
        /// 末尾の「+」を除いた点名を取得
        /// </summary>
        private string GetCenterName(BaseComboBox comboBox)
        {
            // Spaces are not trimmed. Only the final character is examined.
            string name = comboBox.Text;
            // last is -1 for an empty name, so the guard below skips indexing and the empty string
            // is returned unchanged.
            int last = name.Length - 1;

            if (0 <= last && name[last] == '+')
            {
                // Only one trailing '+' is removed. For example "NO.3++" becomes "NO.3+".
                name = name.Remove(last, 1);
            }

            // For example "A+" becomes "A", and "A" is returned unchanged.
            return name;
        }

        #endregion

        #region 画面ボタンイベント（Cancelボタン）

        /// <summary>
        /// Cancelボタンイベント処理
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // キャンセルによる終了が可能かどうかを調べる
                if (!IsCancelOK)
                {
                    // IsCancelOK belongs to the base form. When it is false, the click is ignored
                    // and the form stays open.
                    return;
                }

                // 編集の場合
                if (this.m_mode == InputMode.Edit)
                {
                    //点名が変更されているとき
                    if(this.comboBox_P1.Text != this.m_oldPlus.PointCtrl.PointName)
                    {
                        // String != is an ordinal comparison, so any difference, including case or
                        // a trailing '+', counts as a change and triggers the prompt.
                        if (MesBox.Show(Properties.Resources.QueMes_DeleteEditData, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // In new-input mode, any text in either box triggers the discard prompt. This
                    // includes P2 when it is hidden, and text restored from the registry stack.
                    if (this.comboBox_P1.Text.Length > 0 || this.comboBox_P2.Text.Length > 0)
                    {
                        // Any answer other than Yes returns and keeps the form and its text.
                        if (MesBox.Show(Properties.Resources.QueMes_DeleteInputData, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                }
                
                // 画面終了
                this.CloseAll(false);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region 分割数ボタン

        /// <summary>
        /// 計算分割数ボタンイベント（下）
        /// </summary>
        private void Event_ButtonDownDiv_Click(object sender, EventArgs e)
        {
            try
            {
                // 最小値以下ならば処理しない
                if (this.comboBox_DivNum.Data <= MinDivisionCnt)
                {
                    // At 2 nothing changes. From 3, one press gives 2, and UpdateUpDownButton then
                    // disables this button.
                    return;
                }

                // 値を減らす
                this.comboBox_DivNum.Data--;

                //アップダウンボタンのイネーブル設定
                this.UpdateUpDownButton();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 分割数のアップダウンボタンの表示更新
        /// </summary>
        private void UpdateUpDownButton()
        {
            // Both tests run on every call, so any value from 3 to 19 enables both buttons, 2
            // disables down and 20 disables up.
            if (this.comboBox_DivNum.Data <= MinDivisionCnt)
            {
                // Focus is moved off the button before it is disabled, so focus is never left on a
                // disabled control. At the minimum it goes to the up button, and at the maximum to
                // the down button.
                this.button_UpDiv.Focus();
                //値が最小値以下のとき
                this.button_DownDiv.Enabled = false;
            }
            else
            {
                this.button_DownDiv.Enabled = true;
            }

            //値が最大値以上のとき
            if (this.comboBox_DivNum.Data >= MaxDivisionCnt)
            {
                this.button_DownDiv.Focus();
                this.button_UpDiv.Enabled = false;
            }
            else
            {
                this.button_UpDiv.Enabled = true;
            }

        }

        /// <summary>
        /// 計算分割数ボタンイベント（上）
        /// </summary>
        private void Event_ButtonUpDiv_Click(object sender, EventArgs e)
        {
            try
            {
                // 最大値以上の場合は処理しない
                if (this.comboBox_DivNum.Data >= MaxDivisionCnt)
                {
                    // At 20 nothing changes. From 19, one press gives 20, and the up button is
                    // then disabled.
                    return;
                }

                // 値を増やす
                this.comboBox_DivNum.Data++;

                //アップダウンボタンのイネーブル設定
                this.UpdateUpDownButton();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 分割数コンボボックス値変更処理
        /// </summary>
        private void Event_ComboBoxDivNum_SelectedValueChanged(object sender, EventArgs e)
        {
            // Keeps the up and down button states in step when the combo value changes through its
            // own list.
            try
            {
                //アップダウンボタンのイネーブル設定
                this.UpdateUpDownButton();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 分割数コンボボックス値Validated処理
        /// </summary>
        private void Event_ComobBoxDivNum_Validated(object sender, EventArgs e)
        {
            // Typed values reach the button states only here, once the combo has lost focus and
            // validated.
            try
            {

                //アップダウンボタンのイネーブル設定
                this.UpdateUpDownButton();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        /// <summary>
        /// 区間割りありの切り替え
        /// </summary>
        private void Event_CheckBox_Divide_CheckStateChanged(object sender, EventArgs e)
        {
            // Between modes only the P2 pickers, the division controls and the labels change. The
            // P1 combo and its list and map buttons stay visible in both.
            if(checkBox_Divide.Checked)
            {
                this.button_ListP1.Visible = true;
                this.button_MapP1.Visible = true;
                this.button_ListP2.Visible = true;
                this.button_MapP2.Visible = true;
                this.button_UpDiv.Visible = true;
                this.button_DownDiv.Visible = true;
                this.comboBox_P1.Visible = true;
                this.comboBox_P2.Visible = true;
                this.comboBox_DivNum.Visible = true;

                this.label_DivNum.Visible = true;
                this.label_P1.Visible = true;
                this.label_P2.Visible = true;
                this.label_PT.Visible = false;
            }
            else
            {
                this.button_ListP1.Visible = true;
                this.button_MapP1.Visible = true;
                this.button_ListP2.Visible = false;
                this.button_MapP2.Visible = false;
                this.button_UpDiv.Visible = false;
                this.button_DownDiv.Visible = false;
                this.comboBox_P1.Visible = true;
                this.comboBox_P2.Visible = false;
                this.comboBox_DivNum.Visible = false;
                this.label_DivNum.Visible = false;
                this.label_P1.Visible = false;
                this.label_P2.Visible = false;
                // In single-point mode label_PT takes the place of label_P1 and label_P2.
                this.label_PT.Visible = true;
            }

            // Refreshes the help text and picture to match the new mode.
            SetBitmapAndMsg();
        }

        #region 地図、一覧画面から点名を選択

        /// <summary>
        /// 点名ボタンイベント（一覧）
        /// </summary>
        private void Event_ButtonListP1_Click(object sender, EventArgs e)
        {
            try
            {
                // The search type is reset to AllPoint on every open, and then the current
                // m_coordinateP1 is handed to the list picker.
                m_CoordSelectP1.SearchPointType = CoordSelectModule.Type.AllPoint;
                m_CoordSelectP1.SelectListCoord(this, m_coordinateP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 点名ボタンイベント（一覧）
        /// </summary>
        private void Event_ButtonListP2_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP2.SearchPointType = CoordSelectModule.Type.AllPoint;
                m_CoordSelectP2.SelectListCoord(this, m_coordinateP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 地図ボタンイベント
        /// </summary>
        private void Event_ButtonMapP1_Click(object sender, EventArgs e)
        {
            try
            {
                // Works like the list button but goes through SelectMapCoord. The chosen point
                // returns by the same OK handler and OnActivated path.
                m_CoordSelectP1.SearchPointType = CoordSelectModule.Type.AllPoint;
                m_CoordSelectP1.SelectMapCoord(this, m_coordinateP1);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 地図ボタンイベント
        /// </summary>
        private void Event_ButtonMapP2_Click(object sender, EventArgs e)
        {
            try
            {
                m_CoordSelectP2.SearchPointType = CoordSelectModule.Type.AllPoint;
                m_CoordSelectP2.SelectMapCoord(this, m_coordinateP2);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標一覧･地図表示でOKボタンが押された
        /// </summary>
        private void coordSelectP1_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // This only records the choice. The combo text is filled in OnActivated, after the
                // selection screen has closed and this form is active again.
                m_coordinateP1 = m_CoordSelectP1.SurveyCoordinate;
                m_CoordSelectP1OK = true;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標一覧･地図表示でOKボタンが押された
        /// </summary>
        private void coordSelectP2_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Works like P1: records the coordinate and raises the flag that OnActivated
                // consumes.
                m_coordinateP2 = m_CoordSelectP2.SurveyCoordinate;
                m_CoordSelectP2OK = true;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region スタック処理

        /// <summary>
        /// GotFocus
        /// </summary>
        private void Event_ComboBoxP1_GotFocus(object sender, EventArgs e)
        {
            //コンボボックスがスタック先頭を表示のため
            this.comboBox_P1.SelectionLength = 0;
            // Placing the caret at the end with no selection stops typing from replacing the whole
            // restored name.
            this.comboBox_P1.SelectionStart = this.comboBox_P1.Text.Length;
        }

        /// <summary>
        /// GotFocus
        /// </summary>
        private void Event_ComboBoxP2_GotFocus(object sender, EventArgs e)
        {
            //コンボボックスがスタック先頭を表示のため
            this.comboBox_P2.SelectionLength = 0;
            // Works like P1: clears the selection and puts the caret after the text.
            this.comboBox_P2.SelectionStart = this.comboBox_P2.Text.Length;
        }

        /// <summary>
        /// 点名選択時に表示更新
        /// </summary>
        private void Event_ComboBox_P1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1, for typed text or a cleared selection, does not start the timer.
            // Only picks from the stack list are adjusted.
            if (this.comboBox_P1.SelectedIndex >= 0)
            {
                // Starts the 100 ms one-shot set up in the constructor. Its tick removes the
                // selection that the pick left behind.
                m_StackTimerP1.Enabled = true;
            }
        }

        /// <summary>
        /// 点名選択時に表示更新
        /// </summary>
        private void Event_ComboBox_P2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBox_P2.SelectedIndex >= 0)
            {
                m_StackTimerP2.Enabled = true;
            }
        }

        private void StackSelectTickP1(object sender, EventArgs e)
        {
            // The timer is one-shot. It is disabled on the first tick, so each index change moves
            // the caret exactly once.
            m_StackTimerP1.Enabled = false;

            DeselectTextP1();
        }

        private void StackSelectTickP2(object sender, EventArgs e)
        {
            m_StackTimerP2.Enabled = false;

            DeselectTextP2();
        }

        private void DeselectTextP1()
        {
            // SelectionLength is cleared before SelectionStart, so the caret ends after the last
            // character with nothing selected.
            this.comboBox_P1.SelectionLength = 0;
            this.comboBox_P1.SelectionStart = this.comboBox_P1.Text.Length;
        }

        private void DeselectTextP2()
        {
            this.comboBox_P2.SelectionLength = 0;
            this.comboBox_P2.SelectionStart = this.comboBox_P2.Text.Length;
        }
        #endregion

        #region オーバーライド

        /// <summary>
        /// 画面下メニュー[終了]ボタンクリック
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            // Routing through the Cancel handler gives the End menu the same IsCancelOK check and
            // discard prompts.
            try
            {
                // キャンセルボタンの処理を行う
                this.Event_ButtonCancel_Click(sender, e);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// フォームのアクティブ化イベント
        /// </summary>
        protected override void OnActivated()
        {
            // Base activation runs first, and then any pending picker results are applied.
            try
            {
                // 基本画面の処理を行う
                base.OnActivated();

                //CoordSelect側でOKを押したあと
                if (m_CoordSelectP1OK)
                {
                    m_CoordSelectP1OK = false;
                    // The flag is cleared before the combo is updated, so a repeated activation
                    // does not reapply the same selection. AddPlus marks the name, and
                    // GetCenterName strips that mark again at OK.
                    this.comboBox_P1.Text = AppResources.AddPlus(m_coordinateP1.PointName);
                    this.comboBox_P1.Focus();
                }

                // The check is independent of P1, so selections made for both points before
                // reactivation are both applied.
                if (m_CoordSelectP2OK)
                {
                    m_CoordSelectP2OK = false;
                    this.comboBox_P2.Text = AppResources.AddPlus(m_coordinateP2.PointName);
                    // When both flags are set, P2 is updated last and ends up with the focus.
                    this.comboBox_P2.Focus();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region レジストリ管理関数

        /// <summary>
        /// レジストリより入力値を読み込む
        /// </summary>
        private void ReadReg()
        {
            // Each stack path comes from RoadTools.GetStackPath by data type, so P1, P2 and the
            // division count keep separate histories.
            this.comboBox_P1.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.PlusP1Name), string.Empty);
            this.comboBox_P2.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.PlusP2Name), string.Empty);
            // The division count defaults to MinDivisionCnt when no history exists. The point
            // names default to empty.
            this.comboBox_DivNum.ReadStack(RoadTools.GetStackPath(RoadTools.StackDataType.PlusDivNum), MinDivisionCnt);
        }

        /// <summary>
        /// レジストリへスタックリストを更新
        /// </summary>
        private void WriteReg()
        {
            //点名P1
            this.comboBox_P1.WriteStack_AsString();

            //オーバーイベントが行毎に行われるため、ここで先頭登録
            this.comboBox_P1.SelectFirstStackItem();
            
            //区間割りがあるとき
            if(this.checkBox_Divide.Checked)
            {
                // 点名P2
                this.comboBox_P2.WriteStack_AsString();

                //オーバーイベントが行毎に行われるため、ここで先頭登録
                this.comboBox_P2.SelectFirstStackItem();

                //分点
                this.comboBox_DivNum.WriteStack();
            }
        }

        #endregion レジストリ管理関数

        #region ボタンイベントの仲介処理（デザイナで宣言しているイベント）
        //-------------- ボタンイベントの仲介処理（デザイナで宣言しているイベント）ここから --------------

        /// <summary>
        /// 各種ボタンをインスタンス化
        /// </summary>
        private void SetButtonInstance()
        {

        }

        /// <summary>
        /// キャンセルボタンのClickイベント
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Wired to the form's ButtonCancelClick in InitializeComponent. It only forwards, and
            // the logic and error handling live in the Event_ method.
            this.Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// OKボタンのClickイベント
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // Wired to the form's ButtonOKClick in InitializeComponent.
            this.Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// 区間数入力値変更イベント
        /// </summary>
        private void comboBox_DivNum_SelectedValueChanged(object sender, EventArgs e)
        {
            this.Event_ComboBoxDivNum_SelectedValueChanged(sender, e);
        }

        /// <summary>
        /// 区間数入力Validatedイベント
        /// </summary>
        private void comboBox_DivNum_Validated(object sender, EventArgs e)
        {
            this.Event_ComobBoxDivNum_Validated(sender, e);
        }

        /// <summary>
        /// 一覧＜ボタンのClickイベント
        /// </summary>
        private void button_ListP1_Click(object sender, EventArgs e)
        {
            this.Event_ButtonListP1_Click(sender, e);
        }

        /// <summary>
        /// 一覧＜ボタンのClickイベント
        /// </summary>
        private void button_ListP2_Click(object sender, EventArgs e)
        {
            this.Event_ButtonListP2_Click(sender, e);
        }

        /// <summary>
        /// 地図＜ボタンのClickイベント
        /// </summary>
        private void button_MapP1_Click(object sender, EventArgs e)
        {
            this.Event_ButtonMapP1_Click(sender, e);
        }

        /// <summary>
        /// 地図＜ボタンのClickイベント
        /// </summary>
        private void button_MapP2_Click(object sender, EventArgs e)
        {
            this.Event_ButtonMapP2_Click(sender, e);
        }

        /// <summary>
        /// P1SelectedIndexChangedイベント
        /// </summary>
        private void comboBox_P1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ComboBox_P1_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// P2SelectedIndexChangedイベント
        /// </summary>
        private void comboBox_P2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Event_ComboBox_P2_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// 区間割チェンジイベント
        /// </summary>
        private void checkBox_Divide_CheckStateChanged(object sender, EventArgs e)
        {
            // The handler it calls ignores sender and e, which is why the constructor can call it
            // directly with null arguments.
            this.Event_CheckBox_Divide_CheckStateChanged(sender, e);
        }

        /// <summary>
        /// 分割数（下）ボタンのClickイベント
        /// </summary>
        private void button_DownDiv_Click(object sender, EventArgs e)
        {
            this.Event_ButtonDownDiv_Click(sender, e);
        }

        /// <summary>
        /// 分割数（上）ボタンのClickイベント
        /// </summary>
        private void button_UpDiv_Click(object sender, EventArgs e)
        {
            this.Event_ButtonUpDiv_Click(sender, e);
        }

        /// <summary>
        /// P1GotFocusイベント
        /// </summary>
        private void comboBox_P1_GotFocus(object sender, EventArgs e)
        {
            // Runs whenever P1 gains focus, including after the Focus call in OnActivated moves
            // focus there.
            this.Event_ComboBoxP1_GotFocus(sender, e);
        }

        /// <summary>
        /// P2GotFocusイベント
        /// </summary>
        private void comboBox_P2_GotFocus(object sender, EventArgs e)
        {
            this.Event_ComboBoxP2_GotFocus(sender, e);
        }
        //-------------- ボタンイベントの仲介処理（デザイナで宣言しているイベント）ここまで --------------

        #endregion ボタンイベントの仲介処理

    }
    #region デザイナ

    partial class InputPlusForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is the container handed to the combo boxes in InitializeComponent. It is
            // disposed only when disposing is true and it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form receives the call in every case, whether or not components existed.
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputPlusForm));
            this.label_P2 = new System.Windows.Forms.Label();
            this.label_DivNum = new System.Windows.Forms.Label();
            this.comboBox_DivNum = new ObveDex.Mobile.UIParts.ComboBoxInt(this.components);
            this.button_UpDiv = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_DownDiv = new ObveDex.Mobile.UIParts.BaseButton();
            this.checkBox_Divide = new System.Windows.Forms.CheckBox();
            this.label_PT = new System.Windows.Forms.Label();
            this.label_P1 = new System.Windows.Forms.Label();
            this.button_MapP1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ListP1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_MapP2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_ListP2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.comboBox_P1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_P2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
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
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.comboBox_P2);
            this.panel_Top.Controls.Add(this.comboBox_P1);
            this.panel_Top.Controls.Add(this.button_MapP2);
            this.panel_Top.Controls.Add(this.button_ListP2);
            this.panel_Top.Controls.Add(this.button_MapP1);
            this.panel_Top.Controls.Add(this.button_ListP1);
            this.panel_Top.Controls.Add(this.label_P1);
            this.panel_Top.Controls.Add(this.label_PT);
            this.panel_Top.Controls.Add(this.checkBox_Divide);
            this.panel_Top.Controls.Add(this.button_DownDiv);
            this.panel_Top.Controls.Add(this.button_UpDiv);
            this.panel_Top.Controls.Add(this.comboBox_DivNum);
            this.panel_Top.Controls.Add(this.label_DivNum);
            this.panel_Top.Controls.Add(this.label_P2);
            // 
            // panel_Button
            // 
            resources.ApplyResources(this.panel_Button, "panel_Button");
            // 
            // label_P2
            // 
            resources.ApplyResources(this.label_P2, "label_P2");
            this.label_P2.Name = "label_P2";
            // 
            // label_DivNum
            // 
            resources.ApplyResources(this.label_DivNum, "label_DivNum");
            this.label_DivNum.Name = "label_DivNum";
            // 
            // comboBox_DivNum
            // 
            this.comboBox_DivNum.Data = 2;
            this.comboBox_DivNum.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_DivNum.JobDepend = true;
            resources.ApplyResources(this.comboBox_DivNum, "comboBox_DivNum");
            this.comboBox_DivNum.Max = 100;
            this.comboBox_DivNum.Min = 1;
            this.comboBox_DivNum.Name = "comboBox_DivNum";
            this.comboBox_DivNum.SelectedValueChanged += new System.EventHandler(this.comboBox_DivNum_SelectedValueChanged);
            this.comboBox_DivNum.Validated += new System.EventHandler(this.comboBox_DivNum_Validated);
            // 
            // button_UpDiv
            // 
            this.button_UpDiv.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_UpDiv, "button_UpDiv");
            this.button_UpDiv.Name = "button_UpDiv";
            this.button_UpDiv.Click += new System.EventHandler(this.button_UpDiv_Click);
            // 
            // button_DownDiv
            // 
            this.button_DownDiv.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_DownDiv, "button_DownDiv");
            this.button_DownDiv.Name = "button_DownDiv";
            this.button_DownDiv.Click += new System.EventHandler(this.button_DownDiv_Click);
            // 
            // checkBox_Divide
            // 
            resources.ApplyResources(this.checkBox_Divide, "checkBox_Divide");
            this.checkBox_Divide.Name = "checkBox_Divide";
            this.checkBox_Divide.CheckStateChanged += new System.EventHandler(this.checkBox_Divide_CheckStateChanged);
            // 
            // label_PT
            // 
            resources.ApplyResources(this.label_PT, "label_PT");
            this.label_PT.Name = "label_PT";
            // 
            // label_P1
            // 
            resources.ApplyResources(this.label_P1, "label_P1");
            this.label_P1.Name = "label_P1";
            // 
            // button_MapP1
            // 
            this.button_MapP1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_MapP1, "button_MapP1");
            this.button_MapP1.Name = "button_MapP1";
            this.button_MapP1.Click += new System.EventHandler(this.button_MapP1_Click);
            // 
            // button_ListP1
            // 
            this.button_ListP1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ListP1, "button_ListP1");
            this.button_ListP1.Name = "button_ListP1";
            this.button_ListP1.Click += new System.EventHandler(this.button_ListP1_Click);
            // 
            // button_MapP2
            // 
            this.button_MapP2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_MapP2, "button_MapP2");
            this.button_MapP2.Name = "button_MapP2";
            this.button_MapP2.Click += new System.EventHandler(this.button_MapP2_Click);
            // 
            // button_ListP2
            // 
            this.button_ListP2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_ListP2, "button_ListP2");
            this.button_ListP2.Name = "button_ListP2";
            this.button_ListP2.Click += new System.EventHandler(this.button_ListP2_Click);
            // 
            // comboBox_P1
            // 
            this.comboBox_P1.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_P1.JobDepend = true;
            resources.ApplyResources(this.comboBox_P1, "comboBox_P1");
            this.comboBox_P1.Name = "comboBox_P1";
            this.comboBox_P1.Null = true;
            this.comboBox_P1.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_P1.UseSIP_NTKeyPad = true;
            this.comboBox_P1.SelectedIndexChanged += new System.EventHandler(this.comboBox_P1_SelectedIndexChanged);
            this.comboBox_P1.GotFocus += new System.EventHandler(this.comboBox_P1_GotFocus);
            // 
            // comboBox_P2
            // 
            this.comboBox_P2.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_P2.JobDepend = true;
            resources.ApplyResources(this.comboBox_P2, "comboBox_P2");
            this.comboBox_P2.Name = "comboBox_P2";
            this.comboBox_P2.Null = true;
            this.comboBox_P2.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
            this.comboBox_P2.UseSIP_NTKeyPad = true;
            this.comboBox_P2.SelectedIndexChanged += new System.EventHandler(this.comboBox_P2_SelectedIndexChanged);
            this.comboBox_P2.GotFocus += new System.EventHandler(this.comboBox_P2_GotFocus);
            // 
            // InputPlusForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.HelpContents = "design_center_plus";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.TsOnly;
            this.Name = "InputPlusForm";
            this.ButtonOKClick += new System.EventHandler(this.button_OK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.button_Cancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// The controls below are created in InitializeComponent, placed on panel_Top, and shown or
        /// hidden by Event_CheckBox_Divide_CheckStateChanged.
        /// </summary>
        private ObveDex.Mobile.UIParts.BaseButton button_UpDiv;
        private ObveDex.Mobile.UIParts.BaseButton button_DownDiv;
        private System.Windows.Forms.CheckBox checkBox_Divide;
        /// <summary>
        /// Shown only in single-point mode, in place of label_P1 and label_P2.
        /// </summary>
        private System.Windows.Forms.Label label_PT;
        private System.Windows.Forms.Label label_DivNum;
        private System.Windows.Forms.Label label_P2;
        private System.Windows.Forms.Label label_P1;
        /// <summary>
        /// Free-text name combos backed by stack history. CheckOnCenterLine rewrites their text
        /// when it removes a trailing '+'.
        /// </summary>
        private ComboBoxString comboBox_P1;
        private ComboBoxString comboBox_P2;
        /// <summary>
        /// The designer sets Data to 2 and the range to 1 to 100, and the constructor then narrows
        /// the range to MinDivisionCnt through MaxDivisionCnt.
        /// </summary>
        private ComboBoxInt comboBox_DivNum;
        /// <summary>
        /// The P2 picker buttons are hidden outside divided mode, while the P1 pair below stays
        /// visible in both modes.
        /// </summary>
        private ObveDex.Mobile.UIParts.BaseButton button_MapP2;
        private ObveDex.Mobile.UIParts.BaseButton button_ListP2;
        private ObveDex.Mobile.UIParts.BaseButton button_MapP1;
        private ObveDex.Mobile.UIParts.BaseButton button_ListP1;
    }

    #endregion デザイナ
}
