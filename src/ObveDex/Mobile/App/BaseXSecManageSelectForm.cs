/*
 * Lists the cross-section records read from the database, shows the selected record's details in a
 * second list, and draws that record in a CAD control. The rows of listView and the entries of
 * ListPnts share indexes, so every handler turns the selected row index into a ListPnts entry.
 * Page load builds the columns, loads the records and then reselects the record whose ID was saved
 * in the registry. The view button flips m_Flag: while it is false, selection changes only set
 * m_DrawFlag, and the drawing waits until the flag is turned back on. Delete, edit and new each go
 * through the database or an edit dialog and then rebuild the lists, and CheckInputData saves the
 * chosen ID for the next load.
 */
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.XMeasureModule;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace ObveDex.Mobile.App
{
    /// <summary>横断面管理ページのベースフォームクラスです。</summary>
    public partial class BaseXSecManageSelectForm : BaseFormNextPrev
    {
        /// <summary>敷地図フラグ</summary>
        private bool m_Flag = true;
        /// <summary>色塗りフラグ</summary>
        private bool m_DrawFlag = false;
        /// <summary>横断面管理データ</summary>
        private XSecManageData m_Data = new XSecManageData();
        /// <summary>横断面管理リスト</summary>
        private List<XMeasurePnts> m_ListPnts = new List<XMeasurePnts>();

        #region 初期化処理

        /// <summary> コンストラクタです。  </summary>
        public BaseXSecManageSelectForm()
        {
            // This constructor only builds the controls: it sets no DataCenter and does not call
            // SetButtonInstance.
            InitializeComponent();
        }

        /// <summary>
        /// 横堤段面管理：選択ページ / コンストラクタです。  
        /// </summary>
        /// <param name="dc">DataCenterのインスタンス</param>
        public BaseXSecManageSelectForm(DataCenter dc)
        {
            // The DataCenter is set before InitializeComponent and before any page load, so the
            // later database and drawing calls can use it.
            XSecManageData.DataCenter = dc;
            // The form starts in New mode, the edit handler switches to Edit, and
            // CreateNewXSection sets New again before its dialog.
            XSecManageData.XSectionManageType = XSectionManageType.New;

            InitializeComponent();

            // Runs after InitializeComponent, which has already wired button_Fourth's Click to the
            // view toggle.
            SetButtonInstance();
        }

        #endregion

        #region プロパティ

        /// <summary>測点ポイントクラス </summary>
        public XMeasurePnts XMeasurePnts
        {
            // Returns the record last stored by the edit handler or CheckInputData, which need not
            // be the row that is highlighted now.
            get { return XSecManageData.XMeasurePnts; }
        }

        /// <summary>横断面管理データクラスを取得します。</summary>
        protected XSecManageData XSecManageData { get { return m_Data; } }

        /// <summary>横断面管理リストを取得します。</summary>
        protected List<XMeasurePnts> ListPnts { get { return m_ListPnts; } set { m_ListPnts = value; } }

        #endregion


        #region  イベント処理

        /// <summary>敷地図イベントです。</summary>
        private void Event_ButtonView_Click(object sender, EventArgs e)
        {
            try
            {
                // When m_Flag is true, the CAD view follows the selection. Turning it off stops
                // drawing, and turning it back on redraws only if the selection changed in the
                // meantime. Example: the flag is false, the user picks row 3 and m_DrawFlag
                // becomes true; a press sets the flag, draws row 3 and clears m_DrawFlag.
                if (!m_Flag)
                {
                    m_Flag = true;

                    if (m_DrawFlag)
                    {
                        DrawXSection();
                        m_DrawFlag = false;
                    }
                }
                else
                {
                    m_Flag = false;
                }

                SetViewData();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>削除実行イベントです。</summary>
        private void Event_ButtonDel_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckDeleteData treats a negative index as "nothing selected".
                int selectedIndex = listView.GetSelectedIndex();
                if (!CheckDeleteData(selectedIndex))
                    return;

                // Needed because the row index is used directly into ListPnts. Rows and entries
                // must stay aligned.
                if (selectedIndex >= ListPnts.Count)
                    return;

                DialogResult dlgResult = MesBox.Show(XSectionResource.QueMes_DeleteXSection,
                                                        MessageBoxIcon.Question);
                // The record is deleted from the database first, then from ListPnts, then from the
                // rows, so the indexes stay paired. If the database delete throws, neither list
                // changes and the catch shows the error.
                if (dlgResult == DialogResult.Yes)
                {
                    //DBから削除
                    XSecManageData.XMeasureControl.DeleteFromDBXMeasurePnts(ListPnts[selectedIndex].XMeasurePntsID);

                    //リストからの削除
                    ListPnts.RemoveAt(selectedIndex);

                    //画面からの削除
                    listView.Items.RemoveAt(selectedIndex);

                    // Selects the row before the deleted one. Deleting index 3 selects 2, and
                    // deleting index 0 selects the new row 0, which was row 1 before.
                    if (selectedIndex == 0)
                        listView.ScrollToSelectedItems(selectedIndex);
                    else
                        listView.ScrollToSelectedItems(selectedIndex - 1);

                    // Called directly so that the details and the CAD view follow the new
                    // selection, with the same m_Flag deferral as a user click.
                    listView_SelectedIndexChanged(sender, e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>データ削除チェック処理です。</summary>
        private bool CheckDeleteData(int index)
        {
            // The empty list is checked first, so the user gets the "nothing to delete" warning
            // instead of the "select a row" one.
            if (listView.Items.Count == 0)
            {
                MesBox.Show(XSectionResource.WarMes_NotDeletableData, MessageBoxIcon.Warning);
                return false;
            }
            //未選択時
            if (index < 0)
            {
                MesBox.Show(XSectionResource.WarMes_SelectDeleteXSection, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>編集実行イベントです。</summary>
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = listView.GetSelectedIndex();
                
                if (!CheckSelectedXSection(selectedIndex))
                    return;

                // This also guards against an index beyond ListPnts when the list has fewer
                // entries than there are rows.
                if ((0 <= selectedIndex) && (selectedIndex < ListPnts.Count))
                {
                    XSecManageData.XMeasurePnts = ListPnts[selectedIndex];
                    // Sets Edit mode on the shared data before the dialog gets it.
                    // CreateNewXSection resets it to New.
                    XSecManageData.XSectionManageType = XSectionManageType.Edit;

                    using (XSecManageEditForm dlg = new XSecManageEditForm(XSecManageData))
                    {
                        if (DialogResult.OK == dlg.ShowDialog())
                        {
                            // AddList reloads and re-sorts every record from the database so the
                            // edited values show. Reusing selectedIndex assumes the record keeps
                            // its place in the order sorted by ID.
                            AddList();
                            AddList_Detail(selectedIndex);
                            listView.ScrollToSelectedItems(selectedIndex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>横断面選択有無値チェック処理です。</summary>
        private bool CheckSelectedXSection(int index)
        {
            if (listView.Items.Count == 0)
            {
                MesBox.Show(XSectionResource.WarMes_NotEditableData, MessageBoxIcon.Warning);
                return false;
            }

            //未選択時
            if (index < 0)
            {
                MesBox.Show(XSectionResource.WarMes_SelectEditXSection, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>リスト選択値変更イベントです。</summary>
        private void Event_ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //横断面リスト詳細表示
                int index = listView.GetSelectedIndex();
                // The details are always refreshed at once, and only the CAD drawing obeys m_Flag.
                AddList_Detail(index);

                if (m_Flag)
                {
                    DrawXSection();
                    m_DrawFlag = false;
                }
                else
                {
                    m_DrawFlag = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion


        #region ページ初期化

        /// <summary>ページ初期化イベント派生処理です。</summary>
        protected override void OnPageLoad()
        {
            try
            {
                // The order matters: the columns must exist before AddList fills rows, and
                // SelectViewFirstData needs ListPnts loaded.
                base.OnPageLoad();

                //リスト初期化
                InitListView();

                //画面データの設定
                SetViewData();

                //ヘルプコンテンツの設定
                SetHelpContents();

                //登録済み横断面リストの出力
                AddList();

                //初期表示データを選択状態にする
                SelectViewFirstData();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>リスト列情報初期化処理です。</summary>
        private void InitListView()
        {
            // リストビュー初期化
            listView.AddColumns(XSectionResource.ListView_Colomn_XSectionName, 200);
            // The detail columns below take 150 + 139 = 289 pixels, which fits the 300-pixel-wide
            // detail list.
            listView.AddColumns(XSectionResource.ListView_Colomn_Date, 199);

            // リストビュー_詳細初期化
            listView_Detail.AddColumns(XSectionResource.ListView_Column_Colum, 150);
            listView_Detail.AddColumns(XSectionResource.ListView_Column_Data, 139);
        }

        /// <summary>画面データの設定です。</summary>
        private void SetViewData()
        {
        }

        /// <summary>ヘルプコンテンツを設定します。</summary>
        private void SetHelpContents()
        {
            string CONTENTS = string.Empty;

            // When Flag is true the survey help is chosen, otherwise the measured-data help.
            // Either replaces the "surv_xsect" value set by the designer code.
            switch (XSecManageData.Flag)
            {
                case true:
                    CONTENTS = XSectionResource.HelpContents_Survey;
                    break;
                default:
                    CONTENTS = XSectionResource.HelpContents_MsrData;
                    break;
            }
            HelpContents = CONTENTS;
        }


        /// <summary>登録済み横断面リストを取得をします。</summary>
        private void GetXMeasurePntsListFromDB()
        {
            // Clears the old list, then replaces the reference with the list that
            // GetXMeasurePntsListFromDB returns. If that call returns null, ListPnts stays null.
            if (ListPnts != null)
                ListPnts.Clear();

            ListPnts = XSecManageData.XMeasureControl.GetXMeasurePntsListFromDB();

            // Comparing y minus x sorts by ID, largest first: IDs 3, 7, 5 become 7, 5, 3.
            if (ListPnts != null)
                ListPnts.Sort(delegate(XMeasurePnts x, XMeasurePnts y) { return y.XMeasurePntsID - x.XMeasurePntsID; });
            
        }

        /// <summary>横断面リストを出力をします。</summary>
        private void AddList()
        {
            //リスト初期化
            listView.Items.Clear();

            //横断面リストの取得
            GetXMeasurePntsListFromDB();

            // Rows are appended in ListPnts order, which is what lets row index and list index be
            // used interchangeably elsewhere.
            if (ListPnts != null)
            {
                //横断面リスト情報の出力
                foreach (XMeasurePnts xmpnts in ListPnts)
                {
                    //リスト出力
                    listView.AddList(new Object[] { xmpnts.Name, xmpnts.CreateDate.ToShortDateString() });
                }
            }
        }

        /// <summary>選択中の詳細リストを出力をします。</summary>
        private void AddList_Detail(int index)
        {
            //リスト初期化
            listView_Detail.Items.Clear();

            // An index out of range, such as -1 with nothing selected, leaves the detail list
            // cleared and empty.
            if ((0 <= index) && (index < ListPnts.Count))
            {
                //気温と気圧の取得
                Temperature temperature = (Temperature)20d;
                // ReadTempPressPrm takes these as out parameters and must assign them, so these
                // starting values never reach the list. The temperature and pressure shown come
                // from the shared data, not from the record.
                Pressure pressure = (Pressure)1024d;
                XSecManageData.ReadTempPressPrm(out temperature, out pressure);

                XMeasurePnts data = ListPnts[index];
                // A null entry also leaves the details empty, because the list was already
                // cleared.
                if (data == null)
                    return;

                //リスト出力
                listView_Detail.AddList(new Object[] { XSectionResource.View_XSectionName, data.Name });
                listView_Detail.AddList(XSectionResource.View_CumulativeDist, data.CumulativeDist);
                listView_Detail.AddList(new Object[] { XSectionResource.View_Weather, GetWeatherViewStr(data) });
                listView_Detail.AddList(new Object[] { XSectionResource.View_Wind, GetWindViewStr(data) });
                listView_Detail.AddList(new Object[] { XSectionResource.View_Info_Temperature, temperature });
                listView_Detail.AddList(new Object[] { XSectionResource.View_Info_Pressure, pressure });
                listView_Detail.AddList(new Object[] { XSectionResource.View_Info_MachineType, data.MachineName });
                listView_Detail.AddList(new Object[] { XSectionResource.View_Info_SerealNo, data.SerialNO });
                listView_Detail.AddList(new Object[] { XSectionResource.View_Info_Observer, data.Observer });
            }
        }

        /// <summary>表示用の天候文字列を取得します。</summary>
        /// <param name="data">XMeasurePnts</param>
        private string GetWeatherViewStr(XMeasurePnts data)
        {
            string weatherViewStr = string.Empty;

            // Any code other than the four known ones shows the "undefined" text.
            switch (data.WeatherCode)
            {
                case DBManager.WeatherCode.Fine:
                    weatherViewStr = XSectionResource.View_Weather_Fine;
                    break;
                case DBManager.WeatherCode.Cloudy:
                    weatherViewStr = XSectionResource.View_Weather_Cloudy;
                    break;
                case DBManager.WeatherCode.Rain:
                    weatherViewStr = XSectionResource.View_Weather_Rain;
                    break;
                case DBManager.WeatherCode.Snow:
                    weatherViewStr = XSectionResource.View_Weather_Snow;
                    break;
                default:
                    weatherViewStr = XSectionResource.View_Weather_Undefined;
                    break;
            }

            return weatherViewStr;
        }

        /// <summary>表示用の風向風力文字列を取得します。</summary>
        /// <param name="data">XMeasurePnts</param>
        private string GetWindViewStr(XMeasurePnts data)
        {
            string windViewStr = string.Empty;

            // Wind scales 1 to 5 map to labels (for example 3 gives the gentle-wind text). A value
            // of 0, a negative value or anything above 5 shows the "undefined" text.
            switch (data.WindScale)
            {
                case 1:
                    windViewStr = XSectionResource.View_Wind_Windless;
                    break;
                case 2:
                    windViewStr = XSectionResource.View_Wind_Soft;
                    break;
                case 3:
                    windViewStr = XSectionResource.View_Wind_Gentle;
                    break;
                case 4:
                    windViewStr = XSectionResource.View_Wind_Gale;
                    break;
                case 5:
                    windViewStr = XSectionResource.View_Wind_Strong;
                    break;
                default:
                    windViewStr = XSectionResource.View_Wind_Undefined;
                    break;
            }

            return windViewStr;
        }

        /// <summary>初期表示リストを選択状態にします。</summary>
        private void SelectViewFirstData()
        {
            // With no records, the registry read and the drawing are both skipped, and the CAD
            // view is left as it was.
            if (ListPnts.Count == 0)
                return;

            //レジストリからの読込
            Read();

            // If no saved ID matched, nothing is selected, so DrawXSection clears the CAD view
            // instead of drawing.
            if (m_Flag)
            {
                DrawXSection();
                m_DrawFlag = false;
            }
            else
            {
                m_DrawFlag = true;
            }
        }

        /// <summary>Registry読込処理です。</summary>
        private void Read()
        {
            //Registryから前回表示データのIDの取得
            int id = (int)RegistryMgr.GetValue(XSecManageData.RegRoot, XSecManageData.RegXMeasurePntsID, 0);
            // The registry default is 0, which means no saved choice, so a record whose ID is 0
            // can never be restored.
            if (id != 0)
            {
                //取得したIDの一致データを選択状態にする
                int index = 0;
                // The search is linear, and index counts rows because the rows mirror ListPnts one
                // to one.
                foreach (XMeasurePnts pnt in ListPnts)
                {
                    if (pnt.XMeasurePntsID == id)
                    {
                        listView.ScrollToSelectedItems(index);
                        AddList_Detail(index);
                        return;
                    }
                    index++;
                }
            }
        }

        /// <summary>横断面をCad画面に描画します。</summary>
        private void DrawXSection()
        {
            //選択idの取得
            int index = listView.GetSelectedIndex();

            // An out-of-range index, including no selection, clears the CAD view instead of
            // leaving an old drawing.
            if ((0 <= index) && (index < ListPnts.Count))
            {
                XSectionCadDraw cad = new XSectionCadDraw(XSecManageData.DataCenter, ListPnts[index]);
                cad.DrawXSection(cadControl);
                // Zooms after drawing so the whole cross-section fits the 293×178 control.
                cadControl.ZoomExtent();
            }
            else
            {
                XSectionCadDraw.Clear(cadControl);
            }
        }
        #endregion


        /// <summary>次ページ入力チェック処理を行います。</summary>
        protected bool CheckInputData()
        {
            //横断面未選択時
            if (listView.Items.Count == 0)
            {
                MesBox.Show(XSectionResource.WarMes_CreateXSection, MessageBoxIcon.Warning);
                return false;
            }
            //選択idの取得
            int index = listView.GetSelectedIndex();
            if ((0 <= index) && (index < ListPnts.Count))
            {
                // Stores the choice as the shared record and saves its ID under RegRoot, so Read
                // reselects it on the next page load.
                XSecManageData.XMeasurePnts = ListPnts[index];

                //Registryに登録
                RegistryMgr.SetValue(XSecManageData.RegRoot, XSecManageData.RegXMeasurePntsID, XSecManageData.XMeasurePnts.XMeasurePntsID);
                return true;
            }
            // Reached when rows exist but none is selected.
            MesBox.Show(XSectionResource.WarMes_SelectXSection, MessageBoxIcon.Warning);
            return false;
        }


        /// <summary>新規作成ボタンイベントです。</summary>
        protected bool CreateNewXSection()
        {
            // Resets to New because an earlier edit may have left the shared data in Edit mode.
            XSecManageData.XSectionManageType = XSectionManageType.New;

            using (XSecManageEditForm dlg = new XSecManageEditForm(XSecManageData))
            {
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    //画面に登録データ表示
                    AddList();

                    //画面に登録データ詳細情報表示
                    int index = 0;
                    // Finds the new record by the ID the dialog reports, not by position. If no
                    // entry matches, the method returns false even though the dialog returned OK.
                    foreach (XMeasurePnts data in ListPnts)
                    {
                        if (data.XMeasurePntsID == dlg.XMeasurePntsID)
                        {
                            // The new row is selected first: DrawXSection draws the selected row.
                            listView.ScrollToSelectedItems(index);
                            AddList_Detail(index);
                            // Draws whatever the m_Flag setting, and leaves m_DrawFlag untouched.
                            DrawXSection();
                            return true;
                        }
                        index++;
                    }
                }
            }
            return false;
        }


        /// <summary>ボタンのインスタンスを設定します。</summary>
        private void SetButtonInstance()
        {
            // After this call, button_View and button_Fourth refer to the same control.
            button_View = button_Fourth;
        }


        #region コントロールイベント

        /// <summary>
        /// [表示]
        /// </summary>
        private void button_View_Click(object sender, EventArgs e)
        {
            // The designer code wires these wrappers to the controls, while the logic and
            // exception handling live in the Event_ methods.
            Event_ButtonView_Click(sender, e);
        }

        /// <summary>
        /// [削除]
        /// </summary>
        private void button_Del_Click(object sender, EventArgs e)
        {
            Event_ButtonDel_Click(sender, e);
        }

        /// <summary>
        /// [編集]
        /// </summary>
        private void button_Edit_Click(object sender, EventArgs e)
        {
            Event_ButtonEdit_Click(sender, e);
        }

        /// <summary>
        /// SelectedIndexChanged
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The delete handler also calls this wrapper directly after removing a row.
            Event_ListView_SelectedIndexChanged(sender, e);
        }

        #endregion


        #region 画面要素処理

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that the two list views were built with, then calls the base
            // Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
