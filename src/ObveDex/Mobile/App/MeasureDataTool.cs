/*
 * Extends the four-row display lists with the vocabulary of a measurement view: enums for the
 * items a row can show, their display forms, second-screen title codes and row positions. A caller
 * assigns MeasureViewItem an array of up to four item kinds, one per row. SetDefaultTitleString
 * turns that array into titles and display forms. The SetMsrData overload that takes a TSRawData
 * walks the same array and formats each row's value from the reading and the station. Both loops
 * use the array position as the row index, so titles and values line up only while the array is
 * unchanged between the two calls.
 */
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 測定画面のデータ集計を行う
    /// </summary>
    public class MeasureDataTool : ListMeasureData
    {
        /// <summary>Meas時第2画面の情報</summary>
        public enum MeasurePageIndexType
        {
            /// <summary>1画面目</summary>
            PageRawData,
            /// <summary>2画面目</summary>
            PageDistance,
            /// <summary>2画面目</summary>
            PageSlope,
            /// <summary>2画面目</summary>
            PageCoordinate,
            /// <summary>3画面目</summary>
            PageAdd0,
            /// <summary>4画面目</summary>
            PageAdd1,
            /// <summary>5画面目</summary>
            PageAdd2,
            /// <summary>6画面目</summary>
            PageAdd3
        };

        /// <summary>
        ///  Meas時の表示項目種類
        /// </summary>
        public enum MeasureViewItemsType
        {
            /// <summary>None</summary>
            None,
            /// <summary>鉛直角</summary>
            VA,
            /// <summary>水平角</summary>
            HA,
            /// <summary>角観測用--水平角平均</summary>
            HAAve,
            /// <summary>水平距離</summary>
            HD,
            /// <summary>比高</summary>
            VD,
            /// <summary>斜距離</summary>
            SD,
            /// <summary>水平角両方向</summary>
            HL,
            /// <summary>勾配</summary>
            VP,
            /// <summary>Ｘ</summary>
            X,
            /// <summary>Ｙ</summary>
            Y,
            /// <summary>Ｚ</summary>
            Z,
            /// <summary>方位角</summary>
            AZ,
            /// <summary>
            /// Values from rSD onward have no case in SetDefaultTitleString or SetMsrData, so rows
            /// set to them keep their earlier titles and values.
            /// </summary>
            rSD,
            rHA,
            rHD,
            rVD,
            rVP,
            rGD
        }

        /// <summary>
        /// 画面への表示方法
        /// </summary>
        public enum MeasureViewType
        {
            /// <summary>None</summary>
            None,
            /// <summary>角度</summary>
            Angle,
            /// <summary>角の平均</summary>
            AngleAverage,
            /// <summary>角のSigma</summary>
            AngleSigma,
            /// <summary>座標</summary>
            Coordinate,
            /// <summary>座標（目標高有り)</summary>
            CoordinateCorr,
            /// <summary>累積高低差</summary>
            CumulativDist,
            /// <summary>距離（斜距離か水平距離）</summary>
            Distance,
            /// <summary>距離（目標高有り)</summary>
            DistanceCorr,
            /// <summary>距離（斜距離）</summary>
            DistanceSD,
            /// <summary>その他不明なもの 要チェック</summary>
            Other,
            Wide,
            /// <summary>勾配VP</summary>
            SlopeVP,
            /// <summary>勾配GP</summary>
            SlopeGP,
            /// <summary>Stakeout右半</summary>
            Stakeout_Right,
            /// <summary>Stakeout左半</summary>
            Stakeout_Left,
            /// <summary>Stakeout後半</summary>
            Stakeout_Back,
            /// <summary>Stakeout前半</summary>
            Stakeout_Front,
            /// <summary>Stakeout上半</summary>
            Stakeout_Up,
            /// <summary>Stakeout下半</summary>
            Stakeout_Down,
            /// <summary>Stakeoutの仮表示</summary>
            Stakeout_temp,
            /// <summary>角度-右ターン</summary>
            Stakeout_dHA_Right,
            /// <summary>角度-左ターン</summary>
            Stakeout_dHA_Left,
            /// <summary>角度Angle</summary>
            Tsuikai_Angle,
            /// <summary>距離SD</summary>
            Tsuikai_DistanceSD
        }

        /// <summary>
        /// 2画面目で表示する測定値の行タイトル記述内容
        /// </summary>
        public enum Title
        {
            /// <summary>水平角HA</summary>
            HA,
            /// <summary>水平角HR</summary>
            HR,
            /// <summary>水平角HAAve</summary>
            HAAve,
            /// <summary>鉛直角VA</summary>
            VA,
            /// <summary>鉛直角VA1</summary>
            VA1,
            /// <summary>水平角のHL</summary>
            HL,
            /// <summary>斜距離SD</summary>
            SD,
            /// <summary>斜距離SD1</summary>
            SD1,
            /// <summary>比高VD</summary>
            VD,
            /// <summary>水平距離HD</summary>
            HD,
            /// <summary>水平距離HD1</summary>
            HD1,
            /// <summary>勾配VP</summary>
            VP,
            /// <summary>座標X</summary>
            X,
            /// <summary>座標Y</summary>
            Y,
            /// <summary>座標Z</summary>
            Z,
            /// <summary>方位角AZ</summary>
            AZ,
            rSD,
            rHA,
            rHD,
            rVD,
            rVP,
            rGD,
            /// <summary>Stakeout右半</summary>
            Stakeout_Right,
            /// <summary>Stakeout左半</summary>
            Stakeout_Left,
            /// <summary>Stakeout後半</summary>
            Stakeout_Back,
            /// <summary>Stakeout前半</summary>
            Stakeout_Front,
            /// <summary>Stakeout上半</summary>
            Stakeout_Up,
            /// <summary>Stakeout下半</summary>
            Stakeout_Down,
            /// <summary>Stakeout-角度</summary>
            Stakeout_dHA,
            /// <summary>Stakeout-座標dX値</summary>
            dX,
            /// <summary>Stakeout-座標dY値</summary>
            dY,
            /// <summary>Stakeout-座標dZ値</summary>
            dZ,
            /// <summary>表示しない場合</summary>
            None,
            TargetHeight,
            PointNameBS,
            MenuOK,
            MultiAngleCount
        };

        /// <summary>
        /// 表示行の位置（ListTitleF1/ListTitleF2/ListViewTypeの添字）
        /// </summary>
        public enum ItemPos
        {
            /// <summary>1行目</summary>
            Item1,
            /// <summary>2行目</summary>
            Item2,
            /// <summary>3行目</summary>
            Item3,
            /// <summary>4行目</summary>
            Item4
        };

        #region メンバー
        /// <summary>Meas時第2画面の情報</summary>
        private MeasurePageIndexType m_MeasurePageIndex = MeasurePageIndexType.PageRawData;
        /// <summary>view項目情報</summary>
        private MeasureViewItemsType[] m_MeasureViewItems = new MeasureViewItemsType[4];
        /// <summary>Info表示フラグ</summary>
        private bool m_Visible = true;
        #endregion

        #region constractor&destractor
        /// <summary>コンストラクタ</summary>
        public MeasureDataTool()
        {
            // Every row starts as None until MeasureViewItem is assigned.
            for (int i = 0; i < m_MeasureViewItems.Length; i++)
            {
                m_MeasureViewItems[i] = MeasureViewItemsType.None;
            }
        }
        #endregion

        #region properties
        /// <summary>view項目情報</summary>
        public MeasureViewItemsType[] MeasureViewItem
        {
            // Stores the caller's array itself, not a copy; it must not hold more than four
            // entries, because both loops below index the four-slot row lists by array position.
            set
            {
                m_MeasureViewItems = value;
            }
            get
            {
                return m_MeasureViewItems;
            }
        }
        /// <summary>Meas時第2画面の情報</summary>
        public MeasurePageIndexType MeasurePageIndex
        {
            // Only stored and returned; nothing in this class reads it.
            set
            {
                m_MeasurePageIndex = value;
            }
            get
            {
                return m_MeasurePageIndex;
            }
        }
        /// <summary>Info表示フラグ</summary>
        public bool Visible
        {
            // Only stored and returned; nothing in this class reads it.
            set
            {
                m_Visible = value;
            }
            get
            {
                return m_Visible;
            }

        }
        #endregion

        #region methods
        /// <summary>
        /// Viewに記載する項目を設定する
        /// </summary>
        public void SetDefaultTitleString()
        {
            // j is the row index; it advances for every entry, including unmatched ones, so each
            // entry keeps its own row.
            int j = 0;
            foreach (MeasureViewItemsType item in m_MeasureViewItems)
            {
                switch (item)
                {
                    case MeasureViewItemsType.HA:
                        // TitleMsr returns the label registered in MeasureTitleTool for the item,
                        // or null if none has been registered.
                        ListTitleF1[j] = MeasureTitleTool.TitleMsr(item);
                        ListTitleF2[j] = Title.HA;
                        ListViewType[j] = MeasureViewType.Angle;
                        break;
                    case MeasureViewItemsType.AZ:
                        ListTitleF1[j] = MeasureTitleTool.TitleMsr(item);
                        ListTitleF2[j] = Title.AZ;
                        ListViewType[j] = MeasureViewType.Angle;
                        break;
                    case MeasureViewItemsType.HAAve:
                        ListTitleF1[j] = MeasureTitleTool.TitleMsr(item);
                        ListTitleF2[j] = Title.HAAve;
                        ListViewType[j] = MeasureViewType.Angle;
                        break;
                    case MeasureViewItemsType.VA:
                        ListTitleF1[j] = MeasureTitleTool.TitleMsr(item);
                        ListTitleF2[j] = Title.VA;
                        ListViewType[j] = MeasureViewType.Angle;
                        break;
                    case MeasureViewItemsType.HL:
                        ListTitleF1[j] = MeasureTitleTool.TitleMsr(item);
                        ListTitleF2[j] = Title.HL;
                        ListViewType[j] = MeasureViewType.Angle;
                        break;
                    case MeasureViewItemsType.HD:
                        ListTitleF1[j] = MeasureTitleTool.TitleMsr(item);
                        ListTitleF2[j] = Title.HD;
                        // HD, SD and VD get different display forms, although SetMsrData formats
                        // all three through the same distance path.
                        ListViewType[j] = MeasureViewType.DistanceCorr;
                        break;
                    case MeasureViewItemsType.SD:
                        ListTitleF1[j] = MeasureTitleTool.TitleMsr(item);
                        ListTitleF2[j] = Title.SD;
                        ListViewType[j] = MeasureViewType.DistanceSD;
                        break;
                    case MeasureViewItemsType.VD:
                        ListTitleF1[j] = MeasureTitleTool.TitleMsr(item);
                        ListTitleF2[j] = Title.VD;
                        ListViewType[j] = MeasureViewType.Distance;
                        break;
                    case MeasureViewItemsType.VP:
                        ListTitleF1[j] = MeasureTitleTool.TitleMsr(item);
                        ListTitleF2[j] = Title.VP;
                        ListViewType[j] = MeasureViewType.SlopeVP;
                        break;
                    case MeasureViewItemsType.X:
                        //座標の表示（y,x,z）は、Towerの表示ソフトに合わせたため変更しない
                        ListTitleF1[j] = AppResources.GetLabelFirst();
                        ListTitleF2[j] = Title.X;
                        ListViewType[j] = MeasureViewType.CoordinateCorr;
                        break;
                    case MeasureViewItemsType.Y:
                        //座標の表示（y,x,z）は、Towerの表示ソフトに合わせたため変更しない
                        ListTitleF1[j] = AppResources.GetLabelSecond();
                        ListTitleF2[j] = Title.Y;
                        ListViewType[j] = MeasureViewType.CoordinateCorr;
                        break;
                    case MeasureViewItemsType.Z:
                        //座標の表示（y,x,z）は、Towerの表示ソフトに合わせたため変更しない
                        ListTitleF1[j] = AppResources.GetLabelThird();
                        ListTitleF2[j] = Title.Z;
                        // Z gets the plain Coordinate form, while X and Y get CoordinateCorr.
                        ListViewType[j] = MeasureViewType.Coordinate;
                        break;
                    // An empty row still gets Title.SD as its second-screen title code, paired
                    // with the None display form.
                    case MeasureViewItemsType.None:
                        ListTitleF1[j] = MeasureTitleTool.TitleMsr(item);
                        ListTitleF2[j] = Title.SD;
                        ListViewType[j] = MeasureViewType.None;
                        break;
                    // Items without a case, rSD onward, leave this row's title, title code and
                    // display form unchanged.
                    default:
                        break;
                }
                j++;
            }
        }

        /// <summary>
        /// MSRデータを計算する
        /// </summary>
        /// <param name="tsRawData">取得データ</param>
        /// <param name="station">観測点</param>
        /// <param name="angelH0">水平角基準</param>
        /// <param name="angleV0">天頂角基準</param>
        /// <param name="horizontalDistance">水平距離</param>
        /// <param name="coordPrmIO">座標系固有パラメータ</param>
        public void SetMsrData(
            TSRawData tsRawData, 
            Station station,
            AngleH0Direction angelH0, 
            AngleV0Direction angleV0,
            Distance horizontalDistance, 
            CoordinatePrmIO coordPrmIO)
        {
            // 値の無効チェック
            bool flag = false;
            // The slope distance alone decides validity for every distance and coordinate row;
            // angle rows and the VP row are formatted whatever it holds.
            if (tsRawData.SlopeDistance != Distance.DataEmpty)
            {
                flag = true;
            }

            // Computed once before the loop, even when no coordinate row is configured, and shared
            // by the X, Y and Z rows.
            Coordinate msrCoordinate = station.GetTargetCoordinate(tsRawData);

            int i = 0;
            // i is the row index and advances with each entry, so row i of the values matches row
            // i of the titles from SetDefaultTitleString when the same array is used.
            foreach (MeasureViewItemsType item in m_MeasureViewItems)
            {
                switch (item)
                {
                    case MeasureViewItemsType.HA:
                        SetMsrData(i, tsRawData.HorizontalAngle, angelH0, station.BackSightAngle);
                        break;
                    case MeasureViewItemsType.AZ:
                        // The azimuth uses the same raw horizontal angle as HA but always with the
                        // North reference, whatever H0 reference the caller passed.
                        SetMsrData(i, tsRawData.HorizontalAngle, AngleH0Direction.North, 
                            station.BackSightAngle);
                        break;
                    case MeasureViewItemsType.VA:
                        SetMsrData(i, tsRawData.VerticalAngle, angleV0);
                        break;
                    case MeasureViewItemsType.HL:
                        SetMsrDataHL(i, tsRawData.HorizontalAngle, angelH0, station.BackSightAngle);
                        break;
                    case MeasureViewItemsType.HD:
                        // The horizontal distance comes from the caller, not from tsRawData, but
                        // it is still gated by the slope-distance flag.
                        SetMsrData(i, horizontalDistance, flag);
                        break;
                    case MeasureViewItemsType.SD:
                        SetMsrData(i, tsRawData.SlopeDistance, flag);
                        break;
                    case MeasureViewItemsType.VD:
                        // The vertical distance goes through the 9999.999 limit instead of the
                        // 9999999.999 limit used for the other distances.
                        SetMsrDataVD(i, station.
                            GetTargetVerticalDistance(tsRawData), flag);
                        break;
                    case MeasureViewItemsType.VP:
                        // The grade string goes through the string overload, so it reaches the
                        // first screen and second-screen cell 0 only.
                        SetMsrData(i, CreateSlantPerStr(tsRawData));
                        break;
                    case MeasureViewItemsType.X:
                        //座標の表示（y,x,z）は、Towerの表示ソフトに合わせたため変更しない
                        SetMsrData(i, AppResources.GetCoordinateFirst(msrCoordinate, coordPrmIO), flag);
                        break;
                    case MeasureViewItemsType.Y:
                        //座標の表示（y,x,z）は、Towerの表示ソフトに合わせたため変更しない
                        SetMsrData(i, AppResources.GetCoordinateSecond(msrCoordinate, coordPrmIO), flag);
                        break;
                    case MeasureViewItemsType.Z:
                        //座標の表示（y,x,z）は、Towerの表示ソフトに合わせたため変更しない
                        SetMsrData(i, AppResources.GetCoordinateThird(msrCoordinate), flag);
                        break;
                    // HAAve, None and the items from rSD onward have no case here, so their value
                    // cells keep earlier content.
                    default:
                        break;
                }
                i++;
            }
        }

        /// <summary>
        /// 斜距離データから勾配文字列を生成する
        /// </summary>
        /// <param name="tsRawData">データ</param>
        private string CreateSlantPerStr(TSRawData tsRawData)
        {
            // VerticalAngle is compared against multiples of Math.PI, so it is read as radians
            // from 0 to 2π. In the four bands within π/4 of 0, π or 2π, sin is near zero and the
            // grade would grow without bound or divide by zero, so a fixed ±101 is returned
            // instead.
            Distance dist = (Distance)(101);
            if (0 <= tsRawData.VerticalAngle && tsRawData.VerticalAngle < Math.PI / 4)
            {
                dist = (Distance)(101);//アイコンに対応してこの数より大きければ非表示になる
                return AppResources.ToString_rVp(dist);
            }
            if (Math.PI * 3 / 4 < tsRawData.VerticalAngle 
                && tsRawData.VerticalAngle <= Math.PI)
            {
                dist = (Distance)(-101);//アイコンに対応してこの数より小さければ非表示になる
                return AppResources.ToString_rVp(dist);
            }
            if (Math.PI <= tsRawData.VerticalAngle 
                && tsRawData.VerticalAngle < Math.PI * 5 / 4)
            {
                dist = (Distance)(-101);//アイコンに対応してこの数より小さければ非表示になる
                return AppResources.ToString_rVp(dist);
            }
            if (Math.PI * 7 / 4 < tsRawData.VerticalAngle 
                && tsRawData.VerticalAngle <= Math.PI * 2)
            {
                dist = (Distance)(101);//アイコンに対応してこの数より大きければ非表示になる
                return AppResources.ToString_rVp(dist);
            }
            // The grade in percent is cot(V) × 100; for example, V = 80° (1.396 rad) gives cos/sin
            // ≈ 0.1763, so 17.63.
            dist = (Distance)(Math.Cos(tsRawData.VerticalAngle) / Math.Sin(tsRawData.VerticalAngle) * 100);

            // For V in [π, 2π), cot has the opposite sign to the mirrored reading 2π − V, so the
            // value is negated: V = 280° gives ≈ -17.63, flipped to 17.63 to match 80°. Outside
            // the fixed bands the result stays within -100 to 100; for example, V = 3π/4 gives
            // exactly -100.
            if (Math.PI <= tsRawData.VerticalAngle 
                && tsRawData.VerticalAngle < Math.PI * 2)
            {
                dist = (Distance)(-1.0) * dist;
            }
            return AppResources.ToString_rVp(dist);
        }

        /// <summary>
        /// 別MeasureDataからのコピー
        /// </summary>
        /// <param name="input">コピー元</param>
        public void Copy(ListMeasureData input)
        {
            // Each assignment goes through the setters, which copy into this object's own four
            // slots, so input's lists must hold at least four entries each. Strings and enum
            // values become independent, but the Face2String row objects are shared with input
            // afterwards. The item array, page index and Visible flag are not copied.
            ListInfo = input.ListInfo;
            ListMsrF1Data = input.ListMsrF1Data;
            ListMsrF2Data = input.ListMsrF2Data;
            ListTitleF1 = input.ListTitleF1;
            ListTitleF2 = input.ListTitleF2;
            ListViewType = input.ListViewType;
        }
        #endregion methods
    }
}
