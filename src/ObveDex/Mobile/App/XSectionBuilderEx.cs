/*
 * Recalculates the cross section at one cumulative distance with XSectionControlEx.CalcXSection
 * and stores the result in a single transaction. MakeupXSection creates the section row when none
 * exists at that distance. Otherwise it rewrites the row's attribute bits, clearing
 * deleteAttributes and then setting addAttributes; a section marked DesignedData is left as it is
 * and false is returned. ControlSect is true unless addAttributes contains PlusStake or
 * SubPitchStake. Sections without build forms for the loaded templates get new build forms and
 * points; otherwise UpdatePnts rewrites the points and adds or removes control target records as
 * each point's controlled state changes.
 */
using System.Collections.Generic;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;


namespace ObveDex.Mobile.App
{
    public static class XSectionBuilderEx
    {
        ///<summary>横断図座標入力による作図（更新）</summary>
        ///<param name="instance">データ管理のインスタンス</param>
        ///<param name="cumulativeDist">指示距離（始点からの累距）</param>
        ///<param name="addAttributes">新規の作図部品の属性</param>
        ///<param name="deleteAttributes">削除する作図部品の属性</param>
        ///<returns>横断図作成に成功したらTrue</returns>
        public static bool MakeupXSection(
            DataCenter instance,
            Distance cumulativeDist,
            int addAttributes,
            int deleteAttributes)
        {
            var dbCon = instance.DBConnection;
            var result = false;

            //既に作図位置（カレント）が設定されている断面は、本メソッドの引数により属性を変更する。
            var xsec = new XSection();
            // CalcXSection fills xsec in place. A Fail status or an empty point list ends the
            // method before any transaction is opened.
            CalcResultStatus status = CalcResultStatus.Fail;
            status = XSectionControlEx.CalcXSection(instance, cumulativeDist, xsec, instance.XSectType);
            if (status == CalcResultStatus.Fail
                || xsec.ComposedPoints.Count == 0
                )
            {
                //横断作成失敗
                return false;
            }

            try
            {
                dbCon.BeginTransaction(); //トランザクション--------------------------------
                List<DbBuildForm> targetBFList = null;
                // The section is looked up by distance under the current XSections row, which must
                // already be set on instance.
                var targetXS = DbXSection.SearchDbByCumulativeDist(dbCon, instance.XSections.XSectionsID, cumulativeDist);
                if (targetXS == null)
                {
                    targetXS = new DbXSection();
                    targetXS.XSectionsID = instance.XSections.XSectionsID;
                    targetXS.ControlSect = (addAttributes & (XSectAttributesT.PlusStake | XSectAttributesT.SubPitchStake)) == 0;
                    targetXS.CumulativeDist = cumulativeDist;
                    targetXS.Attributes = addAttributes;
                    targetXS.AddToDB(dbCon);
                }
                else
                {
                    // No rows have been written at this point, so the empty transaction is
                    // committed and the method returns false without touching the designed
                    // section.
                    if ((targetXS.Attributes & XSectAttributesT.DesignedData) != 0) { dbCon.CommitTransaction(); return false; }

                    //既に作図位置（カレント）が設定されている断面は、
                    //本メソッドの引数（属性）になるように作図部品以下の属性を修正する。
                    //横断情報の上書き再登録
                    targetXS.Attributes &= (~deleteAttributes);
                    targetXS.Attributes |= (addAttributes);
                    targetXS.ControlSect = (addAttributes & (XSectAttributesT.PlusStake | XSectAttributesT.SubPitchStake)) == 0;
                    targetXS.UpdateToDB(dbCon);

                    targetBFList = new List<DbBuildForm>();
                    List<DbBuildForm> bfList = DbBuildForm.GetBuildFormListFromDB(dbCon, targetXS.XSectionID);
                    // At most one build form is collected per loaded template, the first with a
                    // matching TemplateID, in template list order. Forms of other templates are
                    // ignored.
                    foreach (DbBuildFormTemplate template in instance.XSectType.DbTemplateList)
                    {
                        DbBuildForm targetBF = bfList.Find(bf => bf.TemplateID == template.TemplateID);
                        if (targetBF != null)
                        {
                            targetBFList.Add(targetBF);
                        }
                    }
                }



                // An empty list means a new section, or a section with no build form for any
                // loaded template, so fresh build forms are inserted.
                if (targetBFList == null || targetBFList.Count == 0)
                {
                    //これまで作図されていない部品（推奨ライン・補助点・コントロールターゲットなど）だった場合
                    for (int i = 0; i < xsec.BuildForm.Count; i++)
                    {
                        var cpList = new List<ComposedPoint>();
                        // Index i pairs BuildForm[i] with ComposedPntListByBuildForm[i], so both
                        // lists must be in the same order. Beyond the end of that list, points are
                        // matched by build form ID.
                        if (i < xsec.ComposedPntListByBuildForm.Count)
                        {
                            //自動座標作成の場合
                            cpList = xsec.ComposedPntListByBuildForm[i];
                        }
                        else
                        {
                            //手動座標作成の場合（i >= xsec.ComposedPntListByBuildForm.Count）
                            cpList = xsec.ComposedPoints.FindAll(cp => cp.BuildFormID == xsec.BuildForm[i].BuildFormID);
                        }

                        // Build forms without points are skipped, so no empty build form row is
                        // written.
                        if (cpList.Count > 0)
                        {
                            //DB上書き登録
                            var bf = new DbBuildForm();

                            bf.Template = xsec.BuildForm[i].Template;
                            bf.XSectTypeID = xsec.BuildForm[i].XSectTypeID;

                            bf.XSectionID = targetXS.XSectionID;
                            // New build forms start with attribute 0; addAttributes is applied
                            // only to the section row.
                            bf.Attributes = 0;
                            bf.AddToDB(dbCon);

                            XSectionBuilder.AddNewPnts(instance.DBConnection, cumulativeDist, xsec.CenterCoordinate.Z, cpList, bf, targetXS.ControlSect);
                        }
                    }
                }
                else
                {
                    //以前から作図されている部品（構築線・土工線・勾配モード・プロファイル法・複合モードなど）だった場合
                    //DbBuildFormIDが引き継がれている筈なので、部品単位での上書き登録
                    UpdatePnts(instance, cumulativeDist, xsec, targetBFList, targetXS.ControlSect);
                }

                dbCon.CommitTransaction(); //トランザクション終了---------------------------------
            }
            catch
            {
                // Any exception rolls back the section row, build forms and points written above,
                // and the method returns false.
                dbCon.RollBackTransaction();
                return false;
            }
            // Reached only when the transaction was committed; false comes from the early checks
            // above or from a rolled-back transaction.
            result = true;
            return result;
        }

        /// <summary>指定された部品の点座標情報を更新</summary>
        /// <param name="instance">データ管理のインスタンス</param>
        /// <param name="cumulativeDist">作図位置（カレント距離）</param>
        /// <param name="xsec">XSection構造体型の計画横断情報</param>
        /// <param name="bfList">選択された作図部品（複数可）</param>
        /// <param name="control">変更後に校正点とするか</param>
        private static void UpdatePnts(
            DataCenter instance,
            Distance cumulativeDist,
            XSection xsec,
            List<DbBuildForm> bfList,
            bool control)
        {
            // The control records of every selected build form are loaded before any point
            // changes. Deletions below then match against the stored state before this update.
            var oldCTPList = new List<DbFormCtrlTargetPnt>();
            var oldCTList = new List<DbFormCtrlTarget>();
            foreach (DbBuildForm bf in bfList)
            {
                var resultCTP = DbFormCtrlTargetPnt.GetFormCtrlTargetPntListBuildFormIDFromDB(instance.DBConnection, bf.BuildFormID);
                if (resultCTP != null)
                {
                    oldCTPList.AddRange(resultCTP);
                }
                var resultCT = DbFormCtrlTarget.GetFormCtrlTargetListFromDB(instance.DBConnection, bf.BuildFormID);
                if (resultCT != null)
                {
                    oldCTList.AddRange(resultCT);
                }
            }

            //横断画面上で、指定された部品のCPをすべて編集して確定
            for (int i = 0; i < xsec.ComposedPoints.Count; i++)
            {
                //2013/01/17 校正点判定（偶発的な座標による点精度エラー対応）
                #region 校正点判定
                var cp = xsec.ComposedPoints[i].ComposedPnt;
                // A point that was controlled and now is not loses its control target points and
                // every control target naming it at either end. Points whose state does not change
                // get no record changes.
                if (cp.Controled != null)
                {
                    if (cp.Controled.GetValueOrDefault() && ((bool)cp.Controled) == true && control == false)
                    {
                        //変更前が校正点　かつ　変更後が校正点でない
                        var ctpList = oldCTPList.FindAll(ctp => ctp.ComposedPntID == cp.ComposedPntID);
                        foreach (var ctp in ctpList)
                        {
                            ctp.DeleteFromDB(instance.DBConnection);
                        }

                        //座標同士を結ぶターゲット情報も削除する
                        var ctList = oldCTList.FindAll(ct => (ct.ComposedPntID1 == cp.ComposedPntID
                                                              || ct.ComposedPntID2 == cp.ComposedPntID));
                        foreach (var ct in ctList)
                        {
                            ct.DeleteFromDB(instance.DBConnection);
                        }
                    }
                }
                // A point that was not controlled, whether null or false, and now is controlled
                // gets one control target with both ends on itself, plus one control target point
                // linking it to its build form.
                if (cp.Controled == null || cp.Controled == false)
                {
                    if (control)
                    {
                        //変更前が校正点でない　かつ　変更後が校正点

                        var newDbCtrlTarget = new DbFormCtrlTarget(); //作図部品のCPごとの制御チ（図面上のため）
                        newDbCtrlTarget.ComposedPntID1 = cp.ComposedPntID;
                        newDbCtrlTarget.ComposedPntID2 = cp.ComposedPntID;
                        newDbCtrlTarget.XSectionsID = instance.XSections.XSectionsID;
                        newDbCtrlTarget.AddToDB(instance.DBConnection);

                        //校正点をCT上に表示
                        var newDbCtrlTargetPnt = new DbFormCtrlTargetPnt(); //作図部品のCPごとの制御チェブ
                        newDbCtrlTargetPnt.BuildFormID = cp.BuildFormID;
                        newDbCtrlTargetPnt.ComposedPntID = newDbCtrlTarget.ComposedPntID1;
                        // The control target has to be added first, because its FormCtrlTargetID
                        // is read after AddToDB.
                        newDbCtrlTargetPnt.FormCtrlTargetID = newDbCtrlTarget.FormCtrlTargetID;
                        newDbCtrlTargetPnt.AddToDB(instance.DBConnection);
                    }
                }

                // The new state is set on every point, but points with ComposedPntID 0 are changed
                // in memory only.
                cp.Controled = control;
                if (cp.ComposedPntID != 0)
                {
                    cp.UpdateToDB(instance.DBConnection);
                }
                #endregion
            }
        }

    }
}
