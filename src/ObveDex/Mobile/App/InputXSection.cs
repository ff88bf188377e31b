/*
 * Creates, moves and edits cross-section records in the database at a cumulative distance along
 * the horizontal alignment. AddXSection first ensures the DataCenter holds XSections and XSectType
 * rows through Initialize. It then rejects distances off the center line and existing sections it
 * may not replace, and deletes a replaceable section at the same distance. In one transaction it
 * inserts a DbXSection, a single DbBuildForm bound to a chosen template, and the composed points.
 * EditXSection either moves a section, by deleting old data and calling AddXSection inside an
 * outer transaction, or rewrites the matched build form and its points in place when the distance
 * is unchanged. The DataCenter's XSections, XSectType and template list are read and updated along
 * the way, and failures roll back the open transaction.
 */
using System.Collections.Generic;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public class InputXSection
    {
        #region 作図するメソッド
        /// <summary>横断情報をデータベースに作図（新規）</summary>
        /// <param name="instance">データ管理のインスタンス</param>
        /// <param name="xsection">横断情報</param>
        /// <param name="connectFlag">接続・切離し（true：接続。false：切離し）</param>
        /// <returns>作図に成功していたらTrue</returns>
        public static bool AddXSection(
        DataCenter instance,
        XSection xsection,
        bool connectFlag)
        {
            // Initialize runs lazily, so the first call on a DataCenter loads or creates the
            // XSections row. When the alignment ID is 0, Initialize leaves the DataCenter
            // unchanged and the alignment check below returns false before XSections is used.
            if (instance.XSections == null || instance.XSections.XSectionsID == 0)
            {
                Initialize(instance);
            }

            List<ComposedPoint> compCPList = xsection.ComposedPoints;
            var cumulativeDist = xsection.CumulativDist;

            #region 横断図 可否判定
            //1.横断図 可否判定
            if (compCPList == null || compCPList.Count == 0) { return false; }
            // A section can only be drawn at a distance that IsOnCenterLine accepts for the loaded
            // horizontal alignment.
            if (instance.Horizontal.HorizontalID == 0
                || !instance.Horizontal.IsOnCenterLine(cumulativeDist)
                ) { return false; }


            //断面情報取得しておく
            List<XSectionData> xsectionDataList = XSectionControlEx.GetGlobalXSectionDataList();
            if (xsectionDataList != null && xsectionDataList.Count > 0)
            {
                // RoundCalc.Compare returning 0 treats the two distances as the same station after
                // rounding. A near-equal distance therefore matches the existing section instead
                // of adding a second one beside it.
                XSectionData sameSectionData = xsectionDataList.Find(xsect => RoundCalc.Compare(xsect.XSection.CumulativDist, cumulativeDist) == 0);
                if (sameSectionData != null)
                {
                    //同じ累距に横断情報が存在している場合は、それが新規に作った横断情報であればOK／ケープ断面の場合は作り直し不可能
                    foreach (DbBuildForm build in sameSectionData.BuildForm)
                    {
                        // If an existing build form has any of the three lowest attribute bits
                        // set, the whole add fails and the existing section is left untouched.
                        if ((build.Attributes & 7) != 0)
                        {
                            return false;
                        }
                    }
                    //削除
                    if ((sameSectionData.XSection.Attributes & XSectAttributesT.DesignedData) != 0)
                    {
                        //ケープ．．．作り直せない
                        return false;
                    }
                    // The delete uses its own BeginTransaction and CommitTransaction pair,
                    // separate from the insert transaction opened below.
                    DeleteXSection(instance, sameSectionData.XSection);
                }
            }
            #endregion


            bool bResult;
            try
            {
                //2.COMMIT文（トランザクション）開始
                instance.DBConnection.BeginTransaction(); //トランザクション------------------------------

                //2.1.横断情報の登録
                var dbXSection = new DbXSection();
                // XSectionsID is available here because Initialize ran at the top. The ControlSect
                // value set here is passed again to AddNewPnts below.
                dbXSection.XSectionsID = instance.XSections.XSectionsID;
                dbXSection.ControlSect = true;
                dbXSection.CumulativeDist = cumulativeDist;
                dbXSection.XSectionName = null;
                dbXSection.XSectionName2 = null;
                dbXSection.AddToDB(instance.DBConnection);
                // This wrapper of the new row is used only to carry CenterCoordinate, whose Z is
                // passed to AddNewPnts.
                var xsec = new XSection(dbXSection);
                xsec.CenterCoordinate = xsection.CenterCoordinate;

                //作図に必要であろうテンプレートデータ・部品インスタンスの取得（連続標準断面モードの場合は、画面上部の一覧表「縦断点番号」のコンボボックスで選択されている上りおよび下り線のいずれかを参照する）
                DbBuildForm buildFormSample = null;
                DbBuildFormTemplate temp = null;
                // Template order of choice: the template of the input's first build form, if that
                // build form and its template are both still found in the database. Otherwise the
                // list entry with Number 1, else the list's first entry. If the list is empty, a
                // new "Template1" row is created.
                if (xsection.BuildForm.Count != 0)
                {
                    buildFormSample = DbBuildForm.SearchDB(instance.DBConnection, xsection.BuildForm[0].BuildFormID);
                    if (buildFormSample != null)
                    {
                        temp = DbBuildFormTemplate.SearchDB(instance.DBConnection, buildFormSample.TemplateID);
                    }
                }
                if (temp == null)
                {
                    //横断計算の結果にテンプレートデータ・部品インスタンスが含まれていない時 は、ベースとなるテンプレートを読み込む
                    if (instance.XSectType.DbTemplateList.Count == 0)
                    {
                        //横断形状の全データを削除したので、新しくデフォルトのテンプレートを作成し直す
                        temp = new DbBuildFormTemplate();
                        temp.XSectionsID = instance.XSections.XSectionsID;
                        temp.Name = "Template1";
                        temp.AddToDB(instance.DBConnection);
                        // Adding the new row to DbTemplateList keeps the in-memory list in step,
                        // so later calls pick it up instead of creating another template.
                        instance.XSectType.DbTemplateList.Add(temp);

                    }
                    else
                    {
                        foreach (DbBuildFormTemplate temp1 in instance.XSectType.DbTemplateList)
                        {
                            if (temp1.Number == 1)
                            {
                                temp = temp1;
                                break;
                            }
                        }
                        if (temp == null)
                        {
                            temp = instance.XSectType.DbTemplateList[0];
                        }
                    }
                }

                if (temp == null)
                {
                    //ロールバック
                    instance.DBConnection.RollBackTransaction();
                    return false;
                }

                //作図部品情報の登録
                //ベースB・中間設計Aの作図部品は、初期値は勾配モードに設定することとする（推奨ラインクラスには、勾配モードの特性がある）
                //2012/09/18 勾配モードだと横断図を上書きすると不整合が起きるのでプロファイル法に戻す2012/10/12
                var bf = new DbBuildForm();
                // The connect flag is stored only as this attribute: true gives None, false gives
                // Begin. EditXSection applies the same mapping when it rewrites the flag.
                bf.Attributes = connectFlag ? BuildFormAttributesT.None : BuildFormAttributesT.Begin;
                bf.XSectionID = dbXSection.XSectionID;

                // When no section type is loaded, XSectTypeID keeps its default value.
                if (instance.XSectType.DbXSectTypeList.Count != 0)
                {
                    bf.XSectTypeID = instance.XSectType.DbXSectTypeList[0].XSectTypeID;
                }
                bf.Template = temp;
                bf.AddToDB(instance.DBConnection);

                //4.座標情報の登録
                //延長設計データTS上のコード情報に変更
                foreach (ComposedPoint cp in compCPList)
                {
                    // Points are changed in place, so the caller's ComposedPoints list also
                    // carries the copied codes after this call.
                    cp.ComposedPnt.CPCode = cp.Code;
                }
                // All composed points are written under the new build form at the input distance,
                // using the center coordinate's Z and the section's ControlSect value.
                XSectionBuilder.AddNewPnts(instance.DBConnection, cumulativeDist, xsec.CenterCoordinate.Z, compCPList, bf, dbXSection.ControlSect);

                //5.COMMIT文（トランザクション）終了
                instance.DBConnection.CommitTransaction(); //トランザクション終了------------------------------
                bResult = true;
            }
            catch (System.Exception ex)
            {
                // Any exception rolls back every row written since BeginTransaction, including the
                // section, a newly created template and the build form. The message is shown and
                // false is returned.
                instance.DBConnection.RollBackTransaction();
                MesBox.Show(ex.Message);
                bResult = false;
            }

            return bResult;
        }

        #endregion

        #region 削除するメソッド

        ///<summary>横断情報を削除する</summary>
        ///<param name="dc">データ管理のインスタンスクラスを</param>
        ///<param name="xsec">削除したい横断情報</param>
        public static void DeleteXSection(DataCenter dc, XSection xsec)
        {
            try
            {
                // The section row is deleted only after the related data of each listed build form
                // is deleted, and only if the database then shows no build form left under the
                // section.
                dc.DBConnection.BeginTransaction();
                DbXSection dbXS = xsec.DbXSection;
                List<DbBuildForm> listBd = xsec.BuildForm;
                if (listBd != null && listBd.Count > 0)
                {
                    foreach (DbBuildForm build in listBd)
                    {
                        DbBuildForm.DeleteRelatedDataFromDB(dc.DBConnection, build.BuildFormID, true);
                        // The lookup after the delete detects whether DeleteRelatedDataFromDB also
                        // removed the template row. Only in that case is the template dropped from
                        // DbTemplateList.
                        if (DbBuildFormTemplate.SearchDB(dc.DBConnection, build.TemplateID) == null)
                        {
                            DbBuildFormTemplate template = dc.XSectType.DbTemplateList.Find(temp => temp.TemplateID == build.TemplateID);
                            if (template != null)
                            {
                                dc.XSectType.DbTemplateList.Remove(template);
                            }
                        }
                    }//end forech
                }
                // The build forms are re-read from the database, so the section row is kept while
                // any stored build form not in xsec.BuildForm still refers to it.
                listBd = DbBuildForm.GetBuildFormListFromDB(dc.DBConnection, dbXS.XSectionID);
                if (listBd == null || listBd.Count == 0)
                {
                    dbXS.DeleteFromDB(dc.DBConnection);
                }
                dc.DBConnection.CommitTransaction();
            }
            catch (System.Exception ex)
            {
                // The exception is shown and swallowed, so callers receive no failure result from
                // this method.
                dc.DBConnection.RollBackTransaction();
                MesBox.Show(ex.Message);
            }
        }

        ///<summary>横断情報を削除する</summary>
        ///<param name="dc">データ管理のインスタンスクラスを</param>
        ///<param name="xSecData">削除したい横断情報のデータ</param>
        public static void DeleteXSection(DataCenter dc, XSectionData xSecData)
        {
            DeleteXSection(dc, xSecData.XSection);
        }

        /// <summary>横断情報テーブルが空の場合、横断情報テーブル、横断タイプテーブルデータを作成.</summary>
        /// <param name="dc">データ管理クラス（既存作図情報・画面操作の状態を含んだ管理クラス）</param>
        private static void Initialize(DataCenter dc)
        {
            //縦断参照のみでも、まず、平面線形をインポートしないと不可
            if (dc.Horizontal == null || dc.Horizontal.HorizontalID == 0) { return; }

            try
            {
                // Both rows are looked up before anything is created, so repeated calls reuse
                // existing data instead of inserting duplicates.
                dc.DBConnection.BeginTransaction();

                //横断情報データ存在有無
                //データ管理のインスタンスクラスにDB情報を登録
                DbXSections dbXSections = null;
                if (dc.XSections == null || dc.XSections.XSectionsID == 0)
                {
                    var resultlist =
                       DbXSections.GetXSectionsListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
                    // With no XSections row for the alignment, one is created. VerticalID is set
                    // only when the loaded vertical alignment has a positive ID.
                    if (resultlist == null || resultlist.Count == 0)
                    {
                        //横断情報データが無い場合は、初期値を作成する
                        dbXSections = new DbXSections();
                        dbXSections.AlignmentID = dc.Horizontal.HorizontalID;
                        //V2標準モード対応 縦断情報有の場合、VerticalIDにレコードを作成、登録する
                        if (dc.Vertical.VerticalID > 0)
                        {
                            dbXSections.VerticalID = dc.Vertical.VerticalID;
                        }
                        dbXSections.AddToDB(dc.DBConnection);
                    }
                    else
                    {
                        // When several XSections rows exist for the alignment, only the first is
                        // used.
                        dbXSections = resultlist[0];
                    }

                    dc.XSections = dbXSections;
                }
                else
                {
                    dbXSections = dc.XSections;
                }


                //横断断面形状の情報データ（断面タイプ）存在有無
                //データ管理のインスタンスクラスにDB情報を登録
                DbXSectType dbXSectType = null;
                // XSectType is replaced only when it is missing or holds no type entries. The new
                // object holds only the single DbXSectType chosen here.
                if (dc.XSectType == null || dc.XSectType.DbXSectTypeList.Count == 0)
                {
                    var resultlist = DbXSectType.GetAllXSectTypeFromDB(dc.DBConnection, dbXSections.XSectionsID);
                    if (resultlist.Count > 0)
                    {
                        dbXSectType = resultlist[0];
                    }
                    else
                    {
                        dbXSectType = new DbXSectType();
                        dbXSectType.XSectionsID = dbXSections.XSectionsID;
                        dbXSectType.AddToDB(dc.DBConnection);
                    }
                    var resultXSectType = new XSectType();
                    resultXSectType.DbXSectTypeList.Add(dbXSectType);
                    dc.XSectType = resultXSectType;
                }

                dc.DBConnection.CommitTransaction();
            }
            catch
            {
                // Errors roll back silently. The caller carries on and depends on its own later
                // checks of XSections.
                dc.DBConnection.RollBackTransaction();
            }
            return;
        }

        #endregion

        #region 更新メソッド
        /// <summary>横断情報編集をデータベースに作図する</summary>
        /// <param name="instance">データ管理のインスタンス</param>
        /// <param name="xsecOld">更新前の横断図情報</param>
        /// <param name="xsecNew">更新後の横断情報</param>
        /// <param name="connectFlagNew">新たな作図の接続フラグ</param>
        /// <returns>作図に成功していたらTrue</returns>
        public static bool EditXSection(DataCenter instance,
                                        XSection xsecOld,
                                        XSection xsecNew,
                                        bool connectFlagNew)
        {
            #region 横断図 可否判定
            //横断図 可否判定
            if ((xsecOld.Attributes & XSectAttributesT.DesignedData) != 0) { return false; }
            // Both sections need a build form because the move path deletes the old section's
            // first form, and the in-place path rewrites the new section's first form.
            if (xsecNew.BuildForm.Count == 0 || xsecOld.BuildForm.Count == 0) { return false; }
            if (instance.Horizontal.HorizontalID == 0
                || !instance.Horizontal.IsOnCenterLine(xsecNew.CumulativDist)
                ) { return false; }
            #endregion

            var result = true;
            // A distance that differs after rounding takes the move path, which deletes and
            // re-adds. An equal distance is updated in place further below.
            if (RoundCalc.Compare(xsecOld.CumulativDist, xsecNew.CumulativDist) != 0)
            {
                //更新時の位置変更があって、新しい作図位置は、すでに他の作図部品が作図済みの場合
                //作図済みの断面は、編集できないため、再作図
                var changeToDbXSec = DbXSection.SearchDbByCumulativeDist(instance.DBConnection, instance.XSections.XSectionsID, xsecNew.CumulativDist);
                var dbBuildFormList = new List<DbBuildForm>();
                // A section already stored at the target distance blocks the move if any of its
                // build forms has a bit of mask 23 set in its attributes.
                if (changeToDbXSec != null)
                {
                    dbBuildFormList = DbBuildForm.GetBuildFormListFromDB(instance.DBConnection, changeToDbXSec.XSectionID);
                    //既に作図済みの作図部品に編集を加えていない(作成されたばかり）場合作らない　Harmonize版を踏襲
                    foreach (DbBuildForm bf in dbBuildFormList)
                    {
                        if ((bf.Attributes & 23) != 0)
                        {
                            return false;
                        }
                    }
                }
                try
                {
                    // One transaction around the deletes and AddXSection, whose own transaction
                    // nests in it, so a failure at any step restores both sections.
                    instance.DBConnection.BeginTransaction();
                    //既に作図位置（カレント）が設定されている断面は、上書きする。

                    List<DbBuildForm> bfListOld = DbBuildForm.GetBuildFormListFromDB(instance.DBConnection, xsecOld.DbXSection.XSectionID);
                    // With more than one stored build form, only the old section's first build
                    // form is removed and the section row stays for the others. With one or none,
                    // the whole section goes.
                    if (bfListOld.Count > 1)
                    {
                        //単形断面（作図部品が１つだけのパターン）の場合は、作図部品の削除だけで済むが、
                        //複合形状（複数の作図部品で横断形状を構築）の場合は、横断情報ごと削除する。
                        DbBuildForm.DeleteRelatedDataFromDB(instance.DBConnection, xsecOld.BuildForm[0].BuildFormID, true);
                    }
                    else
                    {
                        DbXSection.DeleteRelatedDataFromDB(instance.DBConnection, xsecOld.DbXSection.XSectionID, true);
                    }

                    //すでに作図されている位置を再作図する場合、上書きする。（既に作図されている横断図は、作図部品単位で復元できない。）
                    if (changeToDbXSec != null)
                    {
                        // The target station is cleared so that AddXSection can create a fresh
                        // section there.
                        DbXSection.DeleteRelatedDataFromDB(instance.DBConnection, changeToDbXSec.XSectionID, true);
                    }

                    // A false result is turned into an exception so that the rollback below runs.
                    result = AddXSection(instance, xsecNew, connectFlagNew);
                    if (result == true)
                    {
                        instance.DBConnection.CommitTransaction();
                        return true;
                    }
                    else
                    {
                        throw new System.Exception();
                    }
                }
                catch
                {
                    instance.DBConnection.RollBackTransaction();
                    return false;
                }
            }


            try
            {
                //（1）更新者横断図情報および作図部品情報を再登録
                var compCPList = xsecNew.ComposedPoints;
                // This return and the one below happen before any transaction is opened, so
                // nothing needs to be rolled back.
                if (compCPList == null || compCPList.Count == 0) { return false; }

                //横断に接続するかどうかの属性を書き換える
                DbBuildForm buildNew = xsecNew.BuildForm[0];
                // Same connect/detach mapping as in AddXSection.
                buildNew.Attributes = (connectFlagNew) ? BuildFormAttributesT.None : BuildFormAttributesT.Begin;
                // The new section's first build form must match one of the old section's forms by
                // BuildFormID. Otherwise there is nothing to update in place and the edit fails.
                int aaIndex = xsecOld.BuildForm.FindIndex(bf => bf.BuildFormID == buildNew.BuildFormID);
                if (aaIndex < 0)
                {
                    return false;
                }
                instance.DBConnection.BeginTransaction();
                buildNew.UpdateToDB(instance.DBConnection);

                //（2）座標情報を再登録
                var buildOld = xsecOld.BuildForm[aaIndex];
                // Only the old points of the matched build form are deleted, and points of the old
                // section's other build forms stay. All points of the new section are then added
                // under buildNew.
                foreach (ComposedPoint cpOld in xsecOld.ComposedPoints)
                {
                    if (cpOld.BuildFormID == buildOld.BuildFormID)
                    {
                        DbComposedPnt.DeleteRelatedDataFromDB(instance.DBConnection, cpOld.ComposedPntID, true);
                    }
                }

                // ControlSect is passed as true on this path, as AddXSection does for new
                // sections.
                XSectionBuilder.AddNewPnts(instance.DBConnection, xsecNew.CumulativDist, xsecNew.CenterCoordinate.Z, xsecNew.ComposedPoints, buildNew, true);

                instance.DBConnection.CommitTransaction();
                result = true;
            }
            catch (System.Exception ex)
            {
                instance.DBConnection.RollBackTransaction();
                MesBox.Show(ex.Message);
                result = false;
            }

            // Set to false after a caught exception on this path.
            return result;
        }

        #endregion
    }
}
