/*
 * Coordinate-upload stake-out operations bound to one DataCenter, which every method passes on to
 * CoordSOInfo, CoordinateControl or the Db* search helpers. Creation, deletion, editing, listing,
 * lookup and registration are one-line forwards. GetCoordSOCoordAndTSRawData follows the chain
 * from stake-out ID to DbStakeOut, then DbTSRawData, then DbCoordinate, and returns the measured
 * coordinate together with its total-station raw data. The constructor must receive the DataCenter
 * before any call, since every method reads it.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 座標アップ用杭打ちを実現するクラスです。
    /// </summary>
    public class CoordStakeout
    {
        /// <summary>
        /// 座標アップ用杭打ち情報を作成します。
        /// </summary>
        /// <param name="coordID">座標ID</param>
        public CoordSOInfo CreateSOInfo(int coordID)
        {
            // Creates the info for the given coordinate ID through CoordSOInfo, using the stored
            // DataCenter.
            return CoordSOInfo.CreateSOInfo(m_Instance, coordID);
        }
        /// <summary>
        /// Only coord.CoordID is read, so this gives the same result as the int overload.
        /// </summary>
        public CoordSOInfo CreateSOInfo(DbCoordBase coord)
        {
            return CoordSOInfo.CreateSOInfo(m_Instance, coord.CoordID);
        }

        /// <summary>
        /// 座標アップ用杭打ち情報を削除します。
        /// </summary>
        /// <param name="info">座標アップ用杭打ち情報</param>
        public void DeleteSOInfo(CoordSOInfo info)
        {
            CoordSOInfo.DeleteFromDB(m_Instance, info);
        }

        /// <summary>
        /// 座標アップ用杭打ち情報を編集変更します。
        /// </summary>
        public void EditSOInfo(CoordSOInfo info)
        {
            CoordSOInfo.UpdateToDB(m_Instance, info);
        }

        /// <summary>
        /// データベースから座標アップメニュー杭打ち情報の一覧を取得し、リストを設定する。
        /// </summary>
        /// <returns>座標アップ用杭打ち情報データのリスト。</returns>
        public List<CoordSOInfo> GetCoordSOInfoList()
        {
            return CoordinateControl.GetCoordSOInfoList(m_Instance);
        }

        /// <summary>
        /// 座標アップ杭打ち情報から杭打ち座標を取得します。
        /// </summary>
        /// <param name="info">座標アップ用杭打ち情報</param>
        /// <returns>杭打ち座標</returns>
        public SurveyCoordinate GetCoordSOCoordinate(CoordSOInfo info)
        {
            return CoordinateControl.GetSOCoordinate(m_Instance, info);
        }

        /// <summary>
        /// 指定した座標から座標アップ杭打ち情報を取得します。
        /// </summary>
        /// <param name="coordinate">座標</param>
        /// <returns>座標アップ用杭打ち情報</returns>
        public CoordSOInfo GetCoordSOInfo(SurveyCoordinate coordinate)
        {
            return CoordinateControl.GetCoordSOInfo(m_Instance, coordinate);
        }

        /// <summary>
        /// 座標アップ用杭打ち情報を登録します。
        /// </summary>
        /// <param name="soInfo">座標アップ用杭打ち情報</param>
        public void SetCoordSOInfo(CoordSOInfo soInfo)
        {
            CoordinateControl.SetCoordSOInfo(m_Instance, soInfo);
        }

        /// <summary>
        /// 座標アップ用杭打ち情報から座標値と、その座標を計測した時の<b>TSRawData</b>を取得します。
        /// </summary>
        /// <param name="soInfo">座標アップ用杭打ち情報</param>
        /// <param name="coord">座標値（ref<b>SurveyCoordinate</b>）</param>
        /// <param name="tsRawData"><b>TSRawData</b>（ref<b>TSRawData</b>）</param>
        /// <returns><b>TRUE</b>：取得成功、<b>FALSE</b>：データ無し</returns>
        public bool GetCoordSOCoordAndTSRawData(CoordSOInfo soInfo, ref SurveyCoordinate coord, ref TSRawData tsRawData)
        {
            bool retVal = false;
            // A null SO_ID means no stake-out is linked, so false is returned and both ref
            // arguments keep the values the caller passed.
            if (soInfo.SO_ID != null)
            {
                // coord is set here, before the record chain is checked. A false return after this
                // point still leaves coord holding the stake-out coordinate from
                // CoordinateControl.
                coord = GetCoordSOCoordinate(soInfo);

                DbStakeOut dbSO = DbStakeOut.SearchDB(m_Instance.DBConnection, (int)soInfo.SO_ID);
                if (dbSO != null)
                {
                    // The raw data record is looked up through the stake-out's TSRawID, and only a
                    // raw record with a CoordID goes on.
                    DbTSRawData data = DbTSRawData.SearchDB(m_Instance.DBConnection, (int)dbSO.TSRawID);
                    if (data.CoordID != null)
                    {
                        DbCoordinate dbCoordinate = DbCoordinate.SearchDB(m_Instance.DBConnection, (int)data.CoordID);
                        // sCoord is built and stamped, then returned through coord together with
                        // tsRawData and the return value.
                        SurveyCoordinate sCoord = CoordinateControl.ConvertToSurveyCoordinate(dbCoordinate);
                        // The coordinate takes the measurement date of the raw data as its
                        // timestamp, and the next line replaces the value assigned from
                        // GetCoordSOCoordinate above.
                        sCoord.TimeStamp = data.MsrDate;
                        coord = sCoord;
                        // The raw record is converted with the same DataCenter, and true is
                        // reported only when the coordinate and the raw data were both assigned.
                        tsRawData = RawDataControl.ConvertToDc(m_Instance, data);
                        retVal = true;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// 座標アップ杭打ちクラス
        /// </summary>
        /// <param name="dc">座標データ保管クラス</param>
        public CoordStakeout(DataCenter dc)
        {
            // The DataCenter stored here is the one every method of the class reads from.
            m_Instance = dc;
        }

        /// <summary>
        /// メンバ変数
        /// </summary>
        private DataCenter m_Instance;
    }
}
