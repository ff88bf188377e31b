/*
 * Hosts a set of editing forms that all share one TsuikaiDBData instance, and decides which form
 * opens first. The constructor links the data to the DataCenter and back to this manager, clears
 * the two pending-deletion ID lists, builds the base layout and then calls Init. Init and the
 * forms reach pages through GetPageInstance. It creates each form the first time it is asked for
 * and registers it with Add, so later requests get the same form and whatever state it holds.
 * AskEndModule passes true to CloseAll once the user answers Yes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 観測データの対回数追加画面管理クラス
    /// </summary>
    public sealed class TsuikaiEditPageManage : BaseFormPageManage
    {

        #region フィールド

        /// <summary>
        /// 対回数追加データ
        /// </summary>
        private TsuikaiDBData m_Data;

        /// <summary>
        /// 対回数追加_測点一覧画面 
        /// </summary>
        private TsuikaiStationListForm m_TsuikaiStationList;

        /// <summary>
        /// 対回数追加_増設測点編集画面
        /// </summary>
        private TsuikaiStationEditForm m_TsuikaiStationEdit;

        /// <summary>
        /// 対回数追加_観測点一覧画面
        /// </summary>
        private TsuikaiPointListForm m_TsuikaiPointList;

        /// <summary>
        /// 対回数追加_地図画面
        /// </summary>
        private TsuikaiMapForm m_TsuikaiMap;

        /// <summary>
        /// 対回数追加_観測点表示画面 
        /// </summary>
        private TsuikaiPointViewForm m_TsuikaiPointView;

        /// <summary>
        /// 対回数追加_観測点登録画面 
        /// </summary>
        private TsuikaiPointEditForm m_TsuikaiPointEdit;

        /// <summary>
        /// 対回観測表計算結果画面
        /// </summary>
        private BaseTsuikaiResultForm m_TsuikaiResult;

        /// <summary>
        /// コンポーネント
        /// </summary>
        private IContainer components;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 対回数追加画面の作成処理を呼び出すコンストラクタ
        /// </summary>
        /// <param name="instance">データプールマネージャインスタンス</param>
        /// <param name="data">対回数追加データ</param>
        public TsuikaiEditPageManage(DataCenter instance, TsuikaiDBData data)
        {
            // A failure anywhere in setup, including in InitializeComponent or Init, is shown to
            // the user instead of propagating, so the constructor still returns an object whose
            // first page may not have been opened.
            try
            {
                // 処理中のカーソルを表示する
                Cursor.Current = Cursors.WaitCursor;

                // The DataCenter and a reference back to this manager are stored on the data
                // object before Init creates any form, so every form built from m_Data can reach
                // both through it.
                m_Data = data;
                m_Data.DataCenter = instance;
                m_Data.TsuikaiEditPageForm = this;
                // 削除予定の点リストの初期化
                m_Data.DelDirPntIDList.Clear();  // 削除予定の方向点一覧
                // Both pending-deletion lists start empty for each new manager, so IDs queued
                // earlier on the same data object are discarded.
                m_Data.DelMsrPntIDList.Clear();  // 削除予定の観測点一覧

                // InitializeComponent runs before Init, so the top and bottom panels are already
                // hidden and the base layout is set when the first page is added.
                InitializeComponent();
                Init();
            }
            catch (Exception ex)
            {
                // The cursor is reset before the message box so the error dialog does not appear
                // under the wait cursor; the finally block resets it again on both paths.
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }
            finally
            {
                // カーソルを元に戻す
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
        #region メソッド

        /// <summary>
        /// 初期設定
        /// </summary>
        private void Init()
        {

            // 対回数が0回か1回以上かで表示開始画面を切り替え
            if (m_Data.CurrentTsuikaiNum == 0)
            {
                // 観測0回目:増設測点一覧から開始する
                GetPageInstance(TsuikaiEditPage.StationList);
                // On this path the station list is the only form created, so it is the first one
                // passed to Add before MoveToTheStartPage(0) runs. Any count other than exactly 0,
                // including a negative one, takes the point-list branch instead.
                MoveToTheStartPage(0);
            }
            else
            {
                // 2回目以降は点を選択する
                MoveToThePage(GetPageInstance(TsuikaiEditPage.PointList));

            }
        }
        /// <summary>
        /// 画面毎のインスタンスを生成する処理
        /// </summary>
        /// <param name="pageNo">対回観測追加画面の定義の画面番号</param>
        /// <returns>生成開始ページ</returns>
        internal BaseFormPageManage GetPageInstance(TsuikaiEditPage pageNo)
        {
            // Every named case follows the same lazy pattern: the form is built with the shared
            // m_Data, passed to Add once and cached in its field. For example, asking for
            // PointList twice yields one form and a single Add call.
            switch (pageNo)
            {
                case TsuikaiEditPage.StationList:
                    {
                        if (m_TsuikaiStationList == null)
                        {
                            m_TsuikaiStationList = new TsuikaiStationListForm(m_Data);
                            Add(m_TsuikaiStationList);
                        }
                        return m_TsuikaiStationList;
                    }
                case TsuikaiEditPage.StationEdit:
                    {
                        if (m_TsuikaiStationEdit == null)
                        {
                            m_TsuikaiStationEdit = new TsuikaiStationEditForm(m_Data);
                            Add(m_TsuikaiStationEdit);
                        }
                        return m_TsuikaiStationEdit;
                    }
                case TsuikaiEditPage.PointList:
                    {
                        if (m_TsuikaiPointList == null)
                        {
                            m_TsuikaiPointList = new TsuikaiPointListForm(m_Data);
                            Add(m_TsuikaiPointList);
                        }
                        return m_TsuikaiPointList;
                    }
                case TsuikaiEditPage.PointView:
                    {
                        if (m_TsuikaiPointView == null)
                        {
                            m_TsuikaiPointView = new TsuikaiPointViewForm(m_Data);
                            Add(m_TsuikaiPointView);
                        }
                        return m_TsuikaiPointView;
                    }
                case TsuikaiEditPage.PointEdit:
                    {
                        if (m_TsuikaiPointEdit == null)
                        {
                            m_TsuikaiPointEdit = new TsuikaiPointEditForm(m_Data);
                            Add(m_TsuikaiPointEdit);
                        }
                        return m_TsuikaiPointEdit;
                    }
                case TsuikaiEditPage.Map:
                    {
                        if (m_TsuikaiMap == null)
                        {
                            m_TsuikaiMap = new TsuikaiMapForm(m_Data);
                            Add(m_TsuikaiMap);
                        }
                        return m_TsuikaiMap;

                    }
                case TsuikaiEditPage.EditResult:
                    {
                        if (m_TsuikaiResult == null)
                        {
                            m_TsuikaiResult = new BaseTsuikaiResultForm(m_Data);
                            Add(m_TsuikaiResult);
                        }
                        return m_TsuikaiResult;
                    }
                default:
                    {
                        // The default case creates nothing: it returns the station list field as
                        // it stands, which is null until the StationList case has run.
                        return m_TsuikaiStationList;
                    }
            }
        }


        /// <summary>
        /// 対回観測追加終了確認処理
        /// </summary>
        internal void AskEndModule()
        {
            // Only a Yes answer calls CloseAll(true); any other answer leaves every page open and
            // changes nothing.
            if (MesBox.Show(Properties.Resources.MsgEndOfTsuikiaEdit, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // 対回観測追加終了
                CloseAll(true);
            }
        }

        #endregion

        #region dispose

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing is true and the field is not null;
            // base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// Designer サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 各パーツ初期
            panel_Top.Visible = false;
            panel_Bottom.Visible = false;

            // 
            // TsuikaiEditPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Cancel;
            this.ClientSize = new System.Drawing.Size(318, 215);
            this.MenuItemEndString = "対回観測データ編集を終了";
            this.MenuItemEndVisible = true;
            this.Name = "TsuikaiEditPageManage";
            this.ResumeLayout(false);
        }

        #endregion
        #endregion
    }
}
