/*
 * Extends TSRawData with the fields of an added-station measurement: face, backsight flag, added
 * number, validity, retry, survey and point types, and direct-input flags for slope distance and
 * both angles. It also holds a corrected slope distance and the direction and measuring-point IDs.
 * The internal constructor builds one from a DbTkMeasureData row and takes the point name, type,
 * code and station from the row's direction point. It finds that direction point in the database
 * or in a list the caller passes in. The two ConvertToDb overloads write the fields back, into a
 * new row or into an existing one.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 追加器械点TSデータクラス
    /// </summary>
    public class TsuikaiTSRawData : TSRawData
    {
        #region << Field >>

        /// <summary>方向観測ID</summary>
        private int m_dirctionID;

        /// <summary>斜距離補正後斜距離</summary>
        private Distance m_SlopeDistance2 = Distance.DataEmpty;

        /// <summary>1群2組観測   TRUE : 1群   FALSE : 2群  </summary>
        private bool m_face = true;

        /// <summary>後視点なし=FALSE 後視点あり=TRUE</summary>
        private bool m_backSignt;

        /// <summary>追加番号</summary>
        private int m_tsuikaiNumber;

        /// <summary>標高付データ=TRUE　手観測=FALSE</summary>
        private bool m_inputSD;
        /// <summary>
        /// m_inputVA and m_inputHA mirror the VA and HA bits of TkInputCode in the same way that
        /// m_inputSD mirrors the SD bit.
        /// </summary>
        private bool m_inputVA;
        private bool m_inputHA;


        /// <summary>観測点ID</summary>
        private int m_msrPntID;

        /// <summary>データ有効区分  0：有効  1：無効</summary>
        private bool m_validData;

        /// <summary>再観測  0：無  1：有</summary>
        private bool m_retry;

        /// <summary>観測タイプ  1：基準  2：水準  3：傾斜</summary>
        private TkSurveyType m_surveyType;

        /// <summary>点タイプ</summary>
        private TkPointType m_pointType;

        #endregion << Field >>

        #region <<Constructor >>

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TsuikaiTSRawData()
        {
        }

        /// <summary>
        /// DBの追加観測データから生成します
        /// </summary>
        /// <param name="instance">データセンター</param>
        /// <param name="input">DBの追加観測データ</param>
        /// <param name="dbTkDirectkonList">方向観測点リスト(nullの場合DBから取得)</param>
        internal TsuikaiTSRawData(BaseDataCenter instance, DbTkMeasureData input, List<DbTkDirectionPoint> dbTkDirectkonList)
        {
            m_backSignt = false;
            DirPntID = input.DirPntID;
            // The row stores Face2, so the face flag is its inverse: Face2 false gives Face1 true.
            Face1 = !input.Face2;
            SetData(input.HA, input.VA, input.SD1, input.Ht, input.MsrDate);
            SetPrismConst(input.PrismConst);
            Accuracy = (MeasureAccuracy)input.Accuracy;
            TargetType = (MeasureTarget)input.TargetType;
            SetSlopeDistance2(input.SD2);
            TsuikaiNumber = input.TsuikaiNumber;
            ValidData = input.ValidData;
            RetryData = input.RetryData;
            SurveyType = input.SurveyType;
            // Each flag tests one bit of InputCode; for example, a code with the SD and HA bits
            // set gives InputSD and InputHA true and InputVA false.
            m_inputSD = (input.InputCode & TkInputCode.SD) == TkInputCode.SD;
            m_inputVA = (input.InputCode & TkInputCode.VA) == TkInputCode.VA;
            m_inputHA = (input.InputCode & TkInputCode.HA) == TkInputCode.HA;
            m_msrPntID = input.MsrPntID;

            DbTkDirectionPoint direction = null;
            DbTkDirectionPoint backSight = null;
            // With no list passed, the direction point and its station's backsight are each read
            // from the database; passing a list avoids these two reads per row.
            if (dbTkDirectkonList == null)
            {
                direction = DbTkDirectionPoint.SearchDB(instance.DBConnection, input.DirPntID);
                backSight = DbTkDirectionPoint.GetBackSightFromDB(instance.DBConnection, direction.StationID);
            }
            else
            {
                direction = dbTkDirectkonList.Find(dir => dir.DirPntID == input.DirPntID);
                // With a list, its first entry is taken as the backsight, so a caller passing a
                // list must put the backsight point first.
                backSight = dbTkDirectkonList[0];
            }

            // The point name, type, code and station ID come from the direction point, not from
            // the measurement row.
            PointName = direction.PointName;
            PointType = direction.PointType;
            PointCode = direction.FCode;
            StationID = direction.StationID;

            // The measurement is flagged as a backsight when its direction point is the station's
            // backsight; a null backsight gives false.
            if (backSight != null && backSight.DirPntID == direction.DirPntID)
            {
                BackSignt = true;
            }
            else
            {
                BackSignt = false;
            }
        }

        #endregion <<Constructor >>

        #region << Public Method >>

        /// <summary>ターゲット高で補正した斜距離</summary>
        /// <value>ターゲット高で補正した斜距離</value>
        public Distance SlopeDistance2
        {
            get { return m_SlopeDistance2; }
        }

        /// <summary>追加番号(初めての観測)<br />
        /// 0 - 初めての観測
        /// 1～ - 2回目以降の観測
        /// </summary> 
        public int TsuikaiNumber
        {
            get { return m_tsuikaiNumber; }
            set { m_tsuikaiNumber = value; }
        }

        /// <summary>測定結果<br />
        /// true - 1群
        /// false - 2群
        /// </summary>
        public bool Face1
        {
            get { return m_face; }
            set { this.m_face = value; }
        }

        /// <summary>後視点の有無<br />
        /// true - 有
        /// false - 無
        /// </summary> 
        public bool BackSignt
        {
            get { return m_backSignt; }
            set { m_backSignt = value; }
        }

        /// <summary>データ有効区分<br />
        /// true - 有効
        /// false - 無効
        /// </summary> 
        public bool ValidData
        {
            get { return m_validData; }
            set { m_validData = value; }
        }

        /// <summary>再観測<br />
        /// true - 有
        /// false - 無
        /// </summary> 
        public bool RetryData
        {
            get { return m_retry; }
            set { m_retry = value; }
        }

        /// <summary>観測タイプ</summary> 
        public TkSurveyType SurveyType
        {
            get { return m_surveyType; }
            set { m_surveyType = value; }
        }

        /// <summary>ポイントタイプ</summary> 
        public TkPointType PointType
        {
            get { return m_pointType; }
            set { m_pointType = value; }
        }

        /// <summary>直接入力の有無<br />
        /// true - 有
        /// false - 無
        /// </summary> 
        public bool InputVA
        {
            get { return m_inputVA; }
            set { m_inputVA = value; }
        }

        /// <summary>直接入力の有無<br />
        /// true - 有
        /// false - 無
        /// </summary> 
        public bool InputHA
        {
            get { return m_inputHA; }
            set { m_inputHA = value; }
        }

        /// <summary>直接入力の有無<br />
        /// true - 有
        /// false - 無
        /// </summary> 
        public bool InputSD
        {
            get { return m_inputSD; }
            set { m_inputSD = value; }
        }

        /// <summary>方角観測ID</summary> 
        public int DirPntID
        {
            get { return m_dirctionID; }
            // Only code in this assembly, such as the constructor above, can set the direction ID.
            internal set { m_dirctionID = value; }
        }

        /// <summary>
        /// 観測点IDを取得します
        /// </summary>
        public int MsrPntID
        {
            // No public setter; SetMsrPntID sets this value.
            get { return m_msrPntID; }
        }

        /// <summary>
        /// 斜距離補正後斜距離を設定します.
        /// </summary>
        /// <param name="sd">斜距離補正後斜距離</param>
        public void SetSlopeDistance2(Distance sd)
        {
            m_SlopeDistance2 = sd;
        }

        /// <summary>入力クラスの値をコピーします。
        /// </summary>
        /// <param name="input">追加観測クラス</param>
        public void Copy(TsuikaiTSRawData input)
        {
            // Base fields come first, then every field of this class; Accuracy and TargetType are
            // also copied, through the base properties.
            base.Copy(input);
            m_backSignt = input.m_backSignt;
            m_face = input.m_face;
            m_inputSD = input.m_inputSD;
            m_inputVA = input.m_inputVA;
            m_inputHA = input.m_inputHA;
            m_pointType = input.m_pointType;
            m_retry = input.m_retry;
            m_SlopeDistance2 = input.m_SlopeDistance2;
            m_surveyType = input.m_surveyType;
            m_tsuikaiNumber = input.m_tsuikaiNumber;
            m_validData = input.m_validData;
            m_dirctionID = input.m_dirctionID;
            m_msrPntID = input.m_msrPntID;

            this.Accuracy = input.Accuracy;
            this.TargetType = input.TargetType;
        }

        /// <summary>
        /// 追加観測クラスをクリアします
        /// </summary>
        public void Empty()
        {
            // Resets to fixed defaults, not to a new instance's state: Face1 becomes false here,
            // though a new instance starts true. The point type becomes Backsight, the survey type
            // Level, the target Prism and the accuracy Normal.
            base.Empty();
            m_backSignt = false;
            m_face = false;
            m_inputSD = false;
            m_inputVA = false;
            m_inputHA = false;
            m_pointType = TkPointType.Backsight;
            m_retry = false;
            m_SlopeDistance2 = Distance.DataEmpty;
            m_surveyType = TkSurveyType.Level;
            m_tsuikaiNumber = 0;
            m_validData = false;
            m_dirctionID = 0;
            m_msrPntID = 0;
            TargetType = MeasureTarget.Prism;
            Accuracy = MeasureAccuracy.Normal;
        }
        #endregion << Public Method >>

        #region << Internal Method >>

        /// <summary>DBを更新の時使われる。</summary>
        /// <param name="id">観測ポイントID</param>
        internal void SetMsrPntID(int id)
        {
            // MsrPntID has no setter, so this is the way code in this assembly sets it.
            m_msrPntID = id;
        }

        /// <summary>追加観測クラスのデータを<code>DbTkMeasureData</code>クラスに変換する</summary>
        internal DbTkMeasureData ConvertToDb()
        {
            // Fills a fresh row, so InputCode starts from the new row's value and only gains bits;
            // MsrPntID is not written.
            DbTkMeasureData tkMeasure = new DbTkMeasureData();

            tkMeasure.Face2 = !m_face;
            if (m_inputSD)
            {
                tkMeasure.InputCode |= TkInputCode.SD;
            }
            if (m_inputVA)
            {
                tkMeasure.InputCode |= TkInputCode.VA;
            }
            if (m_inputHA)
            {
                tkMeasure.InputCode |= TkInputCode.HA;
            }
            tkMeasure.SurveyType = m_surveyType;
            tkMeasure.RetryData = m_retry;
            tkMeasure.TsuikaiNumber = m_tsuikaiNumber;
            tkMeasure.ValidData = m_validData;
            tkMeasure.SD1 = SlopeDistance;
            // SD2 takes the corrected distance, which the constructor reads back through
            // SetSlopeDistance2.
            tkMeasure.SD2 = this.SlopeDistance2;
            tkMeasure.HA = HorizontalAngle;
            tkMeasure.VA = VerticalAngle;
            tkMeasure.Ht = TargetHeight;
            tkMeasure.PrismConst = PrismConst;
            tkMeasure.MsrDate = TimeStamp;
            tkMeasure.DirPntID = DirPntID;
            tkMeasure.Accuracy = (int)this.Accuracy;
            tkMeasure.TargetType = (int)this.TargetType;
            return tkMeasure;
        }

        /// <summary>追加観測クラスのデータを<code>DbTkMeasureData</code>クラスに変換する</summary>
        internal void ConvertToDb(DbTkMeasureData tkMeasure)
        {
            // The three input-code bits are cleared first, so a flag now false clears its bit on
            // a reused record.
            tkMeasure.Face2 = !m_face;
            tkMeasure.InputCode &= ~(TkInputCode.SD | TkInputCode.VA | TkInputCode.HA);
            if (m_inputSD)
            {
                tkMeasure.InputCode |= TkInputCode.SD;
            }
            if (m_inputVA)
            {
                tkMeasure.InputCode |= TkInputCode.VA;
            }
            if (m_inputHA)
            {
                tkMeasure.InputCode |= TkInputCode.HA;
            }
            // The remaining fields overwrite the row's values, while row fields not written here,
            // such as MsrPntID, keep their old values.
            tkMeasure.SurveyType = m_surveyType;
            tkMeasure.RetryData = m_retry;
            tkMeasure.TsuikaiNumber = m_tsuikaiNumber;
            tkMeasure.ValidData = m_validData;
            tkMeasure.SD1 = SlopeDistance;
            tkMeasure.SD2 = this.SlopeDistance2;
            tkMeasure.HA = HorizontalAngle;
            tkMeasure.VA = VerticalAngle;
            tkMeasure.Ht = TargetHeight;
            tkMeasure.PrismConst = PrismConst;
            tkMeasure.MsrDate = TimeStamp;
            tkMeasure.DirPntID = DirPntID;
            tkMeasure.Accuracy = (int)this.Accuracy;
            tkMeasure.TargetType = (int)this.TargetType;
        }

        #endregion << Internal Method >>
    }
}
