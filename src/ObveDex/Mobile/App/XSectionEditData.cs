/*
 * Holds the state of a cross-section edit and provides static helpers that build and reshape its
 * ordered list of composed points. Positions are measured from the first point of type Center:
 * lower indexes are the left side, and the center and higher indexes are the right side. Insert,
 * edit and delete place or move a point relative to its span's center-side neighbour. They then
 * shift every point farther out by the same change, so the outer shape is kept, and rename all
 * points with codes built from the side, a measure number and the distance from the center. Copy
 * helpers move names, attributes, points and build forms between sections.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Plain holder that passes a DataCenter and two XSection references between callers; it has no
    /// logic of its own.
    /// </summary>
    public class XSectionEditData
    {
        private DataCenter m_DataCeter;
        private XSection m_XSection;
        private XSection m_XSectionOrg;
        public XSectionEditData()
        {
        }
        public XSectionEditData(DataCenter instance)
        {
            this.DataCenter = instance;
        }

        public DataCenter DataCenter { get => m_DataCeter; set => m_DataCeter = value; }
        public XSection XSection { get => m_XSection; set => m_XSection = value; }
        public XSection XSectionOrg { get => m_XSectionOrg; set => m_XSectionOrg = value; }


    }


    /// <summary>
    /// Xseditの小物メソッド
    /// </summary>
    static internal class XSectionEditTool
    {
        /// <summary>
        /// 中心点のComposedPointsIndexを返却負ける
        /// </summary>
        /// <param name="xSection"></param>
        /// <returns></returns>
        static public int FindCenterIndex(XSection xSection)
		{
            // Returns the first index whose SlopeType is Center, or -1 for a null section, a null
            // list or no center; every side test and name is measured from this index.
            if (xSection == null) return -1;
            if (xSection.ComposedPoints == null) return -1;
            for (int i = 0; i < xSection.ComposedPoints.Count; ++i)
			{
                if( xSection.ComposedPoints[i].SlopeType == SlopeType.Center)
				{
                    return i;
				}
			}
            return -1;
		}


        /// <summary>
        /// xSectionの指定したインデックスのComposedPointsを返却する。
        /// </summary>
        /// <param name="xSection"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        static public ComposedPoint GetComposedPoint(XSection xSection,int index )
        {
            if (xSection == null) return null;
            if (xSection.ComposedPoints == null) return null;
            // An index outside the list gives null instead of throwing, so callers can probe
            // neighbours such as index+1 directly.
            if( 0 <= index && index < xSection.ComposedPoints.Count)
            {
                return xSection.ComposedPoints[index];
            }
            return null;
        }

        /// <summary>
        /// 中心点のComposedPoints情報を返却する
        /// </summary>
        /// <param name="xSection"></param>
        /// <returns></returns>
        static public ComposedPoint GetComposedPointCenter( XSection xSection)
        {
            int indexCenter = FindCenterIndex(xSection);
            if( 0 <= indexCenter)
            {
                return GetComposedPoint(xSection, indexCenter);
            }
            return null;
        }

        /// <summary>
        /// xSection内のBuildFormListから指定したインデックスの値を返す
        /// </summary>
        /// <param name="xSection"></param>
        /// <param name="index"></param>
        /// <returns></returns>

        static public DbBuildForm GetBuildForm( XSection xSection, int index)
        {
            if( xSection == null) { return null; }
            if( xSection.BuildForm == null) { return null; }
            if( 0<= index && index < xSection.BuildForm.Count)
            {
                return xSection.BuildForm[index];
            }
            return null;
        }


        /// <summary>
        /// ComposedPointのインスタンスコピー
        /// </summary>
        /// <param name="xSection"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        static public ComposedPoint CopyComposedPoint( XSection xSection, int index)
        {
            // A new object is returned, so setting its fields leaves the list entry unchanged;
            // DelteComposedPoint relies on this to keep a point's position from before an edit.
            var cmpOrg = XSectionEditTool.GetComposedPoint(xSection, index);
            if (cmpOrg != null)
            {
                return new ComposedPoint(cmpOrg);
            }
            return null;
        }

        /// <summary>
        /// XSection内のComposedPointsをコピーする
        /// </summary>
        /// <param name="input"></param>
        /// <param name="xSection"></param>
        /// <returns></returns>
        static public bool CopyComposedPoints(XSection input, ref XSection xSection)
        {
            if (input == null) return false;
            if (input.ComposedPoints == null) return false;

            if( xSection == null)
            {
                xSection = new XSection();
            }
            // The target's old points are dropped first. Its list is created only when a point is
            // actually added, so copying an empty list leaves a null target list null.
            if ( xSection.ComposedPoints != null)
            {
                xSection.ComposedPoints.Clear();
            }

            for (int i = 0; i < input.ComposedPoints.Count; ++i)
            {
                var cmpOrg = CopyComposedPoint(input, i);
                if( cmpOrg != null)
                {
                    if (xSection.ComposedPoints == null)
                        xSection.ComposedPoints = new List<ComposedPoint>();
                    xSection.ComposedPoints.Add(cmpOrg);
                }
            }
            return true;
        }

        /// <summary>
        /// 1レコード分のxSectionのデータをコピーする
        /// </summary>
        /// <param name="input"></param>
        /// <param name="index"></param>
        /// <param name="xSection"></param>
        /// <returns></returns>
        static public bool CopyXSection(XSection input, int index, ref XSection xSection)
        {
            if (input == null) return false;
            if (xSection == null)
            {
                xSection= new XSection();
            }
            // レコード数＝1。
            xSection.Name = input.Name;
            xSection.AddDistance = input.AddDistance;
            xSection.AlignmentValid = input.AlignmentValid;
            xSection.Attributes = input.Attributes;
            xSection.CenterComposedPoint = input.CenterComposedPoint;
            xSection.CenterCoordinate = input.CenterCoordinate;
            xSection.ControlSect = input.ControlSect;
            xSection.CumulativDist = input.CumulativDist;
            xSection.DirectionAngle = input.DirectionAngle;
            xSection.Name = input.Name;
            xSection.StationNo = input.StationNo;
            xSection.Status = input.Status;
            xSection.StructureType = input.StructureType;
            xSection.TangentLineAngle = input.TangentLineAngle;
            xSection.TargetPntID = input.TargetPntID;
            xSection.XSectChg = input.XSectChg;
            // Only the build form at index is appended, and entries already in the target are
            // kept. An index out of range copies no build form but still returns true.
            if (input.BuildForm != null)
            {
                if (0 <= index && index < input.BuildForm.Count)
                {
                    // The target's BuildForm list is created when it is missing.
                    if (xSection.BuildForm == null)
                    {
                        xSection.BuildForm = new List<DbBuildForm>();
                    }
                    xSection.BuildForm.Add(input.BuildForm[index]);
                }

            }
            return true;
        }

        /// <summary>
        /// BuildForm2個分のコピー
        /// </summary>
        /// <param name="input"></param>
        /// <param name="xSection"></param>
        /// <returns></returns>
        static public bool CopyBuildForm(XSection input, ref XSection xSection)
        {
            if( input == null) return false;
            if( xSection == null) { xSection = new XSection(); }
            if (input.BuildForm != null)
            {
                if( xSection.BuildForm == null)
                {
                    xSection.BuildForm = new List<DbBuildForm>();
                }
                // Every input build form is appended after any the target already holds; the
                // target list is not cleared.
                for (int i = 0; i < input.BuildForm.Count; ++i)
                {
                    xSection.BuildForm.Add(input.BuildForm[i]);
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps only the points whose BuildFormID equals buildForm's and removes all others.
        /// </summary>
        static public bool RemoveComposedPoint( ref XSection xSection, DbBuildForm buildForm)
        {
            if( xSection == null) return false;
            if (buildForm == null) return false;

            var maxCount = xSection.ComposedPoints.Count;

            // Example: with four points where those at 1 and 3 go, removing 3 first leaves index 1
            // still on the same point.
            for (int i = 0; i < maxCount; ++i)
            {
                var n = maxCount - i - 1;     // 逆シーケンス＝後ろから処理しないと無限ループ
                if (0 <= n && n < xSection.ComposedPoints.Count)
                {
                    if (buildForm.BuildFormID != xSection.ComposedPoints[n].BuildFormID)
                    {
                        xSection.ComposedPoints.RemoveAt(n);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false only for a null section; otherwise XSection.Clear runs and the build form
        /// list is emptied too.
        /// </summary>
        static public bool ClearXSection(ref XSection xSection)
        {
            if( xSection != null)
            {
                xSection.Clear();
                if( xSection.BuildForm != null)
                {
                    xSection.BuildForm.Clear();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The center itself counts as right, so a span that starts at the center is a right span.
        /// With no center every index gives false.
        /// </summary>
        static public bool IsRight(XSection xSection, int index)
        {
            var indexCenter = FindCenterIndex(xSection);
            if (indexCenter < 0) return false;

            if (indexCenter <= index) { return true; }
            return false;
        }
        /// <summary>
        /// With no center FindCenterIndex gives -1, so only an index of -1 matches then.
        /// </summary>
        static public bool IsCenter(XSection xSection, int index)
        {
            var valCenter = FindCenterIndex(xSection);

            if (index == valCenter) { return true; }
            return false;
        }

        /// <summary>
        /// Pnt名称を決める
        /// </summary>
        /// <param name="xSection"></param>
        /// <param name="isRight"></param>
        /// <param name="no"></param>
        /// <returns></returns>
        static public string GetPntName(XSection xSection, bool isRight, int no)
        {
            // Names the point about to be added beyond the outermost one on a side, using that
            // edge's distance from the center plus one. Example: five points with the center at 2
            // and no 1 give R1n3 on the right (4-2+1) and L1n3 on the left (2-0+1).
            int indexCenter = -1;
            if (!CheckPntNameInstance( xSection, ref indexCenter)) return string.Empty;

            int index = ( isRight) ? ( xSection.ComposedPoints.Count - 1) : ( 0);

            int pntNo = ConvertToPntNo(isRight, index, indexCenter);
            pntNo++;
            if ( pntNo < 1) return string.Empty;        // このxsctionは使用しない。
            return ToStringPntNo(isRight, no, pntNo);
        }



        /// <summary>
        /// Fails for a null section, a null list or a missing center; otherwise indexCenter
        /// receives the center index.
        /// </summary>
        static bool CheckPntNameInstance(XSection xSection, ref int indexCenter )
        {
            if( xSection == null ) return false;
            if( xSection.ComposedPoints == null ) return false;

            indexCenter = FindCenterIndex(xSection);
            if (indexCenter < 0) { return false; }
            return true;
        }
        /// <summary>
        /// Distance in list positions from the center, positive for an index on the named side.
        /// </summary>
        static int ConvertToPntNo( bool isRight, int index, int indexCenter)
        {
            if (!isRight)
            {
                return (indexCenter - index);
            }
            else
            {
                return (index - indexCenter);
            }
        }
        /// <summary>
        /// Pnt名称を決める
        /// </summary>
        /// <param name="xSection"></param>
        /// <param name="index"></param>
        /// <param name="no"></param>
        /// <returns></returns>
        static public string GetPntName( XSection xSection, int index, int no)
        {
            // Names an existing point by its position: the center is F{no}n0, and any other point
            // gets L or R with its distance from the center. Example: center at 2 and no 1 give
            // L1n2 for index 0 and R1n1 for index 3.
            int indexCenter = -1;
            if (!CheckPntNameInstance(xSection, ref indexCenter)) return string.Empty;

            if (indexCenter == index)
            {
                return string.Format("F{0}n0", no.ToString());
            }

            bool isRight = (indexCenter < index);
            int pntNo = ConvertToPntNo( isRight, index, indexCenter);
            if (pntNo < 1) return string.Empty;        // このxsctionは使用しない。
            return ToStringPntNo(isRight, no, pntNo);
        }

        /// <summary>
        /// Layout is side letter, measure number, the letter n, then point number, e.g. L2n3.
        /// </summary>
        static private string ToStringPntNo(bool isRight, int no, int pntNo)
        {
            string lr = (isRight) ? ("R") : ("L");
            return string.Format("{0}{1}n{2}", lr, no.ToString(), pntNo.ToString());
        }
        /// <summary>
        /// Reads the measure number back from a code made by the name methods, e.g. R2n3 gives 2.
        /// Only one digit right after L, F or R is captured, so L12n3 does not match and returns 1,
        /// as does any other string.
        /// </summary>
        static public int GetPntNo( string input)
        {
            var rLR = new System.Text.RegularExpressions.Regex("[LFR](?<No>[0-9])[n][0-9]");
            var match = rLR.Match(input);
            if( match.Success)
            {
                return int.Parse( match.Groups["No"].Value);
            }
            var rC = new System.Text.RegularExpressions.Regex("[LFR][n][0-9]");
            var match2 = rC.Match(input);
            if( match2.Success)
            {
                return 1;
            }
            return 1;
        }
        /// <summary>
        /// xSection内にComposedPointsのインスタンスが存在していないかったら作成し、指定したオフセットデータを
        /// ComposedPoints[0]＝＞開始点とする
        /// </summary>
        /// <param name="xSection">ComposedPoints格納先</param>
        /// <param name="no">左右計測No</param>
        static public void InitComposedPoints( ref XSection xSection, int no)
        {
            // The center has to exist before any other point, because every add, insert and name
            // method measures from it.
            if (xSection == null)
            {
                xSection = new XSection();
            }
            if (xSection.ComposedPoints == null)
            {
                xSection.ComposedPoints = new List<ComposedPoint>();
            }


            // A list that already has points is left untouched, so calling this again does not
            // reset them.
            if (xSection.ComposedPoints.Count == 0)     // 存在していないと作成する
            {
                var f = new ComposedPoint();
                f.SlopeType = SlopeType.Center;
                f.CLLength = 0.0;
                f.Height = 0.0;
                // The center height starts from the section's center Z when that is set, otherwise
                // it stays 0.
                if( xSection.CenterCoordinate.Z != Distance.DataEmpty)
                {
                    f.Height += xSection.CenterCoordinate.Z;
                }
                xSection.ComposedPoints.Add(f);
                // The code is set after the Add because GetPntName needs the center already in the
                // list; at index 0 it yields F{no}n0.
                f.Code = GetPntName(xSection, 0, no);
            }
            return;
        }


        /// <summary>
        /// Appends a point beyond the outermost point on one side: width outward (negated on the
        /// left) and height added to that edge point's values. The name is computed before the
        /// insert. Returns false for an empty list or an empty width or height. Example: a right
        /// edge at CLLength 3 and height -1, with width 2 and height 0.5, gives a new last point at
        /// 5 and -0.5.
        /// </summary>
        static public bool AddComposedPoint(ref XSection xSection, Distance width, Distance height, SlopeType slopeType, bool isRight, int no)
        {
            if (xSection == null) return false;
            if (xSection.ComposedPoints == null) return false;
            if (width == Distance.DataEmpty) return false;
            if (height == Distance.DataEmpty) return false;

            int indexEdge = (isRight) ? (xSection.ComposedPoints.Count - 1) : ( 0);
            if (0 <= indexEdge && indexEdge < xSection.ComposedPoints.Count)
            {
                var lr = (isRight) ? (1.0) : (-1.0);

                var cmpInsert = new ComposedPoint();
                cmpInsert.CLLength = (lr * width) + xSection.ComposedPoints[indexEdge].CLLength;
                cmpInsert.Height = height + xSection.ComposedPoints[indexEdge].Height;
                cmpInsert.Code = GetPntName(xSection, isRight, no);
                cmpInsert.SlopeType = slopeType;
                if (isRight)
                {
                    xSection.ComposedPoints.Add(cmpInsert);
                }
                else
                {
                    // On the left indexEdge is 0, so the new point becomes the first element and
                    // every other index, the center's included, moves up by one.
                    xSection.ComposedPoints.Insert(indexEdge, cmpInsert);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// indexSpan names the span between points indexSpan and indexSpan+1. A new point goes
        /// inside it, placed from the span's center-side point, and every point beyond it on that
        /// side is then shifted by the new segment. Example on the right with CLLength [0 center,
        /// 3] and heights [0, -1]: inserting width 2 and height 0.5 at span 0 gives [0, 2, 5] and
        /// heights [0, 0.5, -0.5], named F1n0, R1n1, R1n2 for no 1.
        /// </summary>
        static public bool InsertComposedPoint(ref XSection xSection, int indexSpan, Distance width, Distance height, SlopeType slopeType, int no)
        {
            if (!InsertComposedPointMain(ref xSection, indexSpan, width, height, slopeType)) return false;

            // The side is tested after the insert; on the left the center has moved up by one,
            // which keeps indexSpan on the left.
            bool isRight = IsRight( xSection, indexSpan);
            // After the insert, li and ki point at the span's center-side point (indexSpan on the
            // right, indexSpan+2 on the left) and at the index from which ShiftComposedPoint
            // reaches the new point.
            int li = (isRight) ? (0) : (1);
            int ki = (isRight) ? (0) : (2);
            var cmpAssigned = GetComposedPoint( xSection, indexSpan + ki);
            return ShiftComposedPoint(ref xSection, (indexSpan + li), cmpAssigned, no);
        }
        static bool InsertComposedPointMain(ref XSection xSection, int indexSpan, Distance width, Distance height, SlopeType slopeType)
        {
            if (xSection == null) return false;
            if (xSection.ComposedPoints == null) return false;
            if( width == Distance.DataEmpty) return false;
            if( height == Distance.DataEmpty) return false;
            // indexSpan < Nをさす。
            bool isRight = IsRight( xSection, indexSpan);
            // The reference is the span's center-side point: indexSpan on the right, indexSpan+1
            // on the left.
            int i = ( isRight) ? ( indexSpan) : ( (indexSpan+1));
            ComposedPoint cmpOrg = GetComposedPoint( xSection, i);
            if (cmpOrg == null) return false;
            var j = (isRight) ? (1.0) : (-1.0);
            var cmpInsert = new ComposedPoint();
            cmpInsert.CLLength = (j * width) + cmpOrg.CLLength;
            cmpInsert.Height = height + cmpOrg.Height;
            // Inserting at indexSpan+1 puts the new point inside the span on either side.
            xSection.ComposedPoints.Insert((indexSpan + 1), cmpInsert);
            cmpInsert.SlopeType = slopeType;
            return true;
        }

        /// <summary>
        /// From each point beyond the changed point on its side, subtracts cmpOrg's position and
        /// adds the changed point's position, so the outer points follow the change; then all
        /// points are renamed. The right side shifts index+1 to the end, and the left side shifts 0
        /// up to index-1.
        /// </summary>
        static bool ShiftComposedPoint(ref XSection xSection, int indexSpan, ComposedPoint cmpOrg, int no)
        {
            bool isRight = IsRight(xSection, indexSpan);
            // On the right the moved point is indexSpan+1; on the left it is indexSpan itself.
            int index = (isRight) ? (indexSpan+1) : (indexSpan);
            var cmpNow = GetComposedPoint( xSection, index);
            if (cmpNow == null)return false;
            if (cmpOrg == null) return false;
            var lengthDelta = cmpOrg.CLLength - cmpNow.CLLength;
            var heightDelta = cmpOrg.Height - cmpNow.Height;
            if (lengthDelta == Distance.DataEmpty) return false;
            if (heightDelta == Distance.DataEmpty) return false;

            int indexStart = (isRight) ? ( index + 1) : (0);
            int indexCount = (isRight) ? ( xSection.ComposedPoints.Count) : (index);
            for ( int i = indexStart; i < indexCount; ++i)
            {
                if( 0 <= i && i < xSection.ComposedPoints.Count)
                {
                    xSection.ComposedPoints[i].CLLength = xSection.ComposedPoints[i].CLLength - lengthDelta;
                    xSection.ComposedPoints[i].Height = xSection.ComposedPoints[i].Height - heightDelta;
                }
            }
            return RenameComposedPoints( ref xSection,  no);
        }

        /// <summary>
        /// Every code is recomputed from the current position, because an insert or delete changes
        /// each outer point's distance from the center.
        /// </summary>
        static bool RenameComposedPoints( ref XSection xSection, int no)
        {
            if (xSection == null) return false;
            if (xSection.ComposedPoints == null) return false;

            for (int i = 0; i < xSection.ComposedPoints.Count; ++i)
            {
                var name = GetPntName(xSection, i, no);
                xSection.ComposedPoints[i].Code = name;

            }
            return true;
        }


        /// <summary>
        /// Sets the span's outer point from its center-side point by width and height, then shifts
        /// the points beyond it by the change. cmpOrg must hold the outer point's position from
        /// before the edit, such as a CopyComposedPoint copy; passing the live list entry makes the
        /// change zero, so nothing beyond it moves.
        /// </summary>
        static public bool EditComposedPoint(ref XSection xSection, int indexSpan, Distance width, Distance height, SlopeType slopeType, ComposedPoint cmpOrg, int no)
        {
            if (!EditComposedPointMain(ref xSection, indexSpan, width, height, slopeType, no)) return false;
            return ShiftComposedPoint(ref xSection, indexSpan, cmpOrg, no);
        }

        static bool EditComposedPointMain(ref XSection xSection, int indexSpan, Distance width, Distance height, SlopeType slopeType, int no)
        {
            if (xSection == null) return false;
            if (xSection.ComposedPoints == null) return false;
            if (width == Distance.DataEmpty) return false;
            if (height == Distance.DataEmpty) return false;
            bool isRight = IsRight(xSection, indexSpan);
            // i is the span's center-side point and k is the outer point that is moved, with the
            // same side rule as InsertComposedPointMain.
            int i = (isRight) ? ( indexSpan) : (indexSpan + 1);
            int k = (isRight) ? (indexSpan + 1) : (indexSpan);
            ComposedPoint cmpOrg = GetComposedPoint( xSection, i);
            if( cmpOrg == null) return false;
            ComposedPoint cmpTarget = GetComposedPoint(xSection, k);
            if (cmpTarget == null) return false;
            var j = (isRight) ? (1.0) : (-1.0);
            cmpTarget.CLLength = (j * width) + cmpOrg.CLLength;
            cmpTarget.Height = height + cmpOrg.Height;
            cmpTarget.Code = GetPntName( xSection, k, no);
            cmpTarget.SlopeType = slopeType;
            return true;
        }

        /// <summary>
        /// Removes the outer point of span indexSpan: it is moved onto its center-side point, the
        /// points beyond follow that move to close the gap, and then it is removed and all points
        /// are renamed. Example on the right with CLLength [0, 3, 5], heights [0, -1, -0.5] and
        /// span 0: point 1 moves to (0, 0), point 2 becomes (2, 0.5), and the result is [0, 2] with
        /// heights [0, 0.5].
        /// </summary>
        static public bool DelteComposedPoint( ref XSection xSection, int indexSpan, int no)
        {
            if (xSection == null) return false;
            if (xSection.ComposedPoints == null) return false;
            // index=pnt1つ飛ばしで終わり
            var index = (IsRight( xSection, indexSpan)) ? ( indexSpan + 1) : ( indexSpan);
            // The copy is needed because EditComposedPointMain changes the point in place, and the
            // shift needs the earlier position.
            var cmpHold = CopyComposedPoint(xSection, index);
            if( cmpHold == null) { return false; }

            var execute = SlopeType.Invalid;
            if (!EditComposedPointMain( ref xSection, indexSpan, 0.0, 0.0, execute, no)) { return false; } // 消滅しない
            if (!ShiftComposedPoint(ref xSection, indexSpan, cmpHold,no)) { return false; }                // positionを一旦合わせる。
            xSection.ComposedPoints.RemoveAt( index);                                                      // 消去して＝＞消滅しない
            return RenameComposedPoints( ref xSection, no);
        }

        /// <summary>
        /// xSection内でoffsetW+, offsetH＋を加算する。
        /// </summary>
        /// <param name="xSection"></param>
        /// <param name="offsetW"></param>
        /// <param name="offsetH"></param>
        static public bool OffsetComposedPoint( ref XSection xSection, Distance offsetW, Distance offsetH)
        {
            if( xSection == null) return false;
            if( xSection.ComposedPoints == null ) return false;
            if (offsetW == Distance.DataEmpty) return false;
            if (offsetH == Distance.DataEmpty) return false;

            // The whole profile moves by the same offsets; names and order stay the same.
            for( int i = 0; i < xSection.ComposedPoints.Count; ++i)
            {
                ComposedPoint cmp = xSection.ComposedPoints[i];
                if( cmp != null)
                {
                    cmp.CLLength = cmp.CLLength + offsetW;
                    cmp.Height = cmp.Height + offsetH;
                }
            }
            return true;
        }

        /// <summary>
        /// Describes the span from index to index+1. Width is target minus origin CLLength, height
        /// is the rise measured outward from the center (its sign is flipped on the left), slope is
        /// height over width in percent, and slopeRatio is the absolute value of width over height.
        /// Example: width 4 and height -2 give slope -50 and ratio 2.
        /// </summary>
        static public bool CalcXSectionPrm( XSection xSection, int index,
                    ref Distance width, ref Distance height, 
                    ref Distance slope, ref Distance slopeRatio, ref SlopeType slopeType)
        {
            if( xSection == null) { return false; }
            if( xSection.ComposedPoints == null) { return false; }

            ComposedPoint cmpOrg = GetComposedPoint(xSection, index);
            if( cmpOrg == null) { return false; }
            ComposedPoint cmpTarget = GetComposedPoint(xSection, index + 1);
            if (cmpTarget == null) { return false; }

            bool isRight = IsRight(xSection, index);
            var lr = (isRight) ? (1.0) : (-1.0);
            var w = (cmpTarget.CLLength - cmpOrg.CLLength);
            var h = lr * (cmpTarget.Height - cmpOrg.Height);


            width = w;
            height = h;
            // Slope is DataEmpty for zero width or above 100 percent; the ratio is DataEmpty for
            // zero height or above 10.
            slope = (w == 0.0) ? (Distance.DataEmpty) : (h / w) * 100.0;
            if( Math.Abs(slope) > 100.0)
            {
                slope = Distance.DataEmpty;
            }
            slopeRatio = (h == 0.0) ? (Distance.DataEmpty) : (Math.Abs(w / h));
            if( slopeRatio > 10.0)
            {
                slopeRatio = Distance.DataEmpty;
            }
            // The slope type comes from the span's outer point: the target on the right, the
            // origin on the left.
            slopeType = (isRight) ? (cmpTarget.SlopeType) : (cmpOrg.SlopeType);
            return true;
        }


        /// <summary>
        /// Stops on a null DataCenter or horizontal alignment. The road selection is set only when
        /// the alignment is found in the database, but SetupCadRoadData runs in both cases.
        /// </summary>
        static public void SetupData(DataCenter dc)
        {
            if( dc == null) return;
            if( dc.Horizontal == null) return;

            var roadAlignment = DbAlignment.SearchDB(dc.DBConnection, dc.Horizontal.HorizontalID);
            if( roadAlignment != null)
            {
                SelectRoad.SetSelectRoad(dc, roadAlignment, dc.Horizontal);
            }
            SelectRoad.SetupCadRoadData( dc);
        }
    }
}
