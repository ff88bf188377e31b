/*
 * Loads cross-section data for the current alignment through BaseDataCenter and its database
 * connection, and groups build-form templates into XSectType entries. It expands each DbXSection
 * into XSection objects whose build forms match a type, splitting a changed section into a before
 * part and an after part. It places composed points in plan from a section's center coordinate and
 * tangent angle, and walks composed points outward from each center to build numbered line
 * elements. It interpolates composed-point shapes between two sections by cumulative distance:
 * SetComposedPntData builds the per-point segment data that CalcMain interpolates, and
 * SetComposedPntHeight turns it back into heights. GetXSectionsID resolves the XSections record
 * for most lookups here and may replace instance.XSections.
 */
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObveDex.Mobile.App
{
    #region 作成

    /// <summary>
    /// Every member is static and the class has no fields; the only state these methods read or
    /// change is what the passed BaseDataCenter holds, mainly XSections, Horizontal, JobInfo,
    /// BrakeList and CoordinateControlList.
    /// </summary>
    public class XSectionControl
    {
        #region 作成、照査
        /// <summary>
        /// Get XSection List By Road
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="horizontalID"></param>
        /// <returns></returns>
        public static List<XSectType> GetXSectTypeListByRoad(BaseDataCenter instance, int horizontalID)
        {
            // When no XSections record can be found for the alignment, this empty list is returned
            // as it is, so callers get an empty list rather than null.
            var xSectTypeList = new List<XSectType>();

            // DbXSections.ID一覧を取得する
            int xSectionsId = 0;
            // The cached instance.XSections is used only when both the current horizontal and the
            // cached record belong to the requested alignment; any other case reads the database,
            // and unlike GetXSectionsID this lookup leaves instance.XSections untouched.
            if (instance.Horizontal.HorizontalID == horizontalID && instance.XSections.AlignmentID == horizontalID)
            {
                xSectionsId = instance.XSections.XSectionsID;
            }
            else
            {
                var xSectionsList = DbXSections.GetXSectionsListFromDB(instance.DBConnection, horizontalID);
                if (xSectionsList != null && xSectionsList.Count > 0)
                {
                    // When several XSections records exist for the alignment, only the first one
                    // returned is used.
                    xSectionsId = xSectionsList[0].XSectionsID;
                }
            }

            // An ID of 0 means no record was found, so the template read and grouping are skipped.
            if (xSectionsId != 0)
            {
                List<DbBuildFormTemplate> bftempList = DbBuildFormTemplate.GetBuildFormTemplateListFromDB(instance.DBConnection, xSectionsId);
                xSectTypeList = MakeXSectType(instance, bftempList);
            }

            return xSectTypeList;
        }

        /// <summary>
        /// Get XSection List By XSection
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xsectionID"></param>
        /// <returns></returns>
        public static List<XSectType> GetXSectTypeListByXSection(BaseDataCenter instance, int xsectionID)
        {
            // Works as a cache of distinct templates keyed by TemplateID, so each template is read
            // from the database once even when many build forms share it; the list keeps the order
            // in which each TemplateID first appears among the build forms.
            var templateAllList = new List<DbBuildFormTemplate>();
            var xSectTypeList = new List<XSectType>();

            // 変更前のDBから全PointNameのBuildFormTemplateのリストを作成する
            var buildFormAllList = DbBuildForm.GetBuildFormListFromDB(instance.DBConnection, xsectionID);
            foreach (var bf in buildFormAllList)
            {
                DbBuildFormTemplate template = templateAllList.Find((temp) => temp.TemplateID == bf.TemplateID);
                if (template == null)
                {
                    // Only a TemplateID not yet in the cache triggers this read, and the result
                    // joins the cache so later build forms with the same TemplateID reuse it.
                    template = DbBuildFormTemplate.SearchDB(instance.DBConnection, bf.TemplateID);
                    templateAllList.Add(template);
                }
            }

            // Unlike GetXSectTypeListByRoad, which takes every template of the XSections record,
            // the templates here come only from build forms attached to the given cross section.
            return MakeXSectType(instance, templateAllList);
        }

        /// <summary>
        /// XSectType作成
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="templateAllList"></param>
        /// <returns></returns>
        private static List<XSectType> MakeXSectType(BaseDataCenter instance, List<DbBuildFormTemplate> templateAllList)
        {
            // From schema Version400 on, templates are grouped by Name: a template with a new name
            // creates an XSectType, and a later template with that name is appended to every
            // XSectType whose DbTemplateList already holds that name. For templates named N1, N2,
            // N1 in that order, two XSectType entries are made and the third template joins the
            // one holding N1. Older schemas put every template into a single XSectType.
            var xSectTypeList = new List<XSectType>();
            var nameList = new List<DbBuildFormTemplate>();
            
            // NameごとにXSectTypeを作成
            if (instance.JobInfo.SchemaVersion >= (int)SchemaVersion.Version400)
            {
                foreach (var template in templateAllList)
                {
                    // nameList records which names already have an XSectType; the match is on Name
                    // only, so templates with equal names but different TemplateIDs share one
                    // type.
                    if (nameList.Find((temp) => temp.Name == template.Name) == null)
                    {
                        xSectTypeList.Add(new XSectType(template));
                        nameList.Add(template);
                    }
                    else
                    {
                        foreach (var xsecT in xSectTypeList)
                        {
                            if (xsecT.DbTemplateList.Find((temp) => temp.Name == template.Name) != null)
                            {
                                xsecT.DbTemplateList.Add(template);
                            }
                        }
                    }
                }
            }
            else
            {
                // Below Version400 this one XSectType is added even when templateAllList is empty,
                // so the result then holds one entry with an empty template list.
                var xsecT = new XSectType();
                foreach (var temp in templateAllList)
                {
                    xsecT.DbTemplateList.Add(temp);
                }
                xSectTypeList.Add(xsecT);
            }


            // DbXSectType
            foreach (var xsecT in xSectTypeList)
            {
                // Each type collects the DbXSectType records linked to its templates; a template
                // with no record adds nothing, and a record reached through several templates is
                // added once, matched by XSectTypeID.
                DbXSectType dbXsectType = null;
                foreach (var template in xsecT.DbTemplateList)
                {
                    dbXsectType = DbXSectType.SearchDbByTemplateID(instance.DBConnection, template.TemplateID);
                    if (dbXsectType != null)
                    {
                        if (xsecT.DbXSectTypeList.Find((xsecTp) => xsecTp.XSectTypeID == dbXsectType.XSectTypeID) == null)
                        {
                            xsecT.DbXSectTypeList.Add(dbXsectType);
                        }
                    }
                }
            }

            return xSectTypeList;
        }

        /// <summary>
        /// Get DbXSection List
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static List<DbXSection> GetDbXSectionList(BaseDataCenter instance)
        {
            // Returns null, not an empty list, when no XSections ID resolves; resolving the ID may
            // first store the current horizontal's first XSections record in instance.XSections.
            List<DbXSection> xsecList = null;
            int xSectionsID = GetXSectionsID(instance);
            if (xSectionsID == 0)
            {
                return null;
            }
            xsecList = DbXSection.GetXSectionListFromDB(instance.DBConnection, xSectionsID);
            if (xsecList != null)
            {
                // Sorted into ascending cumulative distance, with any null entries first, as
                // CompareByCumulativeDist defines.
                xsecList.Sort(CompareByCumulativeDist);
            }

            return xsecList;
        }

        /// <summary>
        /// Get XSection List By XSectType
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static List<XSection> GetXSectionListByXSectType(BaseDataCenter instance, List<DbXSection> dbXsecList, XSectType xsectType)
        {
            // A null or empty list means load every section of the current alignment, so callers
            // can pass null to let this method fetch and sort them.
            if (dbXsecList == null || dbXsecList.Count == 0)
            {
                dbXsecList = GetDbXSectionList(instance);
            }

            List<XSection> xsecList = new List<XSection>();
            if (dbXsecList != null)
            {
                foreach (DbXSection dbXSection in dbXsecList)
                {
                    // Records with XSectionID 0 are skipped and add nothing to the result.
                    if (dbXSection.XSectionID == 0)
                        continue;

                    // Each record yields zero, one or two XSection objects, so the result can be
                    // longer or shorter than dbXsecList.
                    List<XSection> xSecList = DbXSectionToXSectionByXSectType(instance, dbXSection, xsectType);
                    xsecList.AddRange(xSecList);
                }
            }

            return xsecList;
        }

        /// <summary>
        /// XSectionByXSectType
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="dbXsec"></param>
        /// <param name="xsectType"></param>
        /// <returns></returns>
        public static List<XSection> XSectionByXSectType(BaseDataCenter instance, DbXSection dbXsec, XSectType xsectType)
        {
            List<XSection> XsecList = new List<XSection>();
            // The same rule for XSectionID 0 as in GetXSectionListByXSectType, applied to a single
            // record; the result is then an empty list.
            if (dbXsec.XSectionID != 0)
            {
                XsecList = DbXSectionToXSectionByXSectType(instance, dbXsec, xsectType);
            }
            return XsecList;
        }

        /// <summary>
        /// Schemas up to Version200 keep the stored component type. A fill template turns each cut
        /// variant into its fill variant and leaves every other type alone; any other template
        /// turns both cut and fill variants into plain Roadbed, Slope or Berm. For example SlopeCut
        /// becomes SlopeFill under a fill template and Slope otherwise, while SlopeFill stays
        /// SlopeFill under a fill template.
        /// </summary>
        public static void ChangeComponentType(int schemaVersion, DbBuildFormTemplate temp, ComposedPoint composedPoint)
        {
            if (schemaVersion <= (int)SchemaVersion.Version200)
            {
                return;
            }

            if (temp.IsFill())
            {
                if (composedPoint.ComponentType == ComponentType.RoadbedCut)
                {
                    composedPoint.ComponentType = ComponentType.RoadbedFill;
                }
                else if (composedPoint.ComponentType == ComponentType.SlopeCut)
                {
                    composedPoint.ComponentType = ComponentType.SlopeFill;
                }
                else if (composedPoint.ComponentType == ComponentType.BermCut)
                {
                    composedPoint.ComponentType = ComponentType.BermFill;
                }
            }
            else
            {
                if (composedPoint.ComponentType == ComponentType.RoadbedCut ||
                    composedPoint.ComponentType == ComponentType.RoadbedFill)
                {
                    composedPoint.ComponentType = ComponentType.Roadbed;
                }
                else if (composedPoint.ComponentType == ComponentType.SlopeCut ||
                         composedPoint.ComponentType == ComponentType.SlopeFill)
                {
                    composedPoint.ComponentType = ComponentType.Slope;
                }
                else if (composedPoint.ComponentType == ComponentType.BermCut ||
                         composedPoint.ComponentType == ComponentType.BermFill)
                {
                    composedPoint.ComponentType = ComponentType.Berm;
                }
            }
        }

        /// <summary>
        /// Get Composed Point With Coordinate
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xSection"></param>
        /// <param name="composedPntID"></param>
        /// <returns></returns>
        public static ComposedPoint GetComposedPointWithCoordinate(BaseDataCenter instance, XSection xSection,
            int composedPntID)
        {
            // Get ComposedPoint Data from DB
            DbComposedPnt dbComposed = DbComposedPnt.SearchDB(instance.DBConnection, composedPntID);
            // Returns null both when no database row matches the ID and when xSection is null, so
            // a null result does not tell the two cases apart.
            ComposedPoint composedPoint = null;
            if (dbComposed == null)
            {
                return null;
            }

            composedPoint = new ComposedPoint(dbComposed);

            // Caluculate Composed Point's Coordinate
            if (xSection == null)
            {
                return null;
            }

            // The three-argument overload adds the section's center Z to whatever Height the new
            // ComposedPoint carries and sets Coordinate from the center, the direction angle and
            // CLLength.
            CalcComposedPointCoordinate(xSection, composedPoint, instance.AlignmentValid);
            return composedPoint;
        }

        /// <summary>
        /// Get ExistingBuildForm List
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xsection"></param>
        /// <returns></returns>
        public static List<ExistingBuildForm> GetExistingBuildFormList(BaseDataCenter instance, XSection xsection)
        {
            // Reads by the section's XSectionID; GetExistingBuildFormListByXSectionID does the
            // same read from a bare ID.
            return ExistingBuildForm.GetExistingBuildFormListFromDB(instance.DBConnection, xsection.XSectionID);
        }

        /// <summary>
        /// Get ExistingComposedPnt List
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="existingBuildForm"></param>
        /// <returns></returns>
        public static List<ExistingComposedPnt> GetExistingComposedPntList(BaseDataCenter instance, ExistingBuildForm existingBuildForm)
        {
            return ExistingComposedPnt.GetExistingComposedPntListFromDB(instance.DBConnection, existingBuildForm.ExistingBuildFormID);
        }

        /// <summary>
        /// Get ExistingBuildForm List
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xSectionID"></param>
        /// <returns></returns>
        public static List<ExistingBuildForm> GetExistingBuildFormListByXSectionID(BaseDataCenter instance, int xSectionID)
        {
            return ExistingBuildForm.GetExistingBuildFormListFromDB(instance.DBConnection, xSectionID);
        }

        /// <summary>
        /// Get ExistingComposedPnt List
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="existingBuildFormID"></param>
        /// <returns></returns>
        public static List<ExistingComposedPnt> GetExistingComposedPntList(BaseDataCenter instance, int existingBuildFormID)
        {
            return ExistingComposedPnt.GetExistingComposedPntListFromDB(instance.DBConnection, existingBuildFormID);
        }

        #endregion 作成、照査

        #region Internal

        /// <summary>
        /// Calculate Composed Point Coordinate
        /// </summary>
        /// <param name="xsecData"></param>
        /// <param name="dbComposed"></param>
        /// <param name="composedPoint"></param>
        /// <param name="alignment"></param>
        protected static void CalcComposedPointCoordinate(XSection xsecData, DbComposedPnt dbComposed,
                                               ComposedPoint composedPoint, bool? alignment)
        {
            // Any null argument leaves composedPoint unchanged and raises no error.
            if (xsecData == null || dbComposed == null || composedPoint == null)
            {
                return;
            }

            Angle directionAngle;
            // The section's own rotation is used only when alignment is explicitly false and
            // DirectionAngle has a value; a null alignment takes the default path, which measures
            // the offset at a right angle to the tangent.
            if (alignment != null && alignment == false && xsecData.DirectionAngle != null)
            {
                directionAngle = xsecData.TangentLineAngle + xsecData.DirectionAngle.Value;
            }
            else
            {
                directionAngle = xsecData.TangentLineAngle + (Angle)(Math.PI / 2);
            }
            // The angle is measured from the N axis toward E: with tangent 0 and the default 90
            // degrees, cos is 0 and sin is 1, so a CLLength of 5 moves the point 5 along E and
            // leaves N unchanged.
            double n = (double)(xsecData.CenterCoordinate.N + composedPoint.CLLength * (Distance)Math.Cos((double)directionAngle));
            double e = (double)(xsecData.CenterCoordinate.E + composedPoint.CLLength * (Distance)Math.Sin((double)directionAngle));

            // With a known center Z the stored H is taken as relative to it, so Z 12.0 and H -0.5
            // give a height of 11.5; with Z empty H is used alone.
            if (xsecData.CenterCoordinate.Z != Distance.DataEmpty)
            {
                composedPoint.Height = xsecData.CenterCoordinate.Z + dbComposed.H;
            }
            else
            {
                composedPoint.Height = dbComposed.H;
            }

            composedPoint.Coordinate = new Coordinate(n, e, (double)composedPoint.Height);
        }

        /// <summary>
        /// Calculate Composed Point Coordinate
        /// </summary>
        /// <param name="xsecData"></param>
        /// <param name="composedPoint"></param>
        /// <param name="alignment"></param>
        protected static void CalcComposedPointCoordinate(XSection xsecData, ComposedPoint composedPoint, bool? alignment)
        {
            //WAのときはTangentLineAngle+90度
            Angle directionAngle = xsecData.TangentLineAngle + (Angle)(Math.PI / 2);

            //DM4PCDNWでの編集結果を反映した図面の場合のみ、断面図に記載されている回転角度を考慮する
            if (alignment != null && alignment == false)
            {
                // Only a DirectionAngle with a value changes the direction; a TargetPntID alone
                // passes this test but keeps the default. A DirectionAngle of zero gives the bare
                // tangent direction instead of the right angle.
                if (xsecData.DirectionAngle != null || xsecData.TargetPntID != null)
                {
                    //回転角度が断面図に記載されている場合は回転角度を用いて計算(回転角度0でもとる)
                    if (xsecData.DirectionAngle != null)
                    {
                        directionAngle = xsecData.TangentLineAngle + xsecData.DirectionAngle.Value;
                    }
                }
            }

            double n = (double)(xsecData.CenterCoordinate.N + composedPoint.CLLength * (Distance)Math.Cos((double)directionAngle));
            double e = (double)(xsecData.CenterCoordinate.E + composedPoint.CLLength * (Distance)Math.Sin((double)directionAngle));

            // Here the center Z is added to the point's current Height, so calling this twice on
            // the same point adds Z twice; with Z empty, Height stays as it was.
            if (xsecData.CenterCoordinate.Z != Distance.DataEmpty)
            {
                composedPoint.Height = xsecData.CenterCoordinate.Z + composedPoint.Height;
            }

            composedPoint.Coordinate = new Coordinate(n, e, (double)composedPoint.Height);
        }
        #endregion Internal

        #region public Static function

        /// <summary>
        /// XSectionID取得
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static int GetXSectionsID(BaseDataCenter instance)
        {
            // DbXSections.ID一覧を取得する
            if (instance.XSections.AlignmentID != instance.Horizontal.HorizontalID)
            {
                // When the cached record belongs to another alignment, the first record for the
                // current horizontal is read and stored in instance.XSections, so later calls take
                // the cached path; when none exists, 0 is returned and the cache is left as it
                // was.
                var xSectionsList = DbXSections.GetXSectionsListFromDB(instance.DBConnection, instance.Horizontal.HorizontalID);
                if (xSectionsList == null || xSectionsList.Count == 0)
                {
                    return 0;
                }

                instance.XSections = xSectionsList[0];
                return xSectionsList[0].XSectionsID;
            }
            return instance.XSections.XSectionsID;
        }

        /// <summary>
        /// CumulativeDistからDbXSection取得
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="controlSectCumulative"></param>
        /// <returns></returns>
        public static DbXSection SearchDbByCumulativeDist(BaseDataCenter instance, Distance controlSectCumulative)
        {
            // DbXSections.ID一覧を取得する
            int xSectionsID = GetXSectionsID(instance);
            // 0 means no XSections record resolved, so no section is searched.
            if (xSectionsID == 0)
                return null;

            return DbXSection.SearchDbByCumulativeDist(instance.DBConnection, xSectionsID, controlSectCumulative);
        }

        #region DbXSection

        /// <summary>
        /// Check Bend
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="cumulativeDist"></param>
        /// <returns></returns>
        protected static bool CheckBend(BaseDataCenter instance, Distance cumulativeDist)
        {
            // A bend is reported when a GM element from index 1 on starts at exactly this
            // cumulative distance after rounding, both it and the element before it are straight
            // lines, and their tangent angles differ. Element 0 can never match because it has no
            // predecessor, and a list with fewer than two elements gives false. Two straight
            // elements with different angles meeting at 250.000 make a check at 250.000 true; a
            // curve element there does not.
            bool existsBend = false;
            List<DbGmElement> gmDbList = instance.CoordinateControlList.ListGM;
            for (int i = 1; i < gmDbList.Count; i++)
            {
                if (RoundCalc.Subtract(gmDbList[i].CumulativeDist, cumulativeDist) == (Distance)0.0 &&
                    gmDbList[i].LineType == LineElementType.StraightLine &&
                    gmDbList[i - 1].LineType == LineElementType.StraightLine &&
                    RoundCalc.Subtract(gmDbList[i].TangentAngle, gmDbList[i - 1].TangentAngle) != (Angle)0.0)
                {
                    existsBend = true;
                    break;
                }
            }

            return existsBend;
        }

        /// <summary>
        /// Get ComposedPoint List
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="XSectionID"></param>
        /// <param name="xsectType"></param>
        /// <returns></returns>
        protected static List<DbComposedPnt> GetComposedPointListFromXSectionID(BaseDataCenter instance, int XSectionID, XSectType xsectType)
        {
            // GetBuildFormList may add an empty DbXSectType to xsectType when its list is empty,
            // so this call can change the passed type.
            var buildForms = GetBuildFormList(instance, XSectionID, xsectType); 

            List<DbComposedPnt> composedPoints = null;
            if (buildForms != null)
            {
                composedPoints = new List<DbComposedPnt>();
                foreach (DbBuildForm composedPntForm in buildForms)
                {
                    List<DbComposedPnt> composedPntList = DbComposedPnt.GetComposedPntListFromDB(instance.DBConnection, composedPntForm.BuildFormID);
                    foreach (DbComposedPnt cp in composedPntList)
                    {
                        // Points are merged across build forms by CPCode and the first one found
                        // is kept; the build forms arrive in DbBuildForm.CompareTemplateID order,
                        // so a code shared by several forms takes the point from the form that
                        // sorts first.
                        DbComposedPnt sameCodePnt = composedPoints.Find((cp1) => cp1.CPCode == cp.CPCode);
                        if (sameCodePnt == null)
                        {
                            composedPoints.Add(cp);
                        }
                    }
                }
            }

            return composedPoints;
        }

        /// <summary>
        /// Get XSection Index
        /// </summary>
        /// <param name="listXSection"></param>
        /// <param name="xSection"></param>
        /// <returns></returns>
        public static int GetXSectionIndex(List<XSection> listXSection, XSection xSection)
        {
            // Sections are matched by the BuildFormID of their first build form rather than by
            // reference, which keeps a changed section's before and after parts apart because they
            // hold different build forms. Returns -1 for null inputs, for a section without build
            // forms, or when nothing matches.
            if (listXSection == null || xSection == null || xSection.BuildForm.Count == 0)
            {
                return -1;
            }

            for (int index = 0; index < listXSection.Count; index++)
            {
                if (listXSection[index].BuildForm[0].BuildFormID == xSection.BuildForm[0].BuildFormID)
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Compare by cumulative distance
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        protected static int CompareByCumulativeDist(DbXSection lhs, DbXSection rhs)
        {
            // A null sorts before any section and two nulls compare equal; otherwise the order is
            // ascending by CumulativeDist compared as double.
            if (lhs == null)
            {
                if (rhs != null) return -1;
                else return 0;
            }
            if (rhs == null) return 1;
            if ((double)lhs.CumulativeDist < (double)rhs.CumulativeDist) return -1;
            if ((double)lhs.CumulativeDist > (double)rhs.CumulativeDist) return 1;
            return 0;
        }

        /// <summary>
        /// NumberPointに変換する
        /// </summary>
        /// <param name="stationName"></param>
        /// <param name="prefix"></param>
        /// <param name="pitch"></param>
        /// <param name="horizontal"></param>
        /// <param name="brakeList"></param>
        /// <returns></returns>
        public static NumberPoint ToNumberPoint(string stationName, string prefix, Distance pitch, DbHorizontal horizontal, 
                                                List<DbBrake> brakeList)
        {
            NumberPoint numberPoint = null;
            DbHorizontal horiz = null;
            // With no horizontal, a DbHorizontal starting at station 0 and cumulative distance 0,
            // with pitch as its main interval, is built, so the name is converted as if the road
            // began there.
            if (horizontal == null)
            {
                horiz = new DbHorizontal();
                horiz.StartAddDist = (Distance)0.0;
                horiz.StartStationNO = 0;
                horiz.CumulativeDist = (Distance)0.0;
                horiz.IntervalMain = pitch;
            }
            else
            {
                horiz = horizontal;
            }

            // Any exception from parsing or calculation is caught and null is returned, because
            // numberPoint is assigned only after CalcNumberPoint returns.
            try
            {
                numberPoint = CalcNumberPoint(stationName, horiz, brakeList);
                return numberPoint;
            }
            catch
            {
                return numberPoint;
            }
        }

        /// <summary>
        /// NumberPointに変換する
        /// </summary>
        /// <param name="stationName"></param>
        /// <param name="horiz"></param>
        /// <param name="brakeList"></param>
        /// <returns></returns>
        private static NumberPoint CalcNumberPoint(string stationName, DbHorizontal horiz, List<DbBrake> brakeList)
        {
            Distance addDist = (Distance)0.0;
            var roadName = new RoadPointName();
            // The name is parsed by RoadPointName; a failed parse skips to the null return.
            roadName.CreateRoadData_FromPointName(stationName);
            if (roadName.Success == true)
            {
                // Only names that carry an added distance produce a result. A name that is not a
                // station (as "BP") has none and returns null.
                if (roadName.AddDist != Distance.DataEmpty)
                {
                    addDist = roadName.AddDist.Value;
                    var numberPoint = new NumberPoint(horiz, brakeList);         // 測点オブジェクト
                    // The cumulative distance is computed from the parsed station number and added
                    // distance, using the horizontal's start values and interval together with the
                    // brake list.
                    numberPoint.CalcCumulativeDist(roadName.StationNO, addDist);
                    return numberPoint;
                }
            }
            return null;
        }

        #endregion DbXSection

        #region navigation

        /// <summary>
        /// XsectionList存在チェック
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static bool CheckXsectionList(BaseDataCenter instance)
        {
            // True only when an XSections ID resolves and at least one DbXSection is counted under
            // it; resolving the ID may replace instance.XSections as GetXSectionsID does.
            int xSectionsId = 0;
            // DbXSections.ID一覧を取得する
            xSectionsId = GetXSectionsID(instance);
            if (xSectionsId != 0)
            {
                if (DbXSection.CountXSection(instance.DBConnection, xSectionsId) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// XSect内に未計測座標が存在するかどうかをチェック
        /// </summary>
        /// <param name="xsection"></param>
        /// <returns></returns>
        public static bool CheckExistUnMeasuredPoint(XSection xsection)
        {
            // Stops at the first point that is a control point but has MeasuredFormCtrl false; an
            // empty point list gives false.
            for (int index = 0; index < xsection.ComposedPoints.Count; index++)
            {
                if (xsection.ComposedPoints[index].Control && xsection.ComposedPoints[index].MeasuredFormCtrl == false)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region cumulative distance
        /// <summary>
        /// 累加距離取得
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="stationNo"></param>
        /// <param name="addDistance"></param>
        /// <returns></returns>
        public static Distance GetCumulativeDist(BaseDataCenter instance, int stationNo, Distance addDistance)
        {
            // Uses the brake list already held by instance, unlike the private string overload,
            // which reads brakes from the database; a failed calculation returns
            // Distance.DataEmpty instead of a partial value.
            NumberPoint numberPoint = new NumberPoint(instance.Horizontal, instance.BrakeList);
            if (!numberPoint.CalcCumulativeDist(stationNo, addDistance))
            {
                return Distance.DataEmpty;
            }
            return numberPoint.CumulativeDist;
        }
        #endregion

        #region BuildForm

        /// <summary>
        /// Get BuildForm List
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xSectionID"></param>
        /// <returns></returns>
        private static List<DbBuildForm> GetBuildFormList(BaseDataCenter instance, int xSectionID)
        {
            return DbBuildForm.GetBuildFormListFromDB(instance.DBConnection, xSectionID);
        }

        /// <summary>
        /// Get BuildForm List
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xSectionID"></param>
        /// <param name="xsectType"></param>
        /// <returns></returns>
        public static List<DbBuildForm> GetBuildFormList(BaseDataCenter instance, int xSectionID, XSectType xsectType)
        {
            // Keeps each build form of the section whose TemplateID matches a template of the
            // type; a form matching two templates that carry the same TemplateID is added once per
            // match.
            List<DbBuildForm> tmpAll = DbBuildForm.GetBuildFormListFromDB(instance.DBConnection, xSectionID);
            List<DbBuildForm> buildForms = new List<DbBuildForm>();

            // When the type has no DbXSectType, an empty one is added to the caller's object, so
            // afterwards the list is not empty and later calls skip this step.
            if (xsectType.DbXSectTypeList.Count == 0) xsectType.DbXSectTypeList.Add(new DbXSectType());

            foreach (DbBuildForm bform in tmpAll)
            {
                foreach (DbBuildFormTemplate temp in xsectType.DbTemplateList)
                {
                    if (bform.TemplateID == temp.TemplateID)
                    {
                        buildForms.Add(bform);
                    }
                }
            }

            // This order, by DbBuildForm.CompareTemplateID, is the one the composed-point merge
            // and each XSection's BuildForm list follow.
            buildForms.Sort(DbBuildForm.CompareTemplateID);
            return buildForms;
        }

        #endregion

        #region XSectionList

        /// <summary>
        /// DbXSection To XSection List By XSectType
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="dbXSection"></param>
        /// <param name="xsectType"></param>
        /// <returns></returns>
        private static List<XSection> DbXSectionToXSectionByXSectType(BaseDataCenter instance, DbXSection dbXSection, XSectType xsectType)
        {
            // A section without a change gives one XSection holding all matched build forms. A
            // changed section is split by the XSectChg attribute bit: forms without it make a
            // before part and forms with it an after part, added in that order, and a part with no
            // forms is left out. No matched build forms gives an empty list.
            List<XSection> XSectList = new List<XSection>();
            List<DbBuildForm> buildFormList = null;
            XSection xSection = new XSection();

            buildFormList = GetBuildFormList(instance, dbXSection.XSectionID, xsectType);

            // Before and after parts share this one DbXSection object, so a change made through
            // one part shows in the other.
            xSection.DbXSection = dbXSection;
            xSection.AlignmentValid = instance.AlignmentValid;
            // 常時XSectionにはBuildForm一個
            if (buildFormList != null && buildFormList.Count > 0)
            {
                //=============================================
                // 断面変更用Xsection
                //=============================================
                if (dbXSection.XSectChg == true)
                {
                    //--------------------
                    // 変更前Xsection
                    //--------------------
                    for (int i = 0; i < buildFormList.Count; i++)
                    {
                        // 変更後フラグ(0x10)なし
                        if ((buildFormList[i].Attributes & BuildFormAttributesT.XSectChg) == 0)
                        {
                            xSection.BuildForm.Add(buildFormList[i]);
                        }
                    }

                    // The before part is marked XSectChg false; its ControlSect, DirectionAngle
                    // and TargetPntID are not set here.
                    if (xSection.BuildForm.Count > 0)
                    {
                        xSection.XSectChg = false;
                        xSection.StructureType = instance.JobInfo.StructureType;
                        XSectList.Add(xSection);
                    }

                    //--------------------
                    // 変更後Xsection
                    //--------------------
                    XSection xSectionChg = null;

                    for (int i = 0; i < buildFormList.Count; i++)
                    {
                        // 変更後
                        if ((buildFormList[i].Attributes & BuildFormAttributesT.XSectChg) > 0)
                        {
                            if (xSectionChg == null)
                            {
                                xSectionChg = new XSection();
                                xSectionChg.DbXSection = dbXSection;
                                xSectionChg.AlignmentValid = instance.AlignmentValid;
                            }
                            xSectionChg.BuildForm.Add(buildFormList[i]);
                        }
                    }

                    if (xSectionChg != null)
                    {
                        // 計測済みフラグ(0x02)
                        if ((((xSectionChg.DbXSection.ControlSect2 == null ? 0 : xSectionChg.DbXSection.ControlSect2.Value) & 2) > 0))
                        {
                            xSectionChg.ControlSect = true;
                        }

                        xSectionChg.XSectChg = true;
                        // The after part takes the record's second rotation and target point,
                        // which CalcComposedPointCoordinate then uses for its direction.
                        xSectionChg.DirectionAngle = xSectionChg.DbXSection.DirectionAngle2;
                        xSectionChg.TargetPntID = xSectionChg.DbXSection.TargetPntID2;
                        xSectionChg.StructureType = instance.JobInfo.StructureType;
                        XSectList.Add(xSectionChg);
                    }
                }
                else
                {
                    // An unchanged section takes every matched form; its XSectChg is not set here.
                    xSection.StructureType = instance.JobInfo.StructureType;
                    for (int i = 0; i < buildFormList.Count; i++)
                    {
                        xSection.BuildForm.Add(buildFormList[i]);
                    }
                    XSectList.Add(xSection);
                }
            }

            return XSectList;
        }

        #endregion

        #region CoordinateControlList

        /// <summary>
        /// 累加距離取得
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private static Distance GetCumulativeDist(BaseDataCenter instance, string name)
        {
            // Reads the brake list for the current horizontal from the database on each call and
            // passes the current prefix and main interval; an unparsable name, or one without an
            // added distance, gives Distance.DataEmpty.
            NumberPoint numberPoint = ToNumberPoint(name, instance.Prefix.PrefixNO, instance.Horizontal.IntervalMain, instance.Horizontal,
                                                   DbBrake.GetBrakeListFromDB(instance.DBConnection, instance.Horizontal.HorizontalID));
            if (numberPoint == null)
            {
                return Distance.DataEmpty;
            }
            return numberPoint.CumulativeDist;
        }

        /// <summary>
        /// Find XSection Name
        /// </summary>
        /// <param name="inputCumulativeDist"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static CoordinateControlList.ElementPnt FindXSectionName(Distance inputCumulativeDist, List<CoordinateControlList.ElementPnt> list)
        {
            // Returns the first element within 0.001 of the input in list order: for an input of
            // 100.0005 an element at 100.000 matches, one at 100.002 does not. No match, or an
            // empty list, returns null.
            foreach (CoordinateControlList.ElementPnt e in list)
            {
                Distance diff = inputCumulativeDist - e.CumulativDist;
                diff = (Distance)Math.Abs((double)diff);
                if ((double)diff <= 0.001)
                {
                    return e;
                }
            }
            return null;
        }

        /// <summary>
        /// 断面中心点名取得
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="CumulativeDist"></param>
        /// <returns></returns>
        public static string GetCenterName(BaseDataCenter instance, Distance CumulativeDist)
        {
            string pointName = string.Empty;
            // A name from ListEMDist within 0.001 wins; otherwise a station name is formatted from
            // the distance with the current prefix, and an empty string is returned when the
            // station cannot be computed.
            CoordinateControlList.ElementPnt center = FindXSectionName(CumulativeDist, instance.CoordinateControlList.ListEMDist);
            if (center != null)
            {
                pointName = center.Name;
            }
            else
            {
                NumberPoint numberPoint = new NumberPoint(instance.Horizontal, instance.BrakeList);
                if (numberPoint.CalcStationNo(CumulativeDist))
                {
                    pointName = numberPoint.ToString(instance.Prefix.PrefixNO);
                }
            }
            return pointName;
        }
        #endregion

        /// <summary>
        /// 構造物一覧の名前を取得する
        /// </summary>
        public static string GetBuildFormName(XSection xsection)
        {
            string strBuildForm = string.Empty;
            if (xsection.BuildForm != null)
            {
                List<DbBuildForm> buildFormList = xsection.BuildForm;
                Dictionary<string, int> buildFormDict = new Dictionary<string, int>();
                // Sorts the section's own BuildForm list in place by BuildFormID, so callers see
                // that order afterwards. Distinct names are then joined with "-" in that order and
                // repeats skipped: forms named A, B, A, C give "A-B-C". The dictionary serves only
                // as a set of names already seen.
                buildFormList.Sort(DbBuildForm.CompareBuildFormID);

                for (int i = 0; i < buildFormList.Count; i++)
                {
                    if (!buildFormDict.TryGetValue(buildFormList[i].Name, out int _))
                    {
                        buildFormDict.Add(buildFormList[i].Name, buildFormList[i].BuildFormID);
                        // i is 0 only for the first form, whose name is new, so the separator goes
                        // before every later distinct name.
                        if (i != 0)
                        {
                            strBuildForm += "-";
                        }
                        strBuildForm += buildFormList[i].Name;
                    }
                }
                buildFormDict.Clear();
            }

            return strBuildForm;
        }

        #region XSectionLineElement

        /// <summary>
        /// Get XSectionLine Element List
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static List<XSectionLineElement> GetXSectionLineElementList(BaseDataCenter instance, XSection xsection)
        {
            // Left List
            List<XSectionLineElement> xSectionLineList = GetXSectionLineElementLeftList(instance, xsection);

            // Right List
            List<XSectionLineElement> xSectionLineRightList = GetXSectionLineElementRightList(instance, xsection);

            // Join Left List and Right List  
            xSectionLineList.AddRange(xSectionLineRightList);

            // Sort by Line No
            xSectionLineList.Sort((lhs, rhs) => { return XSectionLineElement.CompareByLineNo(lhs, rhs, instance); });
            // Both halves restart LineNo at 1 for each build form, so how left and right elements
            // with equal numbers interleave rests on XSectionLineElement.CompareByLineNo, which
            // also receives instance.
            return xSectionLineList;
        }

        /// <summary>
        /// Get XSectionLine Element List
        /// </summary>
        /// <returns></returns>
        private static List<XSectionLineElement> GetXSectionLineElementLeftList(BaseDataCenter instance, XSection xsection)
        {
            // ComposedPoints is read as blocks, one per build form, each holding a Center point.
            // For each block the walk starts at its center and steps down the list (up for River
            // and Bridge), turning each consecutive pair of points into a line element. It stops
            // at a point of the stop type, at another Center, or at the list end. A list without
            // any Center gives no elements.
            List<XSectionLineElement> xSectionLineList = new List<XSectionLineElement>();

            // Get ComposedPoint List
            List<ComposedPoint> composedPoints = xsection.ComposedPoints;

            int cpIndex = FindCenterIndex(composedPoints);
            if (cpIndex < 0)
            {
                return xSectionLineList;
            }

            // Found before the walk because the walk moves cpIndex; this keeps the next block's
            // center known.
            int nextCpIndex = FindCenterIndexNext(cpIndex, composedPoints);

            // Loop for BuildForm List
            int numBuildForm = xsection.BuildForm.Count;
            for (int buildFormIndex = 0; buildFormIndex < numBuildForm; buildFormIndex++)
            {
                // Each block's first element runs from its center to the neighbor, starting from a
                // new ComposedPoint built from the center.
                ComposedPoint cp0 = new ComposedPoint(composedPoints[cpIndex]);

                // Loop for ComposedPoints List
                // 中心以外(中心左)
                int lineNo = 0;
                //DbJobInfo.STRUCTURE_TYPE_SPB
                LocationType locationType = (instance.JobInfo.StructureType == StructureType.River ||
                                             instance.JobInfo.StructureType == StructureType.Bridge) ?
                                            LocationType.Right : LocationType.Left;
                // The stop type is Left for other structures and Right for River and Bridge; a
                // stop-type point right next to the center means that block makes no element.
                while (cpIndex < composedPoints.Count && cpIndex >= 0 && composedPoints[cpIndex].LocationType != locationType)
                {
                    // 線形継ぎ足し断面の場合
                    if (composedPoints[cpIndex].LocationType == LocationType.Center)
                    {
                        //DbJobInfo.STRUCTURE_TYPE_SPB
                        cpIndex = (instance.JobInfo.StructureType == StructureType.River ||
                                   instance.JobInfo.StructureType == StructureType.Bridge) ? cpIndex + 1 : cpIndex - 1;

                        // Stepping past either end of the list, or finding a second Center right
                        // after the first, ends this block's walk.
                        if (cpIndex < 0 || cpIndex >= composedPoints.Count)
                        {
                            break;
                        }
                        if (composedPoints[cpIndex].LocationType != LocationType.Center)
                        {
                            continue;
                        }
                        break;
                    }

                    // lineNo counts elements within the current block only and starts again at 1
                    // for the next one.
                    lineNo++;

                    // 行No(要素番号)
                    string strLineNo = numBuildForm > 1 ? string.Format("{0}-{1}", buildFormIndex + 1, lineNo) : lineNo.ToString();

                    // 断面線要素
                    ComposedPoint cp1 = new ComposedPoint(composedPoints[cpIndex]);
                    XSectionLineElement xlel = XSectionLineElement.CalcXSectionLineElement(cp0, cp1);
                    // With several build forms the label joins block and element number, so the
                    // second element of the first block reads "1-2"; with one build form it reads
                    // "2" and BuildFormNo stays 0.
                    xlel.LineNoString = strLineNo;
                    xlel.BuildFormNo = numBuildForm > 1 ? buildFormIndex + 1 : 0;
                    xlel.LineNo = lineNo;

                    // 断面線要素リストへ
                    xSectionLineList.Add(xlel);
                    // The end point becomes the next start, so the elements chain outward from the
                    // center without gaps.
                    cp0 = cp1;

                    //DbJobInfo.STRUCTURE_TYPE_SPB
                    cpIndex = (instance.JobInfo.StructureType == StructureType.River ||
                               instance.JobInfo.StructureType == StructureType.Bridge) ? cpIndex + 1 : cpIndex - 1;
                    if (cpIndex < 0 || cpIndex >= composedPoints.Count || composedPoints[cpIndex].LocationType == LocationType.Center)
                    {
                        break;
                    }
                }

                // Fewer centers than build forms ends the loop early, so at most as many blocks
                // are walked as there are centers.
                if (nextCpIndex < 0)
                {
                    break;
                }

                // FindCenterIndexNext counts its start index as the first center: with centers at
                // 3 and 9 it gives 9 from 3, and -1 from 9 when no third center exists.
                cpIndex = nextCpIndex;
                nextCpIndex = FindCenterIndexNext(nextCpIndex, composedPoints);
            }

            return xSectionLineList;
        }

        /// <summary>
        /// Get XSectionLine Element List
        /// </summary>
        /// <returns></returns>
        private static List<XSectionLineElement> GetXSectionLineElementRightList(BaseDataCenter instance, XSection xsection)
        {
            // Mirrors the left walk: from each center it steps up the list (down for River and
            // Bridge) and stops at a Left point (Right for River and Bridge), another Center or
            // the list end. Both walks start from the same center, so the center is the first
            // segment start on both sides.
            List<XSectionLineElement> xSectionLineList = new List<XSectionLineElement>();

            // Get ComposedPoint List
            List<ComposedPoint> composedPoints = xsection.ComposedPoints;

            int cpIndex = FindCenterIndex(composedPoints);
            if (cpIndex < 0)
            {
                return xSectionLineList;
            }

            int nextCpIndex = FindCenterIndexNext(cpIndex, composedPoints);

            // Loop for BuildForm List
            int numBuildForm = xsection.BuildForm.Count;
            for (int buildFormIndex = 0; buildFormIndex < numBuildForm; buildFormIndex++)
            {
                ComposedPoint cp0 = new ComposedPoint(composedPoints[cpIndex]);

                // Loop for ComposedPoints List
                int lineNo = 0;

                // 中心以外(中心右)
                //DbJobInfo.STRUCTURE_TYPE_SPB
                LocationType locationType = (instance.JobInfo.StructureType == StructureType.River ||
                                             instance.JobInfo.StructureType == StructureType.Bridge) ?
                                            LocationType.Left : LocationType.Right;

                while (cpIndex < composedPoints.Count && cpIndex >= 0 && composedPoints[cpIndex].LocationType != locationType)
                {
                    if (composedPoints[cpIndex].LocationType == LocationType.Center)
                    {
                        //DbJobInfo.STRUCTURE_TYPE_SPB
                        cpIndex = (instance.JobInfo.StructureType == StructureType.River ||
                                   instance.JobInfo.StructureType == StructureType.Bridge) ? cpIndex - 1 : cpIndex + 1;

                        // As on the other side, running off the list or meeting a second Center
                        // right after the first ends this block's walk.
                        if (cpIndex < 0 || cpIndex >= composedPoints.Count)
                        {
                            break;
                        }
                        if (composedPoints[cpIndex].LocationType != LocationType.Center)
                        {
                            continue;
                        }
                        break;
                    }

                    // Numbering restarts per block here too, so right-side elements carry the same
                    // numbers as left-side ones.
                    lineNo++;

                    // 行No(要素番号)
                    string strLineNo = numBuildForm > 1 ? string.Format("{0}-{1}", buildFormIndex + 1, lineNo) : lineNo.ToString();

                    // 断面線要素
                    ComposedPoint cp1 = new ComposedPoint(composedPoints[cpIndex]);
                    XSectionLineElement xlel = XSectionLineElement.CalcXSectionLineElement(cp0, cp1);
                    xlel.LineNoString = strLineNo;
                    xlel.BuildFormNo = numBuildForm > 1 ? buildFormIndex + 1 : 0;
                    xlel.LineNo = lineNo;

                    // 断面線要素リストへ
                    xSectionLineList.Add(xlel);
                    cp0 = cp1;

                    //DbJobInfo.STRUCTURE_TYPE_SPB
                    cpIndex = (instance.JobInfo.StructureType == StructureType.River ||
                               instance.JobInfo.StructureType == StructureType.Bridge) ? cpIndex - 1 : cpIndex + 1;

                    if (cpIndex < 0 || cpIndex >= composedPoints.Count || composedPoints[cpIndex].LocationType == LocationType.Center)
                    {
                        break;
                    }
                }

                // The same early end as the left walk when no further center exists.
                if (nextCpIndex < 0)
                {
                    break;
                }

                cpIndex = nextCpIndex;
                nextCpIndex = FindCenterIndexNext(nextCpIndex, composedPoints);
            }

            return xSectionLineList;
        }
        #endregion

        /// <summary>
        /// 中心の構成点の場所を取得
        /// </summary>
        /// <param name="composedPoints"></param>
        /// <returns></returns>
        public static int FindCenterIndex(List<ComposedPoint> composedPoints)
        {
            // Returns the first Center in list order, or -1, which both walks treat as having no
            // elements.
            for (int i = 0; i < composedPoints.Count; i++)
            {
                if (composedPoints[i].LocationType == LocationType.Center)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 次の中心の構成点の場所を取得
        /// </summary>
        /// <param name="sIndex"></param>
        /// <param name="composedPoints"></param>
        /// <returns></returns>
        public static int FindCenterIndexNext(int sIndex, List<ComposedPoint> composedPoints)
        {
            // Starting at sIndex itself, returns the index of the second Center seen; from a
            // center this is the next center after it, and from any other point one center is
            // passed over.
            int centerCount = 0;
            for (int i = sIndex; i < composedPoints.Count; i++)
            {
                if (composedPoints[i].LocationType == LocationType.Center)
                {
                    centerCount++;
                    if (centerCount == 2)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        #region CalcMain
        /// <summary>
        /// 形状を計算する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="ComposedPointsData0"></param>
        /// <param name="ComposedPointsData1"></param>
        /// <param name="xsectionPrev"></param>
        /// <param name="xsectionNext"></param>
        /// <param name="CumulativeDist"></param>
        /// <param name="compDataList"></param>
        public static void CalcMain(BaseDataCenter instance, List<ComposedPointData> ComposedPointsData0, List<ComposedPointData> ComposedPointsData1,
                                    XSection xsectionPrev, XSection xsectionNext, Distance CumulativeDist, List<ComposedPointData> compDataList)
        {
            // Passes the two sections' cumulative distances on to the overload that works on
            // distances.
            CalcMain(ComposedPointsData0, ComposedPointsData1, xsectionPrev.CumulativDist, xsectionNext.CumulativDist, CumulativeDist, compDataList);
        }

        /// <summary>
        /// 形状を計算する
        /// </summary>
        /// <param name="ComposedPointsData0"></param>
        /// <param name="ComposedPointsData1"></param>
        /// <param name="prevCumulativeDist"></param>
        /// <param name="nextCumulativeDist"></param>
        /// <param name="CumulativeDist"></param>
        /// <param name="compDataList"></param>
        public static void CalcMain(List<ComposedPointData> ComposedPointsData0, List<ComposedPointData> ComposedPointsData1,
                                    Distance prevCumulativeDist, Distance nextCumulativeDist, Distance CumulativeDist, List<ComposedPointData> compDataList)
        {
            // For each point of the next section, the point with the same Code in the previous
            // section is found and a point is interpolated at CumulativeDist with ratio t = dist0x
            // / dist01. With the previous section at 100, the next at 120 and the target at 105, t
            // is 0.25. Points without a partner, or whose segments cannot be aligned, give no
            // output, so compDataList can end up shorter than ComposedPointsData1; results are
            // appended in that list's order.
            for (int index = 0; index < ComposedPointsData1.Count; index++)
            {
                // ComposedPointsData1
                ComposedPointData comp1 = ComposedPointsData1[index];
                // ComposedPointsData0
                double dist0x = 0;
                double dist01 = double.MaxValue;
                double xWidth, xHeight;
                double wfWidth = xWidth = (double)comp1.CLLength;
                double hf1 = xHeight = (double)comp1.Height;
                double wxWidth;
                double xCenterOffsetWidth, xCenterOffsetHeight;

                ComposedPointData comp0 = null;
                int index0 = ComposedPointsData0.FindIndex((cp) => cp.Code == comp1.Code);
                if (index0 >= 0)
                {
                    comp0 = ComposedPointsData0[index0];

                    // dimの登録が一つだけでかつ始点と終点の構成点の位置が左右逆の場合は、両方を逆に引きなおす
                    if (comp0.ComposedPnt2 != null && comp1.ComposedPnt2 != null &&
                        comp0.ComposedPnt2.CPCode != comp1.ComposedPnt2.CPCode)
                    {
                        // When the two sections measure a point's segment from different partner
                        // points, the previous data is rebuilt from the partner code used by the
                        // next section, or failing that the next data from the previous partner,
                        // so both describe the same segment.
                        ComposedPointData comp = ComposedPointsData0.Find((cp) => cp.Code == comp1.ComposedPnt2.CPCode);
                        if (comp != null)
                        {
                            comp0 = CalcLineInfo(comp.ComposedPnt, comp0.ComposedPnt, comp0.CenterComposedPnt);
                        }
                        else
                        {
                            comp = ComposedPointsData1.Find((cp) => cp.Code == comp0.ComposedPnt2.CPCode);
                            if (comp == null)
                            {
                                // If neither section holds the other's partner point, this point
                                // is skipped.
                                continue;
                            }
                            comp1 = CalcLineInfo(comp.ComposedPnt, comp1.ComposedPnt, comp1.CenterComposedPnt);
                        }
                    }

                    //中心i―１と中心i間の距離
                    DbComposedPnt center0 = comp0.CenterComposedPnt;
                    DbComposedPnt center1 = comp1.CenterComposedPnt;
                    dist01 = (double)(nextCumulativeDist - prevCumulativeDist);

                    //中心i-1と計測断面間の距離
                    dist0x = (double)(CumulativeDist - prevCumulativeDist);
                    // The center moves linearly too: center offsets of 0 and 2 at t 0.25 give 0.5.
                    xCenterOffsetWidth = CalcCenterOffsetWidth(center0, center1, (Distance)dist0x, (Distance)dist01);
                    xCenterOffsetHeight = (double)CalcCenterOffsetHeight(center0, center1, (Distance)dist0x, (Distance)dist01);

                    // 中心構成点座標内挿
                    DbComposedPnt dbCenter = ComposedPoint.CopyDbComposedPoint(center0);
                    dbCenter.CLOffset = (Distance)xCenterOffsetWidth;
                    dbCenter.H = (Distance)xCenterOffsetHeight;

                    //内挿座標(中心0からのオフセットで計算する)
                    wfWidth = (double)(comp0.CLLength - center0.CLOffset);
                    wxWidth = (double)(comp1.CLLength - center1.CLOffset);
                    double xWidthCompHeight = wfWidth + (wxWidth - wfWidth) * dist0x / dist01; //要求断面の0からのオフセット比例計算

                    // Heights follow the same center-relative scheme, with the interpolated center
                    // height added back.
                    hf1 = (double)(comp0.Height - center0.H);
                    xHeight = (double)(comp1.Height - center1.H);

                    // 法勾配
                    double slope = comp0.Slope + (comp1.Slope - comp0.Slope) * dist0x / dist01;
                    double wxHeightWidth = hf1 + (xHeight - hf1) * dist0x / dist01;

                    //補正量
                    wxHeightWidth = wxHeightWidth + xCenterOffsetHeight; //中心
                    xWidthCompHeight = xWidthCompHeight + xCenterOffsetWidth; //中心

                    //構成点
                    DbComposedPnt comp0wkComposedPnt = ComposedPoint.CopyDbComposedPoint(comp0.ComposedPnt);
                    // The output point takes comp0's point with the new CLOffset and H and is
                    // paired with the interpolated center rather than with either section's
                    // center.
                    comp0wkComposedPnt.CLOffset = (Distance)xWidthCompHeight;
                    comp0wkComposedPnt.H = (Distance)wxHeightWidth;
                    ComposedPointData comp0wk = new ComposedPointData(comp0wkComposedPnt, dbCenter);

                    // 線幅
                    double nLineWidth = (double)(comp0.LineWidth + (comp1.LineWidth - comp0.LineWidth) * (Distance)dist0x / (Distance)dist01);

                    double nLineHeight;
                    // For gentle slopes, at most 15 in absolute value at both ends, the segment
                    // height follows from the interpolated width and slope divided by 100: width 4
                    // and slope 2 give 0.08. Steeper ends interpolate LineHeight directly.
                    if (Math.Abs(comp0.Slope) <= 15.0 && Math.Abs(comp1.Slope) <= 15.0)
                    {
                        nLineHeight = nLineWidth * slope / 100.0;
                    }
                    else
                    {
                        nLineHeight = (double)(comp0.LineHeight + (comp1.LineHeight - comp0.LineHeight) * (Distance)dist0x / (Distance)dist01);
                    }

                    // An infinite or NaN result from the slope formula falls back to interpolating
                    // LineHeight.
                    if ((double.IsInfinity(nLineHeight)) || (double.IsNaN(nLineHeight)))
                    {
                        nLineHeight = (double)(comp0.LineHeight + (comp1.LineHeight - comp0.LineHeight) * (Distance)dist0x / (Distance)dist01);
                    }

                    comp0wk.Slope = slope;
                    comp0wk.LineWidth = (Distance)nLineWidth;
                    comp0wk.LineHeight = (Distance)nLineHeight;
                    compDataList.Add(comp0wk);
                }
            }
        }

        /// <summary>
        /// 中心オフセット幅を計算する
        /// </summary>
        /// <param name="center0"></param>
        /// <param name="center1"></param>
        /// <param name="dist0x"></param>
        /// <param name="dist01"></param>
        /// <returns></returns>
        protected static double CalcCenterOffsetWidth(DbComposedPnt center0, DbComposedPnt center1, Distance dist0x, Distance dist01)
        {
            // Linear interpolation of the center's CLOffset: center0 + (center1 - center0) *
            // dist0x / dist01, which gives center0 at dist0x 0 and center1 at dist0x equal to
            // dist01.
            double cw1 = (double)(center1.CLOffset - center0.CLOffset);               //中心i-1と中心i間の中心オフセット幅
            return (double)(center0.CLOffset + (Distance)cw1 * dist0x / dist01);                //中心オフセット幅を内挿
        }

        /// <summary>
        /// 中心オフセット高を計算する
        /// </summary>
        /// <param name="center0"></param>
        /// <param name="center1"></param>
        /// <param name="dist0x"></param>
        /// <param name="dist01"></param>
        /// <returns></returns>
        protected static Distance CalcCenterOffsetHeight(DbComposedPnt center0, DbComposedPnt center1, Distance dist0x, Distance dist01)
        {
            // The same interpolation for H: heights 10 and 12 at dist0x 5 of dist01 20 give 10.5.
            double ch1 = (double)(center1.H - center0.H);                     //中心i-1と中心i間の中心オフセット高さ
            return center0.H + (Distance)ch1 * dist0x / dist01;          //中心オフセット高さを内挿
        }

        /// <summary>
        /// 構成点人データにセットする
        /// </summary>
        /// <param name="cpList"></param>
        /// <returns></returns>
        public static List<ComposedPointData> SetComposedPntData(List<DbComposedPnt> cpList)
        {
            // Builds one entry per point in list order, each describing the segment from the
            // point's neighbor nearer the center out to the point. Five points with the center at
            // index 2 give entries for 0 and 1, the center, then 3 and 4.
            List<ComposedPointData> cpDataList = new List<ComposedPointData>();

            //中心を検索する
            DbComposedPnt center = null;
            int centerIndex = cpList.FindIndex((cp) => cp.LocationType == LocationType.Center);
            // Without a Center, a center at offset 0 and height 0 is made, the first loop and the
            // center entry are skipped, and the second loop starts at 0, so cpList[0] gets no
            // entry and the result is one entry shorter than cpList.
            if (centerIndex < 0)
            {
                center = new DbComposedPnt();
                center.LocationType = LocationType.Center;
                center.CLOffset = center.H = (Distance)0.0;
            }
            else
            {
                center = cpList[centerIndex];
            }

            //中心の左右を検索する
            for (int i = centerIndex; i > 0; i--)
            {
                ComposedPointData cpData = CalcLineInfo(cpList[i], cpList[i - 1], center);
                cpDataList.Add(cpData);
            }
            // The left-side entries were collected from the center outward; reversing puts them
            // back in list order before the center is appended.
            cpDataList.Reverse();
            if (centerIndex >= 0)
            {
                // The center entry has zero width, height and slope and names itself as partner,
                // so heights accumulated from it start at the center's own height.
                ComposedPointData cpData = new ComposedPointData(center, center);
                cpData.LineHeight = (Distance)0.0;
                cpData.LineWidth = (Distance)0.0;
                cpData.Slope = 0.0;
                cpData.ComposedPnt2 = center;
                cpDataList.Add(cpData);
            }

            // Math.Max starts this loop at 0 when no center was found.
            for (int i = Math.Max(centerIndex, 0); i < cpList.Count - 1; i++)
            {
                ComposedPointData cpData = CalcLineInfo(cpList[i], cpList[i + 1], center);
                cpDataList.Add(cpData);
            }

            return cpDataList;
        }

        /// <summary>
        /// 構成点を高さ情報で修正する
        /// </summary>
        /// <param name="cpList"></param>
        /// <returns></returns>
        protected static List<ComposedPoint> SetComposedPntHeight(List<ComposedPointData> cpList)
        {
            // Rebuilds absolute heights by adding each entry's LineHeight outward from the center
            // height, the left side first and then the right, and returns new points in list order
            // with the center once. The center entry in cpList is changed in place, and without a
            // Center an empty list is returned.
            List<ComposedPoint> composedPointList = new List<ComposedPoint>();
            //中心を検索する
            int centerIndex = cpList.FindIndex((cp) => cp.LocationType == LocationType.Center);
            if (centerIndex < 0)
            {
                // 中心がない場合はなにもしない
                return composedPointList;
            }

            // The center entry takes its height, offset and point from its CenterComposedPnt.
            cpList[centerIndex].Height = cpList[centerIndex].CenterComposedPnt.H;
            cpList[centerIndex].CLLength = cpList[centerIndex].CenterComposedPnt.CLOffset;
            cpList[centerIndex].ComposedPnt = cpList[centerIndex].CenterComposedPnt;
            Distance h = (Distance)0.0;
            if (cpList.Count > 0)
            {
                // The starting height is read from the first entry's center, so all entries are
                // taken to share one center height.
                h = cpList[0].CenterComposedPnt.H;
            }

            //中心の左右を検索する
            for (int i = centerIndex; i >= 0; i--)
            {
                ComposedPoint cp = new ComposedPoint(cpList[i].ComposedPnt);
                // Heights chain outward: a center H of 10 with a center LineHeight of 0 and
                // entries at indices 1 and 0 carrying LineHeight -0.5 and -1 gives 9.5 and 8.5.
                cp.Height = h + cpList[i].LineHeight;
                h += cpList[i].LineHeight;
                composedPointList.Add(cp);
            }
            // The left side was built from the center outward; reversing restores list order,
            // ending with the center.
            composedPointList.Reverse();

            if (cpList.Count > 0)
            {
                // h is reset so the right side also accumulates from the center; the center itself
                // is skipped below because the left pass already added it.
                h = cpList[0].CenterComposedPnt.H;
            }
            else
            {
                h = (Distance)0.0;
            }

            for (int i = centerIndex; i < cpList.Count; i++)
            {
                ComposedPoint cp = new ComposedPoint(cpList[i].ComposedPnt);
                cp.Height = h + cpList[i].LineHeight;
                h += cpList[i].LineHeight;
                if (i != centerIndex)
                {
                    composedPointList.Add(cp);
                }
            }

            return composedPointList;
        }

        /// <summary>
        /// 2点間の距離、角度、高さを計算する
        /// </summary>
        /// <param name="cpBase"></param>
        /// <param name="cpOther"></param>
        /// <param name="center"></param>
        /// <returns></returns>
        protected static ComposedPointData CalcLineInfo(DbComposedPnt cpBase, DbComposedPnt cpOther, DbComposedPnt center)
        {

            // The result describes cpOther, with ComposedPnt2 set to cpBase and the height, width
            // and slope of the line from cpBase to cpOther. A null cpOther makes it describe
            // cpBase with no line values, and a null line info leaves the line values and
            // ComposedPnt2 unset.
            ComposedPointData compData = new ComposedPointData(cpOther, center);
            if (cpOther == null)
            {
                compData = new ComposedPointData(cpBase, center);
                return compData;
            }

            XSectionLineInfo xsLineInfo = XSectionLineInfo.CalcXSectionLineInfo(new ComposedPoint(cpBase), new ComposedPoint(cpOther));
            if (xsLineInfo != null)
            {
                compData.LineHeight = xsLineInfo.Height;
                compData.LineWidth = xsLineInfo.LineWidth;
                compData.Slope = xsLineInfo.Slope;
                compData.ComposedPnt2 = cpBase;      //構成点２
            }

            return compData;
        }
        #endregion CalcMain
        #endregion public Static function
    }

    #endregion 作成
}
