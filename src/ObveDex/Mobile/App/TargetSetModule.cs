/*
 * Loads the stored target-set list, picks one set for each of the two target slots and opens the
 * edit dialog with them. For each slot, TargetSetCurrent first tries the stored index. If that is
 * out of range, FindTargetTypeIndex picks a row tagged for the slot, or else the first untagged
 * row. If neither exists, a default set is used. The chosen slot index in TargetSetReg and the
 * row's tag are changed before the dialog opens, while the list itself is not written back here.
 * The caller learns only whether the dialog ended with OK.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 使用ターゲットセットに関する画面遷移を行うモジュール
    /// </summary>
    public class TargetSetModule
    {
        /// <summary>
        /// ターゲットセット（設定）
        /// </summary>
        /// <param name="mode">補正用ON/OFF</param>
        /// <param name="recordWayVisible">記録方法の表示／非表示を設定する</param>
        /// <param name="correctionReadOnly">補正値ボタンを読み取り専用にするかどうか</param>
        /// <param name="stkoutNaviVisible">杭出ナビ 機能ボタンの表示（未使用）</param>
        /// <returns>確定はtrue、キャンセルならfalse</returns>
        public static bool TargetSetCurrent(bool mode, bool recordWayVisible, bool correctionReadOnly, bool stkoutNaviVisible)
        {
            //==============================  ターゲットセットを２つに分けて対応する  ==============================//
            // ターゲットセットリスト読み込み
            List<TargetSetData> list = TargetSetReg.ReadList();

            // The dialog receives this object's own two sets, filled by Copy, not the list's row
            // objects themselves.
            TargetData data = new TargetData();
            // ターゲットセットの反映（選択されているターゲットセット情報）
            if (list.Count > TargetSetReg.Target1Selected)
            {
                // Example: with three stored rows and Target1Selected = 1, row 1 is used as is and
                // nothing else changes.
                data.TargetSetData1.Copy(list[TargetSetReg.Target1Selected]);
            }
            else
            {
                // ターゲットタイプ１の行を検索
                int index = FindTargetTypeIndex(list, TargetSetData.TargetType.Target1);
                // Guards the -1 that FindTargetTypeIndex returns when no row fits.
                if (0 <= index && index < list.Count)
                {
                    // The stored index changes here, before the dialog opens, so it stays changed
                    // even when the user cancels.
                    TargetSetReg.Target1Selected = index;

                    // 選択データの変更
                    list[index].TargetSelectedType = TargetSetData.TargetType.Target1;
                    // The row found by the search is tagged for the first target. An untagged row
                    // found by the fallback becomes the first target's row.
                    data.TargetSetData1.Copy(list[index]);
                }
                else
                {
                    // If no row fits, the index points one past the end and a default set is used.
                    // Only its RecordType comes from storage.
                    TargetSetReg.Target1Selected = list.Count;
                    data.TargetSetData1.Copy(new TargetSetData());

                    data.TargetSetData1.RecordType = TargetSetReg.ReadRecordType(TargetSetData.TargetType.Target1);
                }
            }


            // ターゲットセットの反映（ターゲット２）
            if (list.Count > TargetSetReg.Target2Selected)
            {
                data.TargetSetData2.Copy(list[TargetSetReg.Target2Selected]);
            }
            else
            {
                // ターゲットタイプ２の行を検索
                int index = FindTargetTypeIndex(list, TargetSetData.TargetType.Target2);
                if (0 <= index && index < list.Count)
                {
                    // Same search as for the first target. If the second target's fallback returns
                    // the row just tagged for the first target, that row fails both checks and is
                    // not reused.
                    TargetSetReg.Target2Selected = index;

                    // 選択データの変更
                    list[index].TargetSelectedType = TargetSetData.TargetType.Target2;
                    data.TargetSetData2.Copy(list[index]);
                }
                else
                {
                    TargetSetReg.Target2Selected = list.Count;
                    data.TargetSetData2.Copy(new TargetSetData());

                    data.TargetSetData2.RecordType = TargetSetReg.ReadRecordType(TargetSetData.TargetType.Target2);
                }
            }


            // 設定画面を表示
            using (TargetSetEditForm form = new TargetSetEditForm(data.TargetSetData1, data.TargetSetData2, mode, recordWayVisible, correctionReadOnly))
            {
                // Only OK counts as confirmed. Cancel or any other dialog result returns false.
                // The using block disposes the form on both paths.
                if (System.Windows.Forms.DialogResult.OK == form.ShowDialog())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 指定したターゲットセットの位置
        /// </summary>
        /// <returns>位置、なかった場合(-1)</returns>
        private static int FindTargetTypeIndex(List<TargetSetData> list, TargetSetData.TargetType targetType)
        {
            if (null != list)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // The first pass prefers a row already carrying the requested tag and takes
                    // the lowest such index.
                    if (list[i].TargetSelectedType == targetType)
                    {
                        return i;
                    }
                }
                // Runs only when no row carries the type. It returns the first Empty row, or -1 if
                // there is none or the list is null.
                for (int i = 0; i < list.Count; i++)
                {
                    // Untagged rows are only a fallback, so an existing tag always wins over an
                    // earlier free row.
                    if (list[i].TargetSelectedType == TargetSetData.TargetType.None)
                    {
                        return i;
                    }
                }
            }
            // -1 is the not-found value, and callers check it with a range test rather than
            // comparing to -1.
            return -1;
        }

        /// <summary>
        /// ターゲットセットのクイックコード（設定）
        /// </summary>
        /// <returns>確定はtrue、キャンセルならfalse</returns>
        public static bool TargetSetQuickCode()
        {
            // Always reports confirmed without showing anything.
            return true;
        }                
    }

    /// <summary>
    /// ターゲットデータ
    /// </summary>
    class TargetData
    {
        /// <summary> リストデータ</summary>
        public List<TargetSetData> ListData
        {
            get { return m_ListData; }
            set { m_ListData = value; }
        }
        /// <summary> ターゲットデータ１</summary>
        public TargetSetData TargetSetData1
        {
            get { return m_TargetSetData1; }
            set { m_TargetSetData1 = value; }
        }
        /// <summary> ターゲットデータ２ </summary>
        public TargetSetData TargetSetData2
        {
            get { return m_TargetSetData2; }
            set { m_TargetSetData2 = value; }
        }


        #region フィールド
        private List<TargetSetData> m_ListData = new List<TargetSetData>();
        /// <summary>
        /// Both sets start as new objects, so TargetSetCurrent can call Copy on them without a null
        /// check.
        /// </summary>
        private TargetSetData m_TargetSetData1 = new TargetSetData();
        private TargetSetData m_TargetSetData2 = new TargetSetData();
        #endregion
    }
}
