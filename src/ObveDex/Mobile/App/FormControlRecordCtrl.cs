/*
 * Loads the measure-point set records of the current horizontal alignment from the database and
 * sorts them into six buckets, indexed by the integer value of
 * FormControlMeasurePoint.MeasureSectionType. It then answers lookups by section type. The
 * constructor stores the BaseDataCenter and at once runs InitListFormControlMeasurePnts, which
 * rebuilds the buckets. AddMeasurePoints, CheckMeasurePntsIDCount and GetFormControlMeasurePnts
 * all go through IsSectionTypeOK, so a type whose value lies outside the bucket range is ignored
 * on add and gives null or false on read. SearchDbByTargetPointID walks one bucket and merges the
 * rows that a second database query finds for each record, keyed by a composed point ID.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 出来型管理記録データ管理
    /// </summary>
    internal class FormControlRecordCtrl
    {
        /// <summary>
        /// シングルトンオブジェクト化したBaseDataCenterのインスタンス
        /// </summary>
        private BaseDataCenter m_Instance;

        /// <summary>
        /// FormControlMeasurePointList
        /// </summary>
        internal class FormControlMsrPnts
        {
            /// <summary>
            /// リスト
            /// </summary>
            public List<DbFormControlMeasurePnts> FormControlMeasurePnts
            {
                // Returns the live list, so a caller that adds to or clears it changes the bucket
                // held by FormControlRecordCtrl.
                get { return m_FormControlMeasurePnts; }
                // Assigning null here would make AddMeasurePoints and CheckMeasurePntsIDCount
                // throw when they reach this bucket.
                set { m_FormControlMeasurePnts = value; }
            }

            /// <summary>
            /// リストの実態
            /// </summary>
            private List<DbFormControlMeasurePnts> m_FormControlMeasurePnts = new List<DbFormControlMeasurePnts>();
        }

        /// <summary>
        /// constArrNum
        /// </summary>
        private const int constArrNum = 6;

        /// <summary>
        /// 出来データ記録リスト
        /// </summary>
        private List<FormControlMsrPnts> m_ListFormControlMeasurePnts = new List<FormControlMsrPnts>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="instance"></param>
        public FormControlRecordCtrl(BaseDataCenter instance)
        {
            // The instance must be stored before the first load, because
            // InitListFormControlMeasurePnts reads its DBConnection and Horizontal.HorizontalID.
            m_Instance = instance;
            InitListFormControlMeasurePnts();
        }

        /// <summary>
        /// 測設点リストの初期化
        /// </summary>
        internal void InitListFormControlMeasurePnts()
        {
            // Clearing first lets the method be called again to reload: the old buckets and their
            // records are dropped rather than appended to.
            m_ListFormControlMeasurePnts.Clear();

            // The buckets must exist before any AddMeasurePoints call; with an empty list
            // IsSectionTypeOK fails for every type and each record would be dropped.
            for (int i = 0; i < constArrNum; i++)
            {
                FormControlMsrPnts ms = new FormControlMsrPnts();
                m_ListFormControlMeasurePnts.Add(ms);
            }

            // Only records of the current alignment are fetched; a null result leaves all six
            // buckets empty.
            List<DbFormControlMeasurePnts> formControlMeasurePnts =
                DbFormControlMeasurePnts.GetMeasurePntsListFromDB(m_Instance.DBConnection, m_Instance.Horizontal.HorizontalID);

            if (formControlMeasurePnts != null)
            {
                foreach (var num in formControlMeasurePnts)
                {
                    // Classification strings are matched exactly and case-sensitively; a record
                    // with any other value, or with a null Classification, matches no case and is
                    // skipped without error.
                    switch (num.Classification)
                    {
                        // 1.出来形管理点
                        case "FormControl":
                            AddMeasurePoints(FormControlMeasurePoint.MeasureSectionType.Controled, num);
                            break;

                        // 2.品質管理点
                        case "QualityInspection":
                            AddMeasurePoints(FormControlMeasurePoint.MeasureSectionType.QualityInspection, num);
                            break;

                        // 3.施工中検査
                        case "bySupervisor":
                            AddMeasurePoints(FormControlMeasurePoint.MeasureSectionType.BySupervisor, num);
                            break;

                        // 4.抜き取り検査
                        case "byInspector":
                            AddMeasurePoints(FormControlMeasurePoint.MeasureSectionType.ByInspector, num);
                            break;

                        // 5.その他
                        case "ExtraFormControl":
                            AddMeasurePoints(FormControlMeasurePoint.MeasureSectionType.ExtraFormControl, num);
                            break;

                        // Any fills a sixth bucket; each type's enum value must stay below
                        // constArrNum (6), or AddMeasurePoints loses its records without any
                        // signal.
                        case "Any":
                            AddMeasurePoints(FormControlMeasurePoint.MeasureSectionType.Any, num);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 計測セクションタイプのチェック
        /// </summary>
        /// <param name="sectionType"></param>
        /// <returns></returns>
        internal bool IsSectionTypeOK(FormControlMeasurePoint.MeasureSectionType sectionType)
        {
            // 範囲内であっているか Arraytype-OK
            if ((0 <= (int)sectionType) && ((int)sectionType < m_ListFormControlMeasurePnts.Count))
            {
                // The cast value is the bucket index: with Count at 6, a type whose value is 2
                // passes, while a value of 6 or -1 fails.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 測設点の追加
        /// </summary>
        /// <param name="sectionType">計測セクションタイプ</param>
        /// <param name="measurePoints">データベースレコード</param>
        internal void AddMeasurePoints(FormControlMeasurePoint.MeasureSectionType sectionType, DbFormControlMeasurePnts measurePoints)
        {
            if (IsSectionTypeOK(sectionType))
            {
                // The enum's integer value is used directly as the index, so this mapping depends
                // on the enum's numbering.
                m_ListFormControlMeasurePnts[(int)sectionType].FormControlMeasurePnts.Add(measurePoints);
            }
        }

        /// <summary>
        /// 測設点リストの判定
        /// </summary>
        /// <param name="sectionType">計測セクションタイプ</param>
        /// <returns>true-測設点リストあり</returns>
        internal bool CheckMeasurePntsIDCount(FormControlMeasurePoint.MeasureSectionType sectionType)
        {
            // The && short-circuit means GetFormControlMeasurePnts is only called for a valid
            // type, so its null return is never dereferenced here.
            if (IsSectionTypeOK(sectionType) && (GetFormControlMeasurePnts(sectionType).Count != 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 測設点リストの取得
        /// </summary>
        /// <param name="sectionType">計測セクションタイプ</param>
        /// <returns>測設点結果リスト</returns>
        internal List<DbFormControlMeasurePnts> GetFormControlMeasurePnts(FormControlMeasurePoint.MeasureSectionType sectionType)
        {
            if (IsSectionTypeOK(sectionType))
            {
                return m_ListFormControlMeasurePnts[(int)sectionType].FormControlMeasurePnts;
            }
            // Callers must check for null here; CheckMeasurePntsIDCount does this before it reads
            // Count.
            return null;
        }

        /// <summary>
        /// 組み立てID出来形管理結果
        /// </summary>
        /// <param name="composedPntID">組み立てID出来形管理結果</param>
        /// <param name="sectionType"></param>
        internal List<DbFormControlMeasurePnt> SearchDbByTargetPointID
            (Int32 composedPntID, FormControlMeasurePoint.MeasureSectionType sectionType)
        {
            // Stays null when composedPntID is 0, or when the bucket is empty or out of range, so
            // callers get null rather than an empty list in those cases.
            List<DbFormControlMeasurePnt> readList = null;

            if ((composedPntID != 0) 
                && CheckMeasurePntsIDCount(sectionType))
            {
                foreach (var num in GetFormControlMeasurePnts(sectionType))
                {
                    // One query runs per record in the bucket, keyed by that record's FCMsrPntsID
                    // and the composed point ID; for example, a bucket of three records issues
                    // three queries and joins their rows in bucket order.
                    List<DbFormControlMeasurePnt> list = DbFormControlMeasurePnt.SearchDbByTargetPointID
                        (m_Instance.DBConnection, num.FCMsrPntsID, composedPntID);
                    if (readList == null)
                    {
                        // The guard above requires a non-empty bucket, so the loop runs at least
                        // once and the result is non-null whenever the guard passes, even if every
                        // query returns no rows.
                        readList = new List<DbFormControlMeasurePnt>();
                    }
                    // 複数のデータベースを結合した記録情報を作成
                    readList.AddRange(list);
                }
            }
            return readList;
        }
    }
}
