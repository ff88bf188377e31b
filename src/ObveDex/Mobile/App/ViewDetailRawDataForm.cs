/*
 * Shows the details of one measured point, chosen by SelectedIndex from a list of basic measure
 * point entries. Only the entry's BasicMsrPntID is used. The point record is re-read from the
 * database, followed by its TS raw observation and the point name control. OnListViewSetItem does
 * these lookups and stops quietly at any missing link. ListView_SetItem then writes labelled rows
 * for name, slope and horizontal distance, angles, height, prism constant, optional FCode and
 * note, and the measurement date and time. OnDataCount exposes the list size to
 * BaseViewDetailForm.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 観測値詳細表示クラス
    /// </summary>
    internal sealed partial class ViewDetailRawDataForm : BaseViewDetailForm
    {
        /// <summary>
        /// Entries to browse; only BasicMsrPntID is read from each, and the full record is fetched
        /// again when displayed.
        /// </summary>
        private List<DbBasicMeasurePnt> m_BasicMsrPnts;

        /// <summary>
        /// Supporting Visual Studio designer
        /// </summary>
        public ViewDetailRawDataForm()
        {
            // The parameterless constructor leaves m_BasicMsrPnts null.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dc">データセンター</param>
        /// <param name="input">入力情報</param>
        /// <param name="index">リスト番号</param>
        public ViewDetailRawDataForm(DataCenter dc, List<DbBasicMeasurePnt> input, int index)
            : base(dc, index, true)
        {
            InitializeComponent();
            this.m_BasicMsrPnts = input;
        }

        /// <summary>
        /// リストビューのアイテム設定
        /// </summary>
        protected override void OnListViewSetItem()
        {
            // An index outside the list, including any index into an empty list, just clears the
            // view.
            if (0 <= SelectedIndex && SelectedIndex < m_BasicMsrPnts.Count)
            {
                int basicMsrPntID = m_BasicMsrPnts[SelectedIndex].BasicMsrPntID;
                // Cleared before any lookup, so rows from the previously shown index never remain.
                listView.Items.Clear();

                DbBasicMeasurePnt bmRaw = null;
                
                // An ID of zero or below skips the search, so bmRaw stays null and the method
                // returns below.
                if (basicMsrPntID > 0)
                {
                    bmRaw = DbBasicMeasurePnt.SearchDB(this.DataCenter.DBConnection, basicMsrPntID);
                }

                // A missing record returns with the view left empty.
                if (bmRaw == null)
                {
                    return;
                }

                // Only entries linked to a TS raw record are shown; any other entry leaves the
                // view empty.
                if ( bmRaw.TSRawID != null && bmRaw.TSRawID > 0 )
                {
                    // ３次元座標観測値取得
                    DbTSRawData tsRaw = DbTSRawData.SearchDB(this.DataCenter.DBConnection, (int)bmRaw.TSRawID);

                    // The TS raw record referenced by the entry may not exist; the view then stays
                    // empty.
                    if (tsRaw == null)
                    {
                        return;
                    }

                    // A point ID of zero or below shows nothing and leaves the view empty.
                    if (tsRaw.PointID > 0)
                    {
                        DbPointNameControl control = null;
                        control = DbPointNameControl.SearchDB(this.DataCenter.DBConnection, tsRaw.PointID);

                        ListView_SetItem(bmRaw, tsRaw, control);
                    }
                }
            }
            else
            {
                listView.Items.Clear();
            }
        }

        /// <summary>
        /// リストビューのアイテム設定
        /// </summary>
        private void ListView_SetItem(DbBasicMeasurePnt bmRaw, DbTSRawData tsRaw, DbPointNameControl control)
        {
            // Fetched per station so that ToStringHA can format the horizontal angle together with
            // that station's backsight input angle.
            Angle bsInputAngle = BaseInputRawDataForm.GetBSInputAngle(this.DataCenter, tsRaw.StationID);
            // Records the observation's station on the base form.
            this.StationID = tsRaw.StationID;

            listView.Items.Clear();
            listView.AddList(Properties.Resources.DekigataMeasurePointName, control.PointName);
            listView.AddList(Properties.Resources.RawSD, AppResources.ToString(tsRaw.SD));
            // The horizontal distance is computed from the raw record by ConvertHD, not read from
            // a stored field.
            listView.AddList(Properties.Resources.RawHD, AppResources.ToString(AppResources.ConvertHD(tsRaw)));
            listView.AddList(Properties.Resources.RawHA, AppResources.ToStringHA(tsRaw.HA, bsInputAngle));
            listView.AddList(Properties.Resources.RawVA, AppResources.ToStringVA(tsRaw.VA));
            listView.AddList(Properties.Resources.RawHT, AppResources.ToString(tsRaw.Ht));
            listView.AddList(Properties.Resources.PrismConst, AppResources.ToString_PrismConst(tsRaw.PrismConst));

            // FCodeを持つとき
            if (string.IsNullOrEmpty(control.FCode) == false)
            {
                // FCode and note rows appear only when non-empty, so the row count varies between
                // points.
                listView.AddList(Properties.Resources.FCode, control.FCode);
            }

            if (string.IsNullOrEmpty(bmRaw.Note) == false)
            {
                listView.AddList(Properties.Resources.Note, bmRaw.Note);
            }
            // Date and time rows are both formatted from the same MsrDate value.
            listView.AddList(Properties.Resources.MeasureDate, AppResources.ToStringDate(tsRaw.MsrDate));
            listView.AddList(Properties.Resources.MeasureTime, AppResources.ToStringTime(tsRaw.MsrDate));
        }

        /// <summary>
        /// 外部から入力情報の数を取得
        /// </summary>
        protected override int OnDataCount
        {
            get
            {
                // Count of entries passed in, not of records found in the database.
                return m_BasicMsrPnts.Count;
            }
        }

    }
}
