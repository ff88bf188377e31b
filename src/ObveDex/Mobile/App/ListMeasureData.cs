/*
 * Holds the text for the four display rows of a measurement view in six parallel four-slot lists,
 * all indexed by the same row number. The lists are first-screen titles and values, second-screen
 * title codes and split value cells, info strings and display forms. The constructor fixes every
 * list at four entries. The list setters copy element by element into those slots instead of
 * replacing the lists, so each count stays four. The SetMsrData overloads format a distance, angle
 * or ready-made string into row item of both value lists, and the ...Empty methods blank selected
 * lists between readings.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>確定した目標点データ集計</summary>
    public class ListMeasureData
    {
        /// <summary>1画面目のタイトル文字列</summary>
        private List<string> m_ListTitleF1 = new List<string>();

        /// <summary>第2画面のタイトル文字列</summary>
        private List<MeasureDataTool.Title> m_ListTitleF2 = new List<MeasureDataTool.Title>();

        /// <summary>1画面目の測定値</summary>
        private List<string> m_ListMsrF1Data = new List<string>();

        /// <summary>2画面目の測定値, 2画面目は単データの集合体</summary>
        private List<Face2String> m_ListMsrF2Data = new List<Face2String>();

        /// <summary>Det時には何も表示されない</summary>
        private List<string> m_ListInfo = new List<string>();

        /// <summary>Meas時の値記述（入力値の表示形態）</summary>
        private List<MeasureDataTool.MeasureViewType> m_ListViewType = new List<MeasureDataTool.MeasureViewType>();

        /// <summary>画面表示するViewの数だけ初期化</summary>
        public ListMeasureData()
        {
            // 1画面目のタイトル文字列
            m_ListTitleF1.Clear();
            // Four slots, one per display row; SetMsrData and the subclass index these lists by
            // row without ever growing them, so any row index outside 0 to 3 throws
            // ArgumentOutOfRangeException.
            m_ListTitleF1.Add(string.Empty);
            m_ListTitleF1.Add(string.Empty);
            m_ListTitleF1.Add(string.Empty);
            m_ListTitleF1.Add(string.Empty);

            // 2画面目のタイトル文字列
            m_ListTitleF2.Clear();
            m_ListTitleF2.Add(MeasureDataTool.Title.None);
            m_ListTitleF2.Add(MeasureDataTool.Title.None);
            m_ListTitleF2.Add(MeasureDataTool.Title.None);
            m_ListTitleF2.Add(MeasureDataTool.Title.None);

            // 1画面目の測定値
            m_ListMsrF1Data.Clear();
            m_ListMsrF1Data.Add(string.Empty);
            m_ListMsrF1Data.Add(string.Empty);
            m_ListMsrF1Data.Add(string.Empty);
            m_ListMsrF1Data.Add(string.Empty);

            // 2画面目の測定値--MEAS時と1画面目のタイトル文字列--Stakeout時
            m_ListMsrF2Data.Clear();
            // Each row gets its own Face2String instance, so clearing or writing one row's
            // second-screen cells leaves the other rows untouched.
            Face2String msr2St01 = new Face2String();
            m_ListMsrF2Data.Add(msr2St01);
            Face2String msr2St02 = new Face2String();
            m_ListMsrF2Data.Add(msr2St02);
            Face2String msr2St03 = new Face2String();
            m_ListMsrF2Data.Add(msr2St03);
            Face2String msr2St04 = new Face2String();
            m_ListMsrF2Data.Add(msr2St04);

            // Det時には何も表示されない
            m_ListInfo.Clear();
            m_ListInfo.Add(string.Empty);
            m_ListInfo.Add(string.Empty);
            m_ListInfo.Add(string.Empty);
            m_ListInfo.Add(string.Empty);

            // Meas時の値記述（入力値の表示形態）
            m_ListViewType.Clear();
            m_ListViewType.Add(MeasureDataTool.MeasureViewType.None);
            m_ListViewType.Add(MeasureDataTool.MeasureViewType.None);
            m_ListViewType.Add(MeasureDataTool.MeasureViewType.None);
            m_ListViewType.Add(MeasureDataTool.MeasureViewType.None);
        }

        /// <summary>1画面目のタイトル文字列</summary>
        public List<string> ListTitleF1
        {
            // Returns the live list rather than a copy, so the SetMsrData methods and outside
            // callers write row slots through this getter.
            get
            {
                return m_ListTitleF1;
            }
            set
            {
                // Copies into the existing four slots; value must hold at least as many entries as
                // this list or the indexing throws, and any extra entries are ignored.
                for (int i = 0; i < m_ListTitleF1.Count; i++)
                {
                    m_ListTitleF1[i] = value[i];
                }
            }
        }

        /// <summary>第2画面のタイトル文字列</summary>
        public List<MeasureDataTool.Title> ListTitleF2
        {
            get
            {
                return m_ListTitleF2;
            }
            set
            {
                for (int i = 0; i < m_ListTitleF2.Count; i++)
                {
                    m_ListTitleF2[i] = value[i];
                }
            }
        }

        /// <summary>1画面目の測定値</summary>
        public List<string> ListMsrF1Data
        {
            get
            {
                return m_ListMsrF1Data;
            }
            set
            {
                for (int i = 0; i < m_ListMsrF1Data.Count; i++)
                {
                    m_ListMsrF1Data[i] = value[i];
                }
            }
        }

        /// <summary>2画面目の測定値--MEAS時と1画面目の測定値--Stakeout時</summary>
        public List<Face2String> ListMsrF2Data
        {
            get
            {
                return m_ListMsrF2Data;
            }
            set
            {
                // Assigns the Face2String references themselves, so afterwards this list and value
                // share the same row objects and a later write to a row's cells through either one
                // shows in both.
                for (int i = 0; i < m_ListMsrF2Data.Count; i++)
                {
                    m_ListMsrF2Data[i] = value[i];
                }
            }
        }

        /// <summary>
        /// Per-row info strings; within this class they are only blanked by ListInfoEmpty or
        /// overwritten wholesale through this setter.
        /// </summary>
        public List<string> ListInfo
        {
            get
            {
                return m_ListInfo;
            }
            set
            {
                for (int i = 0; i < m_ListInfo.Count; i++)
                {
                    m_ListInfo[i] = value[i];
                }
            }
        }

        /// <summary>
        /// Per-row display form; starts as None and is filled by the subclass's
        /// SetDefaultTitleString.
        /// </summary>
        public List<MeasureDataTool.MeasureViewType> ListViewType
        {
            get
            {
                return m_ListViewType;
            }
            set
            {
                for (int i = 0; i < m_ListViewType.Count; i++)
                {
                    m_ListViewType[i] = value[i];
                }
            }
        }

        #region 測定値設定
        /// <summary>
        /// With flag false the row shows Distance.DataEmpty, which goes through the same unit
        /// conversion and range check as a real distance.
        /// </summary>
        public void SetMsrData(int item, Distance input, bool flag)
        {
            if (flag)
            {
                // すべての値が有効な場合
                SetMsrData(item, input);
            }
            else
            {
                // 値が無効な場合
                SetMsrData(item, Distance.DataEmpty);
            }
        }

        public void SetMsrData(int item, Distance input)
        {
            // 9999999.999 is the largest magnitude shown for ordinary distances; anything larger
            // is replaced by the over-range message.
            SetMsrDataMain(item, input, (Distance)9999999.999);
        }

        private void SetMsrDataMain(int item, Distance input, Distance maxNum)
        {
            // The sign is dropped only for the range comparison; the formatted strings below still
            // use the signed input.
            Distance absInput = (Distance)Math.Abs(input);

            // 単位に応じて変換
            // 単位に応じてRawを変換して、表示用変数に格納する
            switch (ConstantData.DistanceUnit)
            {
                // The value is converted to the configured display unit before the comparison, so
                // the limit applies to the number the user would see, not to the raw value.
                case DistanceUnit.IFeet:
                    absInput = (Distance)absInput.ToIFeet();
                    break;
                case DistanceUnit.UFeet:
                    absInput = (Distance)absInput.ToUFeet();
                    break;
                case DistanceUnit.Meter:
                default:
                    break;
            }

            // Example with metres and the 9999.999 vertical-distance limit: an input of -12000
            // gives absInput 12000, which exceeds the limit, so both screens show the over-range
            // text instead of a number.
            if (Math.Abs(absInput) > Math.Abs(maxNum))
            {
                // 有効桁数越えの場合
                string msg = Properties.Resources.View_OverRange;
                ListMsrF1Data[item] = msg;
                ListMsrF2Data[item].ListF2Data[0] = msg;
                // The unit cell is blanked so that no unit follows the over-range message.
                ListMsrF2Data[item].ListF2Data[1] = string.Empty;
            }
            else
            {
                // 値を測定値へ格納
                ListMsrF1Data[item] = AppResources.ToString(input);

                // 文字列配列へ格納
                ListMsrF2Data[item].ListF2Data[0] = AppResources.ToString(input, false);
                // The second screen splits the row into the number (cell 0) and the unit (cell 1);
                // cells 2 and 3 keep whatever they held before.
                ListMsrF2Data[item].ListF2Data[1] = AppResources.GetUnitDistanceStr();
            }
        }

        /// <summary>
        /// Same flow as SetMsrData(item, Distance, flag) but with the tighter 9999.999 limit used
        /// for vertical-distance rows.
        /// </summary>
        internal void SetMsrDataVD(int item, Distance input, bool flag)
        {
            if (flag)
            {
                // すべての値が有効な場合
                SetMsrDataMain(item, input, (Distance)9999.999);
            }
            else
            {
                // 値が無効な場合
                SetMsrDataMain(item, Distance.DataEmpty, (Distance)9999.999);
            }
        }
        #endregion

        #region 測定値設定
        /// <summary>
        /// The first-screen text is always written; the second-screen cells are rewritten for DMS,
        /// Degree, Gon and Mil.
        /// </summary>
        public void SetMsrData(int item, Angle input)
        {
            // 値を測定値へ格納
            ListMsrF1Data[item] = AppResources.ToString(input);

            // 単位に応じて変換
            switch (ConstantData.AngleUnit)
            {
                case AngleUnit.DMS:
                    // 値を角度文字列へ格納
                    string[] values = new string[4];
                    // Four out targets because the DMS split yields four parts, one for each cell
                    // of a Face2String.
                    AppResources.ToStringDMSViewNoUnit(input, out values[0], out values[1], out values[2], out values[3]);
                    ListMsrF2Data[item].Clear();
                    ListMsrF2Data[item].ListF2Data[0] = values[0];
                    ListMsrF2Data[item].ListF2Data[1] = values[1];
                    ListMsrF2Data[item].ListF2Data[2] = values[2];
                    ListMsrF2Data[item].ListF2Data[3] = values[3];
                    break;
                case AngleUnit.Degree:
                case AngleUnit.Gon:
                case AngleUnit.Mil:
                    // Clearing first blanks cells 1 to 3 left over from an earlier DMS value,
                    // because only cell 0 is rewritten below.
                    ListMsrF2Data[item].Clear();
                    ListMsrF2Data[item].ListF2Data[0] = AppResources.ToString(input, false);
                    break;
            }
        }

        /// <summary>
        /// The horizontal angle is first re-referenced by AppResources.ConvertHA using the H0
        /// reference and the station's back-sight angle, then formatted through the plain angle
        /// overload.
        /// </summary>
        public void SetMsrData(int item, Angle input, AngleH0Direction angleH0, Angle bsAngle)
        {
            Angle cnvInput = AppResources.ConvertHA(input, angleH0, bsAngle);
            SetMsrData(item, cnvInput);
        }

        /// <summary>
        /// Same path as the horizontal-angle overload, but the conversion is done by
        /// AppResources.ConvertHL.
        /// </summary>
        public void SetMsrDataHL(int item, Angle input, AngleH0Direction angleH0, Angle bsAngle)
        {
            Angle cnvInput = AppResources.ConvertHL(input, angleH0, bsAngle);
            SetMsrData(item, cnvInput);
        }

        /// <summary>
        /// The vertical angle is converted for the chosen V0 reference before formatting; no
        /// back-sight angle takes part.
        /// </summary>
        public void SetMsrData(int item, Angle input, AngleV0Direction angleV0)
        {
            Angle cnvInput = AppResources.ConvertVA(input, angleV0);
            SetMsrData(item, cnvInput);
        }
        #endregion

        #region 測定値設定
        /// <summary>
        /// Writes the string to the first screen and to second-screen cell 0 only; cells 1 to 3
        /// keep earlier content unless they were blanked beforehand, for example by
        /// ListMsrDataEmpty.
        /// </summary>
        public void SetMsrData(int item, string input)
        {
            ListMsrF1Data[item] = input;
            ListMsrF2Data[item].ListF2Data[0] = input;
        }
        #endregion

        /// <summary>
        /// Blanks only the first-screen titles; ListTitleF2 and ListViewType keep their values.
        /// </summary>
        public void ListTitleEmpty()
        {
            for (int i = 0; i < m_ListTitleF1.Count; i++)
            {
                m_ListTitleF1[i] = string.Empty;
            }
        }

        /// <summary>
        /// Blanks every value on both screens, including all four cells of each row's Face2String.
        /// </summary>
        public void ListMsrDataEmpty()
        {
            for (int i = 0; i < m_ListMsrF1Data.Count; i++)
            {
                m_ListMsrF1Data[i] = string.Empty;
            }
            foreach (Face2String ms in m_ListMsrF2Data)
            {
                ms.Clear();
            }
        }

        public void ListInfoEmpty()
        {
            for (int i = 0; i < m_ListInfo.Count; i++)
            {
                m_ListInfo[i] = string.Empty;
            }
        }

        /// <summary>
        /// Second-screen value of one row, split into four text cells, such as number and unit or
        /// the four DMS parts.
        /// </summary>
        public class Face2String
        {
            private List<string> m_ListF2Data = new List<string>();

            public Face2String()
            {
                m_ListF2Data.Add(string.Empty);
                m_ListF2Data.Add(string.Empty);
                m_ListF2Data.Add(string.Empty);
                m_ListF2Data.Add(string.Empty);
            }

            /// <summary>
            /// Unlike the outer list setters, this setter replaces the whole list, so a list of
            /// another length changes how many cells Clear walks and which indices the SetMsrData
            /// methods can write without throwing.
            /// </summary>
            public List<string> ListF2Data
            {
                set
                {
                    m_ListF2Data = value;
                }
                get
                {
                    return m_ListF2Data;
                }
            }

            public void Clear()
            {
                // Walks the current list, so it blanks however many cells ListF2Data holds at the
                // time of the call.
                for (int i = 0; i < this.ListF2Data.Count; i++)
                {
                    this.ListF2Data[i] = string.Empty;
                }
            }

        }
    }
}
