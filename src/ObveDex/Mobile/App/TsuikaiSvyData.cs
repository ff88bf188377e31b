/*
 * Collects the readings for the points of additional observation rounds, keeps a pre-remeasurement
 * copy of points per survey type (KanKubun), and checks the rounds against configured limits.
 * SetRawData files each reading by round number and face into m_PointData, or into m_PointBack in
 * the remeasure overload, while m_PointIndex marks the point being edited and steers the delete,
 * name and per-point check methods. Delete methods push the raw data IDs they clear into each
 * point's RmrOrgData, and RestoreID pops them back in reverse order. CalTuiKakusa recomputes
 * horizontal results, drops settings that match no point, then builds one TsuikaiResultData per
 * remaining setting. Point 0 is the reference point throughout, and in several checks a backup for
 * the survey type stands in for point 0's own data.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    #region 追加観測データクラス
    /// <summary>
    /// 追加観測データ
    /// </summary>
    public class TsuikaiSvyData
    {
        // -------------------------------------------
        // プロパティ
        // -------------------------------------------
        // 追加点データ
        private List<TsuikaiPointData> m_PointData = new List<TsuikaiPointData>();
        /// <summary>
        /// All points of the session in observation order; index 0 is the reference point read by
        /// the round-offset search, the horizontal-result calculation and every tolerance check.
        /// </summary>
        public List<TsuikaiPointData> PointData
        {
            get { return this.m_PointData; }
            set { this.m_PointData = value; }
        }
        // 追加点数
        private int m_PointDataMax;
        public int PointDataMax
        {
            get { return this.m_PointDataMax; }
            set { this.m_PointDataMax = value; }
        }
        // 追加点インデックス
        private int m_PointIndex;
        /// <summary>
        /// Index of the point being edited; SetRawData can move it to the end, DelCurrentData steps
        /// it back (down to -1 when the only point goes) and DelTsuikaiData resets it to 0. A value
        /// equal to PointData.Count is read by CalSetKakusa as the last point.
        /// </summary>
        public int PointIndex
        {
            get { return this.m_PointIndex; }
            set { this.m_PointIndex = value; }
        }
        // 再計測前の点データ
        private List<TsuikaiPointData> m_PointBack = new List<TsuikaiPointData>();
        /// <summary>
        /// SetRawData adds at most one entry per survey type, found through GetBkKubunIndex; in
        /// remeasure mode these readings are used in place of point 0's for that survey type.
        /// </summary>
        public List<TsuikaiPointData> PointBack
        {
            get { return this.m_PointBack; }
            set { this.m_PointBack = value; }
        }
        // 追加設定データ
        private List<TsuikaiPrmIO> m_TsuikaiPrmList = new List<TsuikaiPrmIO>();
        /// <summary>
        /// One setting per survey type holding the round count (HTsuikaiNum) and optional limits;
        /// CalTuiKakusa removes entries whose survey type matches no point.
        /// </summary>
        public List<TsuikaiPrmIO> TsuikaiPrmList
        {
            get { return this.m_TsuikaiPrmList; }
            set { this.m_TsuikaiPrmList = value; }
        }
        // 結果データ
        private List<TsuikaiResultData> m_ResultData = new List<TsuikaiResultData>();
        /// <summary>
        /// Rebuilt from scratch by CalTuiKakusa, one entry per remaining setting in TsuikaiPrmList
        /// order.
        /// </summary>
        public List<TsuikaiResultData> ResultData
        {
            get { return this.m_ResultData; }
            set { this.m_ResultData = value; }
        }
        // TS任意Hz角
        private Angle m_InitHAngle = (Angle)0d;
        public Angle InitHAngle
        {
            get { return this.m_InitHAngle; }
            set { this.m_InitHAngle = value; }
        }
        // 観測開始面
        private FaceDirectionType m_StartFace = FaceDirectionType.None;
        public FaceDirectionType StartFace
        {
            get { return this.m_StartFace; }
            set { this.m_StartFace = value; }
        }


        // -------------------------------------------
        // メソッド
        // -------------------------------------------

        // クリア
        public void Clear()
        {
            // Only point data and the index are reset; settings, results, InitHAngle and StartFace
            // keep their values.
            this.m_PointData.Clear();
            this.m_PointBack.Clear();
            this.m_PointIndex = 0;
        }


        /// <summary>
        /// 測定データを格納
        /// </summary>
        /// <param name="rawData"></param>
        /// <param name="HTsuikaiNum"></param>
        /// <param name="recKind"></param>
        public void SetRawData( TsuikaiTSRawData rawData, int HTsuikaiNum, RecordKind recKind )
        {
            // An index at or past the end means a new point is needed; it gets one empty item per
            // round, and a round count of 0 still gives one item.
            if( this.m_PointIndex >= this.m_PointData.Count )
            {
                var pointData = new TsuikaiPointData();
                int observeNum = ( HTsuikaiNum == 0 ) ? 1 : HTsuikaiNum;
                for( int i = 0; i < observeNum; i++ )
                {
                    var itemData = new TsuikaiItemData();
                    pointData.SvyItemData.Add( itemData );
                }
                // Pulls an index beyond the end back to the slot about to be appended, e.g. index
                // 5 with 3 points becomes 3, so the writes below hit the new point.
                if( this.m_PointIndex != this.m_PointData.Count )
                {
                    this.m_PointIndex = this.m_PointData.Count;
                }
                this.m_PointData.Add( pointData );
            }
            //観測番号
            int num = rawData.TsuikaiNumber - 1;
            //F1
            if( rawData.Face1 )
            {
                //追加点（制御含む）F1
                if( 1 == rawData.TsuikaiNumber && false == rawData.RetryData )
                {
                    // Only the first face-1 reading of round 1 that is not a retry sets the
                    // point's control data and record kind; later rounds and retries only fill
                    // their own item.
                    this.m_PointData[this.m_PointIndex].SetCtrlData( rawData );
                    this.m_PointData[this.m_PointIndex].RecordKind = recKind;
                }
                //観測データ
                this.m_PointData[this.m_PointIndex].SetItemDataF1( num, rawData );
            }
            //F2
            else
            {
                //追加点（制御含む）F2
                this.m_PointData[this.m_PointIndex].SetItemDataF2( num, rawData );
            }
        }


        /// <summary>
        /// 測定データを格納（再計測）
        /// </summary>
        /// <param name="rawData"></param>
        /// <param name="HTsuikaiNum"></param>
        public void SetRawData( TsuikaiTSRawData rawData, int HTsuikaiNum )
        {
            // GetBkKubunIndex returns Count when no backup exists for this survey type, which is
            // exactly the index the new entry takes when appended below, so i stays valid for the
            // writes that follow.
            int i = this.GetBkKubunIndex( rawData.SurveyType );
            if( i == this.m_PointBack.Count )
            {
                TsuikaiPointData pointData = new TsuikaiPointData();
                // As in the other overload, a round count of 0 still creates one item.
                int num = ( HTsuikaiNum == 0 ) ? 1 : HTsuikaiNum;
                for( int j = 0; j < num; j++ )
                {
                    TsuikaiItemData itemData = new TsuikaiItemData();
                    pointData.SvyItemData.Add( itemData );
                }
                // Tagging the new backup with the survey type lets later GetBkKubunIndex calls
                // find it.
                pointData.KanKubun = rawData.SurveyType;
                this.m_PointBack.Add( pointData );
            }

            //観測番号
            int num2 = rawData.TsuikaiNumber - 1;
            //F1
            if( rawData.Face1 )
            {
                //追加点（制御含む）F1
                this.m_PointBack[i].SetItemDataF1( num2, rawData );
            }
            //F2
            else
            {
                //追加点（制御含む）F2
                this.m_PointBack[i].SetItemDataF2( num2, rawData );
            }
        }


        /// <summary>
        /// 使用済みの点名かチェック
        /// </summary>
        /// <param name="pointName"></param>
        /// <returns></returns>
        public bool SrcUsedPointName( string pointName )
        {
            // Returns true when any point other than the current one already has this name;
            // skipping the current index keeps a point from clashing with its own name. The
            // comparison is ordinal and case-sensitive, as with string ==.
            for( int i = 0; i < this.m_PointData.Count; i++ )
            {
                if( i != this.m_PointIndex )
                {
                    if( pointName == this.m_PointData[i].PointName )
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        ///  一方向観測結果１回目の中心角度を取得
        /// </summary>
        /// <param name="tNum"></param>
        /// <param name="msrMode"></param>
        /// <param name="kanKubun"></param>
        /// <returns></returns>
        private Angle GetGapAngleOf1st( int tNum, MeasureMode msrMode, TkSurveyType kanKubun )
        {
            // Returns the horizontal offset between round tNum and round 1, or DataEmpty when none
            // can be derived. Example: point 0 reads 10° on face 1 in round 1 and 55° on face 1 in
            // round 3, so the offset for round 3 is 45°. Callers must ensure point 0 exists.
            Angle gap = Angle.DataEmpty;

            // Zero-based round index into SvyItemData.
            int n = tNum - 1;

            int k = this.GetBkKubunIndex( kanKubun );
            // Round-1 face-1 direction of point 0; a backup for the survey type that has a face-1
            // reading replaces it.
            Angle ha11 = this.m_PointData[0].SvyItemData[0].HAngleR;
            if( k < this.m_PointBack.Count && this.m_PointBack[k].SvyItemData[0].RawDataIdR != 0 )
            {
                ha11 = this.m_PointBack[k].SvyItemData[0].HAngleR;
            }

            Angle ha1n = Angle.DataEmpty;
            // Outside remeasure mode, round n of point 0 itself is used; in remeasure mode the
            // backup's round n is used, and without a backup ha1n stays empty. A face-2-only
            // reading is turned by π to give a face-1 direction.
            if( msrMode != MeasureMode.ReMsrTsuikai )
            {
                if( this.m_PointData[0].SvyItemData[n].RawDataIdR != 0 )
                {
                    ha1n = this.m_PointData[0].SvyItemData[n].HAngleR;
                }
                else if( this.m_PointData[0].SvyItemData[n].RawDataIdL != 0 )
                {
                    ha1n = Angle.Normalization( this.m_PointData[0].SvyItemData[n].HAngleL + (Angle)Math.PI );
                }
            }
            else
            {
                if( k < this.m_PointBack.Count )
                {
                    if( this.m_PointBack[k].SvyItemData[n].RawDataIdR != 0 )
                    {
                        ha1n = this.m_PointBack[k].SvyItemData[n].HAngleR;
                    }
                    else if( this.m_PointBack[k].SvyItemData[n].RawDataIdL != 0 )
                    {
                        ha1n = Angle.Normalization( this.m_PointBack[k].SvyItemData[n].HAngleL + (Angle)Math.PI );
                    }
                }
            }

            // With both directions known, the offset is their normalized difference.
            if( ha11.HasValue && ha1n.HasValue )
            {
                gap = Angle.Normalization( ha1n - ha11 );
            }
            else
            {
                // Fallback: the first later point holding round n gives the offset between its
                // round-n direction and its own round-1 face-1 direction.
                for( int i = 1; i < this.m_PointData.Count; i++ )
                {
                    if( n < this.m_PointData[i].SvyItemData.Count )
                    {
                        if( this.m_PointData[i].SvyItemData[n].RawDataIdR != 0 )
                        {
                            gap = Angle.Normalization( this.m_PointData[i].SvyItemData[n].HAngleR - this.m_PointData[i].SvyItemData[0].HAngleR );
                            break;
                        }
                        else if( this.m_PointData[i].SvyItemData[n].RawDataIdL != 0 )
                        {
                            gap = Angle.Normalization( this.m_PointData[i].SvyItemData[n].HAngleL + (Angle)Math.PI - this.m_PointData[i].SvyItemData[0].HAngleR );
                            break;
                        }
                    }
                }
            }

            return gap;
        }

        /// <summary>
        ///  夾角を计算
        /// </summary>
        /// <param name="Ha1"></param>
        /// <param name="Ha2"></param>
        /// <returns></returns>
        private Angle CalcIncAngle( Angle Ha1, Angle Ha2 )
        {
            // Returns the smaller angle between two directions, never above π: for 350° and 10°
            // the difference is 340°, which exceeds 180°, so 20° is returned. Argument order does
            // not matter because the two are swapped into ascending order first.
            Angle incAngle = Angle.DataEmpty;
            Ha1 = Angle.Normalization( Ha1 );
            Ha2 = Angle.Normalization( Ha2 );
            if( Ha2 < Ha1 )
            {
                Angle tmp = Ha1;
                Ha1 = Ha2;
                Ha2 = tmp;
            }
            incAngle = Ha2 - Ha1;
            if( incAngle > (Angle)Math.PI )
            {
                incAngle = (Angle)Math.PI * 2 - incAngle;
            }
            incAngle = Angle.Normalization( incAngle );
            return incAngle;
        }



        /// <summary>
        /// 現在の点データを返す
        /// </summary>
        /// <returns></returns>
        public TsuikaiPointData GetCurrentData()
        {
            // Returns the stored instance itself, so changes made by the caller act on the list
            // entry; null when the index is out of range, including -1.
            int ptIdx = this.m_PointIndex;
            if( this.m_PointData != null && 0 <= ptIdx && ptIdx < this.m_PointData.Count )
            {
                var newData = new TsuikaiPointData();
                newData = this.m_PointData[this.m_PointIndex];
                return newData;
            }
            return null;
        }

        /// <summary>
        /// 現在の点名を返す
        /// </summary>
        /// <returns></returns>
        public string GetCurrentName()
        {
            // No range check here: the current index must be valid or the list indexer throws
            // ArgumentOutOfRangeException.
            return this.m_PointData[this.m_PointIndex].PointName;
        }


        // 現在の１点を削除
        public void DelCurrentData(DataCenter dataCenter, TsuikaiTSRawData rawData, MeasureMode msrMode, TkSurveyType kanKubun)
        {
            // When remeasuring point 0, its readings live in the backup, so only the backup's
            // observation is cleared and the database is not touched. If no backup exists for the
            // survey type nothing happens at all, because the else-branch is then skipped.
            if( this.m_PointIndex == 0 && msrMode == MeasureMode.ReMsrTsuikai )
            {
                int k = this.GetBkKubunIndex( kanKubun );
                if( k < this.m_PointBack.Count )
                {
                    ClrObserves( k, this.m_PointBack, rawData, msrMode );
                    return;
                }
            }
            else if( 0 <= ClrObserves( this.m_PointIndex, this.m_PointData, rawData, msrMode ) )
            {
                // A non-negative result from ClrObserves means a reading was cleared, so the
                // matching stored record is deleted through TsuikaiDataControl.
                TsuikaiDataControl.DeleteTsuikaiPoint( dataCenter, rawData );
                // The first non-retry face-1 reading of round 1 is the one that created the point
                // in SetRawData, so deleting it removes the whole point.
                if( rawData.Face1 && 1 == rawData.TsuikaiNumber && false == rawData.RetryData )
                {
                    this.m_PointData[m_PointIndex].RmrOrgData = null;
                    this.m_PointData.RemoveAt( this.m_PointIndex );
                }
                // Keeps the index inside the list after the last entry is removed, e.g. index 2 of
                // 3 points becomes 1; removing the only point leaves -1.
                if( this.m_PointIndex == this.m_PointData.Count )
                {
                    this.m_PointIndex--;
                }
            }
        }


        // データ無効化
        private static int ClrObserves( int index, List<TsuikaiPointData> data, TsuikaiTSRawData rawData, MeasureMode MsrMode )
        {
            // Returns -1 for a null list, an out-of-range index or a null point; otherwise it
            // returns the point's face-specific clear of the zero-based round, which
            // DelCurrentData treats as success when non-negative.
            if( data == null )
            {
                return -1;
            }

            if( 0 <= index && index < data.Count )
            {
                var pntData = data[index];
                if( pntData == null )
                {
                    return -1;
                }

                var face1 = rawData.Face1;
                var tsMeasureNo = rawData.TsuikaiNumber;
                int num = tsMeasureNo - 1;
                if( face1 )
                {
                    return pntData.ClrObservesF1( num, true, MsrMode );
                }
                else
                {
                    return pntData.ClrObservesF2( num, true, MsrMode );
                }
            }
            return -1;
        }


        /// <summary>
        /// 現在の1点の望遠鏡正位置データを削除
        /// </summary>
        public int DelPointDataF1(MeasureMode msrMode, TkSurveyType kanKubun)
        {
            // Copies the round-1 face-1 reading (item 0) into RmrOrgData before zeroing its ID; a
            // zero RawDataIdR is what IsFaceObserved reads as not observed. OrgDataIdL is set to 0
            // so the entry describes face 1 only.
            TsuikaiOrgData orgData = new TsuikaiOrgData();
            orgData.OrgDataIdL = 0;

            //再計測前の追加観測対象点のデータをm_PointBackに、
            //再計測後の追加観測対象点のデータをm_PointDataに格納する。
            if( this.m_PointIndex == 0 && msrMode == MeasureMode.ReMsrTsuikai )
            {
                // k is not range-checked: when remeasuring point 0 a backup for the survey type
                // must already exist.
                int k = this.GetBkKubunIndex( kanKubun );
                orgData.OrgDataIdR = this.m_PointBack[k].SvyItemData[0].RawDataIdR;
                orgData.HAngle = this.m_PointBack[k].SvyItemData[0].HAngleR;
                orgData.VAngle = this.m_PointBack[k].SvyItemData[0].VAngleR;
                orgData.SDistance1 = this.m_PointBack[k].SvyItemData[0].SDistance1R;
                orgData.SDistance2 = this.m_PointBack[k].SvyItemData[0].SDistance2R;
                this.m_PointBack[k].RmrOrgData.Add( orgData );
                this.m_PointBack[k].SvyItemData[0].RawDataIdR = 0;
            }
            else
            {
                orgData.OrgDataIdR = this.m_PointData[this.m_PointIndex].SvyItemData[0].RawDataIdR;
                orgData.HAngle = this.m_PointData[this.m_PointIndex].SvyItemData[0].HAngleR;
                orgData.VAngle = this.m_PointData[this.m_PointIndex].SvyItemData[0].VAngleR;
                orgData.SDistance1 = this.m_PointData[this.m_PointIndex].SvyItemData[0].SDistance1R;
                orgData.SDistance2 = this.m_PointData[this.m_PointIndex].SvyItemData[0].SDistance2R;
                this.m_PointData[this.m_PointIndex].RmrOrgData.Add( orgData );
                this.m_PointData[this.m_PointIndex].SvyItemData[0].RawDataIdR = 0;
            }

            // Returns the ID that was cleared, or 0 if the reading had none.
            return orgData.OrgDataIdR;
        }


        /// <summary>
        /// 現在の1点の望遠鏡反位置データを削除
        /// </summary>
        public int DelPointDataF2(MeasureMode msrMode , TkSurveyType kanKubun )
        {
            // Same steps as DelPointDataF1 for the face-2 reading of item 0; OrgDataIdR is zeroed
            // so the entry describes face 2 only.
            TsuikaiOrgData orgData = new TsuikaiOrgData();
            orgData.OrgDataIdR = 0;

            //再計測前の追加観測対象点のデータをm_PointBackに、
            //再計測後の追加観測対象点のデータをm_PointDataに格納する。
            if( this.m_PointIndex == 0 && msrMode == MeasureMode.ReMsrTsuikai )
            {
                // As in DelPointDataF1, a backup for the survey type must exist here.
                int k = this.GetBkKubunIndex( kanKubun );
                orgData.OrgDataIdL = this.m_PointBack[k].SvyItemData[0].RawDataIdL;
                orgData.HAngle = this.m_PointBack[k].SvyItemData[0].HAngleL;
                orgData.VAngle = this.m_PointBack[k].SvyItemData[0].VAngleL;
                orgData.SDistance1 = this.m_PointBack[k].SvyItemData[0].SDistance1L;
                orgData.SDistance2 = this.m_PointBack[k].SvyItemData[0].SDistance2L;
                this.m_PointBack[k].RmrOrgData.Add( orgData );
                this.m_PointBack[k].SvyItemData[0].RawDataIdL = 0;
            }
            else
            {
                orgData.OrgDataIdL = this.m_PointData[this.m_PointIndex].SvyItemData[0].RawDataIdL;
                orgData.HAngle = this.m_PointData[this.m_PointIndex].SvyItemData[0].HAngleL;
                orgData.VAngle = this.m_PointData[this.m_PointIndex].SvyItemData[0].VAngleL;
                orgData.SDistance1 = this.m_PointData[this.m_PointIndex].SvyItemData[0].SDistance1L;
                orgData.SDistance2 = this.m_PointData[this.m_PointIndex].SvyItemData[0].SDistance2L;
                this.m_PointData[this.m_PointIndex].RmrOrgData.Add( orgData );
                this.m_PointData[this.m_PointIndex].SvyItemData[0].RawDataIdL = 0;
            }

            // Returns the cleared face-2 ID, or 0 if there was none.
            return orgData.OrgDataIdL;
        }


        /// <summary>
        /// 追加点の1全データを削除
        /// </summary>
        public void DelTsuikaiData( TkSurveyType kubun, int TsuikaiNum, MeasureMode MsrMode )
        {
            //削除したデータの観測データIDを保持し、この後の再計測時に利用する
            int k = this.GetBkKubunIndex( kubun );
            // Clears both faces of the given round on the backup and on every point after 0 with
            // this survey type, pushing one TsuikaiOrgData with the returned IDs per point so
            // RestoreID can undo it. Point 0 itself is left untouched because the loop starts at
            // 1.
            if( k < this.m_PointBack.Count )
            {
                TsuikaiOrgData orgData = new TsuikaiOrgData();
                orgData.OrgDataIdR = this.m_PointBack[k].ClrObservesF1( TsuikaiNum - 1, false, MsrMode );
                orgData.OrgDataIdL = this.m_PointBack[k].ClrObservesF2( TsuikaiNum - 1, false, MsrMode );
                this.m_PointBack[k].RmrOrgData.Add( orgData );
            }
            for( int i = 1; i < this.m_PointData.Count; i++ )
            {
                if( this.m_PointData[i].KanKubun == kubun )
                {
                    TsuikaiOrgData orgData = new TsuikaiOrgData();
                    orgData.OrgDataIdR = this.m_PointData[i].ClrObservesF1( TsuikaiNum - 1, false, MsrMode );
                    orgData.OrgDataIdL = this.m_PointData[i].ClrObservesF2( TsuikaiNum - 1, false, MsrMode );
                    this.m_PointData[i].RmrOrgData.Add( orgData );
                }
            }
            // Editing restarts at the reference point.
            this.m_PointIndex = 0;
        }


        /// <summary>
        /// 追加点の前回保存した観測点IDをリストアする。
        /// </summary>
        public void RestoreID(TkSurveyType kubun,int TsuikaiNum)
        {
            //最後に保存したデータからリストアし、保存データから取り除く
            int k = this.GetBkKubunIndex( kubun );
            // Pops the latest entry of the backup and of each point DelTsuikaiData touched,
            // writing its IDs back into the round's item, so calls must pair with DelTsuikaiData
            // for the same survey type and round in reverse order. An entry pushed later on the
            // same point by DelPointDataF1 or F2 would be popped first, and a point with no entry
            // gives lastIndex -1, so the indexer throws.
            if( k < this.m_PointBack.Count )
            {
                int lastIndex = this.m_PointBack[k].RmrOrgData.Count - 1;
                TsuikaiOrgData tOrg = this.m_PointBack[k].RmrOrgData[lastIndex];
                this.m_PointBack[k].SvyItemData[TsuikaiNum - 1].RawDataIdR = tOrg.OrgDataIdR;
                this.m_PointBack[k].SvyItemData[TsuikaiNum - 1].RawDataIdL = tOrg.OrgDataIdL;
                this.m_PointBack[k].RmrOrgData.RemoveAt( lastIndex );
            }
            // Same point selection as DelTsuikaiData: points after 0 whose survey type matches.
            for( int i = 1; i < this.m_PointData.Count; i++ )
            {
                if( this.m_PointData[i].KanKubun == kubun )
                {
                    int lastIndex = this.m_PointData[i].RmrOrgData.Count - 1;
                    TsuikaiOrgData tOrg = this.m_PointData[i].RmrOrgData[lastIndex];
                    this.m_PointData[i].SvyItemData[TsuikaiNum - 1].RawDataIdR = tOrg.OrgDataIdR;
                    this.m_PointData[i].SvyItemData[TsuikaiNum - 1].RawDataIdL = tOrg.OrgDataIdL;
                    this.m_PointData[i].RmrOrgData.RemoveAt( lastIndex );
                }
            }
        }


        // 点別補正角減算
        public bool CalSetKakusa(TsuikaiPrmIO tsuikaPrm, MeasureMode msrMode, double meterUnit)
        {
            // An index equal to Count is taken as the last point, e.g. 4 points with index 4
            // checks point 3; an empty list gives -1 and returns false.
            int index = m_PointIndex == m_PointData.Count ? m_PointIndex - 1 : m_PointIndex;
            if( index < 0 )
            {
                return false;
            }

            // Remeasuring point 0 checks the backup of the setting's survey type; when none exists
            // k equals Count and the overload below returns false.
            if( index == 0 && msrMode == MeasureMode.ReMsrTsuikai )
            {
                int k = this.GetBkKubunIndex( tsuikaPrm.KanKubun );
                return CalSetKakusa( tsuikaPrm, meterUnit, this.m_PointBack, k );
            }
            return CalSetKakusa( tsuikaPrm, meterUnit, this.m_PointData, index );
        }

        /// <summary>
        /// Shared bounds check for both sources: a null list or out-of-range index gives false.
        /// </summary>
        private bool CalSetKakusa(TsuikaiPrmIO tsuikaPrm, double meterUnit, List<TsuikaiPointData> data, int index)
        {
            if (data == null)
            {
                return false;
            }
            return ( 0 <= index && index < data.Count ) ? this.CalSetKakusa( tsuikaPrm, meterUnit, data[index] )
                                                        : false;
        }

        /// <summary>
        /// 点データの較差を計算し、制限超過があればtrueを返す
        /// </summary>
        /// <param name="tsuikaPrm"></param>
        /// <param name="meterUnit"></param>
        /// <param name="pntData"></param>
        internal bool CalSetKakusa(TsuikaiPrmIO tsuikaPrm, double meterUnit, TsuikaiPointData pntData)
        {
            //補正後データ用変数を初期化
            pntData.SetnaiKakusaR = null;
            // All derived values and over-limit flags are reset first, so a calculation skipped
            // below leaves them null or false rather than stale.
            pntData.SetnaiKakusaL = null;
            pntData.SetkanKakusa = null;
            pntData.KoudoJosu = null;
            pntData.OverSetnaiKakusaR = false;
            pntData.OverSetnaiKakusaL = false;
            pntData.OverSetkanKakusa = false;
            pntData.OverKoudoJosu = false;

            // 補正計算
            if( pntData.PointType != TkPointType.CtrlType && false == pntData.SvyItemData[0].InputSD )
            {
                // 内外角
                if( tsuikaPrm.SetnaiKakusa != null )
                {
                    // In-set and between-set differences are calculated only for non-control
                    // points whose round-1 distance was not entered by hand, and each one only
                    // when its limit is configured.
                    pntData.CalSetnaiKakusa(tsuikaPrm.SetnaiKakusa, meterUnit );
                }
                // 観測差
                if( tsuikaPrm.SetkanKakusa != null )
                {
                    pntData.CalSetkanKakusa(tsuikaPrm.SetkanKakusa, meterUnit );
                }
            }

            //鉛直角
            if( false == pntData.SvyItemData[0].InputVA )
            {
                // When the vertical angle was not entered by hand, the vertical constant is
                // calculated with 60 passed if JosusaOver60 is set, otherwise null.
                int? zuConst = null;
                if( tsuikaPrm.JosusaOver60 )
                {
                    zuConst = 60;
                }
                pntData.CalKoudoJosu( zuConst );
            }

            // True when any of the four over-limit flags was set by the calculations above.
            if( pntData.OverSetnaiKakusaR ||
                pntData.OverSetnaiKakusaL ||
                pntData.OverSetkanKakusa ||
                pntData.OverKoudoJosu )
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        //追加点の結果データを再計算
        public bool CalTuiKakusa(int TsuikaiNum, double meterUnit)
        {
            // Results are rebuilt from scratch, and the horizontal-angle results of every backup
            // and point are recomputed before any check runs.
            m_ResultData.Clear();
            this.CalHangleKekka();

            // Drops settings whose survey type matches no point; i is decremented after RemoveAt
            // so the entry shifted into slot i is still examined.
            for( int i = 0; i < this.m_TsuikaiPrmList.Count; i++ )
            {
                int j;
                for( j = 0; j < this.m_PointData.Count; j++ )
                {
                    if( this.m_PointData[j].KanKubun == this.m_TsuikaiPrmList[i].KanKubun )
                    {
                        break;
                    }
                }
                if( j == this.m_PointData.Count )
                {
                    this.m_TsuikaiPrmList.RemoveAt( i );
                    i--;
                }
            }

            // A round count of 0 gives a result carrying only the survey type; otherwise each
            // check runs only when its limit is non-null, all writing into the same result object.
            for( int k = 0; k < this.m_TsuikaiPrmList.Count; k++ )
            {
                if( this.m_TsuikaiPrmList[k].HTsuikaiNum == 0 )
                {
                    var pt2 = new TsuikaiResultData() { KanKubun = this.m_TsuikaiPrmList[k].KanKubun };
                    this.m_ResultData.Add( pt2 );
                }
                else
                {
                    var pt2 = new TsuikaiResultData();
                    if( this.m_TsuikaiPrmList[k].Baikakusa != null )
                    {
                        this.CalBaikakusa( this.m_TsuikaiPrmList[k].KanKubun, this.m_TsuikaiPrmList[k].Baikakusa, pt2 );
                    }
                    if( this.m_TsuikaiPrmList[k].Kansokusa != null )
                    {
                        this.CalKansokusa( this.m_TsuikaiPrmList[k].KanKubun, this.m_TsuikaiPrmList[k].Kansokusa, pt2 );
                    }
                    if( this.m_TsuikaiPrmList[k].Josuusa != null )
                    {
                        this.CalKoudoJosusa( this.m_TsuikaiPrmList[k].KanKubun, this.m_TsuikaiPrmList[k].Josuusa, pt2 );
                    }
                    if( this.m_TsuikaiPrmList[k].SetkanKakusa != null )
                    {
                        this.CalSetkanKakusa( this.m_TsuikaiPrmList[k].KanKubun, this.m_TsuikaiPrmList[k].SetkanKakusa, meterUnit, pt2 );
                    }
                    if( this.m_TsuikaiPrmList[k].HKakusa != null )
                    {
                        this.CalHkakusa( this.m_TsuikaiPrmList[k].KanKubun, this.m_TsuikaiPrmList[k].HKakusa, pt2 );
                    }
                    pt2.KanKubun = this.m_TsuikaiPrmList[k].KanKubun;
                    this.m_ResultData.Add( pt2 );
                }
            }
            // Returns true on every path.
            return true;
        }


        /// <summary>
        /// 対回の観測データを取得する（再計測・入れ替え観測の１点目は再計測対象点のデータ）
        /// </summary>
        /// <returns>対回のデータがなければnull</returns>
        private TsuikaiItemData GetRoundItem( int index, int tsuikaiNum, MeasureMode msrMode, TkSurveyType kanKubun )
        {
            // For point 0 in remeasure or exchange mode, the backup of the survey type is read
            // when one exists. Returns null when the round is beyond the item list, e.g. round 3
            // on a point with 2 items.
            List<TsuikaiItemData> items = this.m_PointData[index].SvyItemData;
            if( index == 0 && ( msrMode == MeasureMode.ReMsrTsuikai || msrMode == MeasureMode.Exchange ) )
            {
                int k = this.GetBkKubunIndex( kanKubun );
                if( k < this.m_PointBack.Count )
                {
                    items = this.m_PointBack[k].SvyItemData;
                }
            }
            int n = tsuikaiNum - 1;
            return ( 0 <= n && n < items.Count ) ? items[n] : null;
        }

        /// <summary>
        /// 対回の指定面の観測が終了しているか
        /// </summary>
        private static bool IsFaceObserved( TsuikaiItemData item, FaceDirectionType face )
        {
            // A missing item counts as not observed; a nonzero raw data ID marks a face as
            // observed, and any face other than Face1 or Face2 requires both.
            if( item == null )
            {
                return false;
            }
            switch( face )
            {
                case FaceDirectionType.Face1:
                    return item.RawDataIdR != 0;
                case FaceDirectionType.Face2:
                    return item.RawDataIdL != 0;
                default:
                    return item.RawDataIdR != 0 && item.RawDataIdL != 0;
            }
        }

        /// <summary>
        /// 対回の全点で指定面の観測が終了しているかをチェック
        /// </summary>
        public bool ChkFaceFinish( int tsuikaiNum, MeasureMode msrMode, TkSurveyType kanKubun, FaceDirectionType face )
        {
            // An empty point list gives false; otherwise true only when every point has the face
            // observed in that round.
            if( this.m_PointData.Count == 0 )
            {
                return false;
            }
            for( int i = 0; i < this.m_PointData.Count; i++ )
            {
                if( !IsFaceObserved( this.GetRoundItem( i, tsuikaiNum, msrMode, kanKubun ), face ) )
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 対回で指定面の観測が終了していない点があるかをチェック
        /// </summary>
        public bool ChkFaceNoFinish( int tsuikaiNum, MeasureMode msrMode, TkSurveyType kanKubun, FaceDirectionType face )
        {
            // Returns true as soon as one point lacks the face; with no points it returns false,
            // so for an empty list it is not the negation of ChkFaceFinish.
            for( int i = 0; i < this.m_PointData.Count; i++ )
            {
                if( !IsFaceObserved( this.GetRoundItem( i, tsuikaiNum, msrMode, kanKubun ), face ) )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 対回の全点で正・反の観測が終了しているかをチェック
        /// </summary>
        public bool ChkF1F2Finish( int tsuikaiNum )
        {
            // Unlike ChkFaceFinish this reads m_PointData only, never the backup, and needs both
            // faces of the round on every point.
            if( this.m_PointData.Count == 0 )
            {
                return false;
            }
            for( int i = 0; i < this.m_PointData.Count; i++ )
            {
                List<TsuikaiItemData> items = this.m_PointData[i].SvyItemData;
                int n = tsuikaiNum - 1;
                if( n < 0 || n >= items.Count || !IsFaceObserved( items[n], FaceDirectionType.None ) )
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 対回の観測（再計測・入れ替え観測の再計測対象点を含む）が終了しているかをチェック
        /// </summary>
        public bool ChkTmsrFinish( int tsuikaiNum, MeasureMode msrMode, TkSurveyType kanKubun )
        {
            // Needs both faces, with the backup used for point 0 through GetRoundItem.
            return this.ChkFaceFinish( tsuikaiNum, msrMode, kanKubun, FaceDirectionType.None );
        }

        /// <summary>
        /// 水平角から対回の観測点を検索する。
        /// 各点の１対回目の水平角に対回間のずれを加えた角度が最も近い点を返す
        /// </summary>
        /// <returns>点のインデックス（該当なしは-1）</returns>
        public int SrcAnglePointName( int tsuikaiNum, Angle ha, FaceDirectionType face, MeasureMode msrMode, TkSurveyType kanKubun )
        {
            // Each point's expected direction is its round-1 direction plus the round offset from
            // GetGapAngleOf1st, plus π when face 2 is sought, and the point nearest ha wins.
            // Example: round-1 face-1 reading 100° with offset 45° gives 145°, or 325° for face 2,
            // so a face-2 reading of 324° is 1° away.
            if( this.m_PointData.Count == 0 || !ha.HasValue )
            {
                return -1;
            }
            Angle gap = this.GetGapAngleOf1st( tsuikaiNum, msrMode, kanKubun );
            // Also -1 when no round offset can be derived.
            if( !gap.HasValue )
            {
                return -1;
            }
            int found = -1;
            Angle minAngle = Angle.DataEmpty;
            for( int i = 0; i < this.m_PointData.Count; i++ )
            {
                // Points without a round-1 reading on either face cannot be matched and are
                // skipped.
                TsuikaiItemData first = this.GetRoundItem( i, 1, msrMode, kanKubun );
                if( first == null )
                {
                    continue;
                }
                // １対回目の正位置の水平角（反位置のみなら180°反転）
                Angle ha1;
                if( first.RawDataIdR != 0 )
                {
                    ha1 = first.HAngleR;
                }
                else if( first.RawDataIdL != 0 )
                {
                    // A face-2-only reading is turned by π; CalcIncAngle normalizes the sum.
                    ha1 = first.HAngleL + (Angle)Math.PI;
                }
                else
                {
                    continue;
                }
                Angle expect = ha1 + gap;
                if( face == FaceDirectionType.Face2 )
                {
                    expect = expect + (Angle)Math.PI;
                }
                Angle inc = this.CalcIncAngle( ha, expect );
                // found < 0 accepts the first candidate before minAngle holds a value; the strict
                // < keeps the earlier point on a tie.
                if( found < 0 || inc < minAngle )
                {
                    found = i;
                    minAngle = inc;
                }
            }
            return found;
        }

        // 区分が再計測対象点の場合、添え字
        public int GetBkKubunIndex( TkSurveyType kanKubun )
        {
            // Returns Count when no backup matches, which callers test with k < Count; the
            // remeasure SetRawData relies on that being the slot of the next appended entry.
            for( int i = 0; i < this.m_PointBack.Count; i++ )
            {
                if( kanKubun == this.m_PointBack[i].KanKubun )
                {
                    return i;
                }
            }
            return this.m_PointBack.Count;
        }


        //追加回数をチェック
        private bool ChkTsuikaiNum( int TsuikaiNum, TkSurveyType kanKubun)
        {
            // Settings are scanned in order: the first matching one with a round count of 0
            // returns true, a matching one with a nonzero count below TsuikaiNum returns false (3
            // rounds configured, round 4 gives false), and no decision gives true.
            for( int i = 0; i < this.m_TsuikaiPrmList.Count; i++ )
            {
                if( kanKubun == this.m_TsuikaiPrmList[i].KanKubun )
                {
                    if( 0 == this.m_TsuikaiPrmList[i].HTsuikaiNum )
                    {
                        return true;
                    }
                    if( this.m_TsuikaiPrmList[i].HTsuikaiNum < TsuikaiNum)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        // 水平角結果を計算
        private void CalHangleKekka()
        {
            // Each backup is computed against itself with no backup; each non-control point is
            // computed against point 0, and points after 0 also get the backup of their own survey
            // type when one exists.
            for( int i = 0; i < this.m_PointBack.Count; i++ )
            {
                this.m_PointBack[i].CalHaKekka( this.m_PointBack[i], null );
            }
            for( int i = 0; i < this.m_PointData.Count; i++ )
            {
                if( this.m_PointData[i].PointType != TkPointType.CtrlType )
                {
                    TsuikaiPointData pntDataBk = null;
                    if( 0 < i )
                    {
                        var bkIndex = this.GetBkKubunIndex( this.m_PointData[i].KanKubun );
                        if( bkIndex < this.m_PointBack.Count )
                        {
                            pntDataBk = this.m_PointBack[bkIndex];
                        }
                    }
                    this.m_PointData[i].CalHaKekka( this.m_PointData[0], pntDataBk );
                }
            }
        }

        // 倍角差の検知
        private void CalBaikakusa( TkSurveyType kanKubun, int? limitKakusa, TsuikaiResultData result)
        {
            // Takes the largest value over point 0 and the points of the survey type, with -1
            // marking that none was found; for point 0 the value recomputed against the backup
            // items wins when it is non-null. Example: values 5, 12 and null give 12, which
            // against a limit of 10 sets OverBaikakusa.
            result.LimitBaikakusa = limitKakusa;
            int? baikakusa = -1;
            for( int i = 0; i < this.m_PointData.Count; i++ )
            {
                if( 0 == i || kanKubun == this.m_PointData[i].KanKubun )
                {
                    this.m_PointData[i].CalBaikakusa();
                    var tmp = this.m_PointData[i].Baikakusa;
                    if( 0 == i )
                    {
                        var bkIndex = this.GetBkKubunIndex( kanKubun );
                        if( bkIndex < this.m_PointBack.Count )
                        {
                            this.m_PointData[0].CalBaikakusa( this.m_PointBack[bkIndex].SvyItemData );
                            if( this.m_PointData[0].Baikakusa != null )
                            {
                                tmp = this.m_PointData[0].Baikakusa;
                            }
                        }
                    }
                    if( tmp != null && baikakusa < tmp )
                    {
                        baikakusa = tmp;
                    }
                }
            }
            // With no value found, or no limit, only the limit is written into the result.
            if( baikakusa == -1 )
            {
                return;
            }
            if( limitKakusa.HasValue )
            {
                result.Baikakusa       = baikakusa;
                if( result.Baikakusa > result.LimitBaikakusa
                    && result.Baikakusa.HasValue
                    && result.LimitBaikakusa.HasValue 
                )
                {
                        result.OverBaikakusa = true;
                }
            }
        }

        // 観測差の検知
        private void CalKansokusa( TkSurveyType kanKubun, int? limitKakusa, TsuikaiResultData result )
        {
            // Same maximum-and-compare steps as CalBaikakusa, applied to each point's Kansokusa.
            result.LimitKansokusa = limitKakusa;
            int? kansokusa = -1;
            for( int i = 0; i < this.m_PointData.Count; i++ )
            {
                if( 0 == i || kanKubun == this.m_PointData[i].KanKubun )
                {
                    this.m_PointData[i].CalKansokusa();
                    var tmp = this.m_PointData[i].Kansokusa;
                    if( 0 == i )
                    {
                        var bkIndex = this.GetBkKubunIndex( kanKubun );
                        if( bkIndex < this.m_PointBack.Count )
                        {
                            this.m_PointData[0].CalKansokusa( this.m_PointBack[bkIndex].SvyItemData );
                            if( this.m_PointData[0].Kansokusa != null )
                            {
                                tmp = this.m_PointData[0].Kansokusa;
                            }
                        }
                    }
                    if( tmp != null && kansokusa < tmp )
                    {
                        kansokusa = tmp;
                    }
                }
            }
            if( kansokusa == -1 )
            {
                return;
            }
            if( limitKakusa.HasValue )
            {
                result.Kansokusa = kansokusa;
                if( result.Kansokusa > result.LimitKansokusa
                    && result.Kansokusa.HasValue
                    && result.LimitKansokusa.HasValue
                )
                {
                    result.OverKansokusa = true;
                }
            }
        }

        // 高度定数の較差の検知
        private void CalKoudoJosusa(TkSurveyType kanKubun, int? limitKakusa, TsuikaiResultData result)
        {
            // Uses the stored KoudoJosu values without recomputing them, taking the backup's value
            // for point 0 when it is non-null. The spread is maximum minus minimum, e.g. 10, -5
            // and 8 give 15.
            result.LimitKoudoJosusa = limitKakusa;
            // The bounds start at opposite extremes so the first value found sets both.
            int josuMin = 1296000;
            int josuMax = -1296000;
            int josuCount = 0;
            for( int i = 0; i < this.m_PointData.Count; i++ )
            {
                if( 0 == i || kanKubun == this.m_PointData[i].KanKubun )
                {
                    var koudoJosu = this.m_PointData[i].KoudoJosu;
                    if( 0 == i )
                    {
                        var bkIndex = this.GetBkKubunIndex( kanKubun );
                        if( bkIndex < this.m_PointBack.Count )
                        {
                            var koudoJosuBk = this.m_PointBack[bkIndex].KoudoJosu;
                            if( koudoJosuBk != null )
                            {
                                koudoJosu = this.m_PointBack[bkIndex].KoudoJosu;
                            }
                        }
                    }
                    if( koudoJosu != null )
                    {
                        if( josuMin > koudoJosu )
                        {
                            josuMin = koudoJosu.Value;
                        }
                        if( josuMax < koudoJosu )
                        {
                            josuMax = koudoJosu.Value;
                        }
                        josuCount++;
                    }
                }
            }

            // A spread needs at least two values; with fewer, only the limit is written.
            if( josuCount <= 1 )
            {
                return;
            }
            if( limitKakusa.HasValue )
            {
                result.KoudoJosusa = josuMax - josuMin;
                if( result.KoudoJosusa > result.LimitKoudoJosusa
                    && result.KoudoJosusa.HasValue
                    && result.LimitKoudoJosusa.HasValue
                )
                {
                    result.OverKoudoJosusa = true;
                }
            }
        }

        // セット間較差の検知
        private void CalSetkanKakusa( TkSurveyType kanKubun, int? limitKakusa, double meterUnit, TsuikaiResultData result )
        {
            // Takes the largest SetkanKakusa already stored on each point by CalSetKakusa, using
            // the backup's value for point 0 when non-null, with -1 marking that none was found.
            result.LimitSetkanKakusa = limitKakusa;
            int? baikakusa = -1;
            for( int i = 0; i < this.m_PointData.Count; i++ )
            {
                if( 0 == i || kanKubun == this.m_PointData[i].KanKubun )
                {
                    var koudoJosu = this.m_PointData[i].SetkanKakusa;
                    if( 0 == i )
                    {
                        var bkIndex = this.GetBkKubunIndex( kanKubun );
                        if( bkIndex < this.m_PointBack.Count )
                        {
                            var koudoJosuBk = this.m_PointBack[bkIndex].SetkanKakusa;
                            if( koudoJosuBk != null )
                            {
                                koudoJosu = this.m_PointBack[bkIndex].SetkanKakusa;
                            }
                        }
                    }
                    if( koudoJosu != null && baikakusa < koudoJosu )
                    {
                        baikakusa = koudoJosu;
                    }
                }
            }
            if( baikakusa == -1 )
            {
                return;
            }
            if( limitKakusa.HasValue )
            {
                // When meterUnit is exactly 0.0001 the limit used for the comparison is multiplied
                // by 10, e.g. 5 becomes 50, while result.LimitSetkanKakusa keeps the unscaled
                // value.
                if (meterUnit == 0.0001)
                {
                    limitKakusa = limitKakusa == null
                    ? null
                    : limitKakusa.GetValueOrDefault() * 10;
                }
                result.SetkanKakusa = baikakusa;
                if( result.SetkanKakusa > limitKakusa
                    && result.SetkanKakusa.HasValue
                    && result.LimitSetkanKakusa.HasValue
                )
                {
                    result.OverSetkanKakusa = true;
                }
            }
        }


        // 較差の検知
        private void CalHkakusa(TkSurveyType kanKubun, int? limitKakusa, TsuikaiResultData result)
        {
            // Same steps as CalBaikakusa for the horizontal difference: each point's Hkakusa is
            // recomputed, and point 0's is recomputed against the backup items when a backup
            // exists.
            result.LimitHkakusa = limitKakusa;
            int? hKakusa = -1;
            for( int i = 0; i < this.m_PointData.Count; i++ )
            {
                if( 0 == i || kanKubun == this.m_PointData[i].KanKubun )
                {
                    this.m_PointData[i].CalHkakusa();
                    var tmp = this.m_PointData[i].Hkakusa;
                    if( 0 == i )
                    {
                        var bkIndex = this.GetBkKubunIndex( kanKubun );
                        if( bkIndex < this.m_PointBack.Count )
                        {
                            this.m_PointData[0].CalHkakusa( this.m_PointBack[bkIndex].SvyItemData );
                            if( this.m_PointData[0].Hkakusa != null )
                            {
                                tmp = this.m_PointData[0].Hkakusa;
                            }
                        }
                    }
                    if( tmp != null && hKakusa < tmp )
                    {
                        hKakusa = tmp;
                    }
                }
            }
            if( hKakusa == -1 )
            {
                return;
            }
            if( limitKakusa.HasValue )
            {
                result.Hkakusa = hKakusa;
                if( result.Hkakusa > result.LimitHkakusa
                    && result.Hkakusa.HasValue
                    && result.LimitHkakusa.HasValue
                )
                {
                    result.OverHkakusa = true;
                }
            }
        }

        // 区分の追加回数を取得
        internal int GetHTsuikaiNum( TkSurveyType surveyType )
        {
            // Returns the round count of the first setting for the survey type, or 0 when none
            // matches, which callers cannot tell apart from a configured 0.
            int tsuikaiNum = 0;
            for( int i = 0; i < this.TsuikaiPrmList.Count; i++ )
            {
                if( this.TsuikaiPrmList[i].KanKubun == surveyType )
                {
                    tsuikaiNum = this.TsuikaiPrmList[i].HTsuikaiNum;
                    break;
                }
            }
            return tsuikaiNum;
        }
    }
    #endregion
}
