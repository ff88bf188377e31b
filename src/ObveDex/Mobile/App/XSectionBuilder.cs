/*
 * Builds and maintains cross sections and their composed points in the database. MakeupXSection
 * inserts or updates a cross section at a given cumulative distance between two change-list
 * entries of the same template. AddNewPnts or UpdatePnts then computes its points from the two
 * neighbouring build forms through XSectionControl.CalcMain. The AddNewPnts overloads chain into
 * one another and end in DbFormCtrlTarget and DbFormCtrlTargetPnt rows that link the center point
 * outward, point by point. FitToCenterLine trims cross sections to the horizontal alignment's
 * span, creating edge sections through MakeupXSection first, and then removes templates that no
 * build form uses.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.DBManager;
    using ObveDex.Mobile.UIParts;
    public static class XSectionBuilder
    {
        /// <summary>
        /// Attribute bit values. SecAttrHorzVert is tested against a change entry's build form
        /// attributes. SecAttrHorzDelete and SecAttrHorzInsert are written as the update type in
        /// DeteteOrUpdateXSection, and SecAttrHorzMask (bits 1, 2 and 4) is cleared before that
        /// write. SecAttrAnomalyMask (bits 2 and 4) decides ControlSect. XSectAttrTargetFit marks
        /// cross sections that MakeupXSection leaves untouched.
        /// </summary>
        const int SecAttrHorzVert = 1;
        const int SecAttrHorzDelete = 1;
        const int SecAttrHorzInsert = 4;
        const int SecAttrHorzMask = 7;
        const int SecAttrAnomalyMask = 6;
        const int XSectAttrTargetFit = 0x40000000;

        #region public method

        /// <summary>
        /// datumから断面構築点を求めて、指定したcumulativeDistに作成する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="chgList"></param>
        /// <param name="cumulativeDist"></param>
        /// <param name="addAttributes"></param>
        /// <param name="deleteAttributes"></param>
        /// <returns></returns>
        public static bool MakeupXSection(
            BaseDataCenter instance,
            List<DbXSectionFormData> chgList,
            Distance cumulativeDist,
            int addAttributes,
            int deleteAttributes)
        {
            // result becomes true once any pair has produced a cross section. It is false both
            // when nothing matched and when an exception rolled everything back, so the return
            // value alone does not separate these two cases.
            bool result = false;
            DbXSectionFormData prevData = null;

            try
            {
                // All inserts and updates for every matching pair share one transaction. The catch
                // block rolls all of them back, and the commit still runs when no pair matched.
                instance.DBConnection.BeginTransaction();

                // The list is walked as consecutive pairs (prevData, formData). A pair matches
                // when both entries belong to one template, cumulativeDist lies strictly between
                // their distances, and formData lacks the SecAttrHorzVert bit. Example: entries at
                // 100 and 140 with cumulativeDist 120 match, but cumulativeDist 100 does not,
                // because the comparison with prevData must be below zero.
                foreach (DbXSectionFormData formData in chgList)
                {
                    //次の断面は同じ帳票でないとダメ
                    if (prevData != null
                        && prevData.TemplateName == formData.TemplateName
                        && RoundCalc.Compare(prevData.CumulativeDist, cumulativeDist) < 0
                        && RoundCalc.Compare(formData.CumulativeDist, cumulativeDist) > 0
                        && (formData.BuildFormAttributes & SecAttrHorzVert) == 0)
                    {
                        DbBuildForm buildForm = null;

                        // The template comes from the earlier entry of the pair. Its XSectionsID
                        // selects which cross-section set is searched and extended.
                        DbBuildFormTemplate bldFmtTeml = DbBuildFormTemplate.SearchDB(
                            instance.DBConnection, prevData.TemplateID);

                        DbXSection prevXSect = DbXSection.SearchDbByCumulativeDist(
                            instance.DBConnection, bldFmtTeml.XSectionsID, cumulativeDist);

                        // A near miss is accepted only when there are no attributes to add, as in
                        // the calls from MakeBeginEndEdge. The first section within 0.001 on
                        // either side is reused, and if it carries no attributes it is moved onto
                        // cumulativeDist. That new distance is saved by UpdateToDB in the
                        // existing-section branch below.
                        if (addAttributes == 0 && prevXSect == null)
                        {
                            List<DbXSection> list = DbXSection.SearchDbByCumulativeDist(
                                instance.DBConnection,
                                bldFmtTeml.XSectionsID,
                                cumulativeDist - (Distance)0.001, cumulativeDist + (Distance)0.001);
                            if (list != null)
                            {
                                prevXSect = list[0];
                                if (prevXSect.Attributes == 0)
                                {
                                    prevXSect.CumulativeDist = cumulativeDist;
                                }
                            }
                        }

                        if (prevXSect == null)
                        {
                            //まだ同測点の断面がない場合には作成
                            prevXSect = new DbXSection();
                            prevXSect.XSectionsID = bldFmtTeml.XSectionsID;
                            // A new section is a control section only when addAttributes has
                            // neither bit 2 nor bit 4 set. For example, addAttributes 0 or 1 gives
                            // true, while 4 or 6 gives false.
                            prevXSect.ControlSect = (addAttributes & SecAttrAnomalyMask) == 0;
                            prevXSect.CumulativeDist = cumulativeDist;
                            prevXSect.Attributes = addAttributes;
                            prevXSect.AddToDB(instance.DBConnection);
                        }
                        else
                        {
                            //フィットしている断面には変化点を作成しない
                            if ((prevXSect.Attributes & XSectAttrTargetFit) != 0)
                            {
                                // A section carrying XSectAttrTargetFit gets no attribute change,
                                // no build form and no points, and this pair leaves result
                                // unchanged.
                                continue;
                            }
                            //既存の断面ならば変化属性を追加
                            prevXSect.Attributes = (prevXSect.Attributes & ~deleteAttributes) | addAttributes;
                            prevXSect.ControlSect = (addAttributes & SecAttrAnomalyMask) == 0;
                            prevXSect.UpdateToDB(instance.DBConnection);

                            // Only an existing section can already hold a build form for this
                            // template. When it does, its points are updated in place rather than
                            // inserted again.
                            buildForm = DbBuildForm.SearchDbByTemplate(
                                instance.DBConnection, prevXSect.XSectionID, bldFmtTeml.TemplateID);
                        }
                        // buildForm is still null for a newly created section, so a new section
                        // always gets a fresh build form typed from the earlier entry's
                        // XSectTypeID.
                        if (buildForm == null)
                        {
                            buildForm = new DbBuildForm();
                            buildForm.Template = bldFmtTeml;
                            buildForm.XSectionID = prevXSect.XSectionID;
                            buildForm.XSectTypeID = prevData.XSectTypeID;
                            buildForm.AddToDB(instance.DBConnection);

                            // The build form is stored before its points because the points and
                            // target rows take buildForm.BuildFormID.
                            AddNewPnts(instance.DBConnection, cumulativeDist, prevData, formData,
                                buildForm, prevXSect.ControlSect);
                        }
                        else
                        {
                            //DB更新
                            UpdatePnts(instance.DBConnection, cumulativeDist, prevData, formData,
                                buildForm, prevXSect.ControlSect);
                        }

                        result = true;
                    }
                    prevData = formData;
                }

                instance.DBConnection.CommitTransaction();
            }
            catch (Exception)
            {
                // Any exception from a lookup or a write undoes every change made since
                // BeginTransaction, including the pairs processed before the failing one.
                instance.DBConnection.RollBackTransaction();
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 中間構築点を新規に作成する
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="cumulativeDist"></param>
        /// <param name="prevEdge"></param>
        /// <param name="nextEdge"></param>
        /// <param name="buildForm"></param>
        /// <param name="control"></param>
        static void AddNewPnts(
            DBConnection dbConnection,
            Distance cumulativeDist,
            DbXSectionFormData prevEdge,
            DbXSectionFormData nextEdge,
            DbBuildForm buildForm,
            bool control)
        {
            // The two edges of the pair supply the reference point sets: prevEdge at the earlier
            // distance and nextEdge at the later one.
            List<DbComposedPnt> leftCmPnts = DbComposedPnt.GetComposedPntListFromDbWithoutCrossPnt(
                        dbConnection, prevEdge.BuildFormID);

            List<DbComposedPnt> rightCmPnts = DbComposedPnt.GetComposedPntListFromDbWithoutCrossPnt(
                dbConnection, nextEdge.BuildFormID);

            var leftCpList = XSectionControl.SetComposedPntData(leftCmPnts);
            var rightCpList = XSectionControl.SetComposedPntData(rightCmPnts);

            var newList = new List<ComposedPointData>();
            // CalcMain receives both converted lists, their two distances and the target
            // cumulativeDist, and appends the points for the new section to newList.
            XSectionControl.CalcMain(
                    leftCpList,
                    rightCpList,
                    prevEdge.CumulativeDist,
                    nextEdge.CumulativeDist,
                    cumulativeDist,
                    newList);

            // Each result is wrapped as a ComposedPoint so the public overload can split it into
            // left, right and center. Nothing is written when CalcMain yields no points.
            List<ComposedPoint> list = new List<ComposedPoint>();
            foreach (var item in newList)
            {
                list.Add(new ComposedPoint(item.ComposedPnt));
            }

            if (list.Count != 0)
            {
                // A CenterHeight of 0 makes the next overload store each H as the raw height,
                // since Height - 0 = Height.
                AddNewPnts(dbConnection, cumulativeDist, (Distance)0.0, list, buildForm, control);
            }

        }
        /// <summary>
        /// 中間構築点を新規に作成する
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="cumulativeDist"></param>
        /// <param name="CenterHeight"></param>
        /// <param name="cplist"></param>
        /// <param name="buildForm"></param>
        /// <param name="control"></param>
        public static void AddNewPnts(
            DBConnection dbConnection,
            Distance cumulativeDist,
            Distance CenterHeight,
            List<ComposedPoint> cplist,
            DbBuildForm buildForm,
            bool control)
        {
            List<DbComposedPnt> leftCmPnts = new List<DbComposedPnt>();
            List<DbComposedPnt> rightCmPnts = new List<DbComposedPnt>();
            DbComposedPnt centerPnt = null;

            // A missing center height counts as 0.
            if (!CenterHeight.HasValue)
            {
                CenterHeight = (Distance)0.0;
            }

            foreach (var c in cplist)
            {
                // H is stored relative to the center height, and a point without a height gets 0.
                // Example: Height 12.5 with CenterHeight 10.0 gives H 2.5.
                c.ComposedPnt.H = (c.Height.HasValue) ? (c.Height - CenterHeight) : (Distance)0.0;

                // A point with neither a template point nor a code gets an empty DbTemplatePnt and
                // takes its code from the ComposedPoint.
                if (c.ComposedPnt.TemplatePnt == null && c.ComposedPnt.CPCode == null)
                {
                    c.ComposedPnt.TemplatePnt = new DbTemplatePnt();
                    c.ComposedPnt.CPCode = c.Code;
                }

                // The side comes from the existing LocationType or from a letter in the code (L, R
                // or F). The three checks are independent: a later match overwrites LocationType
                // and CPCode, a point can enter both side lists, and the last center match is the
                // one kept.
                if (c.ComposedPnt.LocationType == LocationType.Left || c.Code.Contains("L"))
                {
                    c.ComposedPnt.LocationType = LocationType.Left;
                    c.ComposedPnt.CPCode = c.Code;
                    leftCmPnts.Add(c.ComposedPnt);
                }

                if (c.ComposedPnt.LocationType == LocationType.Right || c.Code.Contains("R"))
                {
                    c.ComposedPnt.LocationType = LocationType.Right;
                    c.ComposedPnt.CPCode = c.Code;
                    rightCmPnts.Add(c.ComposedPnt);
                }

                if (c.ComposedPnt.LocationType == LocationType.Center || c.Code.Contains("F"))
                {
                    c.ComposedPnt.LocationType = LocationType.Center;
                    c.ComposedPnt.CPCode = c.Code;
                    centerPnt = c.ComposedPnt;
                }
            }

            // Left points get the same ordering that DivideComposedPnt applies, sorted by
            // CompareByPosition and then reversed. Right points keep the order of cplist.
            leftCmPnts.Sort(new Comparison<DbComposedPnt>(DbComposedPnt.CompareByPosition));
            leftCmPnts.Reverse();

            // Without a center point, nothing is written. The center call runs first because the
            // left and right chains start from centerPnt.ComposedPntID, which is read after the
            // center's AddToDB.
            if (centerPnt != null)
            {
                AddNewPnts(dbConnection, buildForm.Template, buildForm, centerPnt, LocationType.Center, null, true, control, false);
                AddNewPnts(dbConnection, buildForm.Template, buildForm, centerPnt, LocationType.Left, leftCmPnts, true, control, false);
                AddNewPnts(dbConnection, buildForm.Template, buildForm, centerPnt, LocationType.Right, rightCmPnts, true, control, false);
            }
        }
        /// <summary>
        /// 断面の中間構築点を新規に作成する(全部)
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="template"></param>
        /// <param name="buildForm"></param>
        /// <param name="centerPnt"></param>
        /// <param name="locationType"></param>
        /// <param name="pnts"></param>
        /// <param name="newTemplate"></param>
        /// <param name="control"></param>
        public static void AddNewPnts(
            DBConnection dc,
            DbBuildFormTemplate template,
            DbBuildForm buildForm,
            DbComposedPnt centerPnt,
            LocationType locationType,
            List<DbComposedPnt> pnts,
            bool newTemplate,
            bool control,
            bool codeAuto)
        {
            DBConnection dbConnection = dc;
            // When newTemplate is set, one DbTemplatePnt object is filled in and passed to AddToDB
            // for the center or for each outer point in turn. It is numbered 0 for the center and
            // 1, 2 and so on along pnts.
            DbTemplatePnt outerTemplatePnt = null;

            if (newTemplate)
            {
                outerTemplatePnt = new DbTemplatePnt();
                outerTemplatePnt.TemplateID = template.TemplateID;
                outerTemplatePnt.LocationType = locationType;
            }

            // The center gets a single target of type TargetPnt whose two ends are both the center
            // point, and it gets no DbFormCtrlTargetPnt rows. pnts is not read on this path.
            if (locationType == LocationType.Center)
            {
                DbFormCtrlTarget target = new DbFormCtrlTarget();
                target.BuildFormID = buildForm.BuildFormID;
                target.ControlItem = FormCtrlItemType.Height;
                target.TargetPntType = FormCtrlPntType.TargetPnt;
                target.XSectionsID = buildForm.XSectionsID;

                //センターのみ
                if (newTemplate)
                {
                    outerTemplatePnt.LocationNumber = 0;
                    // codeAuto chooses between a code generated from the template, side and
                    // number, and the code the point already carries.
                    outerTemplatePnt.CPCode = (codeAuto) ?
                        DbTemplatePnt.MakeCPCode(template, outerTemplatePnt.LocationType, outerTemplatePnt.LocationNumber) :
                        centerPnt.CPCode;
                    outerTemplatePnt.AddToDB(dbConnection);
                    centerPnt.TemplatePnt = outerTemplatePnt;
                }

                centerPnt.BuildFormID = buildForm.BuildFormID;
                centerPnt.Controled = control;
                centerPnt.AddToDB(dbConnection);

                // Both IDs are read only after centerPnt.AddToDB has run, and the target is stored
                // last.
                target.ComposedPntID1 = centerPnt.ComposedPntID;
                target.ComposedPntID2 = centerPnt.ComposedPntID;

                target.AddToDB(dbConnection);

                return;
            }

            // Outer points form a chain that starts at the center, with each target linking the
            // previous point to the next one. Example: a center with ID 10 and pnts stored as 11
            // and 12 give the targets (10, 11) and (11, 12).
            DbFormCtrlTarget ctrlTarget = new DbFormCtrlTarget();

            ctrlTarget.BuildFormID = buildForm.BuildFormID;
            ctrlTarget.ControlItem = FormCtrlItemType.Height;
            ctrlTarget.TargetPntType = FormCtrlPntType.InnerOuter;
            ctrlTarget.XSectionsID = buildForm.XSectionsID;

            // innerID is the stored center's ID, so the center must already be in the database
            // before this side is written.
            int innerID = centerPnt.ComposedPntID;

            // An empty pnts list writes nothing for this side.
            for (int i = 0; i < pnts.Count; ++i)
            {
                DbComposedPnt m_outerCmPnt = pnts[i];

                //構築点を登録
                if (newTemplate)
                {
                    outerTemplatePnt.LocationNumber = i + 1;
                    outerTemplatePnt.CPCode = (codeAuto) ?
                        DbTemplatePnt.MakeCPCode(template, outerTemplatePnt.LocationType, outerTemplatePnt.LocationNumber) :
                        m_outerCmPnt.CPCode;
                    outerTemplatePnt.AddToDB(dbConnection);
                    m_outerCmPnt.TemplatePnt = outerTemplatePnt;
                }

                //構築点の構築帳票を設定
                m_outerCmPnt.BuildFormID = buildForm.BuildFormID;

                m_outerCmPnt.Controled = control;
                // The point is stored before its target so that its ComposedPntID is available for
                // ComposedPntID2.
                m_outerCmPnt.AddToDB(dbConnection);

                //オブジェクト追加
                ctrlTarget.ComposedPntID1 = innerID;
                ctrlTarget.ComposedPntID2 = m_outerCmPnt.ComposedPntID;
                // The same DbFormCtrlTarget object is reused on every turn, with its IDs
                // overwritten before each AddToDB.
                ctrlTarget.AddToDB(dbConnection);

                innerID = m_outerCmPnt.ComposedPntID;

                // Each target gets one DbFormCtrlTargetPnt per distinct end. Both use the
                // FormCtrlTargetID read after the target's AddToDB, and when both ends are the
                // same point only one row is written.
                DbFormCtrlTargetPnt targetPnt1 = new DbFormCtrlTargetPnt();
                targetPnt1.BuildFormID = buildForm.BuildFormID;
                targetPnt1.ComposedPntID = ctrlTarget.ComposedPntID1;
                targetPnt1.FormCtrlTargetID = ctrlTarget.FormCtrlTargetID;
                targetPnt1.AddToDB(dbConnection);

                if (ctrlTarget.ComposedPntID1 != ctrlTarget.ComposedPntID2)
                {
                    DbFormCtrlTargetPnt targetPnt2 = new DbFormCtrlTargetPnt();
                    targetPnt2.BuildFormID = buildForm.BuildFormID;
                    targetPnt2.ComposedPntID = ctrlTarget.ComposedPntID2;
                    targetPnt2.FormCtrlTargetID = ctrlTarget.FormCtrlTargetID;
                    targetPnt2.AddToDB(dbConnection);
                }
            }
        }

        /// <summary>
        /// 断面の中間構築点を更新する
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="cumulativeDist"></param>
        /// <param name="prevEdge"></param>
        /// <param name="nextEdge"></param>
        /// <param name="buildForm"></param>
        /// <param name="control"></param>
        static void UpdatePnts(
            DBConnection dbConnection,
            Distance cumulativeDist,
            DbXSectionFormData prevEdge,
            DbXSectionFormData nextEdge,
            DbBuildForm buildForm,
            bool control)
        {
            // The new points are computed exactly as in the private AddNewPnts. They are then
            // compared with the points already stored for buildForm instead of being inserted.
            List<DbComposedPnt> leftCmPnts = DbComposedPnt.GetComposedPntListFromDbWithoutCrossPnt(
                        dbConnection, prevEdge.BuildFormID);

            List<DbComposedPnt> rightCmPnts = DbComposedPnt.GetComposedPntListFromDbWithoutCrossPnt(
                dbConnection, nextEdge.BuildFormID);

            var leftCpList = XSectionControl.SetComposedPntData(leftCmPnts);
            var rightCpList = XSectionControl.SetComposedPntData(rightCmPnts);

            var newList = new List<ComposedPointData>();
            XSectionControl.CalcMain(
                    leftCpList,
                    rightCpList,
                    prevEdge.CumulativeDist,
                    nextEdge.CumulativeDist,
                    cumulativeDist,
                    newList);

            var newpnts = new List<DbComposedPnt>();

            foreach (var item in newList)
            {
                // Every computed point takes the section's control flag, which UpdateComposedPnt
                // then copies onto the matching stored point.
                item.ComposedPnt.Controled = control;
                newpnts.Add(item.ComposedPnt);
            }

            List<DbComposedPnt> oldpnts = DbComposedPnt.GetComposedPntListFromDbWithoutCrossPnt(
                        dbConnection, buildForm.BuildFormID);
            List<DbComposedPnt> leftOuters1 = new List<DbComposedPnt>();
            List<DbComposedPnt> rightOuters1 = new List<DbComposedPnt>();
            DbComposedPnt center1 = null;
            // Stored and computed points are split the same way so that their left and right lists
            // can be paired by index.
            DivideComposedPnt(oldpnts, ref center1, ref leftOuters1, ref rightOuters1);

            List<DbComposedPnt> leftOuters2 = new List<DbComposedPnt>();
            List<DbComposedPnt> rightOuters2 = new List<DbComposedPnt>();
            DbComposedPnt center2 = null;
            DivideComposedPnt(newpnts, ref center2, ref leftOuters2, ref rightOuters2);

            // The stored center keeps its identity, and only its CLOffset, H and Controled can
            // change.
            UpdateComposedPnt(dbConnection, center1, center2);

            // ctrlTarget is shared by every point created in both passes. CreateFormCtrlTarget
            // fills in its IDs and XSectionsID before each store.
            DbFormCtrlTarget ctrlTarget = new DbFormCtrlTarget();
            ctrlTarget.BuildFormID = buildForm.BuildFormID;
            ctrlTarget.ControlItem = FormCtrlItemType.Height;
            ctrlTarget.TargetPntType = FormCtrlPntType.InnerOuter;
            List<DbComposedPnt> list1 = leftOuters1;
            List<DbComposedPnt> list2 = leftOuters2;

            // Pass 0 handles the left lists and pass 1 the right lists. Each chain restarts at the
            // stored center.
            for (int j = 0; j < 2; ++j)
            {
                int innerID = center1.ComposedPntID;
                // The index runs to the end of the longer list: pairs are updated, extra stored
                // points are deleted and extra computed points are inserted. Example: 3 stored and
                // 2 computed points update indexes 0 and 1 and delete index 2, while 1 stored and
                // 3 computed points update index 0 and insert indexes 1 and 2.
                for (int i = 0; i < list1.Count || i < list2.Count; ++i)
                {
                    DbComposedPnt outerCmPnt;
                    if (i < list1.Count)
                    {
                        outerCmPnt = list1[i];
                        if (i >= list2.Count)
                        {
                            //もはやいらない
                            DbComposedPnt.DeleteRelatedDataFromDB(dbConnection, outerCmPnt.ComposedPntID, true);
                        }
                        else
                        {
                            //構築点情報を更新する
                            UpdateComposedPnt(dbConnection, outerCmPnt, list2[i]);
                        }
                    }
                    else
                    {
                        //構築点を登録
                        outerCmPnt = new DbComposedPnt();
                        // A new point copies its template point or cross point reference and its
                        // code from the computed point, plus its offset, height, slope type and
                        // control flag.
                        outerCmPnt.BuildFormID = buildForm.BuildFormID;

                        if (list2[i].TemplatePnt != null)
                        {
                            outerCmPnt.TemplatePnt = list2[i].TemplatePnt;
                            outerCmPnt.CPCode = list2[i].CPCode;
                        }
                        if (list2[i].CrossPnt != null)
                        {
                            outerCmPnt.CrossPnt = list2[i].CrossPnt;
                            outerCmPnt.CPCode = list2[i].CPCode;
                        }

                        //情報の更新
                        outerCmPnt.CLOffset = list2[i].CLOffset;
                        outerCmPnt.H = list2[i].H;
                        outerCmPnt.SlopeType = list2[i].SlopeType;
                        outerCmPnt.Controled = list2[i].Controled;
                        outerCmPnt.AddToDB(dbConnection);

                        //元々の構築点が無い場合には該当ＤＢを作る
                        if (list2[i].Controled.GetValueOrDefault())
                        {
                            // Only inserted points get target rows here. Updated points keep
                            // whatever targets they already had.
                            CreateFormCtrlTarget(dbConnection, ctrlTarget, outerCmPnt, innerID, buildForm);
                        }
                    }

                    //末端更新
                    innerID = outerCmPnt.ComposedPntID;
                }

                // After the left pass, the same loop runs on the right lists.
                list1 = rightOuters1;
                list2 = rightOuters2;
            }
        }

        /// <summary>
        /// 構築点情報を更新する
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="oldcp"></param>
        /// <param name="newcp"></param>
        static void UpdateComposedPnt(DBConnection dbConnection, DbComposedPnt oldcp, DbComposedPnt newcp)
        {
            // object.Equals also returns true when both arguments are null, so that case writes
            // nothing.
            if (!object.Equals(oldcp, newcp))
            {
                // Only CLOffset, H and Controled are compared and copied, and the row is rewritten
                // only when at least one of them differs. oldcp keeps its ID, template point and
                // code.
                bool update = false;
                if (oldcp.CLOffset != newcp.CLOffset)
                {
                    oldcp.CLOffset = newcp.CLOffset;
                    update = true;
                }
                if (oldcp.H != newcp.H)
                {
                    oldcp.H = newcp.H;
                    update = true;
                }
                if (oldcp.Controled != newcp.Controled)
                {
                    oldcp.Controled = newcp.Controled;
                    update = true;
                }

                if (update)
                {
                    oldcp.UpdateToDB(dbConnection);
                }
            }
        }

        /// <summary>
        /// 中央のObjを左右どちらかに選別し、左原点からから右原点の並び順にして返す
        /// </summary>
        /// <param name="outerPnts"></param>
        /// <param name="centerPnt"></param>
        /// <param name="leftPnts"></param>
        /// <param name="rightPnts"></param>
        static void DivideComposedPnt(
            List<DbComposedPnt> outerPnts,
            ref DbComposedPnt centerPnt,
            ref List<DbComposedPnt> leftPnts,
            ref List<DbComposedPnt> rightPnts)
        {
            // Points are appended to the lists passed in. Points with any other LocationType are
            // dropped, and if several are Center the last one wins.
            foreach (DbComposedPnt comPnt in outerPnts)
            {
                if (comPnt.LocationType == LocationType.Left)
                {
                    leftPnts.Add(comPnt);
                }
                if (comPnt.LocationType == LocationType.Right)
                {
                    rightPnts.Add(comPnt);
                }
                if (comPnt.LocationType == LocationType.Center)
                {
                    centerPnt = comPnt;
                }
            }

            //並び替え
            leftPnts.Sort(new Comparison<DbComposedPnt>(DbComposedPnt.CompareByPosition));
            // Right points are not re-sorted, so their pairing in UpdatePnts depends on the order
            // in which the database load and CalcMain return them.
            leftPnts.Reverse();
        }

        /// <summary>
        /// 断面の構築点の制御フラグを更新し、制御から外す場合にはＴＧＴ情報も整理する
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="cumulativeDist"></param>
        /// <param name="xsec"></param>
        /// <param name="bfList"></param>
        /// <param name="control"></param>
        public static void UpdatePnts(
            DBConnection dbConnection,
            Distance cumulativeDist,
            XSection xsec,
            List<DbBuildForm> bfList,
            bool control)
        {
            // Targets and target points for every build form in bfList are gathered once up front.
            // The deletions below search these lists rather than the database.
            List<DbFormCtrlTargetPnt> allTargetPnts = new List<DbFormCtrlTargetPnt>();
            List<DbFormCtrlTarget> allTargets = new List<DbFormCtrlTarget>();

            foreach (DbBuildForm bf in bfList)
            {
                List<DbFormCtrlTargetPnt> targetPnts =
                    DbFormCtrlTargetPnt.GetFormCtrlTargetPntListBuildFormIDFromDB(dbConnection, bf.BuildFormID);
                if (targetPnts != null)
                {
                    allTargetPnts.AddRange(targetPnts);
                }

                List<DbFormCtrlTarget> list =
                    DbFormCtrlTarget.GetFormCtrlTargetListFromDB(dbConnection, bf.BuildFormID);
                if (list != null)
                {
                    allTargets.AddRange(list);
                }
            }

            for (int i = 0; i < xsec.ComposedPoints.Count; ++i)
            {
                DbComposedPnt thiscp = xsec.ComposedPoints[i].ComposedPnt;
                // Controled is nullable, and a point counts as controlled only when the flag is
                // exactly true; null behaves like false.
                if (thiscp.Controled == true)
                {
                    // Turning a controlled point off removes every gathered target point on it and
                    // every target that has it at either end, including targets shared with a
                    // neighbouring point.
                    if (control != true)
                    {
                        //制御点から抹消する
                        foreach (DbFormCtrlTargetPnt target in allTargetPnts.FindAll(
                            (DbFormCtrlTargetPnt tgtpt) => tgtpt.ComposedPntID == thiscp.ComposedPntID))
                        {
                            target.DeleteFromDB(dbConnection);
                        }

                        foreach (DbFormCtrlTarget target in allTargets.FindAll(
                            (DbFormCtrlTarget tgt) => tgt.ComposedPntID1 == thiscp.ComposedPntID || tgt.ComposedPntID2 == thiscp.ComposedPntID))
                        {
                            target.DeleteFromDB(dbConnection);
                        }
                    }
                }

                // Turning an uncontrolled point on adds a target whose two ends are both the point
                // itself, plus one target point; its XSectionsID comes from the first build form
                // in bfList. A point already in the requested state only has its flag rewritten.
                if (thiscp.Controled != true && control)
                {
                    DbFormCtrlTarget newTarget = new DbFormCtrlTarget();
                    newTarget.BuildFormID = thiscp.BuildFormID;
                    newTarget.ComposedPntID1 = thiscp.ComposedPntID;
                    newTarget.ComposedPntID2 = thiscp.ComposedPntID;
                    newTarget.XSectionsID = bfList[0].XSectionsID;

                    newTarget.AddToDB(dbConnection);

                    DbFormCtrlTargetPnt newTargetPnt = new DbFormCtrlTargetPnt();
                    newTargetPnt.BuildFormID = thiscp.BuildFormID;
                    newTargetPnt.ComposedPntID = newTarget.ComposedPntID1;
                    newTargetPnt.FormCtrlTargetID = newTarget.FormCtrlTargetID;

                    newTargetPnt.AddToDB(dbConnection);
                }
                // The flag is set in memory for every point, but only points with a nonzero
                // ComposedPntID are written back.
                thiscp.Controled = control;

                //登録済みなら
                if (thiscp.ComposedPntID != 0)
                {
                    thiscp.UpdateToDB(dbConnection);
                }
            }
        }

        #endregion

        #region privete メソッド
        /// <summary>
        /// 指定の高さ位置から構築点までのターゲットを自動作成する
        /// target.FormCtrlTargetID, target.ComposedPntID1 はDBに
        /// ターゲット登録時に自動的に設定される
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="target"></param>
        /// <param name="outerPnt"></param>
        /// <param name="innerPntID"></param>
        /// <param name="buildForm"></param>
        static void CreateFormCtrlTarget(
            DBConnection dbConnection,
            DbFormCtrlTarget target,
            DbComposedPnt outerPnt,
            int innerPntID,
            DbBuildForm buildForm)
        {
            // target is the caller's shared object, so its IDs and XSectionsID are overwritten on
            // each call before AddToDB. The target points are created only after that store
            // because they read target.FormCtrlTargetID.
            target.ComposedPntID1 = innerPntID;
            target.ComposedPntID2 = outerPnt.ComposedPntID;
            target.XSectionsID = buildForm.XSectionsID;
            target.AddToDB(dbConnection);

            //該当構築帳票の２つの構築点をCPに設定する
            DbFormCtrlTargetPnt targetPnt1 = new DbFormCtrlTargetPnt();
            targetPnt1.BuildFormID = buildForm.BuildFormID;
            targetPnt1.ComposedPntID = target.ComposedPntID1;
            targetPnt1.FormCtrlTargetID = target.FormCtrlTargetID;
            targetPnt1.AddToDB(dbConnection);

            // When both ends are the same point, only one target point is written.
            if (target.ComposedPntID1 != target.ComposedPntID2)
            {
                DbFormCtrlTargetPnt targetPnt2 = new DbFormCtrlTargetPnt();
                targetPnt2.BuildFormID = buildForm.BuildFormID;
                targetPnt2.ComposedPntID = target.ComposedPntID2;
                targetPnt2.FormCtrlTargetID = target.FormCtrlTargetID;
                targetPnt2.AddToDB(dbConnection);
            }
        }

        /// <summary>
        /// 中心線に合わせるのに
        ///   始めと終りの断面を計算して
        ///   もし変化があるなら、近いほうの断面にもどし、変化点を削除
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xSectionsID"></param>
        public static void FitToCenterLine(BaseDataCenter instance, int xSectionsID)
        {
            // A missing section set, or an empty cross-section list below, ends the call with
            // nothing changed.
            DbXSections xSections = DbXSections.SearchDB(instance.DBConnection, xSectionsID);
            if (xSections == null)
            {
                return;
            }

            List<DbXSection> xSectionList = DbXSection.GetXSectionListFromDB(instance.DBConnection, xSectionsID);
            if (xSectionList.Count == 0)
            {
                return;
            }

            // The alignment span starts at its cumulative distance and runs over its length.
            // Example: CumulativeDist 100 and Length 250 give a span from 100 to 350.
            DbHorizontal horizontal = DbHorizontal.SearchDB(instance.DBConnection, xSections.AlignmentID);
            Distance startDist = horizontal.CumulativeDist;
            Distance endDist = horizontal.CumulativeDist + horizontal.Length;

            //始端と終端に断面を作る
            bool changed = MakeBeginEndEdge(instance, xSectionsID, xSectionList, startDist, endDist);

            //始端終端作られていたらリストを再作成
            if (changed)
            {
                // The list is reloaded so that the newly made edge sections are included. changed
                // is reset so that it tracks only the trimming below.
                xSectionList = DbXSection.GetXSectionListFromDB(instance.DBConnection, xSectionsID);
                changed = false;
            }

            int compare;
            // The first and last list entries are treated as the lowest and highest distances.
            // Start trimming walks forward while sections lie at or before startDist: earlier ones
            // are deleted with their build forms, and the one at startDist goes through
            // DeteteOrUpdateXSection. Example: sections at 80, 90, 100 and 120 with startDist 100
            // delete 80 and 90, update 100 and stop at 120.
            if (RoundCalc.Compare(xSectionList[0].CumulativeDist, startDist) < 0)
            {
                for (int i = 0; i < xSectionList.Count; ++i)
                {
                    if ((compare = RoundCalc.Compare(xSectionList[i].CumulativeDist, startDist)) > 0)
                    {
                        break;
                    }

                    DbXSection tempxsect = xSectionList[i];

                    if (compare < 0)
                    {
                        //開始距離より短い場合には関連構築帳票ごとオブジェクトを削除
                        DbXSection.DeleteRelatedDataFromDB(instance.DBConnection, tempxsect.XSectionID, false);
                    }
                    else
                    {
                        //構築点→ 必ずしも削除というわけではない
                        DeteteOrUpdateXSection(instance.DBConnection, tempxsect, SecAttrHorzDelete);
                    }
                    changed = true;
                }
            }

            // The end is trimmed the same way, walking backward from the last entry, and the
            // section exactly at endDist is updated with SecAttrHorzInsert.
            if (RoundCalc.Compare(xSectionList[xSectionList.Count - 1].CumulativeDist, endDist) > 0)
            {
                //前項で削除された場合には再作成
                if (changed)
                {
                    // If start trimming removed every section, nothing is left to trim at the end.
                    xSectionList = DbXSection.GetXSectionListFromDB(instance.DBConnection, xSectionsID);
                    if (xSectionList.Count == 0)
                    {
                        return;
                    }

                    xSectionList = DbXSection.GetXSectionListFromDB(instance.DBConnection, xSectionsID);
                }

                for (int j = xSectionList.Count - 1; j >= 0; --j)
                {
                    if ((compare = RoundCalc.Compare(xSectionList[j].CumulativeDist, endDist)) < 0)
                    {
                        break;
                    }

                    DbXSection temp = xSectionList[j];

                    if (compare > 0)
                    {
                        //終了距離より長い場合には関連構築帳票ごとオブジェクトを削除
                        DbXSection.DeleteRelatedDataFromDB(instance.DBConnection, temp.XSectionID, false);
                    }
                    else
                    {
                        DeteteOrUpdateXSection(instance.DBConnection, temp, SecAttrHorzInsert);
                    }
                    changed = true;
                }
            }

            //構築帳票テンプレートに構築帳票が含まれていなければテンプレートを削除する
            if (changed)
            {
                // Every template of the set is checked, and only templates that no build form
                // references are removed.
                List<DbBuildFormTemplate> templates =
                        DbBuildFormTemplate.GetBuildFormTemplateListFromDB(instance.DBConnection, xSectionsID);

                foreach (DbBuildFormTemplate template in templates)
                {
                    DeleteUnusedTemplate(instance.DBConnection, template.TemplateID);
                }
            }
        }

        /// <summary>
        /// 指定した構築帳票テンプレートが未使用の場合には削除する
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="templateID"></param>
        /// <returns></returns>
        public static bool DeleteUnusedTemplate(DBConnection dbConnection, int templateID)
        {
            //構築帳票テンプレートに構築帳票が含まれていなければテンプレートを削除する
            if (DbBuildForm.SearchDbByTemplate(dbConnection, templateID).Count > 0)
            {
                // A single referencing build form is enough to keep the template, and the caller
                // gets false.
                return false;
            }

            DbBuildFormTemplate.DeleteRelatedDataFromDB(dbConnection, templateID, false);
            return true;
        }

        /// <summary>
        /// 中心線に合わせるのに必要な始端終端を追加する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xSectionsID"></param>
        /// <param name="startDist"></param>
        /// <param name="endDist"></param>
        static bool MakeBeginEndEdge(
            BaseDataCenter instance,
            int xSectionsID,
            List<DbXSection> xSectionList,
            Distance startDist,
            Distance endDist)
        {
            bool flg = false;

            //構築帳票テンプレートリストを探索
            if (instance.XSectType != null && instance.XSectType.DbXSectTypeList.Count != 0)
            {
                // Only the change list of the first cross-section type is used to build the edges.
                int defxSectTypeID = instance.XSectType.DbXSectTypeList[0].XSectTypeID;

                List<DbXSectionFormData> chgList =
                    DbXSectionFormData.GetList(instance.DBConnection, xSectionsID, defxSectTypeID, true);

                // An edge is made only on a side where the list extends past the span. With zero
                // attributes, MakeupXSection accepts an existing section within 0.001 of the edge
                // and creates any new one as a control section.
                if (RoundCalc.Compare(xSectionList[0].CumulativeDist, startDist) < 0)
                {
                    //始点作成
                    MakeupXSection(instance, chgList, startDist, 0, 0);
                    // The flag is set whenever an edge was requested, even if MakeupXSection
                    // rolled back and returned false, so the caller reloads the list in either
                    // case.
                    flg = true;
                }

                if (RoundCalc.Compare(xSectionList[xSectionList.Count - 1].CumulativeDist, endDist) > 0)
                {
                    //終点作成
                    MakeupXSection(instance, chgList, endDist, 0, 0);
                    flg = true;
                }
            }

            return flg;
        }

        /// <summary>
        /// 中央線に合わせるのに
        ///   構築点削除を優先して指示されるものは削除して
        ///   構築点が残るなら構築帳票は残して
        ///   もし変化があるなら、近いほうの断面にもどし、変化点を削除
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <param name="xsect"></param>
        /// <param name="updateType"></param>
        static void DeteteOrUpdateXSection(DBConnection dbConnection, DbXSection xsect, int updateType)
        {
            //合致属性
            int attrTypeToMove = (updateType == SecAttrHorzDelete)
                ? SecAttrHorzInsert : SecAttrHorzDelete;

            //断面変化フラグ
            bool delxSect = false;

            // attrTypeToMove is the opposite bit of updateType: SecAttrHorzDelete pairs with
            // SecAttrHorzInsert, and any other value pairs with SecAttrHorzDelete. Build forms
            // carrying that bit are deleted, and the rest get their low three bits replaced by
            // updateType.
            List<DbBuildForm> bfList = DbBuildForm.GetBuildFormListFromDB(dbConnection, xsect.XSectionID);
            int buildFormCount = bfList.Count;

            foreach (DbBuildForm bFrm in bfList)
            {
                // Example with updateType 1: attributes 37 have bit 4 set, so that build form is
                // deleted. Attributes 34 do not, so they become (34 & ~7) | 1 = 33.
                if ((bFrm.Attributes & attrTypeToMove) != 0)
                {
                    //削除対象属性なら構築帳票を削除してしまう
                    DbBuildForm.DeleteRelatedDataFromDB(dbConnection, bFrm.BuildFormID, false);
                    --buildFormCount;
                }
                else
                {
                    //削除対象以外なら構築帳票の属性をアップデートする(setAttr)
                    bFrm.Attributes = (bFrm.Attributes & ~SecAttrHorzMask) | updateType;
                    bFrm.UpdateToDB(dbConnection);
                    delxSect = true;
                }
            }

            // When no build forms are left, including a section that had none to begin with, the
            // section itself is deleted.
            if (buildFormCount <= 0)
            {
                //構築帳票がなくなった場合は親オブジェクトも削除してしまう
                DbXSection.DeleteRelatedDataFromDB(dbConnection, xsect.XSectionID, false);
                return;
            }

            // Reaching this line means at least one build form was kept, so XSectChg is set to
            // true.
            xsect.XSectChg = delxSect;
            xsect.UpdateToDB(dbConnection);
        }
        #endregion
    }
}
