/*
 * Prepares the readings and screen layout for a measurement. BaseMeasure has static helpers that
 * read the stored temperature, pressure and prism constant into a TSRawData, set its ppm
 * correction from TSControl, and build the measure title message. MeasureLocation holds the layout
 * of three label groups: title, data and info. Each group is a MeasureLocationData with four
 * DPI-scaled row Y positions, a font size and a text alignment. MeasureLocationOffset chooses a Y
 * offset for its own element or for the other element, depending on its Visible flag.
 */
using System.Drawing;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    #region BaseMeasure
    /// <summary>
    /// Stateless static helpers with no shared fields, so they can be called in any order;
    /// SetTempPress re-reads the stored settings on every call.
    /// </summary>
    public class BaseMeasure
    {
        /// <summary>温度圧力を設定する</summary>
        /// <param name="tsRawData">TS取得データ</param>
        public static void SetTempPress(TSRawData tsRawData)
        {
            // 温度、気圧、ターゲット定数取得
            Temperature temp;
            Pressure press;
            Distance presm;
            // All three values are read before any is written, so the reading gets temperature,
            // pressure and prism constant from the same moment.
            ReadTempPressPrm(out temp, out press, out presm);

            // 温度気圧設定
            tsRawData.SetTemperature(temp);
            tsRawData.SetPressure(press);
            tsRawData.SetPrismConst(presm);
        }

        /// <summary> PPM値を取得してデータに設定する </summary>
        /// <param name="tsControl">通信</param>
        /// <param name="tsRawData">TS取得データ</param>
        public static void SetPPM(TSControl tsControl, TSRawData tsRawData)
        {
            // =0:ppm補正なし、=1:ppm補正あり
            if (tsControl.CorrectionMeteorological == CorrectionValue.Correction)
            {
                // With meteorological correction on, the ppm comes from TSControl; otherwise it is
                // set to exactly 0 so no earlier correction stays on the reading.
                tsRawData.SetPPM(TSControl.GetDistPPM());
            }
            else
            {
                tsRawData.SetPPM(0.0);
            }
        }

        /// <summary> 温度気圧ターゲット定数を読み込む </summary>
        public static void ReadTempPressPrm(out Temperature temp, out Pressure press, out Distance presm)
        {
            CorrectionPrmIO correctionPrm = new CorrectionPrmIO();
            // A new settings object is read on every call, so changes saved elsewhere show up at
            // the next measurement.
            correctionPrm.Read();
            temp = correctionPrm.Temperature;
            press = correctionPrm.Pressure;

            // ターゲット定数はここでしか使わないので読み込み及びデータ保持は行わない
            TargetSetData targetSetData = TargetSetReg.ReadCurrent();
            // The prism constant comes from the current target set registration, not from
            // CorrectionPrmIO like temperature and pressure.
            presm = targetSetData.PrismConst;
        }

        /// <summary>メッセージ"観測名 Measure !"を作成する</summary>
        /// <param name="value">入力された値</param>
        /// <returns>結果メッセージ</returns>
        public static string MeasureMessage(string value)
        {
            string msg = string.Empty;
            // A null or empty name falls back to the generic target text, so the message never has
            // an empty slot.
            if (value == null || value == string.Empty)
            {
                msg = Properties.Resources.TargetSet_Target;
            }
            else
            {
                msg = value;
            }
            // The chosen text fills the resource format string, for example "P1" for a named
            // point, or the generic target text when value is null or empty.
            return string.Format(Properties.Resources.View_MeasureTitle_Mes, msg);
        }
    }
    #endregion

    #region MeasureLocation
    /// <summary>
    /// Its properties are plain get/set with no checks, so a caller can swap out a whole group, and
    /// a null assigned stays null.
    /// </summary>
    public class MeasureLocation
    {
        private MeasureLocationData m_Title = new MeasureLocationData();
        private MeasureLocationData m_Data = new MeasureLocationData();
        private MeasureLocationData m_Info = new MeasureLocationData();

        /// <summary>
        /// Starts false: the constructor sets InfoVisible to false.
        /// </summary>
        private bool m_InfoVisible;
        /// <summary>
        /// Stays null until OffsetY is assigned; the constructor does not set it.
        /// </summary>
        private MeasureLocationOffset m_OffsetY;

        /// <summary>
        /// Rows in each group are 36 units apart before scaling; the groups start at different
        /// heights (title 4, data 2, info 8) so that their font sizes of 15, 17 and 11 share each
        /// row band. For example, row 2 is at 76, 74 and 80.
        /// </summary>
        public MeasureLocation()
        {
            // MeasureLocationData Title
            this.Title.LocationY[0] = DPITool.ChangeSizeY(4);
            this.Title.LocationY[1] = DPITool.ChangeSizeY(40);
            this.Title.LocationY[2] = DPITool.ChangeSizeY(76);
            this.Title.LocationY[3] = DPITool.ChangeSizeY(112);
            this.Title.FontSize = 15F;
            this.Title.TextAlign = ContentAlignment.TopLeft;

            // MeasureLocationData Data
            this.Data.LocationY[0] = DPITool.ChangeSizeY(2);
            this.Data.LocationY[1] = DPITool.ChangeSizeY(38);
            this.Data.LocationY[2] = DPITool.ChangeSizeY(74);
            this.Data.LocationY[3] = DPITool.ChangeSizeY(110);
            this.Data.FontSize = 17F;
            this.Data.TextAlign = ContentAlignment.TopRight;

            // MeasureLocationData Info
            this.Info.LocationY[0] = DPITool.ChangeSizeY(8);
            this.Info.LocationY[1] = DPITool.ChangeSizeY(44);
            this.Info.LocationY[2] = DPITool.ChangeSizeY(80);
            this.Info.LocationY[3] = DPITool.ChangeSizeY(116);
            this.Info.FontSize = 11F;
            this.Info.TextAlign = ContentAlignment.TopLeft;

            // off設定
            this.InfoVisible = false;
        }

        public MeasureLocationData Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }
        public MeasureLocationData Data
        {
            get
            {
                return m_Data;
            }
            set
            {
                m_Data = value;
            }
        }
        public MeasureLocationData Info
        {
            get
            {
                return m_Info;
            }
            set
            {
                m_Info = value;
            }
        }
        public bool InfoVisible
        {
            get
            {
                return m_InfoVisible;
            }
            set
            {
                m_InfoVisible = value;
            }
        }
        public MeasureLocationOffset OffsetY
        {
            get
            {
                return m_OffsetY;
            }
            set
            {
                m_OffsetY = value;
            }
        }
    }
    #endregion

    #region MeasureLocationOffset
    /// <summary>
    /// Holds a pair of offsets for the own element and a pair for the other element, and the
    /// Visible flag chooses which value of each pair applies.
    /// </summary>
    public class MeasureLocationOffset
    {
        /// <summary>
        /// The parameters arrive in the order own-visible, own-unvisible, other-visible,
        /// other-unvisible, which differs from the order the properties are listed in.
        /// </summary>
        public MeasureLocationOffset(int ownVisible, int ownUnVisible
            , int otherVisible, int otherUnVisible)
        {
            // A new offset object starts in the Visible state.
            Visible = true;
            OwnVislble = ownVisible;
            OwnUnVisible = ownUnVisible;
            OtherVisible = otherVisible;
            OtherUnVisible = otherUnVisible;
        }

        public bool Visible { get; set; }
        private int? OwnVislble { get; set; }
        private int? OtherVisible { get; set; }
        private int? OwnUnVisible { get; set; }
        private int? OtherUnVisible { get; set; }

        /// <summary>
        /// offsetY is passed by ref, so when the matching offset is null the caller's value stays
        /// as it was.
        /// </summary>
        public void GetOtherOffset(ref int offsetY)
        {
            // For example, with new MeasureLocationOffset(10, 20, 30, 40) and Visible false, this
            // sets offsetY to 40, while GetOwnOffset sets it to 20.
            if (Visible)
            {
                if (OtherVisible != null)
                {
                    offsetY = (int)OtherVisible;
                }
            }
            else
            {
                if (OtherUnVisible != null)
                {
                    offsetY = (int)OtherUnVisible;
                }
            }
        }

        /// <summary>
        /// Mirrors GetOtherOffset but uses the own pair; with Visible true and the example above it
        /// gives 10.
        /// </summary>
        public void GetOwnOffset(ref int offsetY)
        {
            if (Visible)
            {
                if (OwnVislble != null)
                {
                    offsetY = (int)OwnVislble;
                }
            }
            else
            {
                if (OwnUnVisible != null)
                {
                    offsetY = (int)OwnUnVisible;
                }
            }
        }
    }
    #endregion 

    #region MeasureLocationData
    /// <summary>
    /// Describes one label group: a single X shared by every row, one Y per row, a size, a font
    /// size and an alignment.
    /// </summary>
    public class MeasureLocationData
    {
        private Size m_Size = new Size();

        private ContentAlignment m_TextAlign;
        /// <summary>
        /// Four Y positions, one per display row; Location throws for an index outside 0..3.
        /// </summary>
        private int[] m_Ys = new int[4];
        private int m_X;

        /// <summary>
        /// Groups whose font size is never set show at 11.
        /// </summary>
        private float m_FontSize = 11F;

        public ContentAlignment TextAlign
        {
            set
            {
                m_TextAlign = value;
            }
            get
            {
                return m_TextAlign;
            }
        }
        public Size Size
        {
            set
            {
                m_Size = value;
            }
            get
            {
                return m_Size;
            }
        }
        /// <summary>
        /// Returns the stored array itself, which is how the MeasureLocation constructor fills the
        /// rows through Title.LocationY[i]. If it is replaced with a shorter array, Location throws
        /// for the higher indices.
        /// </summary>
        public int[] LocationY
        {
            set
            {
                m_Ys = value;
            }
            get
            {
                return m_Ys;
            }
        }
        public int LocationX
        {
            set
            {
                m_X = value;
            }
            get
            {
                return m_X;
            }
        }
        /// <summary>
        /// Combines the shared X with the row's Y. For example, LocationX 10 and LocationY[2] of 76
        /// give Point(10, 76); X is 0 unless set.
        /// </summary>
        public Point Location(int index)
        {
            return new Point(m_X, m_Ys[index]);
        }
        public float FontSize
        {
            set
            {
                m_FontSize = value;
            }
            get
            {
                return m_FontSize;
            }
        }
    }
    #endregion
}
