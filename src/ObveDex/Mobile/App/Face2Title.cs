/*
 * Holds the settings of one two-face observation: survey type, whether it serves as the backsight,
 * face direction, repetition count, and whether it is a first measurement or a re-measurement. The
 * properties are plain wrappers over backing fields with no validation. Refresh lets the holder
 * tell RefreshClick subscribers that a result is ready.
 */
using System;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ２面観測の情報
    /// </summary>
    public class Face2Title
    {
        /// <summary>
        /// 測量区分 
        /// </summary>
        public DBManager.TkSurveyType SurveyType
        {
            get { return m_SurveyType; }
            set { m_SurveyType = value; }
        }
        private DBManager.TkSurveyType m_SurveyType;

        /// <summary>
        /// 後視として使用する  
        /// </summary>
        public bool BackSight
        {
            get { return m_BackSight; }
            set { m_BackSight = value; }
        }
        private bool m_BackSight;

        /// <summary>
        /// 面種別
        /// </summary>
        public FaceDirectionType FaceDirection
        {
            get { return m_FaceDirection; }
            set { m_FaceDirection = value; }
        }
        private FaceDirectionType m_FaceDirection;

        /// <summary>
        /// 回数
        /// </summary>
        public int Count
        {
            get { return m_Count; }
            set { m_Count = value; }
        }
        /// <summary>
        /// Starts at 1, so a new instance counts as one repetition until a caller sets another
        /// value; any int is accepted.
        /// </summary>
        private int m_Count = 1;

        /// <summary>
        /// 観測、再観測の区分
        /// </summary>
        public Way MeasureWay
        {
            get { return m_MeasureWay; }
            set { m_MeasureWay = value; }
        }
        private Way m_MeasureWay;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Face2Title()
        {
        }

        /// <summary>
        /// 取得結果を通知する
        /// </summary>
        public void Refresh()
        {
            // With no subscribers the event field is null, so this check keeps Refresh from
            // throwing; this instance is passed as the sender.
            if (null != this.RefreshClick)
            {
                RefreshClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 取得結果
        /// </summary>
        public event EventHandler RefreshClick;

        public enum Way
        {
            /// <summary> 観測 </summary>
            Normal,
            /// <summary> 再観測 </summary>
            ReMeasure,
        }
    }
}
