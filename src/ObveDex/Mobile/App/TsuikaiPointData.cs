/*
 * Holds one reversed-observation point: its control data, the readings for each face in
 * SvyItemData, and the differences derived from them with their thresholds and over-threshold
 * flags. Readings arrive through SetItemDataF1 and SetItemDataF2. ClrObservesF1 and ClrObservesF2
 * withdraw them by zeroing the raw IDs that ChkItemHangle tests. CalSetnaiKakusa, CalSetkanKakusa
 * and CalKoudoJosu read only the first set. CalHaKekka fills HaBaikak and HaKakusa for every set,
 * and the CalBaikakusa, CalKansokusa and CalHkakusa overloads reduce those values across sets.
 * Angles are compared as integer seconds from CnvRadToSec, and IsReMeasure reports whether any
 * distance or vertical-angle check raised a flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObveDex.Mobile;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 逆転観測設定点のデータ配列（セットした観測値は使用しない）
    /// </summary>
    public class TsuikaiPointData
    {
        private TkSurveyType m_KanKubun;

        /// <summary>観測種類区分</summary>
        public TkSurveyType KanKubun
        {
            get { return m_KanKubun; }
            set { m_KanKubun = value; }
        }

        private string m_PointName;

        /// <summary>点名</summary>
        public string PointName
        {
            get { return m_PointName; }
            set { m_PointName = value; }
        }

        private Distance m_TargetHeight;

        /// <summary>器械高ポール高</summary>
        public Distance TargetHeight
        {
            get { return m_TargetHeight; }
            set { m_TargetHeight = value; }
        }

        private MeasureTarget m_TargetType;

        /// <summary>プリズム・ターゲットタイプ </summary>
        public MeasureTarget TargetType
        {
            get { return m_TargetType; }
            set { m_TargetType = value; }
        }

        private TkPointType m_PointType;

        /// <summary>点種区分</summary>
        public TkPointType PointType
        {
            get { return m_PointType; }
            set { m_PointType = value; }
        }

        private string m_PointCode;

        /// <summary>点コード</summary>
        public string PointCode
        {
            get { return m_PointCode; }
            set { m_PointCode = value; }
        }

        private RecordKind m_RecordKind;

        /// <summary>手入力記録種別区分</summary>
        public RecordKind RecordKind
        {
            get { return m_RecordKind; }
            set { m_RecordKind = value; }
        }

        private int m_CurrentSelected;

        /// <summary>標杭無し時の器具点(0)/測点(1)/標杭(2)/手入力(3)/独立点  </summary>
        public int CurrentSelected
        {
            get { return m_CurrentSelected; }
            set { m_CurrentSelected = value; }
        }

        private MeasureAccuracy m_Accuracy;

        /// <summary>観測精度 </summary>
        public MeasureAccuracy Accuracy
        {
            get { return m_Accuracy; }
            set { m_Accuracy = value; }
        }

        private Distance m_PrismConst;

        /// <summary>プリズム定数 </summary>
        public Distance PrismConst
        {
            get { return m_PrismConst; }
            set { m_PrismConst = value; }
        }

        private TargetSetData.TargetRecordType m_RecordType;

        /// <summary>方向記録種別</summary>
        public TargetSetData.TargetRecordType RecordType
        {
            get { return m_RecordType; }
            set { m_RecordType = value; }
        }

        /// <summary>
        /// Holds one entry per set, addressed by tIndex. CalSetnaiKakusa, CalSetkanKakusa and
        /// CalKoudoJosu index [0] without checking, so the list must hold at least one entry before
        /// they run.
        /// </summary>
        private List<TsuikaiItemData> m_SvyItemData = new List<TsuikaiItemData>();

        /// <summary>TS用観測用データ</summary>
        public List<TsuikaiItemData> SvyItemData
        {
            get { return m_SvyItemData; }
            set { m_SvyItemData = value; }
        }

        /// <summary>
        /// Searched linearly by SrcRmrIDR and SrcRmrIDL; it starts as an empty list.
        /// </summary>
        private List<TsuikaiOrgData> m_RmrOrgData = new List<TsuikaiOrgData>();

        /// <summary>逆転観測時の距離の取得項目</summary>
        public List<TsuikaiOrgData> RmrOrgData
        {
            get { return m_RmrOrgData; }
            set { m_RmrOrgData = value; }
        }

        /// <summary>
        /// Each difference is null until its Cal method assigns it. When a needed reading is
        /// missing, the method leaves the previous value in place rather than resetting it to null.
        /// </summary>
        private int? m_SetnaiKakusaR;

        /// <summary>左右視準差</summary>
        public int? SetnaiKakusaR
        {
            get { return m_SetnaiKakusaR; }
            set { m_SetnaiKakusaR = value; }
        }

        private int? m_SetnaiKakusaL;

        /// <summary>左右視準差</summary>
        public int? SetnaiKakusaL
        {
            get { return m_SetnaiKakusaL; }
            set { m_SetnaiKakusaL = value; }
        }
        private int? m_SetkanKakusa;

        /// <summary>倍観高低差</summary>
        public int? SetkanKakusa
        {
            get { return m_SetkanKakusa; }
            set { m_SetkanKakusa = value; }
        }

        private int? m_KoudoJosu;

        /// <summary>高度定数</summary>
        public int? KoudoJosu
        {
            get { return m_KoudoJosu; }
            set { m_KoudoJosu = value; }
        }

        private int? m_Baikakusa;

        /// <summary>倍角差</summary>
        public int? Baikakusa
        {
            get { return m_Baikakusa; }
            set { m_Baikakusa = value; }
        }

        private int? m_Kansokusa;

        /// <summary>観測差</summary>
        public int? Kansokusa
        {
            get { return m_Kansokusa; }
            set { m_Kansokusa = value; }
        }
        private int? m_Hkakusa;

        /// <summary>交会差</summary>
        public int? Hkakusa
        {
            get { return m_Hkakusa; }
            set { m_Hkakusa = value; }
        }

        private int? m_LimitSetnaiKakusa;

        /// <summary>左右器械差しきい値</summary>
        public int? LimitSetnaiKakusa
        {
            get { return m_LimitSetnaiKakusa; }
            set { m_LimitSetnaiKakusa = value; }
        }

        private int? m_LimitSetkanKakusa;

        /// <summary>観測器械間差しきい値</summary>
        public int? LimitSetkanKakusa
        {
            get { return m_LimitSetkanKakusa; }
            set { m_LimitSetkanKakusa = value; }
        }

        private int? m_LimitKoudoJosu;

        /// <summary>高度定数差しきい値</summary>
        public int? LimitKoudoJosu
        {
            get { return m_LimitKoudoJosu; }
            set { m_LimitKoudoJosu = value; }
        }

        /// <summary>
        /// The Cal methods only ever set these flags to true and nothing in this class clears them,
        /// so an instance that is reused keeps any flag already raised.
        /// </summary>
        private bool m_OverSetnaiKakusaR;

        /// <summary>左右器械差しきい値超えフラグ</summary>
        public bool OverSetnaiKakusaR
        {
            get { return m_OverSetnaiKakusaR; }
            set { m_OverSetnaiKakusaR = value; }
        }

        private bool m_OverSetnaiKakusaL;

        /// <summary>左右器械差しきい値超えフラグ</summary>
        public bool OverSetnaiKakusaL
        {
            get { return m_OverSetnaiKakusaL; }
            set { m_OverSetnaiKakusaL = value; }
        }

        private bool m_OverSetkanKakusa;

        /// <summary>観測器械間差しきい値超えフラグ</summary>
        public bool OverSetkanKakusa
        {
            get { return m_OverSetkanKakusa; }
            set { m_OverSetkanKakusa = value; }
        }

        private bool m_OverKoudoJosu;

        /// <summary>高度定数差しきい値超えフラグ</summary>
        public bool OverKoudoJosu
        {
            get { return m_OverKoudoJosu; }
            set { m_OverKoudoJosu = value; }
        }

        /// <summary>
        ///　TS観測データのコントロールデータをセットする
        /// </summary>
        /// <param name="rawData">観測データ</param>
        public void SetCtrlData(TsuikaiTSRawData rawData)
        {
            // Copies the point's control values from rawData. CurrentSelected and RecordType come
            // from TargetSetReg's current settings, not from rawData.
            KanKubun = rawData.SurveyType;
            PointName = rawData.PointName;
            TargetHeight = rawData.TargetHeight;
            PointType = rawData.PointType;
            PointCode = rawData.PointCode;
            CurrentSelected = TargetSetReg.CurrentSelected;
            TargetType = rawData.TargetType;
            Accuracy = rawData.Accuracy;
            PrismConst = rawData.PrismConst;
            var CurrentSet = TargetSetReg.ReadCurrent();
            RecordType = CurrentSet.RecordType;
        }

        /// <summary>
        /// コントロールデータの情報を反映したTS観測データを取得する
        /// </summary>
        /// <param name="rawData">観測データ</param>
        public void GetCtrlData(TsuikaiTSRawData rawData)
        {
            // Only target height, point type and point code flow back into rawData; the other
            // values copied in SetCtrlData are not returned.
            rawData.TargetHeight = this.TargetHeight;
            rawData.PointType = this.PointType;
            rawData.PointCode = this.PointCode;

        }


        /// <summary>
        /// 観測（正）の結果をInputDataにセットする
        /// </summary>
        /// <param name="tIndex">[Input] 処理追加地点インデックス</param>
        /// <param name="rawData">[Input] 観測データ</param>
        public void SetItemDataF1(int tIndex, TsuikaiTSRawData rawData)
        {
            // Face-1 values go into the R fields of set tIndex, which must already exist in
            // SvyItemData or indexing throws. InputSD and InputVA are set only here, not in
            // SetItemDataF2.
            m_SvyItemData[tIndex].InputSD = rawData.InputSD;
            m_SvyItemData[tIndex].InputVA = rawData.InputVA;
            m_SvyItemData[tIndex].RawDataIdR = rawData.MsrPntID;
            m_SvyItemData[tIndex].HAngleR = rawData.HorizontalAngle;
            m_SvyItemData[tIndex].VAngleR = rawData.VerticalAngle;
            m_SvyItemData[tIndex].SDistance1R = rawData.SlopeDistance;
            m_SvyItemData[tIndex].SDistance2R = rawData.SlopeDistance2;
        }

        /// <summary>
        /// 観測（逆）の結果をInputDataにセットする
        /// </summary>
        /// <param name="tIndex">[Input] 処理追加地点インデックス</param>
        /// <param name="rawData">[Input] 観測データ</param>
        public void SetItemDataF2(int tIndex, TsuikaiTSRawData rawData)
        {
            // Face-2 values go into the L fields of set tIndex; InputSD and InputVA keep whatever
            // face 1 stored.
            m_SvyItemData[tIndex].RawDataIdL = rawData.MsrPntID;
            m_SvyItemData[tIndex].HAngleL = rawData.HorizontalAngle;
            m_SvyItemData[tIndex].VAngleL = rawData.VerticalAngle;
            m_SvyItemData[tIndex].SDistance1L = rawData.SlopeDistance;
            m_SvyItemData[tIndex].SDistance2L = rawData.SlopeDistance2;
        }

        /// <summary>
        /// 再測しきい値超えチェックを行う
        /// </summary>
        public bool IsReMeasure()
        {
            // Returns true when at least one of the four flags is set. Baikakusa, Kansokusa and
            // Hkakusa have no flag in this class and do not affect the result.
            if (!this.OverSetnaiKakusaR &&
                !this.OverSetnaiKakusaL &&
                !this.OverSetkanKakusa &&
                !this.OverKoudoJosu)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 左右視準差小計算処理
        /// </summary>
        /// <param name="limitKakusa">[Input] 左右器械差しきい値</param>
        /// <param name="meterUnit">[Input] 距離単位</param>
        public void CalSetnaiKakusa(int? limitKakusa, double meterUnit)
        {
            
            // The limit is multiplied by 10 only when meterUnit equals MeterUnit00001, so a limit
            // of 5 becomes 50. Any other unit uses the limit as passed.
            if ((limitKakusa.HasValue) && (meterUnit == ConstantData.MeterUnit00001))
            {
                limitKakusa = limitKakusa * 10;
            }
            LimitSetnaiKakusa = limitKakusa;

            //単位補正用データ生成
            var unitAdjust = (Distance)(1 / meterUnit);


            //右観測データがある場合
            if (SvyItemData[0].SDistance1R.HasValue)
            {
                // The face-1 check needs both slope distances and does not look at RawDataIdR; if
                // either distance is empty, SetnaiKakusaR and its flag stay untouched.
                if (SvyItemData[0].SDistance2R.HasValue)
                {
                    // Takes the absolute difference of the two face-1 slope distances and
                    // multiplies it by 1/meterUnit. For example, with meterUnit 0.001, distances
                    // 100.0034 and 100.0000 give 3.4, which is stored as 3. Because of the Abs,
                    // truncation never meets a negative value.
                    Distance wKakusaR = (Distance)Math.Abs(RoundCalc.Subtract(SvyItemData[0].SDistance1R, SvyItemData[0].SDistance2R)) * unitAdjust;

                    //左右視準差算定結果の丸め(小数部切捨て)
                    SetnaiKakusaR = (int)(double)wKakusaR;
                    LimitSetnaiKakusa = limitKakusa;
                    // A null limit skips the check. The comparison is strict, so a difference
                    // equal to the limit does not raise the flag.
                    if (LimitSetnaiKakusa != null)
                    {
                        if (SetnaiKakusaR > LimitSetnaiKakusa)
                        {
                            OverSetnaiKakusaR = true;
                        }
                    }
                }
            }


            //左観測データが存在するか?
            if (SvyItemData[0].RawDataIdL > 0)
            {
                //左観測データがある場合
                if (SvyItemData[0].SDistance1L.HasValue)
                {
                    // The face-2 side also requires RawDataIdL > 0 and then uses the same formula.
                    // It is compared against LimitSetnaiKakusa, which already holds the scaled
                    // limit.
                    if (SvyItemData[0].SDistance2L.HasValue)
                    {
                        //左右視準差計算（単位補正済み）
                        Distance wKakusaL = (Distance)Math.Abs(RoundCalc.Subtract(SvyItemData[0].SDistance1L, SvyItemData[0].SDistance2L)) * unitAdjust;

                        //左右視準差算定結果の丸め(小数部切捨て)
                        SetnaiKakusaL = (int)(double)wKakusaL;
                        if (LimitSetnaiKakusa != null)
                        {
                            if (SetnaiKakusaL > LimitSetnaiKakusa)
                            {
                                OverSetnaiKakusaL = true;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// 倍観高低差小計算処理
        /// </summary>
        /// <param name="limitKakusa">[Input] 観測器械間差しきい値</param>
        /// <param name="meterUnit">[Input] 距離単位</param>
        public void CalSetkanKakusa(int? limitKakusa, double meterUnit)
        {
            // The limit is stored unscaled first. If either face average turns out missing, the
            // method ends with this unscaled value and leaves SetkanKakusa and its flag unchanged.
            LimitSetkanKakusa = limitKakusa;
            
            // DataEmpty marks a face with no usable distance. A face is skipped when its RawDataId
            // is not positive or its first slope distance is empty. Otherwise its average is the
            // mean of both distances, or the first distance alone when the second is empty.
            Distance AveSetDist1 = Distance.DataEmpty;
            Distance AveSetDist2 = Distance.DataEmpty;

            if (SvyItemData[0].RawDataIdR > 0)
            {
                if (SvyItemData[0].SDistance1R.HasValue)
                {
                    if (SvyItemData[0].SDistance2R.HasValue)
                    {
                        //正観測平均斜距算出
                        AveSetDist1 = (SvyItemData[0].SDistance1R + SvyItemData[0].SDistance2R) / 2d;
                    }
                    else
                    {
                        AveSetDist1 = SvyItemData[0].SDistance1R;
                    }
                }
            }

            if (SvyItemData[0].RawDataIdL > 0)
            {
                if (SvyItemData[0].SDistance1L.HasValue)
                {
                    if (SvyItemData[0].SDistance2L.HasValue)
                    {
                        //逆観測平均斜距算出
                        AveSetDist2 = (SvyItemData[0].SDistance1L + SvyItemData[0].SDistance2L) / 2d;
                    }
                    else
                    {
                        AveSetDist2 = SvyItemData[0].SDistance1L;
                    }
                }
            }

            // Worked example: face 1 has 100.002 and 100.004, giving 100.003; face 2 has only
            // 100.001. The difference is 0.002, which becomes 2 with meterUnit 0.001.
            if ((AveSetDist1 != Distance.DataEmpty) && (AveSetDist2 != Distance.DataEmpty))
            {
                //閾値0.1mmの場合は単位変換を行っておく
                if (((limitKakusa.HasValue) && (meterUnit == ConstantData.MeterUnit00001)))
                {
                    // The limit is scaled by 10 only in this branch, that is, only once both
                    // averages exist.
                    limitKakusa = limitKakusa * 10;
                }
                LimitSetkanKakusa = limitKakusa;

                //単位補正用データ生成
                //メートル⇒単位変換倍数
                var unitAdjust = (Distance)(1 / meterUnit);

                //倍観高低差算出
                Distance wKakusa = (Distance)Math.Abs(RoundCalc.Subtract(AveSetDist1, AveSetDist2)) * unitAdjust;

                // 倍観高低差の丸め(小数部切捨て)
                SetkanKakusa = (int)(double)wKakusa;
                if (LimitSetkanKakusa != null)
                {
                    // A null limit skips the check, and a difference equal to the limit does not
                    // raise the flag.
                    if (SetkanKakusa > LimitSetkanKakusa)
                    {
                        OverSetkanKakusa = true;
                    }
                }
            }
        }

        /// <summary>
        /// 高度定数差計算処理
        /// </summary>
        /// <param name="limitKakusa">[Input] 高度定数差しきい値</param>
        public void CalKoudoJosu( int? limitKakusa)
        {
            // Needs both raw IDs positive and both vertical angles present. Otherwise only the
            // limit is stored, and KoudoJosu and its flag keep their previous values.
            LimitKoudoJosu = limitKakusa;

            if (SvyItemData[0].RawDataIdR > 0)
            {
                if (SvyItemData[0].VAngleR.HasValue)
                {
                    if (SvyItemData[0].RawDataIdL > 0)
                    {
                        if (SvyItemData[0].VAngleL.HasValue)
                        {
                            int VAngle1 = CnvRadToSec(SvyItemData[0].VAngleR);
                            int VAngle2 = CnvRadToSec(SvyItemData[0].VAngleL);

                            int wIntCalc = VAngle1 + VAngle2;
                            // The two face readings in seconds are summed and 1296000 is
                            // subtracted, so 648000 + 648012 gives 12 and a sum of 1295990 gives
                            // -10. KoudoJosu keeps the sign, and only its absolute value is
                            // compared with the limit.
                            KoudoJosu = wIntCalc - 1296000;

                            //絶対値で比較するのでいったん整数型へ代入しておく。
                            int wIntKoudoJosu = Math.Abs((int)KoudoJosu);

                            if (LimitKoudoJosu != null)
                            {
                                if (wIntKoudoJosu > LimitKoudoJosu)
                                {
                                    OverKoudoJosu = true;
                                }
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 倍角差・観測差・交会差計算処理
        /// </summary>
        /// <param name="kPoint">[Input] 結果確定済み正観測データ</param>
        /// <param name="rkPoint">[Input] 結果確定済み逆観測データ</param>
        public void CalHaKekka(TsuikaiPointData kPoint, TsuikaiPointData rkPoint)
        {
            // Walks every set of this point. kPoint must be non-null, and both kPoint and rkPoint
            // need at least as many SvyItemData entries as this point, or indexing throws.
            for (int i = 0; i < SvyItemData.Count; i++)
            {
                int? HaBaikak = null;
                int? HaKakusa = null;

                //交会差の計算
                Angle kanRHAngle = kPoint.SvyItemData[i].HAngleR;
                Angle kanLHAngle = kPoint.SvyItemData[i].HAngleL;
                // Each reference angle starts as kPoint's face angle. When rkPoint is given and
                // holds a value for that face, rkPoint's angle replaces it, face by face.
                if (rkPoint != null)
                {
                    if (rkPoint.SvyItemData[i].HAngleR.HasValue)
                    {
                        kanRHAngle = rkPoint.SvyItemData[i].HAngleR;
                    }
                    if (rkPoint.SvyItemData[i].HAngleL.HasValue)
                    {
                        kanLHAngle = rkPoint.SvyItemData[i].HAngleL;
                    }
                }

                // Each partial value is computed only when the angle checked in its condition has
                // a value; otherwise it stays null.
                if (SvyItemData[i].HAngleL.HasValue)
                {
                    //相手局の RH
                    HaBaikak = CalcHangle(SvyItemData[i].HAngleR, kanRHAngle);
                }
                if (SvyItemData[i].HAngleR.HasValue)
                {
                    //相手局の LH
                    HaKakusa = CalcHangle(SvyItemData[i].HAngleL, kanLHAngle);
                }

                // With partials 1000 and 1004, HaBaikak becomes 2004 and HaKakusa becomes -4. If
                // either partial is missing, both are set to null, which ends the scans in the
                // reducing methods at this set.
                if (HaBaikak != null && HaKakusa != null)
                {
                    SvyItemData[i].HaBaikak = HaBaikak + HaKakusa;
                    SvyItemData[i].HaKakusa = HaBaikak - HaKakusa;
                }
                else
                {
                    SvyItemData[i].HaBaikak = null;
                    SvyItemData[i].HaKakusa = null;
                }
            }
        }
        
        /// <summary>
        /// 和角度計算
        /// </summary>
        /// <param name="KanHAngle"></param>
        /// <param name="BakHangle"></param>
        /// <returns></returns>
        private int CalcHangle(Angle KanHAngle, Angle BakHangle)
        {
            // Subtracts the seconds and adds 1296000 when the result is negative, so 100 − 200
            // gives -100, which becomes 1295900. A non-negative difference is returned unchanged.
            int sKan = CnvRadToSec(KanHAngle);
            int sBak = CnvRadToSec(BakHangle);
            int hAngle = sKan - sBak;
            if (hAngle < 0)
            {
                hAngle = hAngle + 1296000;
            }
            return hAngle;
        }

        /// <summary>
        /// 倍角差計算
        /// </summary>
        public void CalBaikakusa()
        {
            // The starting values are sentinels that any real value replaces. The scan stops at
            // the first null HaBaikak, so i counts the leading values; at least 2 are needed,
            // otherwise Baikakusa is left unchanged. Values 2004, 2010, 2001 give 9, while 2004,
            // null, 2010 gives i = 1 and no update.
            int wHaBaikakMin = 2592000;
            int wHaBaikakMax = -2592000;
            int i = 0;
            for (i = 0; i < SvyItemData.Count; i++)
            {
                if (SvyItemData[i].HaBaikak == null)
                {
                    break;
                }
                if (wHaBaikakMin > SvyItemData[i].HaBaikak)
                {
                    wHaBaikakMin = (int)SvyItemData[i].HaBaikak;
                }
                if (wHaBaikakMax < SvyItemData[i].HaBaikak)
                {
                    wHaBaikakMax = (int)SvyItemData[i].HaBaikak;
                }
            }

            if (i >= 2)
            {
                Baikakusa = wHaBaikakMax - wHaBaikakMin;
            }
        }
        /// <summary>
        /// 倍角差計算
        /// </summary>
        public void CalBaikakusa(List<TsuikaiItemData> rmsrData)
        {
            // Prefers rmsrData[i] and falls back to this point's SvyItemData[i]. The loop length
            // comes from rmsrData, so SvyItemData must have an entry at every index where that
            // fallback is reached.
            int wHaBaikakMin = 2592000;
            int wHaBaikakMax = -2592000;
            int i = 0;
            for (i = 0; i < rmsrData.Count; i++)
            {
                int? wHaBaikak = rmsrData[i].HaBaikak;
                if (wHaBaikak == null)
                {
                    wHaBaikak = SvyItemData[i].HaBaikak;
                    if (wHaBaikak == null)
                    {
                        break;
                    }
                }
                if (wHaBaikakMin > wHaBaikak)
                {
                    wHaBaikakMin = (int)wHaBaikak;
                }
                if (wHaBaikakMax < wHaBaikak)
                {
                    wHaBaikakMax = (int)wHaBaikak;
                }
            }

            if (i >= 2)
            {
                Baikakusa = wHaBaikakMax - wHaBaikakMin;
            }
        }

        /// <summary>
        /// 観測差計算
        /// </summary>
        public void CalKansokusa()
        {
            // Same scan as CalBaikakusa, but over HaKakusa: leading values -4, 3, 0 give Kansokusa
            // 7. Fewer than two leading values leave Kansokusa unchanged.
            int wHaKakusaMin = 1296000;
            int wHaKakusaMax = -1296000;
            int i = 0;
            for (i = 0; i < SvyItemData.Count; i++)
            {
                if (SvyItemData[i].HaKakusa == null)
                {
                    break;
                }
                if (wHaKakusaMin > SvyItemData[i].HaKakusa)
                {
                    wHaKakusaMin = (int)SvyItemData[i].HaKakusa;
                }
                if (wHaKakusaMax < SvyItemData[i].HaKakusa)
                {
                    wHaKakusaMax = (int)SvyItemData[i].HaKakusa;
                }
            }

            if (i >= 2)
            {
                Kansokusa = wHaKakusaMax - wHaKakusaMin;
            }
        }
        /// <summary>
        /// 観測差計算
        /// </summary>
        public void CalKansokusa(List<TsuikaiItemData> rmsrData)
        {
            // Same preference as the CalBaikakusa overload: rmsrData first, then this point's set
            // at the same index, and the scan stops when both are null.
            int wHaKakusaMin = 1296000;
            int wHaKakusaMax = -1296000;
            int i = 0;
            for (i = 0; i < rmsrData.Count; i++)
            {
                int? wHaKakusa = rmsrData[i].HaKakusa;
                if (wHaKakusa == null)
                {
                    wHaKakusa = SvyItemData[i].HaKakusa;
                    if (wHaKakusa == null)
                    {
                        break;
                    }
                }
                if (wHaKakusaMin > wHaKakusa)
                {
                    wHaKakusaMin = (int)wHaKakusa;
                }
                if (wHaKakusaMax < wHaKakusa)
                {
                    wHaKakusaMax = (int)wHaKakusa;
                }
            }

            if (i >= 2)
            {
                Kansokusa = wHaKakusaMax - wHaKakusaMin;
            }
        }

        /// <summary>
        /// 交会差計算
        /// </summary>
        public void CalHkakusa()
        {
            // Takes the largest absolute HaKakusa among the leading non-null values, so -4 and 3
            // give 4. Unlike the other reductions, it always assigns Hkakusa, writing -1 when the
            // list is empty or the first value is null.
            int wHaKoukai = -1;
            for (int i = 0; i < SvyItemData.Count; i++)
            {
                if (SvyItemData[i].HaKakusa == null)
                {
                    break;
                }
                int w = Math.Abs((int)SvyItemData[i].HaKakusa);
                if (wHaKoukai < w)
                {
                    wHaKoukai = w;
                }
            }
            Hkakusa = wHaKoukai;
        }
        /// <summary>
        /// 交会差計算
        /// </summary>
        public void CalHkakusa(List<TsuikaiItemData> rmsrData)
        {
            // Uses the same rmsrData-first fallback as the other overloads and likewise writes -1
            // when nothing is usable.
            int wHaKoukai = -1;
            for (int i = 0; i < rmsrData.Count; i++)
            {
                int? wHaKakusa = rmsrData[i].HaKakusa;
                if (wHaKakusa == null)
                {
                    wHaKakusa = SvyItemData[i].HaKakusa;
                    if (wHaKakusa == null)
                    {
                        break;
                    }
                }
                int w = Math.Abs((int)wHaKakusa);
                if (wHaKoukai < w)
                {
                    wHaKoukai = w;
                }
            }
            Hkakusa = wHaKoukai;
        }

        /// <summary>
        /// 前観測の反映損ないをIDを返す
        /// </summary>
        /// <param name="tIndex">[Input] 観測データ配列のインデックス</param>
        /// <param name="clrMode">[Input] クリアフラグ</param>
        /// <param name="MsrMode">[Input] 観測モード</param>
        /// <returns>[Output] データID</returns>
        public int ClrObservesF1(int tIndex, bool clrMode, MeasureMode MsrMode)
        {
            // Returns the previous face-1 raw ID and sets it to 0, which makes ChkItemHangle
            // report that face as unobserved. Angles and distances are cleared only when clrMode
            // is true and the mode is ReMsrPoint; otherwise the old readings remain.
            var rtId = m_SvyItemData[tIndex].RawDataIdR;
            m_SvyItemData[tIndex].RawDataIdR = 0;
            //水平角、鉛直角、斜距のクリア
            if (clrMode && (MsrMode == MeasureMode.ReMsrPoint))
            {
                m_SvyItemData[tIndex].HAngleR = Angle.DataEmpty;
                m_SvyItemData[tIndex].VAngleR = Angle.DataEmpty;
                m_SvyItemData[tIndex].SDistance1R = Distance.DataEmpty;
                m_SvyItemData[tIndex].SDistance2R = Distance.DataEmpty;
            }
            return rtId;
        }

        /// <summary>
        /// 前観測の反映損ないをIDを返す
        /// </summary>
        /// <param name="tIndex">[Input] 観測データ配列のインデックス</param>
        /// <param name="clrMode">[Input] クリアフラグ</param>
        /// <param name="MsrMode">[Input] 観測モード</param>
        /// <returns>[Output] データID</returns>
        public int ClrObservesF2(int tIndex, bool clrMode, MeasureMode MsrMode)
        {
            // Face-2 counterpart: returns and zeroes RawDataIdL, and clears the L readings under
            // the same condition.
            var rtId = m_SvyItemData[tIndex].RawDataIdL;
            m_SvyItemData[tIndex].RawDataIdL = 0;
            //水平角、鉛直角、斜距のクリア
            if (clrMode && (MsrMode == MeasureMode.ReMsrPoint))
            {
                m_SvyItemData[tIndex].HAngleL = Angle.DataEmpty;
                m_SvyItemData[tIndex].VAngleL = Angle.DataEmpty;
                m_SvyItemData[tIndex].SDistance1L = Distance.DataEmpty;
                m_SvyItemData[tIndex].SDistance2L = Distance.DataEmpty;
            }
            return rtId;
        }
        /// <summary>
        /// 観測回数分検索し、観原IDを引けているかを返す
        /// </summary>
        /// <param name="PntID">[Input] 検索する観測データのIndex</param>
        public bool SrcRmrIDR(int PntID)
        {
            // Returns true at the first entry whose right ID equals PntID and false for an empty
            // list. Entries left at the default 0 match a PntID of 0.
            for (int i = 0; i < m_RmrOrgData.Count; i++)
            {
                if (m_RmrOrgData[i].OrgDataIdR == PntID)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 観測回数分検索し、観原IDを引けているかを返す
        /// </summary>
        /// <param name="PntID">[Input] 検索する観測データのIndex</param>
        public bool SrcRmrIDL(int PntID)
        {
            // Same linear search over the left IDs, with the same rule that default 0 entries
            // match a PntID of 0.
            for (int i = 0; i < m_RmrOrgData.Count; i++)
            {
                if (m_RmrOrgData[i].OrgDataIdL == PntID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 対回の指定面の水平角が観測済みかを返す
        /// </summary>
        /// <param name="tIndex">[Input] 対回インデックス</param>
        /// <param name="face">[Input] 望遠鏡面（Noneは正反両方）</param>
        public bool ChkItemHangle(int tIndex, FaceDirectionType face)
        {
            // An index out of range gives false rather than throwing. Face1 and Face2 each test
            // one raw ID for non-zero; any other value, including None, requires both.
            if (tIndex < 0 || tIndex >= m_SvyItemData.Count)
            {
                return false;
            }
            switch (face)
            {
                case FaceDirectionType.Face1:
                    return m_SvyItemData[tIndex].RawDataIdR != 0;
                case FaceDirectionType.Face2:
                    return m_SvyItemData[tIndex].RawDataIdL != 0;
                default:
                    return m_SvyItemData[tIndex].RawDataIdR != 0 && m_SvyItemData[tIndex].RawDataIdL != 0;
            }
        }

        /// <summary>
        /// 角度(ラジアン)を秒に変換する(角度変換モジュール経由しているので、１測角回数分の計算です)
        /// </summary>
        /// <param name="angle">[Input] 角度(ラジアン)</param>
        /// <returns>[Output] 変換した秒数</returns>
        public static int CnvRadToSec(Angle angle)
        {
            // Rounds the angle with ConstantData.AngleUnit and AngleRound, converts it through
            // RadianToDms, then adds 0.5 and truncates. For non-negative values this rounds half
            // up, so 12.5 gives 13 and 12.4 gives 12.
            return (int)(Angle.RadianToDms(angle.Round(ConstantData.AngleUnit, ConstantData.AngleRound)) + 0.5d);
        }
    }
}
