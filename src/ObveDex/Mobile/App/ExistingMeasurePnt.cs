/*
 * Wraps one DbExistingMeasurePnt record and maps each property straight onto it, so reads and
 * writes go to the record with no checks or conversions. The record can be swapped through the
 * internal DbExistingMeasurePnt property, which also lets other app-layer code reach the record.
 * Only the ID is read-only. The class has no database calls of its own.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    public class ExistingMeasurePnt
    {
        /// <summary>
        /// 添付ファイル既存横断実測点情報インスタンス
        /// </summary>
        private DbExistingMeasurePnt m_measurePnt;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExistingMeasurePnt()
        {
            // A new point starts from a fresh, empty record.
            m_measurePnt = new DbExistingMeasurePnt();
        }

        /// <summary>
        /// 添付ファイル既存横断実測点情報取得、設定
        /// </summary>
        internal DbExistingMeasurePnt DbExistingMeasurePnt
        {
            // Replacing the record through the setter redirects every property below to the new
            // record.
            get { return m_measurePnt; }
            set { m_measurePnt = value; }
        }

        /// <summary>
        /// 添付ファイル既存横断実測点IDを取得
        /// </summary>
        public int ExistingMeasurePntID
        {
            get
            {
                // No setter; the ID can change only when the whole record is replaced.
                return m_measurePnt.ExistingMeasurePntID;
            }
        }

        /// <summary>
        /// 添付ファイル既存横断実測ID取得、設定
        /// </summary>
        public int ExistingMeasurePntsID
        {
            get { return m_measurePnt.ExistingMeasurePntsID; }
            // Settable, unlike the point's own ID, so the point can be attached to a
            // measure-points record.
            set { m_measurePnt.ExistingMeasurePntsID = value; }
        }

        /// <summary>
        /// タイプ取得、設定
        /// </summary>
        public int Type
        {
            get { return m_measurePnt.Type; }
            set { m_measurePnt.Type = value; }
        }

        /// <summary>
        /// 順数取得、設定
        /// </summary>
        public int Number
        {
            get { return m_measurePnt.Number; }
            set { m_measurePnt.Number = value; }
        }

        /// <summary>
        /// スペース取得、設定
        /// </summary>
        public Distance Length
        {
            get { return m_measurePnt.Length; }
            set { m_measurePnt.Length = value; }
        }

        /// <summary>
        /// 測量生データ番号(ＴＳ)取得、設定
        /// </summary>
        public int? TSRawID
        {
            // Nullable, so a point can have no TS raw-data number; the value passes through
            // unchanged.
            get { return m_measurePnt.TSRawID; }
            set { m_measurePnt.TSRawID = value; }
        }

        /// <summary>
        /// 測量生データ番号(ＧＰＳ)取得、設定
        /// </summary>
        public int? GPSRawID
        {
            // Nullable in the same way as TSRawID and independent of it.
            get { return m_measurePnt.GPSRawID; }
            set { m_measurePnt.GPSRawID = value; }
        }

        /// <summary>
        /// 備考取得、設定
        /// </summary>
        public string Note
        {
            get { return m_measurePnt.Note; }
            set { m_measurePnt.Note = value; }
        }
    }
}
