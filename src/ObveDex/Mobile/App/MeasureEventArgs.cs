/*
 * Event data for one measurement: the raw TS data, the view item it belongs to and the list of
 * measured data. All three are set once in the constructor and exposed through read-only
 * properties.
 */
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 測定に関する情報を格納するクラス。
    /// </summary>
    public class MeasureEventArgs : EventArgs
    {
        #region | 定義 |

        private TSRawData m_TSRawData;
        private MeasureViewItem m_Item;
        private List<ListMeasureData> m_ListData;

        #endregion

        #region | コンストラクタ |

        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="tsRawData">tsrawデータ</param>
        /// <param name="item">計測アイテム</param>
        /// <param name="listData">計測したデータ</param>
        public MeasureEventArgs(TSRawData tsRawData, MeasureViewItem item, List<ListMeasureData> listData)
        {
            // No argument is checked, so null values pass straight through to the properties.
            m_TSRawData = tsRawData;
            m_Item = item;
            m_ListData = listData;
        }

        #endregion

        #region | プロパティ |

        /// <summary>
        /// TSRawDataを取得します。
        /// </summary>
        public TSRawData TSRawData 
        {
            get { return m_TSRawData; }
        }

        /// <summary>
        /// MeasureViewItemを取得します。
        /// </summary>
        public MeasureViewItem MeasureViewItem
        {
            get { return m_Item; }
        }

        /// <summary>
        /// 計測データ一覧を取得します。
        /// </summary>
        public List<ListMeasureData> ListData
        {
            // Returns the same list object the constructor received, so changes a handler makes to
            // it are seen by whoever raised the event.
            get { return m_ListData; }
        }

        #endregion
    }
}
