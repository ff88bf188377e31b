/*
 * Adapts the stakeout measuring page to coordinate stakeout. On load it enables the
 * three-dimensional check only when the design point has an elevation. OK hands the stakeout info
 * to the base Module routine with a record callback. That callback stamps the recorded point name,
 * marks the info as recorded, writes a log entry, shows a confirmation and closes the page.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 座標杭打ちの観測フォーム
    /// </summary>
    /// <remarks>
    /// StakeoutMeasureForm を座標杭打ち用にしたもの。
    /// 確定で観測値から座標を求め、設定により記録する。
    /// </remarks>
    internal sealed class StakeoutCoordMeasureForm : StakeoutMeasureForm
    {
        /// <summary>座標杭打ちデータ</summary>
        private StakeoutCoordData m_Data;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StakeoutCoordMeasureForm(StakeoutCoordData data)
            : base(data)
        {
            m_Data = data;
            // Subscribed in the constructor, so every OK press on this page runs
            // form_ButtonOK_Click.
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
        }

        /// <summary>
        /// 3次元の杭打ちは設計点に標高がある時だけ
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();
                // A Z equal to Distance.DataEmpty means the design point has no elevation, giving
                // false; it is set after base.OnPageLoad so this value replaces whatever the base
                // load left.
                base.CheckDimention =
                    (m_Data.StakeoutInfo.StakeoutCoordinate.Coordinate.Z != Distance.DataEmpty);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 確定ボタンクリック時の処理
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                Module(m_Data.StakeoutInfo, CoordinateControl.StakeoutType.StakeoutCoord,
                    new EventHandler(recordForm_ButtonOK_Clicked), null);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 記録画面で記録された時の処理
        /// </summary>
        private void recordForm_ButtonOK_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Any sender other than a RecordSuperClass throws InvalidCastException, which the
                // catch below shows as a message.
                CoordinateControlEx.RecordSuperClass rec =
                    (CoordinateControlEx.RecordSuperClass)sender;

                StakeoutInfo.MeasureCoordinate.PointName = rec.CoordinateControlEx.RecordedPointName;
                StakeoutInfo.Record = true;

                // Written after the name is set, so the logged MeasureCoordinate carries the
                // recorded point name.
                WriteLog(StakeoutInfo);

                MesBoxTimerFormEx.ShowRecordedMessage();

                // Closing here ends the page after recording without a second OK.
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標杭打ちのログを書く
        /// </summary>
        private void WriteLog(BaseStakeoutInfo info)
        {
            // The entry is tied to the data center's current station at the moment of recording.
            LogRecord log = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);
            log.LogChildStkCoord(info.StakeoutCoordinate, info.TsRawData, info.MeasureCoordinate);
        }
    }
}
