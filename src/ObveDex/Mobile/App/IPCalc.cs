/*
 * Lays out the horizontal centre line of an alignment from its intersection points (IPs) and
 * stores the result. CalcCenterLine walks the IPs in overlapping triples and hands each middle IP
 * to CalcWriteIP. CalcWriteIP picks a layout from the IP's radius and clothoid parameters, and the
 * Calc* helpers then place straight, arc and clothoid points, each one starting from the exit
 * point of the one before. The turn side (mf), the current deflection (mIp), the recorded points
 * (HelemList) and the names of accepted overlaps (ContinuePtList) live on the shared
 * CenterLineData and are rewritten from call to call. CreateDataAddToDB reads the HelemList that
 * CalcCenterLine fills, replaces the stored points and geometry elements, and in angle-distance
 * mode derives the IP coordinates through CalcIPADCoordinate.
 */
namespace ObveDex.Mobile.App
{
    using ObveDex.Mobile.App.Properties;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.Common.Calculation;
    using ObveDex.Mobile.DBManager;
    using ObveDex.Mobile.UIParts;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// All members are static, so nothing is kept between calls except what is written into the
    /// CenterLineData argument and the database.
    /// </summary>
    internal class IPCalc
    {
        // Fields
        private const double OverlapDistLimitation = -0.005;
        /// <summary>
        /// The rounding step used both to decide whether an overlap is effectively zero and to
        /// format overlap values in messages. For example, an overlap of -0.00004 rounds to zero
        /// and passes without a question.
        /// </summary>
        private const double OverlapDistRound = 0.0001;

        // Methods
        public static DialogResult CalcCenterLine(CenterLineData data)
        {
            // The empty check comes before any shared state is touched, so a Cancel leaves data
            // exactly as it was passed in.
            if (data.IPList.Count == 0)
            {
                return DialogResult.Cancel;
            }
            // mf (turn side) and mIp (deflection) are shared state carried from IP to IP, so both
            // are reset before the first IP.
            data.mf = 0;
            data.mIp = 0.0;
            // Scratch record that CalcWriteIP fills with the exit point of the IP it handles. A
            // fresh instance is used for each pass.
            HelemData lastHelem = new HelemData();
            // HelemList is reused across runs and cleared, so that a second calculation does not
            // append to the points of an earlier one.
            if (data.HelemList == null)
            {
                data.HelemList = new List<HelemData>();
            }
            data.HelemList.Clear();
            // The start point, stationed at the horizontal's own cumulative distance. It becomes
            // the entry point for the first IP.
            HelemData helem = new HelemData
            {
                N = (double) data.ElementList[0].CoordValue.N,
                E = (double) data.ElementList[0].CoordValue.E,
                CumulativeDist = (double) data.Horizontal.CumulativeDist,
                Name = data.ElementList[0].PointCtrl.PointName
            };
            // In IP-coordinate mode the start tangent is the direction from the start point to the
            // first IP. It is also written back to Horizontal and the database. When the first IP
            // is a hairpin, the start point is not added here and its tangent stays at the
            // default; the hairpin branches in CalcWriteIP record an entry point instead.
            if (data.Method == HorizontalMethod.IPCoord)
            {
                if (data.IPList[0].IPType != IPType.Hairpin)
                {
                    helem.TangentAngle = (double) data.ElementList[0].CoordValue.CalcDirectionAngle(data.IPList[0].CoordValue);
                    data.mIp = helem.TangentAngle;
                    data.Horizontal.TangentAngle = (Angle) helem.TangentAngle;
                    data.Horizontal.UpdateToDB(data.DataCenter.DBConnection);
                    data.HelemList.Add(helem);
                }
            }
            else
            {
                // In angle-distance mode the start tangent is given directly by Horizontal, and
                // the start point is always recorded.
                helem.TangentAngle = (double) data.Horizontal.TangentAngle;
                data.mIp = (double) data.Horizontal.TangentAngle;
                data.HelemList.Add(helem);
            }
            // A zero-radius pseudo IP at the start point is inserted at index 0, so the loop
            // always has a previous IP for the first real one. The IPList passed in grows by one.
            DbPI newIP = new DbPI();
            newIP.R = (Distance) 0.0;
            newIP.A2 = newIP.A1 = 0.0;
            newIP.PointCtrl.PointName = data.ElementList[0].PointCtrl.PointName;
            newIP.CoordValue = data.ElementList[0].CoordValue;
            // In angle-distance mode the pseudo IP carries the start tangent as its IA and
            // LengthToIP as its Distance. CalcLb, CalcBend and CalcCurve can then measure the
            // first leg from it like any other leg. Its Normal type keeps the hairpin checks from
            // firing.
            if (data.Method == HorizontalMethod.IPAngDist)
            {
                newIP.IA = (Angle) helem.TangentAngle;
                newIP.Distance = data.Horizontal.LengthToIP;
                newIP.IPType = IPType.Normal;
            }
            else
            {
                // In IP-coordinate mode the pseudo IP gets the undefined IP type. CalcWriteIP
                // tests for that type to spot a hairpin that directly follows the start.
                newIP.IPType = data.IPTypeUndefined;
            }
            data.IPList.Insert(0, newIP);
            try
            {
                // Each pass handles the middle IP of a triple. For the last IP, nextIP equals
                // prdIP, which CalcWriteIP treats as the end of the line.
                for (int index = 0; index < (data.IPList.Count - 1); index++)
                {
                    DbPI prevIP = data.IPList[index];
                    DbPI prdIP = data.IPList[index + 1];
                    DbPI nextIP;
                    if ((index + 2) < data.IPList.Count)
                    {
                        nextIP = data.IPList[index + 2];
                    }
                    else
                    {
                        nextIP = prdIP;
                    }
                    CalcWriteIP(data, helem, prevIP, prdIP, nextIP, lastHelem);
                    // lastHelem (the exit point of this IP) becomes the entry point for the next
                    // pass. A new object is made so that the element already stored in HelemList
                    // is not changed.
                    helem = new HelemData();
                    // CopyHelemData copies into its first argument, so the exit point of this pass
                    // is copied into the new entry record.
                    CopyHelemData(helem, lastHelem);
                    lastHelem = new HelemData();
                }
                return DialogResult.OK;
            }
            catch (DCException exception)
            {
                // Retry tells the caller that the user stopped at an overlap question, as opposed
                // to a calculation error.
                if (exception.ID == DCException.IDType.UserAbort)
                {
                    return DialogResult.Retry;
                }
                throw;
            }
        }

        /// <summary>
        /// Chooses one of six layouts from the combination of radius, A1 and A2: a plain bend, a
        /// convex clothoid pair with no arc, a simple arc, clothoid-arc-clothoid, arc-then-clothoid
        /// or clothoid-then-arc. The chosen layout records its points through AddHelemData in
        /// stationing order and leaves the exit point in lastHelem. A nonzero code from a helper is
        /// returned at once, before any point of this IP is recorded. The method also writes mf,
        /// mIp and prdIP.Direction.
        /// </summary>
        private static int CalcWriteIP(CenterLineData data, HelemData prevHelem, DbPI prevIP, DbPI prdIP, DbPI nextIP, HelemData lastHelem)
        {
            HelemData helemKA1;
            HelemData helemKE1;
            HelemData helemKA2;
            HelemData helemKE2;
            HelemData helemBC;
            HelemData helemEC;
            HelemData helemSP;
            string nameTail;
            int retWriteIP = 0;
            // The IP prefix is compared against the start of the IP's name, so that points
            // generated for it can carry their own KA/KE/BC/SP/EC prefixes instead.
            string prefixIP = data.DataCenter.Prefix.PrefixIP;
            try
            {
                // Names that start with the IP prefix lose it before the KA/KE/BC prefixes are
                // added. Names shorter than the prefix make Substring throw, and the catch then
                // keeps the full name.
                if (prdIP.PointCtrl.PointName.Substring(0, prefixIP.Length) != prefixIP)
                {
                    nameTail = prdIP.PointCtrl.PointName;
                }
                else
                {
                    nameTail = prdIP.PointCtrl.PointName.Substring(prefixIP.Length);
                }
            }
            catch
            {
                nameTail = prdIP.PointCtrl.PointName;
            }
            // The Direction set here on prdIP is later read by CalcClothoidTsd and
            // CalcIPADCoordinate to sign the radius and to place hairpin IPs.
            if (data.Method == HorizontalMethod.IPAngDist)
            {
                Angle intersectionAngle = prdIP.IA;
                // In IP-coordinate mode the sign of the stored deflection decides the side: a
                // negative IA is an InnerLine turn.
                data.mf = (((double) intersectionAngle) < 0.0) ? -1 : 1;
                data.mIp = (double) intersectionAngle;
                prdIP.Direction = new DirectionType?((data.mf < 0) ? DirectionType.CCW : DirectionType.CW);
            }
            else if (prdIP.IPType == IPType.Hairpin)
            {
                data.mf = (prdIP.Direction == DirectionType.CCW) ? -1 : 1;
            }
            else
            {
                // Here Direction is set from mf as it was left by the previous pass; mf is 0
                // before the first IP, which gives CW. In IP-coordinate mode the helpers recompute
                // mf from the geometry afterwards.
                prdIP.Direction = new DirectionType?((data.mf < 0) ? DirectionType.CCW : DirectionType.CW);
            }
            double radius = (double) prdIP.R;
            // A1 and A2 are read through Value, so both must be set on every IP, including plain
            // ones, or an InvalidOperationException is thrown.
            double a1 = prdIP.A1.Value;
            double a2 = prdIP.A2.Value;
            // The final IP only ends the line: radius and clothoid parameters are ignored so that
            // it is written as a plain IP point.
            if ((nextIP != null) && (nextIP == prdIP))
            {
                a1 = 0.0;
                radius = 0.0;
                a2 = 0.0;
            }
            // lastHelem starts as a copy of the entry point. The Calc* helpers read it as the
            // previous element and may change it, for example its tangent.
            CopyHelemData(lastHelem, prevHelem);
            // No radius and no clothoid means the alignment simply changes direction at the IP
            // point.
            if ((radius == 0.0) && ((a1 == 0.0) && (a2 == 0.0)))
            {
                if (data.Method == HorizontalMethod.IPCoord)
                {
                    // Only IP-coordinate mode can reject a bend with a code; the angle-distance
                    // bend either succeeds or throws.
                    if ((retWriteIP = CalcBendIPCD(data, prevHelem, prevIP, prdIP, nextIP, lastHelem)) != 0)
                    {
                        return retWriteIP;
                    }
                }
                else
                {
                    CalcBend(data, prevHelem, prevIP, prdIP, lastHelem);
                }
                lastHelem.LineType = LineType.Straight;
                lastHelem.PTType = PTType.IP;
                lastHelem.Name = prdIP.PointCtrl.PointName;
                // A point that has the same name as the entry point is not added a second time.
                // This happens for the inserted start IP.
                if (prevHelem.Name != prdIP.PointCtrl.PointName)
                {
                    lastHelem.PI_ID = prdIP.PI_ID;
                    HelemData item = new HelemData();
                    CopyHelemData(item, lastHelem);
                    data.AddHelemData(item);
                }
            }
            else if (radius == 0.0)
            {
                helemKA1 = new HelemData();
                helemKE1 = new HelemData();
                helemKA2 = new HelemData();
                if ((retWriteIP = CalcConvexClothoidIP(data, lastHelem, prevIP, prdIP, nextIP, helemKA1, helemKE1, helemKA2)) != 0)
                {
                    return retWriteIP;
                }
                // After a hairpin that follows the inserted start IP, the entry point is recorded
                // with the hairpin's PI_ID.
                if ((data.Method == HorizontalMethod.IPCoord) && ((prdIP.IPType == IPType.Hairpin) && (prevIP.IPType == data.IPTypeUndefined)))
                {
                    lastHelem.PI_ID = prdIP.PI_ID;
                    HelemData item = new HelemData();
                    CopyHelemData(item, lastHelem);
                    data.AddHelemData(item);
                }
                if ((data.Method == HorizontalMethod.IPCoord) && (prdIP.IPType == IPType.Hairpin))
                {
                    data.mf = (prdIP.Direction == DirectionType.CCW) ? -1 : 1;
                }
                // CreateDataAddToDB reads A, SR and ER from the point that starts each element.
                // KA1 therefore carries the entry clothoid's parameter. KE1 is set to ClothoidR,
                // replacing the Curve type CalcHelemKE1 gave it, because the next element runs
                // straight into the exit clothoid.
                helemKA1.A = a1;
                helemKE1.A = a2;
                helemKE1.LineType = LineType.ClothoidR;
                // A pure clothoid pair (no circular arc) meets at a radius derived from both
                // parameters and the deflection: R = sqrt(|(A1² + A2²) / (2·IA)|), signed by the
                // turn side. For example A1 = A2 = 50 and IA = 0.5 rad give R = sqrt(5000 / 1.0) ≈
                // 70.7.
                helemKA1.ER = helemKE1.SR = Math.Sqrt(Math.Abs(((a1 * a1) + (a2 * a2)) / (2.0 * data.mIp))) * data.mf;
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixKA, nameTail, "-1", prdIP, helemKA1);
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixKE, nameTail, "", prdIP, helemKE1);
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixKA, nameTail, "-2", prdIP, helemKA2);
                CopyHelemData(lastHelem, helemKA2);
            }
            else if ((a1 == 0.0) && (a2 == 0.0))
            {
                helemBC = new HelemData();
                helemSP = new HelemData();
                helemEC = new HelemData();
                if (data.Method == HorizontalMethod.IPCoord)
                {
                    if ((retWriteIP = CalcCurveIPCD(data, lastHelem, prevIP, prdIP, nextIP, helemBC, helemSP, helemEC)) != 0)
                    {
                        return retWriteIP;
                    }
                    if ((prdIP.IPType == IPType.Hairpin) && (prevIP.IPType == data.IPTypeUndefined))
                    {
                        lastHelem.PI_ID = prdIP.PI_ID;
                        HelemData item = new HelemData();
                        CopyHelemData(item, lastHelem);
                        data.AddHelemData(item);
                    }
                }
                else
                {
                    // In angle-distance mode a hairpin arc is laid out by CalcHairpinCurve, whose
                    // straight before the arc comes from CalcLb. Normal arcs go through CalcCurve.
                    if (prdIP.IPType == IPType.Normal)
                    {
                        CalcCurve(data, prevHelem, prevIP, prdIP, helemBC, helemSP, helemEC);
                    }
                    else
                    {
                        retWriteIP = CalcHairpinCurve(data, prevHelem, prevIP, prdIP, helemBC, helemSP, helemEC);
                    }
                    if (retWriteIP != 0)
                    {
                        return retWriteIP;
                    }
                }
                if ((data.Method == HorizontalMethod.IPCoord) && (prdIP.IPType == IPType.Hairpin))
                {
                    data.mf = (prdIP.Direction == DirectionType.CCW) ? -1 : 1;
                }
                // Curve radii are stored signed by the turn side, and CreateDataAddToDB reads the
                // sign back as the direction.
                helemBC.SR = radius * data.mf;
                helemSP.SR = radius * data.mf;
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixBC, nameTail, "", prdIP, helemBC);
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixSP, nameTail, "", prdIP, helemSP);
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixEC, nameTail, "", prdIP, helemEC);
                CopyHelemData(lastHelem, helemEC);
            }
            else if ((a1 != 0.0) && (a2 != 0.0))
            {
                helemKA1 = new HelemData();
                helemKE1 = new HelemData();
                helemKA2 = new HelemData();
                helemKE2 = new HelemData();
                if ((retWriteIP = CalcStdClothoidIP(data, lastHelem, prevIP, prdIP, nextIP, helemKA1, helemKE1, helemKA2, helemKE2)) != 0)
                {
                    return retWriteIP;
                }
                if (((data.Method == HorizontalMethod.IPCoord) && (prdIP.IPType == IPType.Hairpin)) && (prevIP.IPType == data.IPTypeUndefined))
                {
                    lastHelem.PI_ID = prdIP.PI_ID;
                    HelemData item = new HelemData();
                    CopyHelemData(item, lastHelem);
                    data.AddHelemData(item);
                }
                if ((data.Method == HorizontalMethod.IPCoord) && (prdIP.IPType == IPType.Hairpin))
                {
                    data.mf = (prdIP.Direction == DirectionType.CCW) ? -1 : 1;
                }
                // KA1 holds the entry clothoid's parameter and its end radius. KE1 holds the arc
                // radius. KE2 holds the exit clothoid's parameter, with the arc radius as the
                // radius it starts from. All of them carry the turn side through their sign.
                helemKA1.A = a1;
                helemKA1.ER = radius * data.mf;
                helemKE1.SR = radius * data.mf;
                helemKE2.A = a2;
                helemKE2.SR = radius * data.mf;
                // Records follow the stationing order KA1, KE1, KE2, KA2, which CreateDataAddToDB
                // relies on when it pairs consecutive points into elements.
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixKA, nameTail, "-1", prdIP, helemKA1);
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixKE, nameTail, "-1", prdIP, helemKE1);
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixKE, nameTail, "-2", prdIP, helemKE2);
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixKA, nameTail, "-2", prdIP, helemKA2);
                CopyHelemData(lastHelem, helemKA2);
            }
            else if ((a1 == 0.0) && (a2 != 0.0))
            {
                helemBC = new HelemData();
                helemKA2 = new HelemData();
                helemKE2 = new HelemData();
                if ((retWriteIP = CalcCurveClothoidIP(data, lastHelem, prevIP, prdIP, nextIP, helemBC, helemKA2, helemKE2)) != 0)
                {
                    return retWriteIP;
                }
                if (((data.Method == HorizontalMethod.IPCoord) && (prdIP.IPType == IPType.Hairpin)) && (prevIP.IPType == data.IPTypeUndefined))
                {
                    lastHelem.PI_ID = prdIP.PI_ID;
                    HelemData item = new HelemData();
                    CopyHelemData(item, lastHelem);
                    data.AddHelemData(item);
                }
                if ((data.Method == HorizontalMethod.IPCoord) && (prdIP.IPType == IPType.Hairpin))
                {
                    data.mf = (prdIP.Direction == DirectionType.CCW) ? -1 : 1;
                }
                helemBC.SR = radius * data.mf;
                helemKE2.A = a2;
                helemKE2.SR = radius * data.mf;
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixBC, nameTail, "", prdIP, helemBC);
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixKE, nameTail, "-2", prdIP, helemKE2);
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixKA, nameTail, "-2", prdIP, helemKA2);
                CopyHelemData(lastHelem, helemKA2);
            }
            else if ((a1 != 0.0) && (a2 == 0.0))
            {
                helemKA1 = new HelemData();
                helemKE1 = new HelemData();
                helemEC = new HelemData();
                if ((retWriteIP = CalcClothoidCurveIP(data, lastHelem, prevIP, prdIP, nextIP, helemKA1, helemKE1, helemEC)) != 0)
                {
                    return retWriteIP;
                }
                if (((data.Method == HorizontalMethod.IPCoord) && (prdIP.IPType == IPType.Hairpin)) && (prevIP.IPType == data.IPTypeUndefined))
                {
                    lastHelem.PI_ID = prdIP.PI_ID;
                    HelemData item = new HelemData();
                    CopyHelemData(item, lastHelem);
                    data.AddHelemData(item);
                }
                if ((data.Method == HorizontalMethod.IPCoord) && (prdIP.IPType == IPType.Hairpin))
                {
                    data.mf = (prdIP.Direction == DirectionType.CCW) ? -1 : 1;
                }
                helemKA1.A = a1;
                helemKA1.ER = radius * data.mf;
                helemKE1.SR = radius * data.mf;
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixKA, nameTail, "-1", prdIP, helemKA1);
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixKE, nameTail, "-1", prdIP, helemKE1);
                SetPtNameAndRecord(data, data.DataCenter.Prefix.PrefixEC, nameTail, "", prdIP, helemEC);
                CopyHelemData(lastHelem, helemEC);
            }
            return retWriteIP;
        }

        /// <summary>
        /// Computes the tangent lengths from the IP back to the curve start (Tsd1) and forward to
        /// the curve end (Tsd2). It fills both clothoid parameter sets for the callers, which use
        /// them to lay out KA1, KE1 and KA2. It returns 0, or -2 for a clothoid with zero
        /// deflection. An overlapping arc can show a question or throw a UserAbort DCException.
        /// </summary>
        public static int CalcClothoidTsd(CenterLineData data, DbPI ip, double IA, ClothoidParameter clothoidParam1, ClothoidParameter clothoidParam2, out double Tsd1, out double Tsd2)
        {
            clothoidParam1.Clear();
            clothoidParam2.Clear();
            double a1 = ip.A1.Value;
            // The stored radius is positive, and its sign here comes from the IP's Direction, so
            // that a CCW IP yields a negative radius.
            double radius = ((double) ip.R) * ((ip.Direction == DirectionType.CCW) ? -1 : 1);
            double a2 = ip.A2.Value;
            double intersectionAngle = IA;
            Tsd2 = Tsd1 = 0.0;
            // Plain bend: no tangent lengths, so the previous leg runs to the IP.
            if ((a1 == 0.0) && (a2 == 0.0) && (radius == 0.0))
            {
                return 0;
            }
            // A simple arc has equal tangents T = |R·tan(IA/2)|. For example, R = 100 and IA = 0.5
            // rad give 100·tan(0.25) ≈ 25.53.
            if ((a1 == 0.0) && (a2 == 0.0))
            {
                Tsd2 = Tsd1 = Math.Abs(radius * Math.Tan(0.5 * intersectionAngle));
                return 0;
            }
            // A clothoid with zero deflection has no geometry, so -2 is returned and the out
            // values are left at zero.
            if (intersectionAngle == 0.0)
            {
                return -2;
            }
            if (radius == 0.0)
            {
                // With no radius given, the radius is taken from A1² + A2² = 2·R²·|IA|; for
                // example A1 = A2 = 60 and IA = 0.5 rad give R = sqrt(7200 / 1.0) ≈ 84.85.
                radius = Math.Sqrt(Math.Abs(((a1 * a1) + (a2 * a2)) / (2.0 * intersectionAngle)));
            }
            // The radius is made positive before the clothoid parameters are computed. The turn
            // side of the deflection is handled separately through the sign of IA.
            int sign = (radius < 0.0) ? -1 : 1;
            radius *= sign;
            if (radius == 0.0)
            {
                radius = Math.Sqrt(Math.Abs((0.5 * ((a1 * a1) + (a2 * a2))) / intersectionAngle));
            }
            // CalcClothoidParam fills the turning angle Tau, the shift Dr, the abscissa Xm and the
            // other values used below, from the radius and the clothoid parameter.
            BearingDistCalc.CalcClothoidParam(radius, a1, clothoidParam1);
            BearingDistCalc.CalcClothoidParam(radius, a2, clothoidParam2);
            sign = (intersectionAngle < 0.0) ? -1 : 1;
            // The circular arc angle is what remains of the deflection after both clothoid turning
            // angles. If it is negative the clothoids overlap, and curveLength below is then
            // negative.
            double curveAngle = (intersectionAngle * sign) - (clothoidParam1.Tau + clothoidParam2.Tau);
            double curveLength = radius * curveAngle;
            // The tangent part uses the exit shift Dr2 for both sides. The difference between the
            // two shifts is then balanced by the two corrections below.
            double tangentPart = Math.Abs((radius + clothoidParam2.Dr) * Math.Tan(0.5 * intersectionAngle));
            double shiftDiff = clothoidParam1.Dr - clothoidParam2.Dr;
            // The deflection is made positive so that tan and sin in the corrections below keep
            // the sign of shiftDiff.
            intersectionAngle = Math.Abs(intersectionAngle);
            // When the two clothoids differ, the unequal shifts move the tangent points along each
            // leg. Tsd1 loses shiftDiff/tan(IA) and Tsd2 gains shiftDiff/sin(IA); with equal
            // parameters both corrections are zero and Tsd1 == Tsd2.
            double correction1 = shiftDiff / Math.Tan(intersectionAngle);
            double correction2 = shiftDiff / Math.Sin(intersectionAngle);
            Tsd1 = (clothoidParam1.Xm + tangentPart) - correction1;
            Tsd2 = (clothoidParam2.Xm + tangentPart) + correction2;
            // A tolerance of -0.0005 ignores rounding noise. Below OverlapDistLimitation (-0.005)
            // CheckOverlapDistLimitation aborts. Between the two, the user is asked whether to
            // accept the overlap.
            if (curveLength < -0.0005)
            {
                CheckOverlapDistLimitation(Resources.MessageIPCalcCurveOverlapErrorExit, ip, curveLength);
                // The position of the IP in IPList, matched by name, is compared with PageNumber
                // below to decide whether an already accepted overlap is asked about again.
                int index = data.IPList.FindIndex(pt => ip.PointCtrl.PointName == pt.PointCtrl.PointName);
                // Bit 1 of Attributes marks an IP whose overlap was already accepted. For such an
                // IP the question is asked again only when its index is at or after PageNumber -
                // 1; otherwise it continues silently.
                if (((ip.Attributes & 1) == 0) || (((ip.Attributes & 1) != 0) && (index >= (data.PageNumber - 1))))
                {
                    Cursor.Current = Cursors.Default;
                    if (MesBox.Show(string.Format(Resources.MessageIPCalcCurveOverlapError, ip.PointCtrl.PointName, RoundEx.ToString((Distance) curveLength, ConstantData.DistanceUnit, OverlapDistRound, true)), MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        data.ContinuePtList.Add(ip.PointCtrl.PointName);
                        // The acceptance is persisted only for IPs already stored (PI_ID != 0).
                        // Any other IP keeps the flag only in memory.
                        ip.Attributes |= 1;
                        if (ip.PI_ID != 0)
                        {
                            ip.UpdateToDB(data.DataCenter.DBConnection);
                        }
                        Cursor.Current = Cursors.WaitCursor;
                    }
                    else
                    {
                        // UserAbort travels up to CalcCenterLine, which turns it into
                        // DialogResult.Retry. Any other DCException is rethrown there.
                        throw new DCException(DCException.IDType.UserAbort);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Fails hard when the overlap L is worse than OverlapDistLimitation (-0.005). The limit
        /// itself is shown rounded to 0.001, and L to OverlapDistRound.
        /// </summary>
        private static void CheckOverlapDistLimitation(string MessageFormat, DbPI ip, double L)
        {
            if (L < OverlapDistLimitation)
            {
                Cursor.Current = Cursors.Default;
                string limit = RoundEx.ToString((Distance) Math.Abs(OverlapDistLimitation), ConstantData.DistanceUnit, 0.001, true);
                object[] values = new object[] { limit, ip.PointCtrl.PointName, RoundEx.ToString((Distance) L, ConstantData.DistanceUnit, OverlapDistRound, true) };
                MesBox.Show(string.Format(MessageFormat, values), MessageBoxIcon.Hand);
                throw new DCException(DCException.IDType.UserAbort);
            }
        }

        /// <summary>
        /// Used in angle-distance mode, where legs are known by their stored Distance rather than
        /// by coordinates. It computes the tangent lengths of both the previous IP and this IP, and
        /// Lb is what is left of the previous IP's leg. For example, Distance 200 with prevTsd2 =
        /// 40 and tsd1 = 30 gives Lb = 130. clothoidParam1 and clothoidParam2 come back filled for
        /// this IP.
        /// </summary>
        public static int CalcLb(CenterLineData data, DbPI prevIP, DbPI ip, ClothoidParameter clothoidParam1, ClothoidParameter clothoidParam2, out double Lb)
        {
            ClothoidParameter prevParam1 = new ClothoidParameter();
            ClothoidParameter prevParam2 = new ClothoidParameter();
            Lb = 0.0;
            double intersectionAngle = (double) ip.IA;
            double prevIA = (double) prevIP.IA;
            double prevTsd1;
            double prevTsd2;
            CalcClothoidTsd(data, prevIP, prevIA, prevParam1, prevParam2, out prevTsd1, out prevTsd2);
            double tsd1;
            double tsd2;
            CalcClothoidTsd(data, ip, intersectionAngle, clothoidParam1, clothoidParam2, out tsd1, out tsd2);
            // At a hairpin the tangent length is only the clothoid's Xm, because the legs do not
            // meet at the hairpin IP the way they do at a standard IP.
            if (prevIP.IPType == IPType.Hairpin)
            {
                prevTsd2 = prevParam2.Xm;
            }
            if (ip.IPType == IPType.Hairpin)
            {
                tsd1 = clothoidParam1.Xm;
            }
            // Lb is the straight left between the previous curve's exit tangent and this curve's
            // entry tangent on the previous leg. A negative value means the two curves overlap.
            Lb = (double) ((prevIP.Distance - (Distance) prevTsd2) - (Distance) tsd1);
            if (Lb < 0.0)
            {
                // An overlap that rounds to zero at OverlapDistRound (0.0001) is treated as
                // touching, not overlapping.
                if (RoundCalc.Round((Distance) Lb, OverlapDistRound) == ((Distance) 0.0))
                {
                    return 0;
                }
                // Overlaps below the hard limit stop here before any question is shown.
                CheckOverlapDistLimitation(Resources.MessageIPCalcCurveOverlapErrorExit, ip, Lb);
                int index = data.IPList.FindIndex(pt => ip.PointCtrl.PointName == pt.PointCtrl.PointName);
                if (((ip.Attributes & 1) == 0) || (((ip.Attributes & 1) != 0) && (index >= (data.PageNumber - 1))))
                {
                    Cursor.Current = Cursors.Default;
                    if (MesBox.Show(string.Format(Resources.MessageIPCalcCurveOverlapError, ip.PointCtrl.PointName, RoundEx.ToString((Distance) Lb, ConstantData.DistanceUnit, OverlapDistRound, true)), MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        data.ContinuePtList.Add(ip.PointCtrl.PointName);
                        ip.Attributes |= 1;
                        if (ip.PI_ID != 0)
                        {
                            ip.UpdateToDB(data.DataCenter.DBConnection);
                        }
                        Cursor.Current = Cursors.WaitCursor;
                    }
                    else
                    {
                        throw new DCException(DCException.IDType.UserAbort);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Used in IP-coordinate mode. It finds the deflection Ii at ip from the coordinates and
        /// the straight length Lb from the previous exit point to this curve's start, and it sets
        /// mf and mIp. It returns 0, -2 for an overlap on the incoming leg or 1 for one on the
        /// outgoing leg. The code is 0 when the overlap rounds to zero, is accepted, or was already
        /// accepted earlier.
        /// </summary>
        public static int CalcLb_Ii(CenterLineData data, HelemData prevElem, DbPI prevIP, DbPI ip, DbPI nextIP, ClothoidParameter clothoidParam1, ClothoidParameter clothoidParam2, out double Lb, out double Ii)
        {
            double distance = 0.0;
            int retCode = 0;
            double tsd1;
            double tsd2 = 0.0;
            // If any of the three IPs is a hairpin, the offset-tangent geometry in
            // CalcPrevHairPinParam is needed; otherwise the plain IP-to-IP directions are used.
            if ((ip.IPType == IPType.Hairpin) || (prevIP.IPType == IPType.Hairpin) || (nextIP.IPType == IPType.Hairpin))
            {
                Lb = Ii = 0.0;
                BearingDistCalc.CalcClothoidParam((double) ip.R, ip.A1.Value, clothoidParam1);
                BearingDistCalc.CalcClothoidParam((double) ip.R, ip.A2.Value, clothoidParam2);
                double prevTangentAngle = 0.0;
                CalcPrevHairPinParam(data, prevIP, ip, nextIP, clothoidParam1, clothoidParam2, ref Lb, ref Ii, ref prevTangentAngle);
                // The caller's previous element takes the shifted entry tangent, so later points
                // are laid out along it.
                prevElem.TangentAngle = prevTangentAngle;
            }
            else
            {
                double prevN = (double) prevIP.CoordValue.N;
                double prevE = (double) prevIP.CoordValue.E;
                double ipN = (double) ip.CoordValue.N;
                double ipE = (double) ip.CoordValue.E;
                double nextN = (double) nextIP.CoordValue.N;
                double nextE = (double) nextIP.CoordValue.E;
                Coordinate coordinate = new Coordinate(prevElem.N, prevElem.E);
                double inAngle = (double) coordinate.CalcDirectionAngle(ip.CoordValue);
                double outAngle = (double) ip.CoordValue.CalcDirectionAngle(nextIP.CoordValue);
                // The sign of this cross-product term (twice the signed triangle area
                // prev-ip-next) gives the turn side: negative means mf = -1, otherwise +1.
                data.mf = ((((prevN * (ipE - nextE)) + (ipN * (nextE - prevE))) + (nextN * (prevE - ipE))) < 0.0) ? -1 : 1;
                // Ii is the deflection at ip, wrapped below so that its sign agrees with the turn
                // side found above. For example in = 350° and out = 10° on a right turn give
                // -340°, which becomes +20°.
                Ii = outAngle - inAngle;
                if ((Ii < 0.0) && (data.mf == 1))
                {
                    Ii += 6.2831853071795862;
                }
                else if ((Ii > 0.0) && (data.mf == -1))
                {
                    Ii -= 6.2831853071795862;
                }
                data.mIp = Ii;
                // The distance is measured from the previous element's exit point, not from
                // prevIP. The previous curve's tangent is therefore already used up, and only this
                // curve's Tsd1 is subtracted.
                distance = (double) coordinate.CalcHorizontalDistance(ip.CoordValue);
                CalcClothoidTsd(data, ip, Ii, clothoidParam1, clothoidParam2, out tsd1, out tsd2);
                Lb = distance - tsd1;
                if (Lb < 0.0)
                {
                    // -2 flags an overlap on the incoming leg and 1 flags one on the outgoing leg.
                    // When both occur, the outgoing one is reported because it is checked last.
                    retCode = -2;
                }
                // The outgoing leg is checked only against this curve's Tsd2. The next curve's
                // tangent is handled when the next IP is processed.
                distance = (double) nextIP.CoordValue.CalcHorizontalDistance(ip.CoordValue);
                if ((distance - tsd2) < 0.0)
                {
                    retCode = 1;
                }
            }
            // At a hairpin the direction is always taken as +1 here. Callers reset mf from
            // prdIP.Direction after the geometry has been computed.
            if (ip.IPType == IPType.Hairpin)
            {
                data.mf = 1;
            }
            else
            {
                // For a normal IP the turn side follows the sign of the final deflection, which
                // after wrapping matches the triangle test above.
                data.mf = (Ii < 0.0) ? -1 : 1;
            }
            if (retCode != 0)
            {
                double overlap;
                string name;
                if (retCode == 1)
                {
                    name = nextIP.PointCtrl.PointName;
                    overlap = distance - tsd2;
                }
                else
                {
                    name = ip.PointCtrl.PointName;
                    overlap = Lb;
                }
                // An overlap that rounds to zero at OverlapDistRound counts as touching, and the
                // method reports success without a question.
                if (RoundCalc.Round((Distance) overlap, OverlapDistRound) == ((Distance) 0.0))
                {
                    return 0;
                }
                CheckOverlapDistLimitation(Resources.MessageIPCalcCurveOverlapErrorExit, ip, overlap);
                // The index used for the PageNumber test is that of the point named in the
                // message, which is nextIP for an outgoing-leg overlap.
                int index = data.IPList.FindIndex(pt => pt.PointCtrl.PointName == name);
                if (((ip.Attributes & 1) == 0) || (((ip.Attributes & 1) != 0) && (index >= (data.PageNumber - 1))))
                {
                    Cursor.Current = Cursors.Default;
                    if (MesBox.Show(string.Format(Resources.MessageIPCalcCurveOverlapError, name, RoundEx.ToString((Distance) overlap, ConstantData.DistanceUnit, OverlapDistRound, true)), MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        data.ContinuePtList.Add(name);
                        ip.Attributes |= 1;
                        if (ip.PI_ID != 0)
                        {
                            ip.UpdateToDB(data.DataCenter.DBConnection);
                        }
                        retCode = 0;
                        Cursor.Current = Cursors.WaitCursor;
                    }
                    else
                    {
                        throw new DCException(DCException.IDType.UserAbort);
                    }
                }
                else if ((ip.Attributes & 1) != 0)
                {
                    retCode = 0;
                }
            }
            return retCode;
        }

        /// <summary>
        /// Computes the deflection and the straight before the curve when a hairpin takes part. A
        /// hairpin's legs are tangents to offset circles around its IP, so each leg direction is
        /// rotated by the arcsine of the difference of the two end offsets over the leg length. It
        /// returns the deflection in Ii (also stored in mIp), the straight in pLb, which is -1 when
        /// no tangent exists, and the rotated entry tangent in prevTA.
        /// </summary>
        private static int CalcPrevHairPinParam(CenterLineData data, DbPI prevIP, DbPI ip, DbPI nextIP, ClothoidParameter clothoidParam1, ClothoidParameter clothoidParam2, ref double pLb, ref double Ii, ref double prevTA)
        {
            ClothoidParameter prevParam1 = new ClothoidParameter();
            ClothoidParameter prevParam2 = new ClothoidParameter();
            ClothoidParameter nextParam1 = new ClothoidParameter();
            double prevN = (double) prevIP.CoordValue.N;
            double prevE = (double) prevIP.CoordValue.E;
            double ipN = (double) ip.CoordValue.N;
            double ipE = (double) ip.CoordValue.E;
            double nextN = (double) nextIP.CoordValue.N;
            double nextE = (double) nextIP.CoordValue.E;
            // The radius is signed by Direction and then split into a positive magnitude and a
            // sign, which later gives the side of the offset.
            double radius = ((double) ip.R) * ((ip.Direction == DirectionType.CCW) ? -1 : 1);
            int sign = (radius < 0.0) ? -1 : 1;
            radius *= sign;
            double inAngle = (double) prevIP.CoordValue.CalcDirectionAngle(ip.CoordValue);
            double outAngle = (double) ip.CoordValue.CalcDirectionAngle(nextIP.CoordValue);
            double prevDistance = (double) prevIP.CoordValue.CalcHorizontalDistance(ip.CoordValue);
            double nextDistance = (double) ip.CoordValue.CalcHorizontalDistance(nextIP.CoordValue);
            double prevRadius = ((double) prevIP.R) * ((prevIP.Direction == DirectionType.CCW) ? -1 : 1);
            int prevSign = (prevRadius < 0.0) ? -1 : 1;
            prevRadius *= prevSign;
            double nextRadius = ((double) nextIP.R) * ((nextIP.Direction == DirectionType.CCW) ? -1 : 1);
            int nextSign = (nextRadius < 0.0) ? -1 : 1;
            nextRadius *= nextSign;
            double nextA1 = nextIP.A1.Value;
            // The next IP's entry clothoid is needed only for its shift, which sets nextOffset
            // when the next IP is a hairpin.
            BearingDistCalc.CalcClothoidParam(nextRadius, nextA1, nextParam1);
            double prevOffset;
            double inOffset;
            double outOffset;
            double nextOffset;
            double prevTsd1;
            double prevTsd2;
            // The previous IP's tangents are computed with the deflection still held in mIp from
            // the previous pass.
            CalcClothoidTsd(data, prevIP, data.mIp, prevParam1, prevParam2, out prevTsd1, out prevTsd2);
            if (prevIP.IPType == IPType.Hairpin)
            {
                // The offset is the signed distance from a hairpin's IP to the leg line, so it is
                // the radius plus the clothoid shift. At a non-hairpin IP the leg passes through
                // the IP itself and the offset is 0.
                prevOffset = (prevRadius + prevParam2.Dr) * prevSign;
                prevTsd2 = prevParam2.Xm;
            }
            else
            {
                prevOffset = 0.0;
            }
            if (ip.IPType == IPType.Hairpin)
            {
                inOffset = (radius + clothoidParam1.Dr) * sign;
                outOffset = (radius + clothoidParam2.Dr) * sign;
            }
            else
            {
                inOffset = 0.0;
                outOffset = 0.0;
                // For a non-hairpin ip the turn side comes from the same triangle-orientation test
                // as in CalcLb_Ii. It is used to wrap Ii below.
                sign = ((((prevN * (ipE - nextE)) + (ipN * (nextE - prevE))) + (nextN * (prevE - ipE))) < 0.0) ? -1 : 1;
            }
            // Hairpin legs run between offset circles, not between the IP points themselves, so
            // the tangent direction is rotated by asin(offset difference / leg length). A ratio
            // outside [-1, 1] means no common tangent exists, and pLb = -1 reports this.
            double inShift = (prevOffset - inOffset) / prevDistance;
            if ((-1.0 <= inShift) && (inShift <= 1.0))
            {
                inShift = Math.Asin(inShift);
            }
            else if (prevDistance != 0.0)
            {
                pLb = -1.0;
                return 0;
            }
            // For example, offsets of 0 and 30 over a leg of 60 give inShift = asin(-0.5) ≈ -0.524
            // rad, so the entry tangent is turned about 30° from the straight IP-to-IP direction.
            double inTangent = inAngle + inShift;
            if (nextIP.IPType == IPType.Hairpin)
            {
                nextOffset = (nextRadius + nextParam1.Dr) * nextSign;
            }
            else
            {
                nextOffset = 0.0;
            }
            double outShift = (outOffset - nextOffset) / nextDistance;
            if ((-1.0 <= outShift) && (outShift <= 1.0))
            {
                outShift = Math.Asin(outShift);
            }
            else if (nextDistance != 0.0)
            {
                pLb = -1.0;
                return 0;
            }
            double outTangent = outAngle + outShift;
            Ii = outTangent - inTangent;
            // The deflection is wrapped by a full turn (2π) so that its sign agrees with the turn
            // side, in the same way as in CalcLb_Ii.
            if ((Ii < 0.0) && (sign == 1))
            {
                Ii += 6.2831853071795862;
            }
            else if ((Ii > 0.0) && (sign == -1))
            {
                Ii -= 6.2831853071795862;
            }
            data.mIp = Ii;
            double tsd1;
            double tsd2;
            int retCalcClothoidTsd = CalcClothoidTsd(data, ip, Ii, prevParam1, prevParam2, out tsd1, out tsd2);
            if (ip.IPType == IPType.Hairpin)
            {
                // At a hairpin only the entry clothoid's Xm counts as the tangent before the
                // curve, just as in CalcLb.
                tsd1 = prevParam1.Xm;
            }
            // The straight between the two curves is measured along the shifted tangent, so the
            // leg length is projected by cos(inShift) before the tangent lengths on both ends are
            // subtracted.
            pLb = ((prevDistance * Math.Cos(inShift)) - prevTsd2) - tsd1;
            if (pLb < -0.0005)
            {
                // Below the hard limit this throws. Otherwise the same accept-or-stop question as
                // elsewhere is asked, and accepting clears the return code.
                CheckOverlapDistLimitation(Resources.MessageIPCalcCurveOverlapErrorExit, ip, pLb);
                int index = data.IPList.FindIndex(pt => ip.PointCtrl.PointName == pt.PointCtrl.PointName);
                if (((ip.Attributes & 1) == 0) || (((ip.Attributes & 1) != 0) && (index >= (data.PageNumber - 1))))
                {
                    Cursor.Current = Cursors.Default;
                    if (MesBox.Show(string.Format(Resources.MessageIPCalcCurveOverlapError, ip.PointCtrl.PointName, RoundEx.ToString((Distance) pLb, ConstantData.DistanceUnit, OverlapDistRound, true)), MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        data.ContinuePtList.Add(ip.PointCtrl.PointName);
                        ip.Attributes |= 1;
                        if (ip.PI_ID != 0)
                        {
                            ip.UpdateToDB(data.DataCenter.DBConnection);
                        }
                        retCalcClothoidTsd = 0;
                        Cursor.Current = Cursors.WaitCursor;
                    }
                    else
                    {
                        throw new DCException(DCException.IDType.UserAbort);
                    }
                }
            }
            // The rotated entry tangent is handed back even when an overlap was accepted.
            // CalcLb_Ii applies it to the previous element, so that KA1 or BC is laid out along
            // the offset leg.
            prevTA = inTangent;
            if (retCalcClothoidTsd != 0)
            {
                return retCalcClothoidTsd;
            }
            return 0;
        }

        /// <summary>
        /// Applied only to a negative gap. Both points move back by half the overlap along the
        /// previous tangent and then coincide. For example gap = -0.004 moves them 0.002 back.
        /// </summary>
        private static void CalcMiddlePoint(HelemData prevHelem, double Lb, HelemData nextHelem)
        {
            if (Lb < 0.0)
            {
                Lb *= 0.5;
                prevHelem.N += Lb * Math.Cos(prevHelem.TangentAngle);
                prevHelem.E += Lb * Math.Sin(prevHelem.TangentAngle);
                prevHelem.CumulativeDist += Lb;
                nextHelem.N = prevHelem.N;
                nextHelem.E = prevHelem.E;
                nextHelem.CumulativeDist = prevHelem.CumulativeDist;
                nextHelem.TangentAngle = prevHelem.TangentAngle;
            }
        }

        /// <summary>
        /// Moves Lb along the previous tangent to the start of a curve. Callers also use it for BC,
        /// overriding the point and line types afterwards.
        /// </summary>
        private static void CalcHelemKA1(HelemData prevHelem, double Lb, HelemData helemKA1)
        {
            helemKA1.N = prevHelem.N + (Lb * Math.Cos(prevHelem.TangentAngle));
            helemKA1.E = prevHelem.E + (Lb * Math.Sin(prevHelem.TangentAngle));
            helemKA1.CumulativeDist = prevHelem.CumulativeDist + Lb;
            helemKA1.TangentAngle = prevHelem.TangentAngle;
            helemKA1.LineType = LineType.ClothoidF;
            helemKA1.PTType = PTType.KA1;
        }

        /// <summary>
        /// Places the point that ends a clothoid: it moves the clothoid's chord So along the
        /// direction Alpha, adds the clothoid length L to the stationing and turns the tangent by
        /// Tau on side f. CalcHelemKA2 reuses it for the exit clothoid.
        /// </summary>
        private static void CalcHelemKE1(HelemData helemKA1, double Alpha, int f, ClothoidParameter clthElm1, HelemData helemKE1)
        {
            helemKE1.N = helemKA1.N + (clthElm1.So * Math.Cos(Alpha));
            helemKE1.E = helemKA1.E + (clthElm1.So * Math.Sin(Alpha));
            helemKE1.CumulativeDist = helemKA1.CumulativeDist + clthElm1.L;
            helemKE1.TangentAngle = helemKA1.TangentAngle + (clthElm1.Tau * f);
            helemKE1.LineType = LineType.Curve;
            helemKE1.PTType = PTType.KE1;
        }

        /// <summary>
        /// Lays out a circular arc of angle Alpha by its chord 2·Ri·sin(Alpha/2), taken at the
        /// half-angle direction. For example Ri = 100 and Alpha = 0.2 give a chord of 19.93 and an
        /// arc of 20.
        /// </summary>
        private static void CalcHelemKE2(HelemData helemKE1, double Alpha, double Ri, int f, HelemData helemKE2)
        {
            // Only the magnitude of the radius is used. The side of the turn comes from f.
            if (Ri < 0.0)
            {
                Ri *= -1.0;
            }
            double chordAngle = helemKE1.TangentAngle + ((0.5 * Alpha) * f);
            double arcLength;
            double chord = Math.Abs((2.0 * Ri) * Math.Sin(0.5 * Alpha));
            helemKE2.N = helemKE1.N + (chord * Math.Cos(chordAngle));
            helemKE2.E = helemKE1.E + (chord * Math.Sin(chordAngle));
            arcLength = Math.Abs(Ri * Alpha);
            helemKE2.CumulativeDist = helemKE1.CumulativeDist + arcLength;
            helemKE2.TangentAngle = helemKE1.TangentAngle + (Alpha * f);
            helemKE2.LineType = LineType.ClothoidR;
            helemKE2.PTType = PTType.KE2;
        }

        /// <summary>
        /// Places the end of the exit clothoid by reusing CalcHelemKE1 with the exit parameters,
        /// then marks the point as KA2 with a straight line following it.
        /// </summary>
        private static void CalcHelemKA2(HelemData helemKE2, int f, ClothoidParameter ClthElm2, HelemData helemKA2)
        {
            // The chord to KA2 runs at Tau - Sigma before the end tangent, measured back from the
            // arc's exit direction.
            double alpha = helemKE2.TangentAngle + ((ClthElm2.Tau - ClthElm2.Sigma) * f);
            CalcHelemKE1(helemKE2, alpha, f, ClthElm2, helemKA2);
            helemKA2.LineType = LineType.Straight;
            helemKA2.PTType = PTType.KA2;
        }

        /// <summary>
        /// Angle-distance plain bend: the point lies on the previous tangent at the previous leg's
        /// Distance, minus the previous curve's exit tangent. For example, Distance 150 and tsd2 =
        /// 20 put it 130 along the tangent.
        /// </summary>
        private static void CalcBend(CenterLineData data, HelemData prevHelem, DbPI prdPrevIPAD, DbPI prdIPAD, HelemData helem)
        {
            double prevDistance = (double) prdPrevIPAD.Distance;
            ClothoidParameter clothoidParam = new ClothoidParameter();
            ClothoidParameter clothoidParam2 = new ClothoidParameter();
            double intersectionAngle = (double) prdIPAD.IA;
            double prevIA = (double) prdPrevIPAD.IA;
            double tsd1;
            double tsd2;
            CalcClothoidTsd(data, prdPrevIPAD, prevIA, clothoidParam, clothoidParam2, out tsd1, out tsd2);
            // After a hairpin the previous exit tangent is only the clothoid's Xm, as in CalcLb.
            if (prdPrevIPAD.IPType == IPType.Hairpin)
            {
                tsd2 = clothoidParam2.Xm;
            }
            double tangentAngle = prevHelem.TangentAngle;
            double length = prevDistance - tsd2;
            // A negative straight means the previous curve runs past this IP.
            if (length < -0.0005)
            {
                CheckOverlapDistLimitation(Resources.MessageIPCalcOverlapErrorExit, prdIPAD, length);
                int index = data.IPList.FindIndex(ip => ip.PointCtrl.PointName == prdIPAD.PointCtrl.PointName);
                if (((prdIPAD.Attributes & 1) == 0) || (((prdIPAD.Attributes & 1) != 0) && (index >= (data.PageNumber - 1))))
                {
                    Cursor.Current = Cursors.Default;
                    if (MesBox.Show(string.Format(Resources.MessageIPCalcOverlapError, prdIPAD.PointCtrl.PointName, RoundEx.ToString((Distance) length, ConstantData.DistanceUnit, OverlapDistRound, true)), MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        data.ContinuePtList.Add(prdIPAD.PointCtrl.PointName);
                        prdIPAD.Attributes |= 1;
                        if (prdIPAD.PI_ID != 0)
                        {
                            prdIPAD.UpdateToDB(data.DataCenter.DBConnection);
                        }
                        Cursor.Current = Cursors.WaitCursor;
                    }
                    else
                    {
                        throw new DCException(DCException.IDType.UserAbort);
                    }
                }
            }
            helem.N = prevHelem.N + (length * Math.Cos(tangentAngle));
            helem.E = prevHelem.E + (length * Math.Sin(tangentAngle));
            helem.CumulativeDist = prevHelem.CumulativeDist + length;
            // With no curve at a bend, the outgoing tangent is the incoming one turned by the full
            // IA.
            helem.TangentAngle = tangentAngle + intersectionAngle;
            helem.ER = 0.0;
            helem.A = 0.0;
            helem.SR = 0.0;
        }

        /// <summary>
        /// Angle-distance simple arc: the straight before BC is the previous leg minus the previous
        /// curve's exit tangent and this arc's own tangent R·tan(IA/2). CalcCurveHElem then places
        /// BC, SP and EC from it.
        /// </summary>
        private static void CalcCurve(CenterLineData data, HelemData prevHelem, DbPI prevIPAD, DbPI prdIPAD, HelemData helemBC, HelemData helemSP, HelemData helemEC)
        {
            double intersectionAngle = (double) prdIPAD.IA;
            double tangentLength = Math.Abs(((double) prdIPAD.R) * Math.Tan(0.5 * intersectionAngle));
            ClothoidParameter clothoidParam = new ClothoidParameter();
            ClothoidParameter clothoidParam2 = new ClothoidParameter();
            double tsd1;
            double tsd2;
            CalcClothoidTsd(data, prevIPAD, (double) prevIPAD.IA, clothoidParam, clothoidParam2, out tsd1, out tsd2);
            double length = (double) ((prevIPAD.Distance - (Distance) tsd2) - (Distance) tangentLength);
            // Overlaps that round to zero are let through without asking.
            if ((length < 0.0) && (RoundCalc.Round((Distance) length, OverlapDistRound) != ((Distance) 0.0)))
            {
                CheckOverlapDistLimitation(Resources.MessageIPCalcOverlapErrorExit, prdIPAD, length);
                int index = data.IPList.FindIndex(ip => ip.PointCtrl.PointName == prdIPAD.PointCtrl.PointName);
                if (((prdIPAD.Attributes & 1) == 0) || (((prdIPAD.Attributes & 1) != 0) && (index >= (data.PageNumber - 1))))
                {
                    Cursor.Current = Cursors.Default;
                    if (MesBox.Show(string.Format(Resources.MessageIPCalcOverlapError, prdIPAD.PointCtrl.PointName, RoundEx.ToString((Distance) length, ConstantData.DistanceUnit, OverlapDistRound, true)), MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        data.ContinuePtList.Add(prdIPAD.PointCtrl.PointName);
                        prdIPAD.Attributes |= 1;
                        if (prdIPAD.PI_ID != 0)
                        {
                            prdIPAD.UpdateToDB(data.DataCenter.DBConnection);
                        }
                        Cursor.Current = Cursors.WaitCursor;
                    }
                    else
                    {
                        throw new DCException(DCException.IDType.UserAbort);
                    }
                }
            }
            CalcCurveHElem(prevHelem, length, intersectionAngle, (double) prdIPAD.R, helemBC, helemSP, helemEC);
        }

        /// <summary>
        /// Angle-distance hairpin arc. The straight before it comes from CalcLb, which uses the
        /// hairpin tangent rules, and the arc from BC to EC is then laid out with CalcHelemKA1 and
        /// CalcHelemKE2. It returns CalcLb's code when that is nonzero, and 0 otherwise.
        /// </summary>
        private static int CalcHairpinCurve(CenterLineData data, HelemData prevHelem, DbPI prevIPAD, DbPI prdIPAD, HelemData helemBC, HelemData helemSP, HelemData helemEC)
        {
            double intersectionAngle = (double) prdIPAD.IA;
            int sign = (intersectionAngle >= 0.0) ? 1 : -1;
            double lb;
            ClothoidParameter clothoidParam = new ClothoidParameter();
            ClothoidParameter clothoidParam2 = new ClothoidParameter();
            int retCalcLb = CalcLb(data, prevIPAD, prdIPAD, clothoidParam, clothoidParam2, out lb);
            if (retCalcLb != 0)
            {
                return retCalcLb;
            }
            CalcHelemKA1(prevHelem, lb, helemBC);
            helemBC.PTType = PTType.BC;
            helemBC.LineType = LineType.Curve;
            BearingDistCalc.CalcClothoidParam((double) prdIPAD.R, prdIPAD.A2.Value, clothoidParam2);
            // The arc angle is the deflection on the turn side minus both clothoid turning angles.
            double alpha = (intersectionAngle * sign) - (clothoidParam.Tau + clothoidParam2.Tau);
            CalcHelemKE2(helemBC, alpha, (double) prdIPAD.R, sign, helemEC);
            helemEC.PTType = PTType.EC;
            helemEC.LineType = LineType.Straight;
            // The midpoint SP is at a quarter of the full IA, using the full deflection; unlike
            // EC, it is not reduced by the clothoid Tau.
            double chordAngle = helemBC.TangentAngle + (0.25 * intersectionAngle);
            double arcLength = Math.Abs(((double) prdIPAD.R) * intersectionAngle);
            double chord = Math.Abs((2.0 * (double) prdIPAD.R) * Math.Sin(0.25 * intersectionAngle));
            helemSP.CumulativeDist = helemBC.CumulativeDist + (0.5 * arcLength);
            helemSP.N = helemBC.N + (chord * Math.Cos(chordAngle));
            helemSP.E = helemBC.E + (chord * Math.Sin(chordAngle));
            helemSP.TangentAngle = helemBC.TangentAngle + (0.5 * intersectionAngle);
            helemSP.LineType = LineType.Curve;
            helemSP.PTType = PTType.SP;
            return 0;
        }

        /// <summary>
        /// IP-coordinate plain bend: the point is the IP itself, and the stationing grows by the
        /// straight distance from the previous exit point. Returns CalcLb_Ii's nonzero code when
        /// that check fails.
        /// </summary>
        private static int CalcBendIPCD(CenterLineData data, HelemData prevHelem, DbPI prevIP, DbPI prdIP, DbPI nextIP, HelemData helem)
        {
            double lb;
            double ii;
            ClothoidParameter clothoidParam = new ClothoidParameter();
            ClothoidParameter clothoidParam2 = new ClothoidParameter();
            helem.N = (double) prdIP.CoordValue.N;
            helem.E = (double) prdIP.CoordValue.E;
            // The final IP has no outgoing leg, so its previous tangent is kept.
            if (!ReferenceEquals(prdIP, nextIP))
            {
                // Besides checking for overlaps, CalcLb_Ii updates mf and mIp for this IP. At a
                // hairpin it also turns the previous element's tangent.
                int retCalcLb_Ii = CalcLb_Ii(data, prevHelem, prevIP, prdIP, nextIP, clothoidParam, clothoidParam2, out lb, out ii);
                if (retCalcLb_Ii != 0)
                {
                    return retCalcLb_Ii;
                }
            }
            Coordinate coordPrev = new Coordinate(prevHelem.N, prevHelem.E);
            helem.CumulativeDist = prevHelem.CumulativeDist + (double) coordPrev.CalcHorizontalDistance(prdIP.CoordValue);
            if (ReferenceEquals(prdIP, nextIP))
            {
                helem.TangentAngle = prevHelem.TangentAngle;
            }
            else
            {
                // The outgoing tangent points from this IP to the next one.
                helem.TangentAngle = (double) prdIP.CoordValue.CalcDirectionAngle(nextIP.CoordValue);
            }
            helem.ER = 0.0;
            helem.A = 0.0;
            helem.SR = 0.0;
            return 0;
        }

        /// <summary>
        /// IP-coordinate simple arc: CalcLb_Ii supplies both the straight before BC and the
        /// deflection, and CalcCurveHElem places the three points.
        /// </summary>
        private static int CalcCurveIPCD(CenterLineData data, HelemData prevHelem, DbPI prevIP, DbPI prdIP, DbPI nextIP, HelemData helemBC, HelemData helemSP, HelemData helemEC)
        {
            double lb;
            double ii;
            ClothoidParameter clothoidParam = new ClothoidParameter();
            ClothoidParameter clothoidParam2 = new ClothoidParameter();
            int retCalcLb_Ii = CalcLb_Ii(data, prevHelem, prevIP, prdIP, nextIP, clothoidParam, clothoidParam2, out lb, out ii);
            if (retCalcLb_Ii != 0)
            {
                return retCalcLb_Ii;
            }
            CalcCurveHElem(prevHelem, lb, ii, (double) prdIP.R, helemBC, helemSP, helemEC);
            return 0;
        }

        /// <summary>
        /// Places BC by moving Lb along the previous tangent, then places EC and SP by chords. For
        /// example, Ri = 100 and Ii = 0.4 give an EC chord of 2·100·sin(0.2) ≈ 39.73 with an arc of
        /// 40, and an SP chord of about 19.97 at stationing +20. A negative Ii turns the chords to
        /// the other side.
        /// </summary>
        private static void CalcCurveHElem(HelemData prevHelem, double Lb, double Ii, double Ri, HelemData helemBC, HelemData helemSP, HelemData helemEC)
        {
            CalcHelemKA1(prevHelem, Lb, helemBC);
            helemBC.PTType = PTType.BC;
            helemBC.LineType = LineType.Curve;
            double chord;
            double arcLength;
            // EC is placed by a chord of 2R·sin(Ii/2) and SP by a chord of 2R·sin(Ii/4), each at
            // half its own angle.
            double chordAngle = helemBC.TangentAngle + (0.5 * Ii);
            chord = Math.Abs((2.0 * Ri) * Math.Sin(0.5 * Ii));
            helemEC.N = helemBC.N + (chord * Math.Cos(chordAngle));
            helemEC.E = helemBC.E + (chord * Math.Sin(chordAngle));
            arcLength = Math.Abs(Ri * Ii);
            helemEC.CumulativeDist = helemBC.CumulativeDist + arcLength;
            helemEC.TangentAngle = helemBC.TangentAngle + Ii;
            helemEC.LineType = LineType.Straight;
            helemEC.PTType = PTType.EC;
            helemSP.CumulativeDist = helemBC.CumulativeDist + (0.5 * arcLength);
            chord = Math.Abs((2.0 * Ri) * Math.Sin(0.25 * Ii));
            chordAngle = helemBC.TangentAngle + (0.25 * Ii);
            helemSP.N = helemBC.N + (chord * Math.Cos(chordAngle));
            helemSP.E = helemBC.E + (chord * Math.Sin(chordAngle));
            helemSP.TangentAngle = helemBC.TangentAngle + (0.5 * Ii);
            helemSP.LineType = LineType.Curve;
            helemSP.PTType = PTType.SP;
        }

        /// <summary>
        /// Clothoid-arc-clothoid layout. Without a stored IA (IP-coordinate input) the deflection
        /// comes from CalcLb_Ii; otherwise IA is used with CalcLb. The points then follow in order:
        /// KA1 on the previous tangent, KE1 after the entry clothoid, KE2 after the arc and KA2
        /// after the exit clothoid.
        /// </summary>
        private static int CalcStdClothoidIP(CenterLineData data, HelemData prevHelem, DbPI prevIP, DbPI prdIP, DbPI nextIP, HelemData helemKA1, HelemData helemKE1, HelemData helemKA2, HelemData helemKE2)
        {
            int retCalcLb;
            double lb;
            int sign;
            double intersectionAngle;
            double radius;
            ClothoidParameter clothoidParam = new ClothoidParameter();
            ClothoidParameter clothoidParam2 = new ClothoidParameter();
            if (!prdIP.IA.HasValue)
            {
                retCalcLb = CalcLb_Ii(data, prevHelem, prevIP, prdIP, nextIP, clothoidParam, clothoidParam2, out lb, out intersectionAngle);
            }
            else
            {
                retCalcLb = CalcLb(data, prevIP, prdIP, clothoidParam, clothoidParam2, out lb);
                intersectionAngle = (double) prdIP.IA;
            }
            // The radius is signed here, but CalcHelemKE2 uses only its magnitude, and the side
            // comes from the sign of the deflection.
            radius = ((double) prdIP.R) * ((prdIP.Direction == DirectionType.CCW) ? -1 : 1);
            if (retCalcLb != 0)
            {
                return retCalcLb;
            }
            sign = (intersectionAngle < 0.0) ? -1 : 1;
            CalcHelemKA1(prevHelem, lb, helemKA1);
            // The chord from KA1 to KE1 leaves at the clothoid's Sigma angle from the entry
            // tangent, on the turn side.
            double alpha = helemKA1.TangentAngle + (clothoidParam.Sigma * sign);
            CalcHelemKE1(helemKA1, alpha, sign, clothoidParam, helemKE1);
            alpha = (intersectionAngle * sign) - (clothoidParam.Tau + clothoidParam2.Tau);
            CalcHelemKE2(helemKE1, alpha, radius, sign, helemKE2);
            CalcHelemKA2(helemKE2, sign, clothoidParam2, helemKA2);
            return 0;
        }

        /// <summary>
        /// Two clothoids meeting with no arc. Combinations that pair a normal IP with a hairpin on
        /// either side throw ErrorCalcRoad. The remaining cases are laid out as KA1, KE1 and KA2
        /// through the same helpers as the full clothoid case, without the arc step.
        /// </summary>
        private static int CalcConvexClothoidIP(CenterLineData data, HelemData prevHelem, DbPI prevIP, DbPI prdIP, DbPI nextIP, HelemData helemKA1, HelemData helemKE1, HelemData helemKA2)
        {
            int retCalcLb;
            double lb;
            double intersectionAngle;
            ClothoidParameter clothoidParam = new ClothoidParameter();
            ClothoidParameter clothoidParam2 = new ClothoidParameter();
            // Convex clothoids cannot neighbour a hairpin in these combinations, so the
            // calculation is aborted with an error.
            if (((prevIP.IPType == IPType.Hairpin) && (prdIP.IPType == IPType.Normal)) || ((prdIP.IPType == IPType.Normal) && (nextIP.IPType == IPType.Hairpin)) || ((prevIP.IPType == IPType.Normal) && (prdIP.IPType == IPType.Hairpin)))
            {
                throw new DCException(DCException.IDType.ErrorCalcRoad, Resources.MessageIPCalcHairpinConvexClothoidError);
            }
            if (!prdIP.IA.HasValue)
            {
                retCalcLb = CalcLb_Ii(data, prevHelem, prevIP, prdIP, nextIP, clothoidParam, clothoidParam2, out lb, out intersectionAngle);
            }
            else
            {
                retCalcLb = CalcLb(data, prevIP, prdIP, clothoidParam, clothoidParam2, out lb);
                intersectionAngle = (double) prdIP.IA;
            }
            if (retCalcLb != 0)
            {
                return retCalcLb;
            }
            int sign = (intersectionAngle < 0.0) ? -1 : 1;
            CalcHelemKA1(prevHelem, lb, helemKA1);
            double alpha = helemKA1.TangentAngle + (clothoidParam.Sigma * sign);
            CalcHelemKE1(helemKA1, alpha, sign, clothoidParam, helemKE1);
            CalcHelemKA2(helemKE1, sign, clothoidParam2, helemKA2);
            return 0;
        }

        /// <summary>
        /// Clothoid then arc, with no exit clothoid. It lays out KA1 and KE1 as for a full
        /// clothoid. The arc, reduced by both Tau values, then ends at EC, which is retyped from
        /// KE2.
        /// </summary>
        private static int CalcClothoidCurveIP(CenterLineData data, HelemData prevHelem, DbPI prevIP, DbPI prdIP, DbPI nextIP, HelemData helemKA1, HelemData helemKE1, HelemData helemEC)
        {
            int retCalcLb;
            double lb;
            double intersectionAngle;
            double radius = (double) prdIP.R;
            ClothoidParameter clothoidParam = new ClothoidParameter();
            ClothoidParameter clothoidParam2 = new ClothoidParameter();
            if (!prdIP.IA.HasValue)
            {
                retCalcLb = CalcLb_Ii(data, prevHelem, prevIP, prdIP, nextIP, clothoidParam, clothoidParam2, out lb, out intersectionAngle);
            }
            else
            {
                retCalcLb = CalcLb(data, prevIP, prdIP, clothoidParam, clothoidParam2, out lb);
                intersectionAngle = (double) prdIP.IA;
            }
            if (retCalcLb != 0)
            {
                return retCalcLb;
            }
            int sign = (intersectionAngle < 0.0) ? -1 : 1;
            CalcHelemKA1(prevHelem, lb, helemKA1);
            double alpha = helemKA1.TangentAngle + (clothoidParam.Sigma * sign);
            CalcHelemKE1(helemKA1, alpha, sign, clothoidParam, helemKE1);
            alpha = (intersectionAngle * sign) - (clothoidParam.Tau + clothoidParam2.Tau);
            CalcHelemKE2(helemKE1, alpha, radius, sign, helemEC);
            helemEC.PTType = PTType.EC;
            helemEC.LineType = LineType.Straight;
            return 0;
        }

        /// <summary>
        /// Arc then clothoid. BC is placed on the previous tangent, the arc reduced by both Tau
        /// values ends at KE2, and the exit clothoid ends at KA2.
        /// </summary>
        private static int CalcCurveClothoidIP(CenterLineData data, HelemData prevHelem, DbPI prevIP, DbPI prdIP, DbPI nextIP, HelemData helemBC, HelemData helemKA2, HelemData helemKE2)
        {
            int retCalcLb;
            double lb;
            double intersectionAngle;
            double radius = (double) prdIP.R;
            ClothoidParameter clothoidParam = new ClothoidParameter();
            ClothoidParameter clothoidParam2 = new ClothoidParameter();
            if (!prdIP.IA.HasValue)
            {
                retCalcLb = CalcLb_Ii(data, prevHelem, prevIP, prdIP, nextIP, clothoidParam, clothoidParam2, out lb, out intersectionAngle);
            }
            else
            {
                retCalcLb = CalcLb(data, prevIP, prdIP, clothoidParam, clothoidParam2, out lb);
                intersectionAngle = (double) prdIP.IA;
            }
            if (retCalcLb != 0)
            {
                return retCalcLb;
            }
            int sign = (intersectionAngle < 0.0) ? -1 : 1;
            CalcHelemKA1(prevHelem, lb, helemBC);
            helemBC.PTType = PTType.BC;
            helemBC.LineType = LineType.Curve;
            double alpha = (intersectionAngle * sign) - (clothoidParam.Tau + clothoidParam2.Tau);
            CalcHelemKE2(helemBC, alpha, radius, sign, helemKE2);
            CalcHelemKA2(helemKE2, sign, clothoidParam2, helemKA2);
            return 0;
        }

        /// <summary>
        /// Rebuilds the stored geometry from HelemList. It deletes the existing elements and points
        /// except the start point, inserts one point per recorded entry, and builds one element
        /// between each pair of consecutive points. It then places the IPs in angle-distance mode,
        /// writes the SP points, and stores the horizontal's length and status. ElementList[0] and
        /// HelemList[0] must both be the start point.
        /// </summary>
        public static void CreateDataAddToDB(CenterLineData data)
        {
            DbGmElement element;
            foreach (DbGmElement gmElement in DbGmElement.GetGmElementListFromDB(data.DataCenter.DBConnection, data.Horizontal.HorizontalID))
            {
                gmElement.DeleteFromDB(data.DataCenter.DBConnection);
            }
            // Stored element points are replaced, except the start point, whose CoordID is kept.
            foreach (DbElementPnt pnt in DbElementPnt.GetElementPntListFromDB(data.DataCenter.DBConnection, data.Horizontal.HorizontalID))
            {
                if (pnt.CoordID != data.ElementList[0].CoordID)
                {
                    pnt.DeleteFromDB(data.DataCenter.DBConnection);
                }
            }
            // The start point is kept as the first ElementList entry, so that ElementList[k] and
            // HelemList[k] refer to the same point in the element loop below.
            DbElementPnt item = data.ElementList[0];
            data.ElementList.Clear();
            data.ElementList.Add(item);
            Angle tangentAngle = data.Horizontal.TangentAngle;
            // SP points are taken out before elements are built, because each element runs between
            // consecutive non-SP points. They are written back after the IPs have been placed.
            List<HelemData> helemSPList = new List<HelemData>();
            for (int i = 0; i < data.HelemList.Count; i++)
            {
                if (data.HelemList[i].PTType == PTType.SP)
                {
                    helemSPList.Add(data.HelemList[i]);
                }
            }
            // The removal runs backwards so that RemoveAt does not shift entries that have not
            // been checked yet.
            for (int j = data.HelemList.Count - 1; j >= 0; j--)
            {
                if (data.HelemList[j].PTType == PTType.SP)
                {
                    data.HelemList.RemoveAt(j);
                }
            }
            // Pairs are taken in stationing order and each merge changes both points. For example,
            // stations 120.004 and 120.000 give a gap of -0.004, and both points end at 120.002.
            for (int k = 0; k < data.HelemList.Count; k++)
            {
                if ((k + 1) < data.HelemList.Count)
                {
                    HelemData prevHelem = data.HelemList[k];
                    HelemData nextHelem = data.HelemList[k + 1];
                    // A negative stationing gap means neighbouring curves overlap, which the user
                    // may have accepted. The two points are merged midway.
                    double gap = nextHelem.CumulativeDist - prevHelem.CumulativeDist;
                    if (gap < 0.0)
                    {
                        CalcMiddlePoint(prevHelem, gap, nextHelem);
                    }
                }
            }
            int elementNo = 0;
            foreach (HelemData helem in data.HelemList)
            {
                // The first element is the start point, which is already in ElementList and the
                // database.
                if (elementNo != 0)
                {
                    DbElementPnt point = AddToDBElementPnt(data, helem);
                    if (helem.PTType != PTType.SP)
                    {
                        data.ElementList.Add(point);
                    }
                }
                elementNo++;
            }
            Distance cumDistHD = (Distance) 0.0;
            if (data.HelemList.Count > 0)
            {
                cumDistHD = (Distance) data.HelemList[0].CumulativeDist;
            }
            elementNo = 0;
            int index = 0;
            // One element is built from each point to the next. The loop stops when it reaches the
            // last point in ElementList.
            while (index < data.HelemList.Count)
            {
                HelemData hElem = data.HelemList[index];
                DbGmElement newElem = new DbGmElement();
                DbElementPnt prevPT = data.ElementList[index];
                // The last point has no following point, so it opens no element.
                if ((index + 1) == data.ElementList.Count)
                {
                    break;
                }
                DbElementPnt nextPT = data.ElementList[index + 1];
                if (hElem.PI_ID != 0)
                {
                    DbPI ip = data.IPList.Find(ip2 => ip2.PI_ID == hElem.PI_ID);
                    if (ip != null)
                    {
                        newElem.PI_ID = new int?(hElem.PI_ID);
                    }
                    // A hairpin element is given the running tangent angle that FixGmElement
                    // carries over from the elements before it.
                    if (ip.IPType == IPType.Hairpin)
                    {
                        newElem.TangentAngle = tangentAngle;
                    }
                }
                // Element stationing is chained from the end of the previous element, so the
                // stored elements stay contiguous even after merged points. The chained value also
                // overwrites the point's own stationing.
                newElem.CumulativeDist = cumDistHD;
                // The length is taken from HelemList stationing before the next point's stationing
                // is overwritten on the next pass.
                newElem.Length = (Distance) (data.HelemList[index + 1].CumulativeDist - data.HelemList[index].CumulativeDist);
                hElem.CumulativeDist = (double) cumDistHD;
                // Lengths under 1e-6 become zero-length elements, and the element number is not
                // advanced for them.
                if (((double) newElem.Length) < 1E-06)
                {
                    newElem.Length = (Distance) 0.0;
                    if (elementNo > 0)
                    {
                        elementNo--;
                    }
                }
                switch (hElem.LineType)
                {
                    case LineType.Straight:
                        ElementCalc.SetStraightLine(newElem, prevPT, (Distance) hElem.CumulativeDist, elementNo);
                        break;

                    case LineType.Curve:
                    {
                        // The curve's direction is read back from the sign of its stored start
                        // radius, and only the magnitude is passed on.
                        DirectionType dirType = (hElem.SR >= 0.0) ? DirectionType.CW : DirectionType.CCW;
                        ElementCalc.SetCurveLine(newElem, prevPT, (Distance) hElem.CumulativeDist, dirType, (Distance) Math.Abs(hElem.SR), elementNo);
                        break;
                    }
                    case LineType.ClothoidF:
                    case LineType.ClothoidR:
                    {
                        // A clothoid counts as CCW when any of its start radius, parameter or end
                        // radius is negative. All three are passed as magnitudes.
                        DirectionType clothoidDirType = ((hElem.SR < 0.0) || (hElem.A < 0.0) || (hElem.ER < 0.0)) ? DirectionType.CCW : DirectionType.CW;
                        ElementCalc.SetClothoidLine(newElem, prevPT, (Distance) hElem.CumulativeDist, clothoidDirType, (Distance) Math.Abs(hElem.SR), Math.Abs(hElem.A), (Distance) Math.Abs(hElem.ER), elementNo);
                        break;
                    }
                }
                // FixGmElement updates tangentAngle, which later hairpin elements pick up.
                ElementCalc.FixGmElement(data, newElem, prevPT, nextPT, ref tangentAngle);
                cumDistHD = newElem.CumulativeDist + newElem.Length;
                index++;
                elementNo++;
            }
            // The IPs are placed only after the elements exist. SP points are added to the
            // database and ElementList after that, so that they stay out of the element pairing.
            CalcIPADCoordinate(data);
            foreach (HelemData helemSP in helemSPList)
            {
                DbElementPnt pointSP = AddToDBElementPnt(data, helemSP);
                data.ElementList.Add(pointSP);
            }
            element = data.GmElemList[data.GmElemList.Count - 1];
            // The horizontal length runs from its own start stationing to the end of the last
            // element.
            data.Horizontal.Length = (element.CumulativeDist + element.Length) - data.Horizontal.CumulativeDist;
            CenterLineData.SetHorizontalStationNo(data.Horizontal);
            data.Horizontal.InputStat = InputStat.CenterDone;
            data.Horizontal.UpdateToDB(data.DataCenter.DBConnection);
        }

        private static void AddToDBForSP(CenterLineData data, List<HelemData> helemSPList)
        {
            foreach (HelemData helem in helemSPList)
            {
                AddToDBElementPnt(data, helem);
            }
        }

        /// <summary>
        /// Inserts an automatically generated point for the horizontal at the recorded coordinates
        /// and name, and returns it so that it can be added to ElementList.
        /// </summary>
        private static DbElementPnt AddToDBElementPnt(CenterLineData data, HelemData helem)
        {
            DbElementPnt pnt = new DbElementPnt
            {
                CoordValue = new Coordinate(helem.N, helem.E),
                PointCtrl = { PointName = helem.Name },
                HorizontalID = data.Horizontal.HorizontalID
            };
            pnt.DataSource = DataSource.AutomaticallyInput;
            pnt.AddToDB(data.DataCenter.DBConnection);
            return pnt;
        }

        /// <summary>
        /// The label is prefix, then name tail, then suffix, so that a prefix P, tail 12 and suffix
        /// "-1" give P12-1. Every point generated for an IP carries that IP's PI_ID, which
        /// CreateDataAddToDB and CalcIPADCoordinate use to link the point back to it.
        /// </summary>
        private static void SetPtNameAndRecord(CenterLineData data, string prefix, string nameTail, string catNum, DbPI ip, HelemData pHElem)
        {
            string labelH = prefix + nameTail + catNum;
            pHElem.Name = labelH;
            pHElem.PI_ID = ip.PI_ID;
            data.AddHelemData(pHElem);
        }

        /// <summary>
        /// The target comes first and the source second. Every field listed here is overwritten, so
        /// the two records share no state afterwards apart from the Name string.
        /// </summary>
        public static void CopyHelemData(HelemData elem1, HelemData elem2)
        {
            elem1.LineType = elem2.LineType;
            elem1.PTType = elem2.PTType;
            elem1.Name = elem2.Name;
            elem1.N = elem2.N;
            elem1.E = elem2.E;
            elem1.SR = elem2.SR;
            elem1.A = elem2.A;
            elem1.TangentAngle = elem2.TangentAngle;
            elem1.ER = elem2.ER;
            elem1.CumulativeDist = elem2.CumulativeDist;
            elem1.PI_ID = elem2.PI_ID;
        }

        /// <summary>
        /// Only runs in angle-distance mode, where IPs have no entered coordinates. Each IP is
        /// placed from the points recorded under its PI_ID and written to the database. The
        /// inserted start IP takes the start point and is not written.
        /// </summary>
        public static void CalcIPADCoordinate(CenterLineData data)
        {
            if (data.Method != HorizontalMethod.IPAngDist)
            {
                return;
            }
            HelemData helemData = null;
            for (int i = 0; i < data.IPList.Count; i++)
            {
                DbPI ip = data.IPList[i];
                if (i == 0)
                {
                    ip.CoordValue = new Coordinate(data.HelemList[0].N, data.HelemList[0].E);
                }
                else if (ip.IPType == IPType.Hairpin)
                {
                    // A hairpin IP is placed at its curve centre: one radius (or A1 when R is 0)
                    // perpendicular to the tangent at the first curve point.
                    helemData = data.HelemList.Find(helem => (ip.PI_ID == helem.PI_ID) && ((helem.PTType == PTType.BC) || (helem.PTType == PTType.KE1) || (helem.PTType == PTType.KE2)));
                    if (helemData != null)
                    {
                        // For example, R = 50 with a CW direction puts the IP 50 to the right of
                        // the first curve point, at its tangent angle plus a quarter turn (π/2).
                        double radius = (((double) ip.R) != 0.0) ? (double) ip.R : ip.A1.Value;
                        int sign = (ip.Direction == DirectionType.CCW) ? -1 : 1;
                        double angle = helemData.TangentAngle + (1.5707963267948966 * sign);
                        double n = helemData.N + (radius * Math.Cos(angle));
                        double e = helemData.E + (radius * Math.Sin(angle));
                        ip.CoordValue = new Coordinate(n, e);
                        ip.UpdateToDB(data.DataCenter.DBConnection);
                    }
                }
                else
                {
                    // A straight IP keeps its own point. Otherwise the IP is found by intersecting
                    // the tangents at the first and last points recorded for it.
                    helemData = data.HelemList.FindLast(helem => ip.PI_ID == helem.PI_ID);
                    if (helemData.PTType == PTType.IP)
                    {
                        ip.CoordValue = new Coordinate(helemData.N, helemData.E);
                        ip.UpdateToDB(data.DataCenter.DBConnection);
                    }
                    else
                    {
                        HelemData firstHelem = data.HelemList.Find(helem => ip.PI_ID == helem.PI_ID);
                        Coordinate intersect = default(Coordinate);
                        Line2D fromLine = new Line2D(new Coordinate(firstHelem.N, firstHelem.E), firstHelem.TangentAngle);
                        Line2D toLine = new Line2D(new Coordinate(helemData.N, helemData.E), helemData.TangentAngle);
                        // GetIntersect2L writes the intersection of the entry tangent and the exit
                        // tangent into intersect, which becomes the IP coordinate.
                        BasicCalc2D.GetIntersect2L(fromLine, toLine, ref intersect);
                        ip.CoordValue = new Coordinate((double) intersect.N, (double) intersect.E);
                        ip.UpdateToDB(data.DataCenter.DBConnection);
                    }
                }
            }
        }
    }
}
