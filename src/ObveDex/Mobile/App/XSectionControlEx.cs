/*
 * Builds cross-section objects for a road alignment and fills them with composed points. For a
 * stored section, the database row and its build forms give the name, centreline coordinate,
 * tangent, direction angle and points. For an arbitrary position, the chainage comes from a
 * coordinate or a station, and the points come from the global section list held by a CAD control.
 * An exact chainage match or a position outside the list copies one section; a position between
 * two sections matches points by code between the previous (BP) and next (EP) section and
 * interpolates them. The XSection passed in is changed in place, and SetXSectionFromDbXSectionID
 * empties ComposedPoints, so it must run before any points are appended.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 横断用座標系計算処理に使う拡張用クラス
	/// </summary>
    public class XSectionControlEx : XSectionControl
    {
        protected DataCenter m_Instance;

        /// <summary>
        /// Keeps the given DataCenter in m_Instance; the static members shown take their own
        /// DataCenter argument instead.
        /// </summary>
        public XSectionControlEx(DataCenter instance)
        {
            m_Instance = instance;
        }

		// 計測済みチェックを行わず横断作成
		// 逆計算で再構築する用
		public static void SetSelectedXSectionData_WithoutMeasuredCheck(DataCenter instance, XSection xSec, DbXSection xSection, List<DbBuildForm> buildForm)
		{
			// Runs first because it reads the section row, sets name, centre and angles, and
			// empties ComposedPoints; the loop below then appends onto that empty list. buildForm
			// must not be null here, since there is no fallback load as in
			// SetSelectedXSectionData.
			SetXSectionFromDbXSectionID(instance, xSec, xSection.XSectionID, buildForm);

			// 計測後逆計算新しく出来た構成点
			// 常に座標のみの計算をするので
			// コントロール点と計測済みの含めすべての構成点を計算する。
			for (int i = 0; i < buildForm.Count; i++)
			{
				// Points of each build form are appended in list order, and each call re-picks
				// CenterComposedPoint from the whole list gathered so far, so the final centre is
				// the first Center point over all forms.
				SetComposedPoint_WithoutMeasuredCheck(instance, xSec, buildForm[i]);
			}
		}

		/// <summary>
        /// DBから取得した横断図形状のIDを設定する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xSec"></param>
        /// <param name="xSectionID"></param>
        /// <param name="buildForm"></param>
        private static void SetXSectionFromDbXSectionID(DataCenter instance, XSection xSec, int xSectionID, List<DbBuildForm> buildForm)
        {
            // Loads into the DbXSection object already held by xSec, so xSec.DbXSection must be
            // non-null before this call.
            xSec.DbXSection.ReadFromDB(instance.DBConnection, xSectionID);

            // 27．横断図形状上の横断図形からグローバル変数へ格納する
            xSec.BuildForm = buildForm;
            // Starts false, so an empty buildForm list or a section without the XSectChg flag
            // always yields false.
            bool xSectChg = false;
            // The flag becomes true only when the section's own XSectChg is set and at least one
            // form passes CheckAttributesXSectChg; e.g. flag set with forms [false, true] gives
            // true. Because of the && short-circuit, the database check runs only when the section
            // flag is set.
            foreach (DbBuildForm aBuildForm in buildForm)
            {
                //出力属性の取出
                if (xSec.DbXSection.XSectChg && aBuildForm.CheckAttributesXSectChg(instance.DBConnection))
                {
                    xSectChg = true;
                }
            }
            xSec.XSectChg = xSectChg;

            // The PVI list is handed to the coordinate calculation only when a vertical alignment
            // exists (VerticalID != 0); otherwise null is passed.
            List<DbPVIPnt> pviList = null;
            if (instance.Vertical.VerticalID != 0)
            {
                pviList = instance.PVIPntList;
            }
            // Offset 0.000 asks for the centreline point at xSec.CumulativDist as that property
            // stands, together with its tangent angles; the XSectChg just computed is passed on.
            RoadPositionInfo searchPoint = RoadCalculator.CalcCoordinate(xSec.CumulativDist, 0.000, instance.CoordinateControlList.ListEM, instance.CoordinateControlList.ListGM, pviList, instance.AlignmentValid, xSec.XSectChg);
            xSec.CenterCoordinate = searchPoint.CenterCoord;
            // IsTangentPureAngle picks between the pure tangent angle and the tangent-line angle
            // of the same search result.
            xSec.TangentLineAngle = xSec.IsTangentPureAngle(instance.AlignmentValid) ? searchPoint.TangentPureAngle : searchPoint.TangentLineAngle;
            xSec.AlignmentValid = instance.AlignmentValid;
            // Must follow the two lines above, because the direction angle is measured from
            // CenterCoordinate and TangentLineAngle.
            SetDirectionAngle(instance, xSec);

            // 3D座標から平面座標を計算する
            NumberPoint numP = new NumberPoint(instance.Horizontal, instance.BrakeList);
            // Station number and add distance are taken from the stored section chainage; the
            // success result is not checked here, unlike in GetXsectionName.
            numP.CalcStationNo(xSec.DbXSection.CumulativeDist);
            // Element point whose distance matches this chainage, or null; used only as the last
            // naming choice below.
            CoordinateControlList.ElementPnt elElement = FindXSectionName(xSec.CumulativDist, instance.CoordinateControlList.ListEMDist);
            // Name priority: the alternate name XSectionName2 when XSectChg is on and it is
            // non-empty, then XSectionName, then the station text with prefix when no element
            // point matched, else the element point's name.
            if (xSec.XSectChg && !string.IsNullOrEmpty(xSec.DbXSection.XSectionName2))
            {
                xSec.Name = xSec.DbXSection.XSectionName2;
            }
            else if (!string.IsNullOrEmpty(xSec.DbXSection.XSectionName))
            {
                xSec.Name = xSec.DbXSection.XSectionName;
            }
            else if (elElement == null)
            {
                xSec.Name = numP.ToString(RoadInfoPrmIO.GetPrefix(instance));
            }
            else
            {
                xSec.Name = elElement.Name;
            }
            // Station number and add distance are always taken from the calculation, even when the
            // name came from the database.
            xSec.StationNo = numP.StationNO;
            xSec.AddDistance = numP.AddDist;

            // Guarantees an existing, empty list so the callers can append composed points without
            // checks.
            if (xSec.ComposedPoints == null)
            {
                xSec.ComposedPoints = new List<ComposedPoint>();
            }
            if (xSec.ComposedPoints.Count > 0)
            {
                xSec.ComposedPoints.Clear();
            }
        }
        
        /// <summary>
        /// DirectionAngleの計算を行う
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xSec"></param>
        private static void SetDirectionAngle(DataCenter instance, XSection xSec)
        {
            // 3.1.2.2
            if (instance.AlignmentValid == false)
            {
                // Direction angle is only derived when the alignment is not valid and a target
                // point is set and found; in every other case DirectionAngle keeps its previous
                // value.
                if (xSec.TargetPntID != null)
                {
                    DbXSectionRefPnt tgtPnt = DbXSectionRefPnt.SearchDB(instance.DBConnection, (int)xSec.TargetPntID);
                    if (tgtPnt != null)
                    {
                        // 3.3.1.2
                        StraightLine stLine = new StraightLine();
                        // Line from the section centre to the stored target point, whose length is
                        // needed by the next call.
                        stLine.CalcLineParameters(xSec.CenterCoordinate, tgtPnt.CoordValue);

                        // 3.3.1.3
                        Angle targetAngle = stLine.CalcTangentLineAngle(xSec.CenterCoordinate, tgtPnt.CoordValue, stLine.Length);

                        // 3.3.1.4
                        Angle angle = targetAngle - xSec.TangentLineAngle;
                        // Normalization brings the difference between the target direction and the
                        // tangent back into one turn before the half-turn test.
                        angle = Angle.Normalization(angle);

                        // A relative angle above π is turned by π so the result stays on the near
                        // half; with a wrap into 0..2π, e.g. 1.5π becomes 2.5π and normalizes to
                        // 0.5π, while 0.7π is kept as is.
                        if (Math.PI < (double)angle && (double)angle <= Math.PI * 2)
                        {
                            xSec.DirectionAngle = Angle.Normalization(angle + (Angle)Math.PI);
                        }
                        else
                        {
                            xSec.DirectionAngle = Angle.Normalization(angle);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// ターゲットIDを計測点コントロールで探して
		/// ある場合は、「計測済み」としてしまう
		/// </summary>
		/// <param name="xSec"></param>
		/// <param name="listMsrPnt"></param>
		public static void SetSelectedXSectionMeasuredEx(XSection xSec, List<FormControlMeasurePoint> listMsrPnt)
		{
			// Every composed point is overwritten with true or false, so flags from an earlier run
			// never stay set.
			for (int i = 0; i < xSec.ComposedPoints.Count; i++)
			{
				ComposedPoint composedPnt = xSec.ComposedPoints[i];
				composedPnt.MeasuredFormCtrl = FindMeasurePointControlByComposedPoint(composedPnt.ComposedPntID, listMsrPnt);
			}
		}
		/// <summary>
		/// Linear scan over the controls: a null list gives false, controls without TargetPointID
		/// are skipped, and the first target equal to the point ID gives true. Cost is points times
		/// controls per call.
		/// </summary>
		private static bool FindMeasurePointControlByComposedPoint(int composedPntID, List<FormControlMeasurePoint> listMsrPnt)
		{
			if (listMsrPnt != null)
			{
				foreach (FormControlMeasurePoint obj in listMsrPnt)
				{
					if (obj.DbFormControlMeasurePnt.TargetPointID != null)
					{
						int targetPointID = (int)obj.DbFormControlMeasurePnt.TargetPointID;
						if (targetPointID == composedPntID)
						{
							return true;
						}
					}
				}
			}

			return false;
		}

        /// <summary>
        /// 選択した横断図形状の構成点の取出
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xSec"></param>
        /// <param name="xSectionID"></param>
        /// <param name="buildForm"></param>
        public static void SetSelectedXSectionData(DataCenter instance, XSection xSec, int xSectionID, List<DbBuildForm> buildForm)
        {
            // 計測データで、横断図形が空っぽの場合、
            // 現在有効な横断種別の格好をしておく
            if (buildForm == null)
            {
                // With no build forms given, the user is told, and the forms of the current
                // XSectType are read for this section ID instead.
                MesBox.Show("データがないのでカレントの横断種別を使用します");
                // 横断図形状上の横断図形を取出す
                // DBから取出す
                buildForm = GetBuildFormList(instance, xSectionID, instance.XSectType);
            }

            // 210.2.2
            SetXSectionFromDbXSectionID(instance, xSec, xSectionID, buildForm);

            // 27．横断図形状上の横断図形からグローバル変数へ格納する
            xSec.BuildForm = buildForm;

            // 構成点リストテーブルより、構成点座標を取得し計算する
            for (int i = 0; i < buildForm.Count; i++)
            {
                // Appends the points of each form onto the list that SetXSectionFromDbXSectionID
                // just emptied.
                SetComposedPoint(instance, xSec, buildForm[i]);
            }
        }

        /// <summary>
        /// 選択した横断図形状の構成点の取出
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xSec"></param>
        /// <param name="xSectionID"></param>
        /// <param name="buildFormID"></param>
        public static void SetSelectedXSectionData(DataCenter instance, XSection xSec, int xSectionID, int buildFormID)
        {
            // 2.1.2
            // 横断図形状上の横断図形を取出す
            // DBから取出す
            List<DbBuildForm> listBuildForm = GetBuildFormList(instance, xSectionID, instance.XSectType);

            // 27．横断図形状上1つの横断図形を取出す
            // 横断図形状上の横断図形からグローバル変数へ格納する
            xSec.BuildForm = new List<DbBuildForm>();
            // The temporary list holds only the requested form, so that the XSectChg decision in
            // SetXSectionFromDbXSectionID is based on that form alone. If no form has that ID, the
            // list is empty and XSectChg ends up false.
            foreach (DbBuildForm buildForm in listBuildForm)
            {
                if (buildForm.BuildFormID == buildFormID)
                {
                    xSec.BuildForm.Add(buildForm);
                }
            }

            // 210.2.2
            SetXSectionFromDbXSectionID(instance, xSec, xSectionID, xSec.BuildForm);

            // BuildForm is then rebuilt from all forms of the section: with XSectChg on, every
            // form passing CheckAttributesXSectChg is kept, otherwise every form failing it. The
            // result can therefore hold forms other than buildFormID; e.g. asking for a change
            // form A keeps A and any other change form.
            if (xSec.XSectChg)
            {
                xSec.BuildForm.Clear();
                foreach (DbBuildForm buildForm in listBuildForm)
                {
                    if (buildForm.CheckAttributesXSectChg(instance.DBConnection))
                    {
                        SetComposedPoint(instance, xSec, buildForm);
                		xSec.BuildForm.Add(buildForm);
                    }
                }            
            }
            else
            {
                xSec.BuildForm.Clear();
                foreach (DbBuildForm buildForm in listBuildForm)
                {
                    if (buildForm.CheckAttributesXSectChg(instance.DBConnection) == false)
                    {
                        SetComposedPoint(instance, xSec, buildForm);
            			xSec.BuildForm.Add(buildForm);
                    }
                }            
            }
        }

        /// <summary>
        /// 対象横断の構成点を取得する
        /// </summary>
        /// <param name="xSec"></param>
        /// <param name="buildForm"></param>
        private static void SetComposedPoint(DataCenter instance, XSection xSec, DbBuildForm buildForm)
        {
        	// Both names give the same result; this entry only forwards.
        	SetComposedPoint_WithoutMeasuredCheck(instance, xSec, buildForm);
        }

		/// <summary>
		/// 対象横断の構成点を取得する
		/// （計測済みチェックを行わずに計算のみ）
		/// </summary>
		/// <param name="xSec"></param>
		/// <param name="buildform"></param>
		private static void SetComposedPoint_WithoutMeasuredCheck(DataCenter instance, XSection xSec, DbBuildForm buildform)
		{
			// Structure type and alignment flag are copied from the DataCenter on every call,
			// before the points that depend on them are computed.
			xSec.StructureType = instance.JobInfo.StructureType;
			xSec.AlignmentValid = instance.AlignmentValid;

			// 3.1.2.3
			List<DbComposedPnt> listComposedPnt = DbComposedPnt.GetComposedPntListFromDB(instance.DBConnection, buildform.BuildFormID);

			for (int i = 0; i < listComposedPnt.Count; i++)
			{
				// 3.1.2.4
				ComposedPoint _composedPnt = new ComposedPoint(listComposedPnt[i]);

				// 3.1.2.8
				CalcComposedPointCoordinate(xSec, listComposedPnt[i], _composedPnt, instance.AlignmentValid);

				// When the current XSectType has templates, the first template and the database
				// version decide the component type of each point; with none, the type is left
				// unchanged.
				if (instance.XSectType.DbTemplateList.Count > 0)
				{
					ChangeComponentType(instance.DBConnection.GetDatabaseVersion(), instance.XSectType.DbTemplateList[0], _composedPnt);
				}
				xSec.ComposedPoints.Add(_composedPnt);
			}

			// The centre is the first Center point over the whole list, including points appended
			// for earlier forms.
			xSec.CenterComposedPoint = xSec.ComposedPoints.Find(delegate(ComposedPoint cp)
			{
				return cp.LocationType == LocationType.Center;
			});

			// 無い場合は座標系を原点とする
			if (xSec.CenterComposedPoint == null)
			{
				// Fallback is a bare ComposedPoint, unlike SetCenterComposedPoint, which also
				// fills height and coordinate from the section centre.
				xSec.CenterComposedPoint = new ComposedPoint();
			}
        }
        
        /// <summary>
        /// 施工断面番号取得の取得を行う
        /// </summary>
        /// <returns></returns>
        public static string GetXsectionName(DataCenter instance, Distance cumlativeDist, out int stationNo, out Distance addDistance)
        {
            // Outputs are zeroed first, so a failed station calculation returns an empty string
            // with station 0 and add distance 0.
            stationNo = 0;
            addDistance = 0;

            //3.3.1.2 “中心線名と主点と整数杭測点系の情報"
            NumberPoint numP = new NumberPoint(instance.Horizontal, instance.BrakeList);
            if (!numP.CalcStationNo(cumlativeDist))
            {
                return string.Empty;
            }
            stationNo = numP.StationNO;
            addDistance = numP.AddDist;

            // Station text built with the prefix read for this DataCenter.
            return numP.ToString(RoadInfoPrmIO.GetPrefix(instance));
        }

        /// <summary>
        /// 施工断面番号取得の取得を行う
        /// </summary>
        /// <returns></returns>
        public static string GetXsectionName(DataCenter instance, int stationNo, Distance addDist)
        {
            // A missing add distance is treated as 0.
            if (!addDist.HasValue)
            {
                addDist = 0d;
            }

            NumberPoint numP = new NumberPoint(instance.Horizontal, instance.BrakeList);
            // Station plus add distance is turned into a chainage, and the name is then looked up
            // by chainage through the CAD section list; the DataCenter argument is not passed on.
            if (numP.CalcCumulativeDist(stationNo, addDist))
            {
                return GetXsectionName(numP.CumulativeDist);
            }

            return string.Empty;
        }

        /// <summary>
        /// 累積距離から横断名を取得する
        /// </summary>
        /// <param name="cumlativeDist"></param>
        /// <returns></returns>
        public static string GetXsectionName(Distance cumlativeDist)
        {
            // CAD描画コントロールのインスタンスを生成する
            System.ComponentModel.IContainer components = null;
            // A new container and CAD component are created for each lookup just to read
            // XSectionDataAll.
            components = new System.ComponentModel.Container();
            RoadCadComponent xsecControl = new RoadCadComponent(components);

            // 横断名の取得
            string name = string.Empty;
            List<XSectionData> xsectionDataList = xsecControl.RoadCadControl.XSectionDataAll;
            foreach (XSectionData data in xsectionDataList)
            {
                // Rounded comparison; the first section at the same chainage gives the name.
                if (RoundCalc.Compare(data.XSection.CumulativDist, cumlativeDist) == 0)
                {
                    name = data.XSection.Name;
                    break;
                }
            }

            //CADコンポーネントの破棄
            components.Dispose();

            // When no section matches, the centre name comes from the DataCenter of a newly
            // created DataCenterComponent, not from a caller's DataCenter.
            if (name == string.Empty)
            {
                DataCenterComponent instance = new DataCenterComponent();
                DataCenter data = instance.DataCenter;
                name = GetCenterName(data, cumlativeDist);
            }

            return name;
        }

        /// <summary>
		/// 横断のコピーを作る
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        public static XSection CopyXSection(DataCenter instance, XSection input)
        {
            // Rebuilt from the database with the input's section ID; the input's BuildForm list
            // object is assigned to the copy, so both sections hold the same list instance.
            XSection info = new XSection();
            SetSelectedXSectionData(instance, info, input.DbXSection.XSectionID, input.BuildForm);
            return info;
        }

        /// <summary>
        /// DBから取得した横断図形状をラップした、横断のリストを返す
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="mode">data設定するモード（ポイントクラウドで使う）</param>
        /// <param name="xsectType">対象とする横断種別</param>
        /// <returns></returns>
        internal static List<XSection> DbXSectionToXSections(DataCenter instance, DbXSection dbXSection, bool mode, XSectType xsectType)
        {
            // This empty list is replaced by the result of the next call.
            List<XSection> result = new List<XSection>();

            // 構成点リストテーブルより、構成点座標を取得し計算する
            result = XSectionByXSectType(instance, dbXSection, xsectType);

            // With mode true, each section also gets its name, centre, angles and points by the
            // full load; with false, only what XSectionByXSectType returns.
            if (mode)
            {
                foreach (XSection xsection in result)
                {
                    // 追加情報の取出し
                    SetSelectedXSectionData(instance, xsection, xsection.DbXSection.XSectionID, xsection.BuildForm);
                }
            }
            return result;
        }

		/// <summary>
		/// 横断図IDから横断を返す
		/// </summary>
		/// <param name="instance"></param>
		/// <param name="buildFormID"></param>
		/// <returns></returns>
		public static XSection GetXSection(DataCenter instance, int buildFormID)
		{
			// Unknown build form IDs give null; otherwise the section is loaded through the ID
			// overload, whose BuildForm may include other forms of the same change kind.
			DbBuildForm buildForm = DbBuildForm.SearchDB(instance.DBConnection, buildFormID);
			if (buildForm != null)
			{
				XSection xsection = new XSection();

				// 追加情報の取出し
				SetSelectedXSectionData(instance, xsection, buildForm.XSectionID, buildFormID);

				return xsection;
			}
			
			return null;
		}

        /// <summary>
        /// 横断リストを取得する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="mode">data設定するモード（ポイントクラウドで使う）</param>
        /// <param name="xsectType">対象とする横断種別</param>
        /// <returns></returns>
        private static List<XSection> GetXsectionList(DataCenter instance, bool mode, XSectType xsectType)
        {
            List<XSection> result = new List<XSection>();
            // A null database list yields an empty result rather than null.
            List<DbXSection> dbXSectionList = GetDbXSectionList(instance);
            if (dbXSectionList != null)
            {
                for (int i = 0; i < dbXSectionList.Count; i++)
                {
                    List<XSection> xsectionList = DbXSectionToXSections(instance, dbXSectionList[i], mode, xsectType);

                    result.AddRange(xsectionList);
                }
            }
            return result;
        }
        
        /// <summary>
        /// 横断リストを取得する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="cumulativDistStart"></param>
        /// <param name="cumulativDistEnd"></param>
        /// <param name="attribute"></param>
        /// <param name="xsectType">対象とする横断種別</param>
        /// <returns></returns>
        public static List<XSection> GetXsectionList(DataCenter instance, Distance cumulativDistStart, Distance cumulativDistEnd, int attribute, XSectType xsectType)
        {
            // 横断リストを取得
            Distance startDist = RoundCalc.Round(cumulativDistStart);
            Distance endDist = RoundCalc.Round(cumulativDistEnd);
            List<XSection> result = new List<XSection>();

            // Always loads full data (mode true), so every section is completely computed before
            // it is filtered.
            List<XSection> list = GetXsectionList(instance, true, xsectType);
            for (int i = 0; i < list.Count; i++)
            {
                Distance cumDist = RoundCalc.Round(list[i].DbXSection.CumulativeDist);
                if (startDist <= cumDist && cumDist <= endDist)
                {
                    // attribute 0 means no filter; otherwise any shared bit passes, e.g. attribute
                    // 3 accepts Attributes 2 but rejects Attributes 4.
                    if (attribute == 0 || (list[i].Attributes & attribute) != 0)
                    {
						result.Add(list[i]);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 座標情報を含まない横断のリストを返す
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xsectType">対象とする横断種別</param>
        /// <returns></returns>
        public static List<XSection> GetXSectionListWithoutCoordinate(DataCenter instance, XSectType xsectType)
        {
            List<XSection> result = new List<XSection>();
            List<DbXSection> dbXSectionList = GetDbXSectionList(instance);
            if (dbXSectionList != null)
            {
                for (int i = 0; i < dbXSectionList.Count; i++)
                {
                    // Mode false skips the full load, so no centre coordinate or composed points
                    // are computed for these sections.
                    List<XSection> xsctionList = DbXSectionToXSections(instance, dbXSectionList[i], false, xsectType);
                    result.AddRange(xsctionList);
                }
            }
            return result;
        }

        /// <summary>
        /// 追加点の累積距離を計算する
        /// </summary>
        /// <param name="stationNo"></param>
        /// <param name="addDistance"></param>
        /// <param name="xSec"></param>
        /// <returns></returns>
        private static bool CalcCumulativDist(DataCenter instance, int stationNo, Distance addDistance, XSection xSec)
        {
            // A missing add distance counts as 0 for both the name and the chainage.
            if (!addDistance.HasValue)
            {
                addDistance = 0d;
            }
            xSec.Name = GetXsectionName(instance, stationNo, addDistance);
            xSec.CumulativDist = GetCumulativeDist(instance, stationNo, addDistance);
            xSec.AlignmentValid = instance.AlignmentValid;

            // The result is false only when no chainage could be derived; the name is set either
            // way.
            if (!xSec.CumulativDist.HasValue)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 任意の横断(B/Pから5ｍ標準横断)を得る
        /// TM程度で使用する
        /// </summary>
        /// <param name="cumulativeDist">累積距離</param>
        public static CalcResultStatus CalcXSection(DataCenter instance, Distance cumulativeDist, XSection xSec, XSectType xsectType)
        {
            // The PVI list is passed only when a vertical alignment exists.
            List<DbPVIPnt> pviList = null;
            if (instance.Vertical.VerticalID != 0)
            {
                pviList = instance.PVIPntList;
            }
            // Centreline point at the given chainage with offset 0, using the section's current
            // XSectChg.
            RoadPositionInfo searchPoint = RoadCalculator.CalcCoordinate(cumulativeDist, 0d, instance.CoordinateControlList.ListEM, instance.CoordinateControlList.ListGM, pviList, instance.AlignmentValid, xSec.XSectChg);

            // 2.1.7
            return SetXSection(instance, ref xSec, searchPoint, xsectType);
        }

        /// <summary>
        /// 横断（任意横断)を得る
        /// TM程度で使用する
        /// TSでは使わない
        /// </summary>
        public static CalcResultStatus CalcXSection(DataCenter instance, Coordinate coord, Distance cumulativeBP, Distance cumulativeEP, XSection xSec)
        {
            // Any exception from the search or the section build is reported as Fail rather than
            // thrown.
            try
            {
                // 任意横断を計算する
                RoadPositionInfo searchPoint = new RoadPositionInfo();
                // 3．横断計算（座標から） 
                if (!RoadCalcu_SearchPoint(instance, coord, cumulativeBP, cumulativeEP, out searchPoint))
                {
                    // Fail here means no centreline point could be found for the coordinate.
                    return CalcResultStatus.Fail;   // 偏心が大きすぎて中心線上の点を求められない
                }

                // 2.1.7
                return SetXSection(instance, ref xSec, searchPoint, instance.XSectType);
            }
            catch
            {
                return CalcResultStatus.Fail;   // 偏心が大きすぎて中心線上の点を求められない
            }
        }

        /// <summary>
        /// 横断図形状名を取得
        /// </summary>
        /// <param name="xsection">横断図形状</param>
        /// <returns>横断図形状名（「テンプレート名-テンプレート名-・・・」形式で横断図形状に含まれる横断図形名を連結した文字列を返す）</returns>
        internal static string GetBuildFormName(XSection xsection)
        {
            string result = string.Empty;

            if (xsection.BuildForm != null)
            {
                // Sorts the section's own BuildForm list in place by template ID, so callers see
                // the reordered list afterwards.
                xsection.BuildForm.Sort(DbBuildForm.CompareTemplateID);
                for (int i = 0; i < xsection.BuildForm.Count; i++)
                {
                    // Names are joined with "-", e.g. forms A, B, C give "A-B-C"; a null or empty
                    // list gives an empty string.
                    if (i != 0)
                    {
                        result += "-";
                    }
                    result += xsection.BuildForm[i].Name;
                }
            }

            return result;
        }

        /// <summary>
        /// 比例配分縦断割合を計算する
        /// </summary>
        /// <param name="comp0">開始の構成点</param>
        /// <param name="comp1">終了の構成点</param>
        /// <param name="center0">開始の中心構成点</param>
        /// <param name="center1">終了の中心構成点</param>
        /// <param name="dist0x">按分元の距離</param>
        /// <param name="dist01">按分先の距離</param>
        /// <returns></returns>
        private static Distance CalcProportionalVPercent(DbComposedPnt comp0, DbComposedPnt comp1,
               DbComposedPnt center0, DbComposedPnt center1, Distance dist0x, Distance dist01)
        {
            double vPercent0;
            double vPercent1;

            // Slope in percent of each point from its centre: height difference over offset
            // difference times 100, with 0 when the offsets are equal.
            Distance dlength = comp1.CLOffset - center1.CLOffset;
            Distance dcLength1 = comp1.H - center1.H;

            vPercent1 = (double)((dlength == (Distance)0.0) ? (Distance)0.0 : dcLength1 / dlength * (Distance)100.0);

            dlength = comp0.CLOffset - center0.CLOffset;
            dcLength1 = comp0.H - center0.H;

            vPercent0 = (double)((dlength == (Distance)0.0) ? (Distance)0.0 : dcLength1 / dlength * (Distance)100.0);

            // Linear blend from the BP slope to the EP slope by the share dist0x/dist01; e.g. -3%
            // and -2% with 10 of 20 metres gives -2.5%.
            double m = (double)((Distance)vPercent0 + (Distance)(vPercent1 - vPercent0) * dist0x / dist01);
            return (Distance)m;
        }

        /// <summary>
        /// グローバルな横断リストを取得する
        /// </summary>
        public static List<XSectionData> GetGlobalXSectionDataList()
        {
            // CAD描画コントロールのインスタンスを生成する
            System.ComponentModel.IContainer components = null;
            // A new container and CAD component are created on every call; the returned list comes
            // from its control's XSectionDataAll.
            components = new System.ComponentModel.Container();
            RoadCadComponent xsecControl = new RoadCadComponent(components);
            // インスタンスの取得
            return xsecControl.RoadCadControl.XSectionDataAll;
        }

        /// <summary>
        /// 安全のためとりあえずコントロールで計算する
        /// （基本的にありえないが）
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xsection"></param>
        /// <param name="i"></param>
        /// <param name="xsecList"></param>
        private static void SafetyCalc(BaseDataCenter instance, XSection xsection, int i, List<XSectionData> xsecList, XSectType xsectType)
        {
            // 対象の構成点リスト
            List<DbComposedPnt> compList = GetComposedPointListFromXSectionID(instance, xsecList[i].XSection.DbXSection.XSectionID, xsectType);
            // Reached from the catch in CalcComposedPoint with i at least 1, so sections i-1 (BP)
            // and i (EP) both exist; the points are read from the database lists, not from the
            // in-memory sections.
            List<DbComposedPnt> compBList = GetComposedPointListFromXSectionID(instance, xsecList[i - 1].XSection.DbXSection.XSectionID, xsectType);
            for (int j = 0; j < compList.Count; j++)
            {
                DbComposedPnt comp1 = compList[j];
                // 中心構成点
                DbComposedPnt center1 = compList.Find(cp => cp.LocationType == LocationType.Center && cp.BuildFormID == comp1.BuildFormID);
                DbComposedPnt center0 = null;

                // EP(現横断)の構成点と対応関係にあるBP(直前の通常横断)の構成点を検索する
                int index = compBList.FindIndex(cp => cp.CPCode == comp1.CPCode);
                if (index >= 0)
                {
                    // These start values are all overwritten below before use.
                    double xCLOffset = 0.0; double xH = 0.0;
                    double offsetD;
                    double hD;
                    double scale0 = double.MaxValue;
                    double scaleX = 0.0;
                    double cLOffset = comp1.CLOffset;
                    double h = comp1.H;

                    // ホント無いはずだが(-_-;)
                    if (center1 == null)
                    {
                        center1 = compList.Find(cp => cp.LocationType == LocationType.Center);
                        if (center1 == null)
                        {
                            center1 = new DbComposedPnt();
                            center1.LocationType = LocationType.Center;
                            center1.CLOffset = center1.H = 0.0;
                        }
                    }
                    DbComposedPnt comp0 = compBList[index];

                    center0 = compBList.Find(cp => cp.LocationType == LocationType.Center && cp.BuildFormID == comp0.BuildFormID);

                    // ホント無いはずだが(-_-;)
                    if (center0 == null)
                    {
                        center0 = compBList.Find(cp => cp.LocationType == LocationType.Center);
                        if (center0 == null)
                        {
                            center0 = new DbComposedPnt();
                            center0.LocationType = LocationType.Center;
                            center0.CLOffset = center0.H = 0.0;
                        }
                    }

                    // Offsets and heights of both centres, used to interpolate the centre position
                    // itself.
                    double bCenterCLOffset = center0.CLOffset;
                    double bCenterH = center0.H;
                    double cCenterCLOffset = center1.CLOffset;
                    double cCenterH = center1.H;

                    // Point offsets and heights are made relative to their own centres before
                    // interpolating.
                    xCLOffset = comp0.CLOffset - center0.CLOffset;
                    xH = comp0.H - center0.H;
                    cLOffset = comp1.CLOffset - center1.CLOffset;
                    h = comp1.H - center1.H;

                    // scaleX is the gap between the two sections and scale0 the distance from the
                    // BP section to the target; e.g. sections at 100 and 120 with a target at 105
                    // give the share 5/20 = 0.25.
                    scaleX = (xsecList[i].XSection.CumulativDist - xsecList[i - 1].XSection.CumulativDist);
                    scale0 = (xsection.CumulativDist - xsecList[i - 1].XSection.CumulativDist);

                    // hD is the change in centre offset and offsetD the change in centre height
                    // between BP and EP.
                    hD = (double)(cCenterCLOffset - bCenterCLOffset);
                    offsetD = (double)(cCenterH - bCenterH);

                    // Centre offset and height at the target, moved by the share of the gap; e.g.
                    // centre heights 10.0 and 10.4 with a share of 0.25 give 10.1.
                    double cOffset = (bCenterCLOffset + (hD * scale0 / scaleX));
                    double cH = (bCenterH + (offsetD * scale0 / scaleX));

                    // Change of the relative offset from BP to EP, used like the centre change
                    // above.
                    double mHD = (cLOffset - xCLOffset);

                    double vPercVal = CalcProportionalVPercent(comp0, comp1, center0, center1,
                        (Distance)scale0, (Distance)scaleX);

                    // Starts from a copy of the BP point; the offset is interpolated, and the
                    // height is the offset times the interpolated slope percent.
                    ComposedPoint composedP = ComposedPoint.CopyComposedPoint(comp0);
                    composedP.CLLength = (Distance)(xCLOffset + (mHD * scale0 / scaleX));
                    composedP.Height = composedP.CLLength * (Distance)vPercVal / (Distance)100.0;

                    // Moves the relative offset and height onto the interpolated centre.
                    composedP.CLLength += (Distance)cOffset;
                    composedP.Height += (Distance)cH;
                    // Takes the EP code, marks the point as neither a control nor a measured
                    // point, and computes its coordinate.
                    composedP.Code = comp1.CPCode;
                    composedP.Control = false;
                    composedP.MeasuredFormCtrl = false;

                    CalcComposedPointCoordinate(xsection, composedP, instance.AlignmentValid);
                    xsection.ComposedPoints.Add(composedP);
                }
            }

            // Picks or synthesizes the centre after all points are added.
            SetCenterComposedPoint(ref xsection);
        }

        /// <summary>
        /// 任意横断(カーソル近辺の任意横断)を得る
        /// </summary>
        public static CalcResultStatus CalcXSection(DataCenter instance, Coordinate coord,
            Distance cumulativeBP, Distance cumulativeEP, ref XSection xSec)
        {
            try
            {
                // 任意横断を計算する
                RoadPositionInfo searchPoint = new RoadPositionInfo();
                // 3．横断計算（座標から） 
                if (!RoadCalcu_SearchPoint(instance, coord, cumulativeBP, cumulativeEP, out searchPoint))
                {
                    return CalcResultStatus.Fail;   // 偏心が大きすぎて中心線上の点を求められない
                }

                // 2.1.7
                return SetXSection(instance, ref xSec, searchPoint, instance.XSectType);
            }
            catch
            {
                return CalcResultStatus.Fail;   // 偏心が大きすぎて中心線上の点を求められない
            }
        }

        /// <summary>
        /// 横断検索計算
        /// </summary>
        /// <param name="coord"></param>
        /// <param name="cumulativeBP"></param>
        /// <param name="cumulativeEP"></param>
        /// <param name="searchPoint"></param>
        /// <returns></returns>
        private static bool RoadCalcu_SearchPoint(DataCenter instance, Coordinate coord, Distance cumulativeBP, Distance cumulativeEP, out RoadPositionInfo searchPoint)
        {
            RoadPosition roadP = null;
            // If either bound is empty, the whole alignment is searched; otherwise the search is
            // limited to the chainage range.
            if (cumulativeBP == Distance.DataEmpty || cumulativeEP == Distance.DataEmpty)
            {
                roadP = RoadCalc.CalcAsBuilt(instance, coord, false);
            }
            else
            {
                roadP = RoadCalc.CalcAsBuilt(instance, coord, cumulativeBP, cumulativeEP, false);
            }

            // 3.1.1.15
            if (roadP == null)
            {
                searchPoint = new RoadPositionInfo();
                return false;

            }

            searchPoint = roadP.GetRoadPositionInfo();

            // 3.1.1.16
            if (searchPoint.CumulativeDist == Distance.DataEmpty)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 横断計算
        /// </summary>
        /// <param name="xSec"></param>
        /// <param name="searchPoint"></param>
        /// <returns></returns>
        private static CalcResultStatus SetXSection(DataCenter instance, ref XSection xSec, RoadPositionInfo searchPoint, XSectType xsectType)
        {
            // 2.1.7
            int stationNo = -1;
            // Defaults used if the name calculation fails, which leaves station 0 and add distance
            // 0.
            Distance addDist = Distance.DataEmpty;

            // 3.3.2.1
            xSec.Name = GetXsectionName(instance, searchPoint.CumulativeDist, out stationNo, out addDist);
            xSec.CumulativDist = searchPoint.CumulativeDist;
            xSec.StationNo = stationNo;
            xSec.AddDistance = addDist;
            // Cleared here; only the exact-match path in CalcComposedPoint sets it again from the
            // matched section.
            xSec.ControlSect = false;
            xSec.TangentLineAngle = xSec.IsTangentPureAngle(instance.AlignmentValid) ? searchPoint.TangentPureAngle : searchPoint.TangentLineAngle;
            xSec.AlignmentValid = instance.AlignmentValid;

            // ２次元の時はZ軸の計算をしない
            if (instance.Vertical.VerticalID != 0)
            {
                // 3.3.2.4
                xSec.CenterCoordinate = new Coordinate(searchPoint.CenterCoord.N, searchPoint.CenterCoord.E,
                    RoadCalculator.CalcElevation(searchPoint.CumulativeDist, instance.PVIPntList, xSec.XSectChg));
            }
            else
            {
                xSec.CenterCoordinate = new Coordinate(searchPoint.CenterCoord.N, searchPoint.CenterCoord.E,
                    searchPoint.CenterCoord.Z);
            }

            // Runs after the centre and tangent are set, since the direction angle is measured
            // from both.
            SetDirectionAngle(instance, xSec);

            // 3.3.2.18
            // 計画以外の横断の構成点の高さを計算する
            return CalcComposedPoint(instance, ref xSec, xsectType);
        }

        /// <summary>
        /// 計画以外の横断の構成点の高さを計算する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xSection"></param>
        private static CalcResultStatus CalcComposedPoint(BaseDataCenter instance, ref XSection xSection, XSectType xsectType)
        {
            // Guards before any field of the section is touched.
            if (instance == null || xSection == null || xsectType == null)
            {
                return CalcResultStatus.Fail;
            }

            // Rounded chainage used for every comparison below.
            Distance cumulativDist = RoundCalc.Round(xSection.CumulativDist);
            // Points and per-form lists are reset, so results of an earlier call never mix in;
            // ComposedPntListByBuildForm must already exist because it is cleared rather than
            // created.
            xSection.ComposedPoints = new List<ComposedPoint>();
            xSection.ComposedPntListByBuildForm.Clear();

            //3.3.1.1
            //1．横断図形状完成形横断図種別から構造物の種類を取得する
            xSection.StructureType = instance.JobInfo.StructureType;

            // 3.3.1.2
            int index = -1;
            // The comparisons below treat this list as sorted by ascending chainage: index 0 is
            // the start and the last index the end.
            List<XSectionData> xSecList = GetGlobalXSectionDataList();

            // 4．全横断リストの個数を取得する
            if (xSecList == null)
            {
                return CalcResultStatus.Fail;          //unknown error
            }
            // No sections at all is a success that leaves the section without points.
            if (xSecList.Count == 0)
            {
                return CalcResultStatus.Success;
            }

            // Exact chainage match: the matched section's points are copied and its ControlSect
            // flag taken over.
            if (SearchIndexControlXSection(cumulativDist, xSecList, out index))    //コントロールの距離が一致するものの添字を求める
            {
                if (!GetControlXSection(instance, xSecList, index, true, ref xSection))
                {
                    return CalcResultStatus.Fail;          //unknown error
                }
                return CalcResultStatus.Success;              //normal
            }

            // With one section there is nothing to interpolate, so its points are copied.
            if (xSecList.Count == 1)
            {
                if (!GetControlXSectionOne(instance, xSecList, ref xSection))
                {
                    return CalcResultStatus.Fail;          //unknown error
                }
                return CalcResultStatus.Success;              //normal
            }

            // 6．EP前後の全横断データを取得する
            XSectionData xSecDataA = GetXSectionData(xSecList, xSecList.Count - 1);
            if (xSecDataA == null)
            {
                return CalcResultStatus.Fail;          //unknown error
            }

            // Beyond the last section the last one is copied; before the first, the first is
            // copied.
            if (cumulativDist > xSecDataA.XSection.CumulativDist)
            {
                if (!GetControlXSection(instance, xSecList, xSecList.Count - 1, false, ref xSection))
                {
                    return CalcResultStatus.Fail;          //unknown error
                }
                return CalcResultStatus.Success;              //normal
            }
            if (cumulativDist < xSecList[0].XSection.CumulativDist)
            {
                if (!GetControlXSection(instance, xSecList, 0, false, ref xSection))
                {
                    return CalcResultStatus.Fail;          //unknown error
                }
                return CalcResultStatus.Success;              //normal
            }

			//横断図位置の処理に入る
            if (SearchIndexUserXSection(cumulativDist, xSecList, out index))    //開始のインデックスを求める
            {
                try
                {
                    // On an exception, SafetyCalc builds the points by a simpler interpolation
                    // from the database lists, but the status is still Fail.
                    return CalcUserXSection(instance, xSecList, index, ref xSection);
                }
                catch
                {
                    SafetyCalc(instance, xSection, index, xSecList, xsectType);
                    return CalcResultStatus.Fail;
                }
            }
            else
            {
                return CalcResultStatus.Fail;              //index not found , error
            }
        }

        /// <summary>
        /// Returns the first section whose rounded chainage equals the target; entries with a null
        /// XSection are skipped.
        /// </summary>
        private static bool SearchIndexControlXSection(Distance cumulativeDist, List<XSectionData> xSecList, out int index)
        {
            index = -1;
            if (cumulativeDist == Distance.DataEmpty || xSecList == null)
            {
                return false;
            }

            for (int i = 0; i < xSecList.Count; i++)
            {
                XSection sec = xSecList[i].XSection;

                if (sec == null)
                {
                    continue;
                }
                if (RoundCalc.Compare(cumulativeDist, sec.CumulativDist) == 0)
                {
                    index = i;
                    return true;
                }
            }
            return false;     // not found
        }

        /// <summary>
        /// Returns the index of the first section lying past the target, but never 0; e.g. sections
        /// at 0, 20, 40 with target 25 give 2, so the pair is 1 and 2.
        /// </summary>
        private static bool SearchIndexUserXSection(Distance cumulativeDist, List<XSectionData> xSecList, out int index)
        {
            index = -1;
            if (cumulativeDist == Distance.DataEmpty || xSecList == null)
            {
                return false;
            }

            for (int i = 0; i < xSecList.Count; i++)
            {
                if (cumulativeDist < xSecList[i].XSection.CumulativDist)
                {
                    index = i;
                    // When the target is before the first section, index 0 is not returned; the
                    // loop goes on, and with a sorted list index 1 is returned next.
                    if (i != 0)
                    {
                        return true;
                    }
                }
            }
            // Reached when no section lies past the target: with more than one section it points
            // to the last, making the final pair the one used; e.g. target 50 above gives 2.
            if (xSecList.Count > 1)
            {
                //累積距離が先頭横断より小さい場合は2番目の横断、それ以外は最終横断を指す
                if (cumulativeDist < xSecList[0].XSection.CumulativDist)
                {
                    index = 1;
                }
                else
                {
                    index = xSecList.Count - 1;
                }
                return true;
            }
            return false;     // not found
        }

        /// <summary>
        /// 指定の横断のデータを取得する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xSecList"></param>
        /// <param name="xSection"></param>
        /// <returns></returns>
        private static bool GetControlXSectionOne(BaseDataCenter instance, List<XSectionData> xSecList, ref XSection xSection)
        {
            if (xSecList == null || xSection == null)
            {
                return false;
            }
            //cumulativDist が等しい横断の添字を返す
            Distance cumulativDist = xSection.CumulativDist;
            // A section without chainage cannot be matched, so false is returned before copying.
            if (cumulativDist == Distance.DataEmpty)
            {
                return false;
            }
            // Copies the points of the only section at index 0; mode false leaves ControlSect
            // untouched.
            if (!GetControlXSection(instance, xSecList, 0, false, ref xSection))
            {
                return false;
            }
            if (xSection == null)
            {
                return false;
            }
            // Exact, unrounded equality; not found (-1) or index 0 both leave ControlSect false.
            int index = xSecList.FindIndex(delegate(XSectionData xsec)
            {
                return xsec.XSection.CumulativDist == cumulativDist;
            });
            if (index <= 0)
            {
                xSection.ControlSect = false;
            }
            return true;
        }

        /// <summary>
        /// 計画以外のU/C横断を得る
        /// </summary>
        /// <param name="xSecList"></param>
        /// <param name="index"></param>
        /// <param name="xSection"></param>
        private static CalcResultStatus CalcUserXSection(BaseDataCenter instance, List<XSectionData> xSecList, int index, ref XSection xSection)
        {
            // 3.3.3.4
            // 7．横断ｉを取出す
            XSectionData xSecDataA = GetXSectionData(xSecList, index);
            if (xSecDataA == null || xSecDataA.XSection == null || xSecDataA.XSection.BuildForm == null)
            {
                return CalcResultStatus.Fail;          //unknown error
            }

            // 3.3.3.5
            // 8．横断ｉ－１を取出す
            XSectionData xSecDataB = GetXSectionData(xSecList, index - 1);
            if (xSecDataB == null || xSecDataB.XSection == null || xSecDataB.XSection.BuildForm == null)
            {
                return CalcResultStatus.Fail;          //unknown error
            }

            CalcResultStatus result = CalcResultStatus.Success;
            // A bend at either section gives Bend status, but the points are still computed and
            // Bend is returned unless a later step fails.
            if (CheckBend(instance, xSecDataA.XSection.CumulativDist))
            {
                result = CalcResultStatus.Bend;  //ERROR
            }
            else if (CheckBend(instance, xSecDataB.XSection.CumulativDist))
            {
                result = CalcResultStatus.Bend;  //ERROR
            }

            List<DbBuildForm> buildFormsEP = new List<DbBuildForm>();
            List<ComposedPoint> composedPnts = new List<ComposedPoint>();

            // 現横断の横断図ごとに処理する
            foreach (DbBuildForm bfEP in xSecDataA.XSection.BuildForm)
            {
				// Forms are used in design-data jobs, or in other jobs only when bit 1 of their
				// attributes is clear.
				if (instance.IsDesignDataJob() || (bfEP.Attributes & 1) == 0)
				{
					// 現横断の横断図に属する構成点リストを作成
					List<DbComposedPnt> cmpPointsEP = GetDbComposedPntList(xSecDataA, bfEP);

					List<ComposedPointData> cmpDatasEP = new List<ComposedPointData>();

					// BPの横断図の構成点情報リストを作成
					List<ComposedPointData> cmpDatasBP = new List<ComposedPointData>();
					// BP points for the matching form; when no BP form matches, the list stays
					// empty and this form is skipped further on.
					if (!GetComposedPoints(xSecDataB, bfEP, ref cmpDatasBP))
					{
						return CalcResultStatus.Fail;          //unknown error
					}

					// EPから類似する構成点の検索
					if (!SearchComposedPointDataList(cmpPointsEP, ref cmpDatasBP))
					{
						return CalcResultStatus.Fail;          //unknown error
					}

					// 類似するBPの構成点からEPの構成点情報リストを作成
					if (!SearchDbComposedPntList(cmpDatasBP, ref cmpPointsEP, ref cmpDatasEP))
					{
						return CalcResultStatus.Fail;          //unknown error
					}

					if (cmpDatasBP.Count > 0)
					{
						List<ComposedPointData> compDataList = new List<ComposedPointData>();
						// CalcMain fills compDataList from the matched BP and EP data for the
						// target chainage.
						CalcMain(instance, cmpDatasBP, cmpDatasEP, xSecDataB.XSection, xSecDataA.XSection, xSection.CumulativDist, compDataList);
						// 横断の構成点リストに構成点を追加する
						SetXSectionComposedPntListByBuildForm(compDataList, ref composedPnts, ref xSection);
						// Records the BP build forms that own any of the points gathered so far.
						SetBuildForm(xSecDataB, composedPnts, ref buildFormsEP);
					}
				}
            }

            // 求めた構成点情報をグローバルへ格納する
            xSection.BuildForm.Clear();
            xSection.BuildForm.AddRange(buildFormsEP);
            SetComposedPoints(instance, composedPnts, ref xSection);
            SetCenterComposedPoint(ref xSection);

            return result;  //normal
        }

        /// <summary>
        /// 現横断の横断図に対応するBPの横断図の構成点情報を取得する
        /// </summary>
        /// <param name="xSecDataBP">BPの横断のデータ</param>
        /// <param name="buildFormEP">現横断の横断図</param>
        /// <param name="cmpDatasBP">BPの構成点情報データ</param>
        /// <returns>成否</returns>
        private static bool GetComposedPoints(XSectionData xSecDataBP, DbBuildForm buildFormEP, ref List<ComposedPointData> cmpDatasBP)
        {
            // テンプレートIDが一致するBPの横断図を探す
            DbBuildForm buildForm = FindBuildFormID(xSecDataBP, buildFormEP);
            if (buildForm == null)
            {
                // 見つからない場合は名称が一致する横断図を探す
                List<DbBuildForm> bfList = FindBuildFormName(xSecDataBP, buildFormEP);
                // 名称一つも一致しない場合は終了
                if (bfList == null || bfList.Count == 0)
                {
                    // No BP form of the same name is not an error; the BP list simply stays empty.
                    return true;
                }
                else
                {
                    // 名称で探す場合BPの横断図を複数件返す可能性があるので
                    // BPの横断図分回す
                    if (!GetComposedPointDataList(xSecDataBP, bfList, ref cmpDatasBP))
                    {
                        return false;
                    }
                }
            }
            else
            {
                // 横断図IDで探す場合はBPの横断図は1件である
                if (!GetComposedPointDataList(xSecDataBP, buildForm, ref cmpDatasBP))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// EPから類似する構成点の検索
        /// </summary>
        /// <param name="cmpPointsEP"></param>
        /// <param name="cmpDatasBP"></param>
        /// <returns></returns>
        private static bool SearchComposedPointDataList(List<DbComposedPnt> cmpPointsEP, ref List<ComposedPointData> cmpDatasBP)
        {
            // On success the BP list is replaced by the subset whose codes appear among the EP
            // points.
            List<ComposedPointData> cmpOut = null;
            if (FindNameComposedPointData(cmpDatasBP, cmpPointsEP, out cmpOut) == false)
            {
                return false;
            }
            if (cmpOut != null)
            {
                cmpDatasBP.Clear();
                cmpDatasBP.AddRange(cmpOut);
            }
            return true;
        }

        /// <summary>
        /// BPの構成点とコードが一致するEPの構成点を抽出し、構成点情報データを作成する
        /// </summary>
        /// <param name="cmpDatasBP"></param>
        /// <param name="cmpPointsEP"></param>
        /// <param name="cmpDatasEP"></param>
        /// <returns></returns>
        private static bool SearchDbComposedPntList(List<ComposedPointData> cmpDatasBP, ref List<DbComposedPnt> cmpPointsEP, ref List<ComposedPointData> cmpDatasEP)
        {
            // cmpDatasEP is replaced by newly built data for the kept EP points, so the caller's
            // list object is swapped, not filled.
            if (cmpPointsEP == null || cmpDatasEP == null)
            {
                return false;
            }
            List<DbComposedPnt> cmpOut = null;
            if (!FindNameDbComposedPnt(cmpDatasBP, cmpPointsEP, out cmpOut))
            {
                return false;
            }
            if (cmpOut != null)
            {
                cmpPointsEP.Clear();
                cmpPointsEP.AddRange(cmpOut);
                cmpDatasEP = SetComposedPntData(cmpPointsEP);
            }
            return true;
        }

        /// <summary>
        /// 計算した構成点情報から構成点を作成し、横断に追加する
        /// </summary>
        /// <param name="compDataList"></param>
        /// <param name="compList"></param>
        /// <param name="xSection"></param>
        /// <returns></returns>
        private static bool SetXSectionComposedPntListByBuildForm(List<ComposedPointData> compDataList, ref List<ComposedPoint> compList, ref XSection xSection)
        {
            if (compDataList == null || compList == null || xSection == null)
            {
                return false;
            }

            // 構成点の高さを設定する
            List<ComposedPoint> compPnts = SetComposedPntHeight(compDataList);
            if (compPnts == null)
            {
                return false;
            }

            // コードが重複しない構成点だけ追加する
            foreach (ComposedPoint cp in compPnts)
            {
                if (compList.Find(cp1 => cp1.Code == cp.Code) == null)
                {
                    compList.Add(cp);
                }
            }

            // 計算した構成点リスト情報をテンプレートごとに追加する
            if (xSection.ComposedPntListByBuildForm == null)
            {
                xSection.ComposedPntListByBuildForm = new List<List<ComposedPoint>>();
            }
            // The per-form list gets every point of this form, including codes skipped above as
            // duplicates.
            xSection.ComposedPntListByBuildForm.Add(compPnts);

            return true;
        }

        /// <summary>
        /// 横断図置き換えに使った横断図の取得、格納を行う
        /// </summary>
        /// <param name="xSecDataBP">BPの横断図</param>
        /// <param name="compList">計上されたEPの構成点リスト</param>
        /// <param name="buildForms">EPの横断図</param>
        /// <returns></returns>
        private static bool SetBuildForm(XSectionData xSecDataBP, List<ComposedPoint> compList, ref List<DbBuildForm> buildForms)
        {
            if (xSecDataBP == null || xSecDataBP.XSection == null || compList == null)
            {
                return false;
            }

            // EPの横断図リスト
            // BP上にあるEPの横断図リストを作る
            foreach (DbBuildForm bf in xSecDataBP.XSection.BuildForm)
            {
                // EPに含まれる構成線横断図IDを取得する
                List<ComposedPoint> cps = compList.FindAll(pt => pt.BuildFormID == bf.BuildFormID);
                if (cps == null || cps.Count < 1)
                {
                    continue;
                }

                // 出力横断図のリストを作成する
                if (buildForms == null)
                {
                    buildForms = new List<DbBuildForm>();
                }
                List<DbBuildForm> addBuildForms = buildForms.FindAll(delegate(DbBuildForm bf1)
                {
                    return bf1.BuildFormID == bf.BuildFormID;
                });
                // 重複しないものだけ追加する
                if (addBuildForms == null || addBuildForms.Count == 0)
                {
                    buildForms.Add(bf);
                }
            }

            return true;
        }

        /// <summary>
        /// 横断のデータを取得する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xSecList"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private static bool GetControlXSection(BaseDataCenter instance, List<XSectionData> xSecList, int index, bool mode, ref XSection xSection)
        {
            if (xSecList == null || xSection == null)
            {
                return false;
            }
            // 指定インデックスの横断データを取得する
            XSectionData xSecData = GetXSectionData(xSecList, index);
            if (xSecData == null)
            {
                return false;
            }
            // Copies with heights relative to the source section's centre when that centre has an
            // elevation.
            List<DbComposedPnt> aList = GetDbComposedPntList(xSecData);

            foreach (DbComposedPnt a in aList)
            {
                ComposedPoint cp = new ComposedPoint(a);
                // Coordinates are computed for the target section, not the source.
                CalcComposedPointCoordinate(xSection, cp, instance.AlignmentValid);

                xSection.ComposedPoints.Add(cp);
            }
            SetCenterComposedPoint(ref xSection);

            // Only the exact-match path passes mode true to take over the control flag.
            if (mode)
            {
                xSection.ControlSect = xSecData.XSection.ControlSect;
            }

            // Uses the XSectionData's own BuildForm list; when it is null, the points are copied
            // but no forms are merged.
            if (xSecData.BuildForm == null)
            {
                return true;
            }

            if (xSection.BuildForm == null)
            {
                xSection.BuildForm = new List<DbBuildForm>();
            }
            // Merges the forms by BuildFormID, skipping IDs the section already holds.
            foreach (DbBuildForm bf in xSecData.BuildForm)
            {
                List<DbBuildForm> abf = xSection.BuildForm.FindAll(delegate(DbBuildForm bf1)
                {
                    return bf1.BuildFormID == bf.BuildFormID;
                });
                if (abf == null || abf.Count == 0)
                {
                    xSection.BuildForm.Add(bf);
                }
            }

            return true;
        }

        private static DbBuildForm FindBuildFormID(XSectionData xSecDataX, DbBuildForm buildForm)
        {
            if (xSecDataX != null && xSecDataX.XSection != null
                && xSecDataX.XSection.BuildForm != null && buildForm != null)
            {
                // Matches on TemplateID, not on BuildFormID, and returns the first hit.
                return xSecDataX.XSection.BuildForm.Find(bf => bf.TemplateID == buildForm.TemplateID);
            }
            return null;
        }

        /// <summary>
        /// 横断名称で対象の横断を取得する
        /// </summary>
        /// <param name="xSecDataX"></param>
        /// <param name="buildForm"></param>
        /// <returns></returns>
        private static List<DbBuildForm> FindBuildFormName(XSectionData xSecDataX, DbBuildForm buildForm)
        {
            if (xSecDataX != null && xSecDataX.XSection != null
                && xSecDataX.XSection.BuildForm != null && buildForm != null)
            {
                // Name match that can return several forms, or an empty list.
                return xSecDataX.XSection.BuildForm.FindAll(bf => bf.Name == buildForm.Name);
            }
            return null;
        }

        /// <summary>
        /// 指定インデックスの横断を取得する
        /// </summary>
        /// <param name="xSectionList"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private static XSectionData GetXSectionData(List<XSectionData> xSectionList, int index)
        {
            // Out-of-range indexes, including -1, give null instead of throwing.
            if (xSectionList != null && (0 <= index && index < xSectionList.Count))
            {
                return xSectionList[index];
            }
            return null;
        }

        /// <summary>
        /// 構成点リストを取得する
        /// </summary>
        /// <param name="xSecData"></param>
        /// <param name="buildForm"></param>
        /// <returns></returns>
        private static List<DbComposedPnt> GetDbComposedPntList(XSectionData xSecData, DbBuildForm buildForm)
        {
            if (xSecData == null || buildForm == null)
            {
                return null;
            }

            // 対象の構成点リストを取得する
            List<DbComposedPnt> cmpAllData = GetDbComposedPntList(xSecData);
            List<DbComposedPnt> cmpOutData = null;
            if (cmpAllData != null)
            {
                for (int i = 0; i < cmpAllData.Count; i++)
                {
                    DbComposedPnt cp = cmpAllData[i];
                    // Keeps the points of one build form; the result stays null when none belong
                    // to it.
                    if (cp.BuildFormID == buildForm.BuildFormID)
                    {
                        if (cmpOutData == null)
                        {
                            cmpOutData = new List<DbComposedPnt>();
                        }
                        cmpOutData.Add(cp);
                    }
                }
            }

            return cmpOutData;
        }

        /// <summary>
        /// 構成点リストを取得する
        /// </summary>
        /// <param name="xSecData"></param>
        /// <returns></returns>
        private static List<DbComposedPnt> GetDbComposedPntList(XSectionData xSecData)
        {
            // Stays null when the section or its point list is missing, and callers must handle
            // that.
            List<DbComposedPnt> cmpOutData = null;

            if (xSecData != null && xSecData.XSection != null && xSecData.XSection.ComposedPoints != null)
            {
                foreach (ComposedPoint cp in xSecData.XSection.ComposedPoints)
                {

                	ComposedPoint cpCopy = new ComposedPoint(cp);
					if (cmpOutData == null)
					{
						cmpOutData = new List<DbComposedPnt>();
					}

					Coordinate centerCoord = xSecData.XSection.CenterCoordinate;
					// Each point's height is made relative to the centre elevation when the centre
					// has one; e.g. H 105.2 with centre Z 105.0 gives 0.2.
					if (centerCoord.Z != Distance.DataEmpty)
					{
						// 中心の標高を差し引いた相対高さにする
						cpCopy.ComposedPnt.H = cpCopy.ComposedPnt.H - xSecData.XSection.CenterCoordinate.Z;
					}
					cmpOutData.Add(cpCopy.ComposedPnt);
                }
            }
            return cmpOutData;
        }

        /// <summary>
        /// 指定横断図の構成点情報データをリストに追加する
        /// </summary>
        /// <param name="xSecData">横断のデータ</param>
        /// <param name="buildForm1">横断図</param>
        /// <param name="cmpDatas0">構成点情報データリスト</param>
        /// <returns></returns>
        private static bool GetComposedPointDataList(XSectionData xSecData, DbBuildForm buildForm1, ref List<ComposedPointData> cmpDatas0)
        {
            if (xSecData == null || buildForm1 == null || cmpDatas0 == null)
            {
                return false;
            }
            // A form with no points gives false, which makes the calling calculation return Fail.
            List<DbComposedPnt> cmpos = GetDbComposedPntList(xSecData, buildForm1);
            if (cmpos == null)
            {
                return false;
            }
            List<ComposedPointData> outCmp = SetComposedPntData(cmpos);
            if (outCmp == null)
            {
                return false;
            }

            cmpDatas0.AddRange(outCmp);
            return true;
        }

        /// <summary>
        /// 複数の横断図の構成点情報データを結合してリストに追加する
        /// </summary>
        /// <param name="xSecDataBP"></param>
        /// <param name="buildFormsBP"></param>
        /// <param name="cmpDatasBP"></param>
        /// <returns></returns>
        private static bool GetComposedPointDataList(XSectionData xSecDataBP, List<DbBuildForm> buildFormsBP, ref List<ComposedPointData> cmpDatasBP)
        {
            if (xSecDataBP == null || buildFormsBP == null)
            {
                return false;
            }
            // Stops at the first form that fails; data already added for earlier forms stays in
            // the list.
            foreach (DbBuildForm bf in buildFormsBP)
            {
                if (!GetComposedPointDataList(xSecDataBP, bf, ref cmpDatasBP))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 名称チェックの構成点データリストを作成する
        /// </summary>
        /// <param name="cmpDatasBP"></param>
        /// <param name="cmpPointsEP"></param>
        /// <param name="cmpOut"></param>
        /// <returns></returns>
        private static bool FindNameComposedPointData(List<ComposedPointData> cmpDatasBP, List<DbComposedPnt> cmpPointsEP, out List<ComposedPointData> cmpOut)
        {
            // The output list is created even when false is returned; it holds BP data whose Code
            // appears among the EP CPCodes.
            cmpOut = new List<ComposedPointData>();
            if (cmpPointsEP == null || cmpDatasBP == null)
            {
                return false;
            }

            foreach (ComposedPointData cp0 in cmpDatasBP)
            {
                if (cmpPointsEP.Find(cp => cp.CPCode == cp0.Code) != null)
                {
                    cmpOut.Add(cp0);
                }
            }
            return true;
        }

        /// <summary>
        /// 名称チェックの構成点基本リストを作成する
        /// </summary>
        /// <param name="cmpDatasBP"></param>
        /// <param name="cmpPointsEP"></param>
        /// <param name="cmpOut"></param>
        /// <returns></returns>
        private static bool FindNameDbComposedPnt(List<ComposedPointData> cmpDatasBP, List<DbComposedPnt> cmpPointsEP, out List<DbComposedPnt> cmpOut)
        {
            // Same intersection by code as above, from the EP side, keeping the EP order.
            cmpOut = new List<DbComposedPnt>();
            if (cmpPointsEP == null || cmpDatasBP == null)
            {
                return false;
            }
            foreach (DbComposedPnt comp1 in cmpPointsEP)
            {
                if (cmpDatasBP.Find(cp => cp.Code == comp1.CPCode) != null)
                {
                    cmpOut.Add(comp1);
                }
            }
            return true;
        }

        /// <summary>
        /// 横断リストの構成点リストテーブルからデフォルトの横断の構成点を設定する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="compList"></param>
        /// <param name="xSection"></param>
        private static bool SetComposedPoints(BaseDataCenter instance, List<ComposedPoint> compList, ref XSection xSection)
        {
            if (instance == null || compList == null || xSection == null)
            {
                return false;
            }
            foreach (ComposedPoint comp in compList)
            {
                // Interpolated points are never control or measured points; each gets its
                // coordinate before being appended.
                comp.Control = false;
                comp.MeasuredFormCtrl = false;
                CalcComposedPointCoordinate(xSection, comp, instance.AlignmentValid);
                xSection.ComposedPoints.Add(comp);
            }
            return true;
        }
        
        /// <summary>
        /// 横断リストの構成点リストテーブルから中央構成点を設定する
        /// </summary>
        /// <param name="xSection"></param>
        private static void SetCenterComposedPoint(ref XSection xSection)
        {
            // First Center point in the list, if any.
            xSection.CenterComposedPoint = xSection.ComposedPoints.Find(delegate(ComposedPoint cp)
            {
                return cp.LocationType == LocationType.Center;
            });

            // 無い場合は座標系を原点とする
            if (xSection.CenterComposedPoint == null)
            {
                // With no Center point, a synthetic one is placed at offset 0, with height and
                // coordinate taken from the section's centre coordinate.
                xSection.CenterComposedPoint = new ComposedPoint();

                xSection.CenterComposedPoint.CLLength = (Distance)0.0;
                xSection.CenterComposedPoint.Height = xSection.CenterCoordinate.Z;
                xSection.CenterComposedPoint.LocationType = LocationType.Center;
                xSection.CenterComposedPoint.SlopeType = SlopeType.Center;

                xSection.CenterComposedPoint.Coordinate
                    = new Coordinate(xSection.CenterCoordinate.N, xSection.CenterCoordinate.E, xSection.CenterCoordinate.Z);
            }
        }
	}
}
