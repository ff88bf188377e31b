/*
 * Lists the road alignments stored in the job database, shows the selected road's horizontal data,
 * and lets the user create, edit, delete or confirm a road. Confirming loads the road into the
 * shared DataCenter through static routines that can also run without the form. SetSelectRoad
 * loads the road's lists in order: GM before EM, because SortListEM orders by ListGM; EM and IP
 * before RemoveFromIPList; PVI and brake lists before elevations and intermediate points.
 * AddIntermediatePoint then reconciles stored intermediate points with new ones and rebuilds cross
 * sections. Most database writes run inside BeginTransaction/CommitTransaction, with a rollback on
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	public sealed partial class SelectRoad : BaseFormNextPrev
	{
		#region フィールド

		/// <summary>
		/// Shared application state passed to the DataCenter constructor. The parameterless
		/// constructor leaves it null, so the list and button logic only works on instances built
		/// with a DataCenter.
		/// </summary>
		private DataCenter m_Instance;
		/// <summary>
		/// Kept index-aligned with m_ListHorizontal and listView.Items: row i of the list view,
		/// m_ListAlignment[i] and m_ListHorizontal[i] all describe the same road. AddListView
		/// rebuilds both lists, and DeleteData removes the same index from all three.
		/// </summary>
		private List<DbAlignment> m_ListAlignment;
		/// <summary>
		/// One entry per list row, pairing the road's horizontal record with the cross-section type
		/// chosen for it. Only the road matching the stored road name starts with the DataCenter's
		/// current type.
		/// </summary>
		private List<DbHorizontalEx> m_ListHorizontal;
		/// <summary>
		/// Filled by GetXSectTypeList for the selected road just before CHeckXSectType or the
		/// SelectXSectType dialog reads it.
		/// </summary>
		private List<XSectType> m_XSectTypeList;

		#endregion

		#region 初期化処理

		/// <summary>
		/// Builds the controls only. No data is loaded and m_Instance stays null.
		/// </summary>
		public SelectRoad()
			: base()
		{
			InitializeComponent();
		}

		public SelectRoad(DataCenter dc)
			: base()
		{
			InitializeComponent();
			// InitializeComponent never assigns button_New, button_Delete, button_Edit or
			// button_XSectType, so they must be aliased here before the lines below touch them.
			SetButtonInstance();

			m_Instance = dc;

			// Columns and the road icon must exist before AddListView fills rows that use
			// ImageIndex 0.
			InitListView();
			AddListView();

			// A non-empty XML path from the database makes the road list read-only. Create, delete
			// and edit are hidden, and only cross-section type selection is offered.
			if (!string.IsNullOrEmpty(m_Instance.DBConnection.GetXmlPathFromDB()))
			{
				this.button_New.Visible = false;
				this.button_Delete.Visible = false;
				this.button_Edit.Visible = false;

				this.button_XSectType.Visible = true;
				this.label_XSectTypeName.Enabled = true;
			}
			else
			{
				// With no roads there is nothing to delete, edit or confirm, so those buttons
				// start disabled.
				if (listView.Items.Count > 0)
				{
					this.button_Delete.Enabled = true;
					this.button_Edit.Enabled = true;
					this.ButtonOK.Enabled = true;
				}
				else
				{
					this.button_Delete.Enabled = false;
					this.button_Edit.Enabled = false;
					this.ButtonOK.Enabled = false;
				}

				this.button_XSectType.Visible = false;
				this.label_XSectTypeName.Enabled = false;
			}

			// Without the FormControl package, the cross-section type controls are hidden
			// whichever branch ran above.
			if (!(AppPackageTool.CheckPackage(AppPackage.FormControl)))
			{
				this.label_XSectTypeName.Visible = false;
				this.textBox_XSectTypeName.Visible = false;
				this.button_XSectType.Visible = false;
			}
		}

		/// <summary>
		/// リストビューを初期化する
		/// </summary>
		private void InitListView()
		{
			// This icon becomes image 0, which AddListView assigns only to the row of the
			// currently selected road.
			Icon icon = AppResources.LoadIcon(IconType.Road);
			listView.AddColumns(string.Empty, listView.ColumnsWidthMax);
			imageList.ImageSize = new Size(icon.Width, icon.Height);
			imageList.Images.Add(icon);
			// The detail view has two columns: a 110-pixel label column and a value column that
			// takes the remaining width.
			listView_Detail.AddColumns(string.Empty, 110);
			listView_Detail.AddColumns(string.Empty, listView_Detail.ColumnsWidthMax);
		}

		/// <summary>
		/// リストビューに路線を登録する
		/// </summary>
		private void AddListView()
		{
			// The database list is shown in reverse. SelectRoadForTest reverses it the same way,
			// so its 1-based number matches the displayed position.
			m_ListAlignment = DbAlignment.GetAlignmentListFromDB(m_Instance.DBConnection);
			m_ListAlignment.Reverse();

			m_ListHorizontal = new List<DbHorizontalEx>();

			// Stays 0 when no row matches the stored road name, so the first row is then selected
			// by default.
			int scrollLine = 0;
			listView.Items.Clear();
			foreach (DbAlignment alignment in m_ListAlignment)
			{
				DbHorizontalEx horizontalEx = new DbHorizontalEx();
				// Horizontal data is looked up by the alignment's ID, so horizontal and alignment
				// share the same key.
				horizontalEx.Horizontal = DbHorizontal.SearchDB(m_Instance.DBConnection, alignment.AlignmentID);

				ListViewItem item = new ListViewItem();
				item.Text = alignment.Name;
				// Marks the current road: it gets the icon, starts selected, and carries the
				// DataCenter's cross-section type instead of an empty one.
				if (item.Text == RoadInfoPrmIO.GetRoadName())
				{
					item.ImageIndex = 0;
					item.Selected = true;
					this.SetXSectNameText(m_Instance.XSectType);
					horizontalEx.XSectType = m_Instance.XSectType;
					// Read before the Add below, so it equals the index the new row receives.
					scrollLine = listView.Items.Count;
				}
				else
				{
					horizontalEx.XSectType = new XSectType();
				}
				listView.Items.Add(item);

				m_ListHorizontal.Add(horizontalEx);
			}

			if (listView.Items.Count > 0)
			{
				foreach (ColumnHeader column in listView.Columns)
				{
					// A width of -2 asks the ListView to size the column automatically.
					column.Width = -2;
				}
			}

			// Selects and shows the current road. When the list is empty, the range check in
			// ScrollToSelectedItems makes this do nothing.
			ScrollToSelectedItems(scrollLine);
		}

		/// <summary>
		/// リストビューの指定項目を先頭に移動・選択状態にする
		/// </summary>
		/// <param name="index"></param>
		private void ScrollToSelectedItems(int index)
		{
			// Out-of-range indexes are ignored, including -1 from a failed FindIndex and any index
			// into an empty list.
			if ((0 <= index) && (index < this.listView.Items.Count))
			{
				this.listView.ScrollToSelectedItems(index);
				// Calls the selection handler directly so the detail panel refreshes after a
				// programmatic selection.
				this.Event_ListView_SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 選択路線情報の表示
		/// </summary>
		/// <param name="instance"></param>
		/// <param name="horizontal"></param>
		private void ShowRoadDetail(DataCenter instance, DbHorizontal horizontal)
		{
			// Any failure while formatting the details shows a warning instead of propagating. A
			// null horizontal leaves the previous detail rows in place.
			try
			{
				if (horizontal != null)
				{
					string inputMethod = string.Empty;
					// A method not listed here leaves the input-method row empty.
					switch (horizontal.Method)
					{
						case HorizontalMethod.IPCoord:
							inputMethod = Properties.Resources.InputCenterLineMethodIPCD;
							break;
						case HorizontalMethod.IPAngDist:
							inputMethod = Properties.Resources.InputCenterLineMethodIPAD;
							break;
						case HorizontalMethod.BearingDist:
							inputMethod = Properties.Resources.InputCenterLineMethodAngleDistance;
							break;
						case HorizontalMethod.Element:
							inputMethod = Properties.Resources.InputCenterLineMethodElement;
							break;
					}

					// SetIntervalSub also writes the derived value back to horizontal.IntervalSub.
					Distance interval_sub = SetIntervalSub(instance, horizontal);

					this.listView_Detail.Items.Clear();
					this.listView_Detail.AddList(new object[] { Properties.Resources.HorizontalName, horizontal.Name });
					this.listView_Detail.AddList(new object[] { Properties.Resources.HorizontalPitch, AppResources.ToString(horizontal.IntervalMain) });
					this.listView_Detail.AddList(new object[] { Properties.Resources.HorizontalPitchIntervalSub, AppResources.ToString(interval_sub) });
					this.listView_Detail.AddList(new object[] { Properties.Resources.HorizontalStartStationNO, horizontal.StartStationNO.ToString() });
					this.listView_Detail.AddList(new object[] { Properties.Resources.HorizontalStartAddDist, AppResources.ToString(horizontal.StartAddDist) });
					this.listView_Detail.AddList(new object[] { Properties.Resources.HorizontalCumulativeDist, AppResources.ToString(horizontal.CumulativeDist) });
					this.listView_Detail.AddList(new object[] { Properties.Resources.HorizontalEndStationNO, horizontal.EndStationNO.ToString() });
					this.listView_Detail.AddList(new object[] { Properties.Resources.HorizontalEndAddDist, AppResources.ToString(horizontal.EndAddDist) });
					this.listView_Detail.AddList(new object[] { Properties.Resources.HorizontalLength, AppResources.ToString(horizontal.Length) });
					this.listView_Detail.AddList(new object[] { Properties.Resources.HorizontalMethod, inputMethod });
					this.listView_Detail.AddList(new object[] { Properties.Resources.HorizontalNote, horizontal.Note });
				}
			}
			catch
			{
				MesBox.Show(Properties.Resources.MessageRoadDataError, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// 中線要素点の標高を算出する
		/// </summary>
		/// <param name="dc"></param>
		public static void CalcCenterLineElevation(DataCenter dc)
		{
			// Reloads the element points first. Elevations and intermediate points are recomputed
			// only when the DataCenter already holds a PVI list, which SetSelectRoad stores.
			dc.CoordinateControlList.GetListEMFromDB(dc);
			List<DbPVIPnt> pviList = dc.PVIPntList;
			if (pviList != null)
			{
				ClacElementPntElevation(dc, pviList);
				AddIntermediatePoint(dc);
			}
		}

		/// <summary>
		/// Loads one road into the DataCenter in a fixed order, because each later step reads lists
		/// filled by an earlier one. Any exception is shown to the user, and the wait cursor is
		/// always reset.
		/// </summary>
		public static void SetSelectRoad(DataCenter dc, DbAlignment alignment, DbHorizontal horizontal)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// 選択した路線名をコモンエリアに保存しておく
				RoadInfoPrmIO.SetRoadName(PathUtility.GetCombinePath(JobInfoPrmIO.JobName, alignment.Name));

				dc.Horizontal.HorizontalID = alignment.AlignmentID;
				dc.Horizontal = horizontal;

				// Uses the alignment's first cross-section set, or an empty one if it has none.
				dc.XSections = GetXSections(dc, alignment);

				// ListGM must be loaded before SortListEM, whose comparer ranks element points by
				// their position in ListGM.
				dc.CoordinateControlList.GetListGMFromDB(dc);

				dc.CoordinateControlList.GetListEMFromDB(dc);
				dc.CoordinateControlList.GetListIPFromDB(dc);

				// Needs both the IP and EM lists loaded just above.
				RemoveFromIPList(dc);

				SortListEM(dc);
				// Runs after sorting, so ListEMDist follows the GM order.
				AddListEMDist(dc);

				List<DbPVIPnt> pviList = GetPIVPnt(dc);
				// Stored on the DataCenter because AddIntermediatePoint reads dc.PVIPntList and
				// dc.BrakeList rather than taking them as arguments.
				dc.PVIPntList = pviList;
				dc.BrakeList = DbBrake.GetBrakeListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);

				if (pviList != null)
				{
					ClacElementPntElevation(dc, pviList);
				}

				// ClacElmZ sets InputStat to Elevation. So this test can only skip intermediate
				// points when no PVI list was found, or when the elevation step threw before
				// reaching that assignment.
				if (dc.Horizontal.InputStat != InputStat.BoreholeSelection)
				{
					AddIntermediatePoint(dc);
				}

				// Saves the main pitch of the loaded road to the name parameters.
				SetPitchToReg(dc);
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		public static void SetupCadRoadData(DataCenter dc)
		{
			// Both CAD components are created only to run SetupRoadData against the DataCenter.
			Container container = new Container();
			RoadCadComponent roadCadComponent = new RoadCadComponent(container);
			roadCadComponent.SetupRoadData(dc);
			DevelopmentCadComponent developmentCadComponent = new DevelopmentCadComponent(container);
			developmentCadComponent.SetupRoadData(dc);
		}

		/// <summary>
		/// Sorts element points by the index of the GM element that starts at them. A point that
		/// starts no element gets rank ListGM.Count. Example: GM start IDs [5, 9], elem1 = 9, elem2
		/// = 5 gives ranks 1 and 0, so the result is 1. The loop does not stop at a match, so a
		/// start ID that appears twice takes its last index.
		/// </summary>
		private static void SortListEM(DataCenter dc)
		{
			dc.CoordinateControlList.ListEM.Sort(
				delegate(DbElementPnt elem1, DbElementPnt elem2)
				{
					int elem1Num = dc.CoordinateControlList.ListGM.Count;
					int elem2Num = dc.CoordinateControlList.ListGM.Count;
					bool loopbreak = false;

					for (int i = 0; i < dc.CoordinateControlList.ListGM.Count; i++)
					{
						if (elem1.CoordID == dc.CoordinateControlList.ListGM[i].StartPntID)
						{
							elem1Num = i;
							loopbreak = true;
						}

						if (elem2.CoordID == dc.CoordinateControlList.ListGM[i].StartPntID)
						{
							elem2Num = i;
						}
					}

					if (loopbreak)
					{
						if (elem1Num > elem2Num)
						{
							return 1;
						}
						else if (elem1Num < elem2Num)
						{
							return -1;
						}
						else
						{
							return 0;
						}
					}
					else
					{
						// elem1 starts no element. It goes after elem2 when elem2 does start one,
						// and ties otherwise.
						return (elem2Num < dc.CoordinateControlList.ListGM.Count) ? 1 : 0;
					}
				}
			);
		}

		/// <summary>
		/// Rebuilds ListEMDist by projecting each element point onto the road between its start and
		/// end cumulative distances. Points that do not project (null result) are skipped, so
		/// ListEMDist can be shorter than ListEM.
		/// </summary>
		private static void AddListEMDist(DataCenter dc)
		{
			dc.CoordinateControlList.ListEMDist.Clear();

			Distance startCumulative = dc.Horizontal.CumulativeDist;
			Distance endCumulative = dc.Horizontal.CumulativeDist + dc.Horizontal.Length;
			for (int i = 0; i < dc.CoordinateControlList.ListEM.Count; i++)
			{
				DbElementPnt elem = dc.CoordinateControlList.ListEM[i];
				RoadPosition road = RoadCalc.CalcAsBuilt(dc, elem.CoordValue, startCumulative, endCumulative, false);
				if (road != null)
				{
					CoordinateControlList.ElementPnt elementPnt = new CoordinateControlList.ElementPnt();
					elementPnt.CumulativDist = road.CumulativeDist;
					elementPnt.Name = elem.PointCtrl.PointName;
					dc.CoordinateControlList.ListEMDist.Add(elementPnt);
				}
			}
		}

		/// <summary>
		/// Uses only the first vertical alignment of the road. Its ID is stored on dc.Vertical;
		/// when there is none, the ID becomes 0 and null is returned.
		/// </summary>
		private static List<DbPVIPnt> GetPIVPnt(DataCenter dc)
		{
			List<DbVertical> verticalList = DbVertical.GetVerticalListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
			List<DbPVIPnt> pviList = null;
			if ((verticalList != null) && (verticalList.Count > 0))
			{
				dc.Vertical.VerticalID = verticalList[0].VerticalID;
				pviList = DbPVIPnt.GetPVIPntListFromDB(dc.DBConnection, verticalList[0].VerticalID);
			}
			else
			{
				dc.Vertical.VerticalID = 0;
				pviList = null;
			}
			return pviList;
		}

		/// <summary>
		/// Runs ClacElmZ in one transaction. On any exception the error is shown and every
		/// elevation update is rolled back.
		/// </summary>
		internal static void ClacElementPntElevation(DataCenter dc, List<DbPVIPnt> pviList)
		{
			try
			{
				dc.DBConnection.BeginTransaction();

				ClacElmZ(dc, pviList);

				dc.DBConnection.CommitTransaction();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
				dc.DBConnection.RollBackTransaction();
			}
		}

		/// <summary>
		/// For each element point, the cumulative distance is the start of the GM element that
		/// begins there, or otherwise the end of the one that ends there. The elevation is taken
		/// from the vertical profile only when it has at least two PVI points; otherwise the stored
		/// Z is kept. Example: an element ending at the point with CumulativeDist 100 and Length
		/// 35.5 gives an elevation at 135.5.
		/// </summary>
		private static void ClacElmZ(DataCenter dc, List<DbPVIPnt> pviList)
		{
			foreach (DbElementPnt elm in dc.CoordinateControlList.ListEM)
			{
				Distance z = elm.CoordValue.Z;

				Distance cumulative = Distance.DataEmpty;
				List<DbGmElement> dbList =
				    DbGmElement.SearchDbByStartPntID(dc.DBConnection, dc.Horizontal.HorizontalID, elm.ElementPntID);
				if ((dbList != null) && (dbList.Count > 0))
				{
					cumulative = dbList[0].CumulativeDist;
					if ((pviList != null) && (pviList.Count > 1))
					{
						z = RoadCalculator.CalcElevation(dbList[0].CumulativeDist, pviList, false);
					}
				}
				else
				{
					List<DbGmElement> dbList2 = DbGmElement.SearchDbByEndPntID(dc.DBConnection, dc.Horizontal.HorizontalID, elm.ElementPntID);
					if (dbList2 != null && dbList2.Count > 0)
					{
						cumulative = dbList2[0].CumulativeDist + dbList2[0].Length;
						if ((pviList != null) && (pviList.Count > 1))
						{
							z = RoadCalculator.CalcElevation(cumulative, pviList, false);
						}
					}
				}

				Coordinate newCoord;
				newCoord = new Coordinate(elm.CoordValue.N, elm.CoordValue.E, z);
				// Writes to the database only when the elevation actually changed the coordinate.
				if (!(elm.CoordValue.Equals(newCoord)))
				{
					elm.CoordValue = newCoord;
					elm.UpdateToDB(dc.DBConnection);
				}
			}

			if (dc.Horizontal.InputStat != InputStat.Elevation)
			{
				dc.Horizontal.InputStat = InputStat.Elevation;
			}

			dc.Horizontal.UpdateToDB(dc.DBConnection);
			// Reloads ListEM from the database so the in-memory points match the rows just
			// updated.
			dc.CoordinateControlList.GetListEMFromDB(dc);
		}

		private static void SetPitchToReg(DataCenter dc)
		{
			NamePrmIO namePrmIO = new NamePrmIO();

			// Read-modify-write, so the other stored parameters keep their values.
			namePrmIO.Read();
			namePrmIO.Pitch = dc.Horizontal.IntervalMain;
			namePrmIO.Write();
		}

		/// <summary>
		/// Drops IP points that share both 2D position and point name with an element point.
		/// </summary>
		private static void RemoveFromIPList(DataCenter dc)
		{
			if (dc.CoordinateControlList.ListIP != null)
			{
				// Walks backwards so RemoveAt never shifts an index not yet visited.
				for (int i = dc.CoordinateControlList.ListIP.Count - 1; i >= 0; i--)
				{
					if (0 <= i && i < dc.CoordinateControlList.ListIP.Count)
					{
						DbPI dbPi = dc.CoordinateControlList.ListIP[i];
						SurveyCoordinate ipcd = new SurveyCoordinate(dbPi.CoordValue.N, dbPi.CoordValue.E, dbPi.CoordValue.Z, dbPi.PointCtrl.PointName);
						if (dc.CoordinateControlList.ListEM != null)
						{
							foreach (DbElementPnt elm in dc.CoordinateControlList.ListEM)
							{
								SurveyCoordinate em = new SurveyCoordinate(elm.CoordValue.N, elm.CoordValue.E, elm.CoordValue.Z, elm.PointCtrl.PointName);
								if (ipcd.Equals2D(em))
								{
									if (ipcd.PointName == em.PointName)
									{
										dc.CoordinateControlList.ListIP.RemoveAt(i);
										// Stops at the first match, so each IP point is removed at
										// most once.
										break;
									}
								}
							}
						}
					}
				}
			}
		}

		private static DbXSections GetXSections(DataCenter dc, DbAlignment alignment)
		{
			List<DbXSections> dbList = DbXSections.GetXSectionsListFromDB(dc.DBConnection, alignment.AlignmentID);
			if (dbList.Count > 0)
			{
				return dbList[0];
			}
			return new DbXSections();
		}

		#endregion

		#region 道路設定



		#endregion

		#region 磁北点・IP・中心線入力工程連絡

		/// <summary>
		/// Shows a four-item submenu, one item per horizontal input method, each running the
		/// matching CenterLine method. Whatever the dialog returns, the road is reloaded afterwards
		/// if an alignment exists with the horizontal's ID, so any edits reach the DataCenter and
		/// the CAD components.
		/// </summary>
		internal static DialogResult InputCenterMenu(DataCenter dc, DbHorizontal horizontal, ListViewRoadForm.InputMode inputMode)
		{
			CenterLine centerLine = new CenterLine(dc, horizontal);

			AppMenuItem menu = new AppMenuItem();
			menu.ChildMenu = new AppMenuItem[4];
			menu.Title = Properties.Resources.TitleInputCenterLineSubMenu;

			menu.ChildMenu[0] = new AppMenuItem();
			menu.ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_RoadIPCoord);
			menu.ChildMenu[0].Title = Properties.Resources.InputCenterLineMethodIPCD;
			menu.ChildMenu[0].ExecFunc = new AppMenuItem.ExecFunction(centerLine.CenterLineIPCD);
			menu.ChildMenu[0].MenuItemString = MyMenuDefine.Job_RoadIPCoord.ToString();

			menu.ChildMenu[1] = new AppMenuItem();
			menu.ChildMenu[1].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_RoadIPAngDist);
			menu.ChildMenu[1].Title = Properties.Resources.InputCenterLineMethodIPAD;
			menu.ChildMenu[1].ExecFunc = new AppMenuItem.ExecFunction(centerLine.CenterLineIPAD);
			menu.ChildMenu[1].MenuItemString = MyMenuDefine.Job_RoadIPAngDist.ToString();

			menu.ChildMenu[2] = new AppMenuItem();
			menu.ChildMenu[2].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_RoadBearDist);
			menu.ChildMenu[2].Title = Properties.Resources.InputCenterLineMethodAngleDistance;
			menu.ChildMenu[2].ExecFunc = new AppMenuItem.ExecFunction(centerLine.CenterLineBearingDistance);
			menu.ChildMenu[2].MenuItemString = MyMenuDefine.Job_RoadBearDist.ToString();

			menu.ChildMenu[3] = new AppMenuItem();
			menu.ChildMenu[3].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_RoadElem);
			menu.ChildMenu[3].Title = Properties.Resources.InputCenterLineMethodElement;
			menu.ChildMenu[3].ExecFunc = new AppMenuItem.ExecFunction(centerLine.CenterLineElement);
			menu.ChildMenu[3].MenuItemString = MyMenuDefine.Job_RoadElem.ToString();

			DialogResult result = DialogResult.Cancel;
			using (SubMenuForm subMenuForm = new SubMenuForm(menu, inputMode))
			{
				subMenuForm.HelpContents = "road_sel_method";
				subMenuForm.MapTsIcon = MapTsType.Nothing;
				result = subMenuForm.ShowDialog();
			}

			// Searches by HorizontalID because alignment and horizontal share the same ID (see
			// SetSelectRoad).
			DbAlignment alignment = DbAlignment.SearchDB(dc.DBConnection, horizontal.HorizontalID);
			if (alignment != null)
			{
				SetSelectRoad(dc, alignment, horizontal);
				SetupCadRoadData(dc);
			}

			centerLine.CenterLineData = null;
			centerLine = null;

			return result;
		}

		/// <summary>
		/// In a single transaction, this computes the intermediate points at the sub pitch,
		/// reconciles them with the stored ones, and rebuilds cross sections. Finally it drops from
		/// the in-memory ListMid any point lying on an element point in 2D; those rows stay in the
		/// database. Any exception rolls everything back without a message, and the cursor is
		/// restored to what it was before.
		/// </summary>
		public static void AddIntermediatePoint(DataCenter dc)
		{
			Cursor preCursor = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				dc.DBConnection.BeginTransaction();

				List<DbIntermediatePnt> midList = CalcMid(dc, dc.PVIPntList, dc.BrakeList);
				UpdateIntermediatePnt(dc, midList);

				if (dc.CoordinateControlList.ListEM.Count > 0)
				{
					// Cross sections are rebuilt only when the first element point's DataSource is
					// not Measure.
					if (dc.CoordinateControlList.ListEM[0].DataSource != DataSource.Measure)
					{
						UpdateXSection(dc);
					}
				}

				foreach (DbElementPnt em in dc.CoordinateControlList.ListEM)
				{
					DbIntermediatePnt dbMid =
						dc.CoordinateControlList.ListMid.Find(
							delegate(DbIntermediatePnt pt)
							{
								return RoundCalc.Equals2D(em.CoordValue, pt.CoordValue);
							}
						);

					if (dbMid != null)
					{
						dc.CoordinateControlList.ListMid.Remove(dbMid);
					}
				}

				dc.DBConnection.CommitTransaction();
			}
			catch
			{
				dc.DBConnection.RollBackTransaction();
			}
			finally
			{
				Cursor.Current = preCursor;
			}
		}

		/// <summary>
		/// Matches stored intermediate points to the computed midList by cumulative distance. In
		/// the backward pass, a match is rewritten (attributes 1) if anything differs. Unmatched
		/// points are deleted if off the center line or if they carry the 1 flag. Those with the 2
		/// flag or no flags are recomputed, replaced if changed, and deleted if their position
		/// cannot be computed; points with other attribute values are kept unchanged. An exception
		/// on one point only skips that point.
		/// </summary>
		private static void UpdateIntermediatePnt(DataCenter dc, List<DbIntermediatePnt> midList)
		{
			dc.CoordinateControlList.GetListMidFromDB(dc);

			for (int i = dc.CoordinateControlList.ListMid.Count - 1; i >= 0; i--)
			{
				try
				{
					DbIntermediatePnt dbMid = dc.CoordinateControlList.ListMid[i];
					DbIntermediatePnt findMid =
						midList.Find(
							delegate(DbIntermediatePnt pt)
							{
								// Rounded difference of zero counts as the same station.
								return RoundCalc.Subtract(dbMid.CumulativeDist, pt.CumulativeDist) == 0;
							}
						);

					if (findMid != null)
					{
						if (CheckUpdateIntermediatePnt(dbMid, findMid))
						{
							dbMid.PointCtrl.PointName = findMid.PointCtrl.PointName;
							dbMid.CoordValue = new Coordinate(findMid.CoordValue.N, findMid.CoordValue.E, findMid.CoordValue.Z);
							dbMid.CumulativeDist = findMid.CumulativeDist;
							dbMid.TangentAngle = findMid.TangentAngle;
							dbMid.Attributes = 1;
							dbMid.UpdateToDB(dc.DBConnection);
						}
					}
					else if (!dc.Horizontal.IsOnCenterLine(dbMid.CumulativeDist))
					{
						DbIntermediatePnt.DeleteFromDB(dc.DBConnection, dbMid.CoordID, true);
						// The backward loop keeps the indexes of points not yet visited valid
						// after this removal.
						dc.CoordinateControlList.ListMid.RemoveAt(i);
					}
					else if ((dbMid.Attributes & 1) != 0)
					{
						DbIntermediatePnt.DeleteFromDB(dc.DBConnection, dbMid.CoordID, true);
						dc.CoordinateControlList.ListMid.RemoveAt(i);
					}
					else if (((dbMid.Attributes & 2) != 0) || dbMid.Attributes == 0)
					{
						RoadPosition road = RoadCalc.CalcCoordinate(dc, dbMid.CumulativeDist, Distance.Zero);
						if (road != null)
						{
							DbIntermediatePnt recalcMid = new DbIntermediatePnt();
							recalcMid.PointCtrl.PointName = road.Name;
							recalcMid.CoordValue = new Coordinate(road.CenterCoord.N, road.CenterCoord.E, road.CenterCoord.Z);
							recalcMid.CumulativeDist = road.CumulativeDist;
							recalcMid.TangentAngle = road.TangentLineAngle;
							recalcMid.Attributes = 2;
							recalcMid.HorizontalID = dc.Horizontal.HorizontalID;

							if (CheckUpdateIntermediatePnt(dbMid, recalcMid))
							{
								DbIntermediatePnt.DeleteFromDB(dc.DBConnection, dbMid.CoordID, true);
								dc.CoordinateControlList.ListMid.RemoveAt(i);
								RoadPositionInfo pos = new RoadPositionInfo(recalcMid.CumulativeDist,
											Distance.Zero,
											recalcMid.CoordValue,
											recalcMid.CoordValue,
											recalcMid.TangentAngle);

								// The replacement is appended past index i, so this backward loop
								// never revisits it.
								recalcMid = PlusRecordControl.AddToDBIntermidiatePnt(dc, pos, recalcMid.PointCtrl.PointName,
									DataSource.AutomaticallyInput, 2);
								dc.CoordinateControlList.ListMid.Add(recalcMid);
							}

						}
						else
						{
							DbIntermediatePnt.DeleteFromDB(dc.DBConnection, dbMid.CoordID, true);
							dc.CoordinateControlList.ListMid.RemoveAt(i);
						}
					}
				}
				catch
				{
					continue;
				}
			}

			// Computed points with no stored counterpart are inserted with attributes 1.
			foreach (DbIntermediatePnt mid in midList)
			{
				DbIntermediatePnt findMid =
					dc.CoordinateControlList.ListMid.Find(
						delegate(DbIntermediatePnt pt)
						{
							return RoundCalc.Subtract(mid.CumulativeDist, pt.CumulativeDist) == 0;
						}
					);

				if (findMid == null)
				{
					mid.Attributes = 1;
					mid.AddToDB(dc.DBConnection);
					dc.CoordinateControlList.ListMid.Add(mid);
				}
			}

			// Replaces the in-memory list with the database rows, then sorts them by cumulative
			// distance.
			dc.CoordinateControlList.GetListMidFromDB(dc);
			dc.CoordinateControlList.ListMid.Sort(DbIntermediatePnt.CompareByCumulativeDist);
		}

		/// <summary>
		/// Returns the stored IntervalSub when it has a value. Otherwise the result is 20 for
		/// schema versions below 400 when the main pitch is 1.0 and the length exceeds 20, and the
		/// main pitch in every other case. Example: schema 300, IntervalMain 1.0, Length 50, no
		/// IntervalSub gives 20. The result is always written back to horizontal.IntervalSub.
		/// </summary>
		public static Distance SetIntervalSub(DataCenter dc, DbHorizontal horizontal)
		{
			Distance interval_sub = horizontal.IntervalMain;

			if (horizontal.IntervalSub.HasValue)
			{
				interval_sub = horizontal.IntervalSub;
			}
			else if ((dc.DBConnection.GetSchemaVersion() < 400)     //数字はFieldGenius2007.200.030で作ったdberdファイルを参考に設定
				&& (horizontal.IntervalMain == 1.0)
				&& (horizontal.Length > 20))
			{
				interval_sub = 20;
			}

			horizontal.IntervalSub = interval_sub;
			return interval_sub;
		}

		/// <summary>
		/// Generates intermediate points at multiples of the sub pitch along the road. Brakes can
		/// shift the computed station away from the requested distance, and the branches below fill
		/// or trim around that shift. The start point is computed only as a reference and is
		/// removed before returning.
		/// </summary>
		private static List<DbIntermediatePnt> CalcMid(DataCenter dc, List<DbPVIPnt> pviList, List<DbBrake> brakeList)
		{
			// Caps the length at 10000 on the DataCenter's horizontal itself, not on a copy.
			if (dc.Horizontal.Length > 10000)
			{
				dc.Horizontal.Length = 10000;
			}

			// Example: station 2, pitch 20, additional distance 5 gives a start of 45.
			Distance startCumulative = dc.Horizontal.StartStationNO * dc.Horizontal.IntervalMain + dc.Horizontal.StartAddDist;
			Distance endCumulative = RoadTools.Round(startCumulative + dc.Horizontal.Length);

			Distance intervalSub = SetIntervalSub(dc, dc.Horizontal);

			List<DbIntermediatePnt> midList = new List<DbIntermediatePnt>();

			if ((intervalSub == 0) || (intervalSub.HasValue == false))	//20018条件追加（IntervalSubが国土地理仕様のｍｍ以下の数値で保持していることがある）
			{
				return midList;
			}

			if (brakeList != null && brakeList.Count > 0)
			{
				NumberPoint np = new NumberPoint(dc.Horizontal, brakeList);
				np.CalcStationNo(dc.Horizontal.CumulativeDist);
				startCumulative = np.StationNO * dc.Horizontal.IntervalMain + np.AddDist;
			}

			// Offset between the horizontal's stored cumulative distance and the station-derived
			// start. It is used below to map brake-adjusted distances back.
			Distance fmCumulative = dc.Horizontal.CumulativeDist - startCumulative;
			// zCount becomes the index of the first sub-pitch multiple after the start. Example:
			// start 45, sub 20: Floor gives 2, 40 is at or below 45, so zCount is 3 and the first
			// point is 60. A start of exactly 40 also gives 3, because the start itself is the
			// reference point. Start -5 gives Floor -1 plus 1, which is 0.
			Distance zCount = Math.Floor(startCumulative / intervalSub);

			if (zCount >= 0)
			{
				Distance y = RoadTools.Round(zCount * intervalSub);
				if (startCumulative >= y)
				{
					zCount += 1;
				}
			}
			else
			{
				zCount += 1;
			}

			DbIntermediatePnt midStartpoint = CalcIntermidiate(dc, startCumulative, intervalSub, pviList, brakeList);
			midList.Add(midStartpoint);

			Distance i = startCumulative;

			endCumulative = GetEndCumulativeDist(dc, brakeList);
			// i is tested before it is advanced, so the last iteration can compute a point one sub
			// pitch beyond endCumulative. CalcIntermidiate returning null ends the loop early.
			for (int zStart = (int)zCount; i <= endCumulative; zStart++)
			{
				DbIntermediatePnt mid = null;
				i = zStart * intervalSub;
				mid = CalcIntermidiate(dc, i, intervalSub, pviList, brakeList);

				if (mid == null)
				{
					break;
				}

				// The computed station differs from the requested multiple, which happens when a
				// brake shifts the numbering.
				if (RoundCalc.Compare(mid.CumulativeDist, i) != 0)
				{
					DbBrake brake = NumberPoint.SearchNearestDist(mid.CumulativeDist, dc.BrakeList);
					Distance z = i;
					if (midList.Count > 0 && brake != null)
					{
						z = midList[midList.Count - 1].CumulativeDist;
					}

					// The shifted point lies ahead of i. The gap from the last listed point up to
					// it is filled with sub-pitch points, each offset by the nearest brake at or
					// before it.
					if (RoundCalc.Subtract(mid.CumulativeDist - fmCumulative, i) > 0)
					{
						if (midList.Count > 0)
						{
							z = z + intervalSub;
							while (((double)z < mid.CumulativeDist) && dc.Horizontal.IsInsideCenterLine(z))
							{
								List<DbBrake> pntList = new List<DbBrake>();
								Distance offsetZ = z;
								foreach (DbBrake db in dc.BrakeList)
								{
									if (RoundCalc.Round(db.CumulativeDist) <= RoundCalc.Round(z))
									{
										pntList.Add(db);
										offsetZ = (z + (db.AfterStationNO * intervalSub + db.AfterAddDist - db.CumulativeDist));
									}
								}

								offsetZ = offsetZ - fmCumulative;

								DbIntermediatePnt newMid = CalcIntermidiate(dc, offsetZ, dc.Horizontal.IntervalMain, pviList, pntList);

								if (newMid != null && dc.Horizontal.IsInsideCenterLine(newMid.CumulativeDist))
								{
									midList.Add(newMid);
								}
								z = z + intervalSub;
							}
						}
						else
						{
							DbIntermediatePnt newMid = CalcIntermidiate(dc, i, dc.Horizontal.IntervalMain, pviList, null);

							if (dc.Horizontal.IsInsideCenterLine(mid.CumulativeDist))
							{
								midList.Add(newMid);
							}
						}
					}
					else
					{
						// The shifted point lies at or behind i. Listed points at or beyond it are
						// removed, and mid is skipped when the brake-adjusted point lands a full
						// sub pitch or more past i.
						if (midList.Count > 0)
						{
							for (int j = midList.Count - 1; j >= 0; j--)
							{
								if ((RoundCalc.Subtract(mid.CumulativeDist, midList[j].CumulativeDist) <= 0))
								{
									midList.RemoveAt(j);
								}
							}

							List<DbBrake> pntList = new List<DbBrake>();
							Distance offsetZ = z;
							foreach (DbBrake db in dc.BrakeList)
							{
								if (RoundCalc.Round(db.CumulativeDist) <= RoundCalc.Round(z))
								{
									pntList.Add(db);
									offsetZ = (z + (db.AfterStationNO * intervalSub + db.AfterAddDist - db.CumulativeDist));
								}
							}

							offsetZ = offsetZ - fmCumulative;
							DbIntermediatePnt newMid = CalcIntermidiate(dc, offsetZ, dc.Horizontal.IntervalMain, pviList, pntList);
							if (newMid != null && RoundCalc.Subtract(newMid.CumulativeDist, i) >= intervalSub)
							{
								continue;
							}
						}
					}
				}

				// Only points with a cumulative distance that lies inside the center line are
				// kept.
				if (mid.CumulativeDist.HasValue && dc.Horizontal.IsInsideCenterLine(mid.CumulativeDist))
				{
					midList.Add(mid);
				}
			}

			midList.Remove(midStartpoint);

			return midList;
		}

		/// <summary> 終了路線追加距離計算 </summary>
		/// <param name="dc">アプリケーション環境クラスDataCenterクラス</param>
		/// <param name="brakeList">ブレークライン情報</param>
		/// <returns>終了路線追加距離</returns>
		/// <remarks>20100118追加</remarks>
		private static Distance GetEndCumulativeDist(DataCenter dc, List<DbBrake> brakeList)
		{
			// Returns the larger of the road's geometric end and the station-derived end when the
			// station can be computed. Otherwise it returns DataEmpty.
			Distance endHzCumulative = dc.Horizontal.CumulativeDist + dc.Horizontal.Length;

			//ブレークラインがあるかどうかを判定
			NumberPoint np = new NumberPoint(dc.Horizontal, brakeList);

			//追加
			if (np.CalcStationNo(endHzCumulative))
			{
				Distance npCumulative = np.StationNO * dc.Horizontal.IntervalMain + np.AddDist;
				return Math.Max((double)endHzCumulative, (double)npCumulative);
			}

			return Distance.DataEmpty;
		}

		/// <summary>
		/// True when the stored cumulative start differs, by rounded comparison, from station ×
		/// pitch + additional distance. Example: station 1, pitch 20, additional distance 0 gives
		/// 20, so a stored 25 returns true.
		/// </summary>
		private static bool CheckHaveStartOffset(DataCenter dc)
		{
			Distance StartCumulative = dc.Horizontal.CumulativeDist;
			Distance RemathStartCumulative = dc.Horizontal.StartStationNO * dc.Horizontal.IntervalMain + dc.Horizontal.StartAddDist;

			if (RoundCalc.Compare(StartCumulative, RemathStartCumulative) != 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Converts a cumulative distance to a station, respecting the given brakes, and builds an
		/// intermediate point there with a name formatted with the DataCenter prefix. It returns
		/// null when the conversion fails or throws, or when no coordinate can be computed.
		/// </summary>
		private static DbIntermediatePnt CalcIntermidiate(DataCenter dc, Distance cumulative, Distance pitch, List<DbPVIPnt> pviList, List<DbBrake> brakeList)
		{
			NumberPoint np = null;

			try
			{
				np = new NumberPoint(dc.Horizontal, brakeList);
				if (!(np.CalcCumulativeDistForSP(cumulative, dc.Horizontal.IntervalMain)))
				{
					return null;
				}
			}
			catch
			{
				return null;
			}

			RoadPositionInfo posInfo = CalcInterMediateCoordinate(dc, np.CumulativeDist, pviList, brakeList);
			if (posInfo == null)
			{
				return null;
			}
			string name = np.ToString(dc.Prefix.PrefixNO);

			DbIntermediatePnt mid = new DbIntermediatePnt();
			mid.PointCtrl.PointName = name;
			mid.CoordValue = new Coordinate(posInfo.CenterCoord.N, posInfo.CenterCoord.E, posInfo.CenterCoord.Z);
			mid.CumulativeDist = posInfo.CumulativeDist;
			mid.TangentAngle = posInfo.TangentLineAngle;
			mid.HorizontalID = dc.Horizontal.HorizontalID;
			// ORs in the 1 flag, which UpdateIntermediatePnt uses to tell these points from the
			// others it stores.
			mid.Attributes |= 1;

			return mid;
		}

		//20100609 CalclateRoadPosition
		private static RoadPositionInfo CalcInterMediateCoordinate(DataCenter dc, Distance CumulativeDist, List<DbPVIPnt> pviList, List<DbBrake> brakeList)
		{
			RoadPositionInfo posInfo = null;

			try
			{
				// The vertical profile is passed only when it has at least two PVI points;
				// otherwise null is passed instead.
				if (pviList != null && pviList.Count > 1)
				{
					posInfo = RoadCalculator.CalcCoordinate(
					CumulativeDist,
					Distance.Zero,
					dc.CoordinateControlList.ListEM,
					dc.CoordinateControlList.ListGM,
					pviList,
					dc.AlignmentValid,
					false
					);
				}
				else
				{
					posInfo = RoadCalculator.CalcCoordinate(
					CumulativeDist,
					Distance.Zero,
					dc.CoordinateControlList.ListEM,
					dc.CoordinateControlList.ListGM,
					null,
					dc.AlignmentValid,
					false
					);
				}
			}
			catch
			{
				return null;
			}

			return posInfo;
		}

		//20100609 CheckUpdateIntermediatePnt
		public static bool CheckUpdateIntermediatePnt(DbIntermediatePnt oldPnt, DbIntermediatePnt newPnt)
		{
			bool check = false;

			if (oldPnt.PointCtrl.PointName != newPnt.PointCtrl.PointName)
			{
				check = true;
			}
			if (RoundCalc.Equals(oldPnt.CoordValue, newPnt.CoordValue) == false)
			{
				check = true;
			}
			if (RoundCalc.Compare(oldPnt.TangentAngle, newPnt.TangentAngle) != 0)
			{
				check = true;
			}
			if (RoundCalc.Compare(oldPnt.CumulativeDist, newPnt.CumulativeDist) != 0)
			{
				check = true;
			}
			if (oldPnt.HorizontalID != newPnt.HorizontalID)
			{
				check = true;
			}
			if (oldPnt.Attributes != newPnt.Attributes)
			{
				check = true;
			}

			return check;
		}

		/// <summary>
		/// Rebuilds the cross sections of the current cross-section type. If the type has no form
		/// data, this removes the non-designed sections or their build forms and returns. Otherwise
		/// it prunes sections not covered by form data, then makes sections at every GM start, the
		/// road end, each form-data station and each intermediate point. Exceptions are shown, and
		/// the cursor is restored even on the early return.
		/// </summary>
		public static void UpdateXSection(DataCenter dc)
		{
			Cursor preCursor = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				List<DbXSection> dbXSectionList = XSectionControl.GetDbXSectionList(dc);
				List<XSection> xSectionList = XSectionControl.GetXSectionListByXSectType(dc, dbXSectionList, dc.XSectType);
				if (xSectionList != null
				 && xSectionList.Count > 0)
				{
					// 0 is used when the current type has no entries.
					int xSectTypeID = 0;
					if (dc.XSectType.DbXSectTypeList.Count > 0)
					{
						xSectTypeID = dc.XSectType.DbXSectTypeList[0].XSectTypeID;
					}
					List<DbXSectionFormData> dbFormDataList = DbXSectionFormData.GetList(dc.DBConnection, XSectionControl.GetXSectionsID(dc), true);
					List<DbXSectionFormData> dbFormDataByXSectTypeIDList = dbFormDataList.FindAll(delegate(DbXSectionFormData chg) { return chg.XSectTypeID == xSectTypeID; });
					if (dbFormDataByXSectTypeIDList.Count == 0)
					{
						foreach (XSection xsec in xSectionList)
						{
							if ((xsec.Attributes & XSectAttributesT.DesignedData) == 0)
							{
								if (dbFormDataList.Find(delegate(DbXSectionFormData chg) { return chg.XSectionID == xsec.DbXSection.XSectionID; }) == null)
								{
									// A section with no form data of any type is deleted whole.
									// Otherwise only its build forms of this type are deleted.
									DbXSection.DeleteRelatedDataFromDB(dc.DBConnection, xsec.DbXSection.XSectionID, true);
								}
								else
								{
									foreach (DbBuildForm dbForm in DbBuildForm.GetBuildFormListFromDB(dc.DBConnection, xsec.DbXSection.XSectionID))
									{
										if (dbForm.XSectTypeID == xSectTypeID)
										{
											DbBuildForm.DeleteRelatedDataFromDB(dc.DBConnection, dbForm.BuildFormID, true);
										}
									}
								}
							}
						}
						return;
					}

					// Loads the GM list here when it is empty, because the end distance and the
					// per-element pass below need it.
					if (dc.CoordinateControlList.ListGM.Count == 0)
					{
						dc.CoordinateControlList.ListGM = DbGmElement.GetGmElementListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);
					}

					Distance cumulativeDistEnd;
					if (dc.CoordinateControlList.ListGM.Count > 0)
					{
						DbGmElement element = dc.CoordinateControlList.ListGM[dc.CoordinateControlList.ListGM.Count - 1];
						cumulativeDistEnd = RoundCalc.Round(element.CumulativeDist + element.Length);
					}
					else
					{
						cumulativeDistEnd = dc.Horizontal.CumulativeDist;
					}

					//------------------------ チェック処理 ------------------------
					//確定中を除く前処理
					foreach (XSection xsec in xSectionList)
					{
						// Sections that are form-data stations themselves are skipped. For the
						// rest, a section strictly between two consecutive form-data stations with
						// the same template, where the later one lacks the 1 flag, is kept.
						// Example: same template at 100 and 200, section at 150: kept.
						if (dbFormDataByXSectTypeIDList.Find(delegate(DbXSectionFormData chg) { return chg.XSectionID == xsec.DbXSection.XSectionID; }) == null)
						{
							//チェック用
							DbXSectionFormData before = null;
							//切られる/切る図面情報判定用フラグ
							bool firstMakeJudg = true;

							foreach (DbXSectionFormData form in dbFormDataByXSectTypeIDList)
							{
								//チェック用前情報が保持されているとき
								if (before != null)
								{
									//チェック用前情報テンプレートと今回テンプレート情報が同じ、
									//断面底点が前情報から今回情報の間だった時、この間に手入力で入れた図面があると判定（確定中は除く）
									if (before.TemplateID == form.TemplateID &&
										RoundCalc.Compare(before.CumulativeDist, xsec.CumulativDist) < 0 &&
										RoundCalc.Compare(form.CumulativeDist, xsec.CumulativDist) > 0 &&
										(form.BuildFormAttributes & 1) == 0)
									{
										firstMakeJudg = false;
										break;
									}
								}
								//チェック用情報更新
								before = form;
							}
							//確定中を除く一番先の図面情報が入れられていることを判定
							if (firstMakeJudg && (xsec.Attributes & XSectAttributesT.DesignedData) == 0)
							{
								if (dbFormDataList.Find(delegate(DbXSectionFormData chg) { return chg.XSectionID == xsec.DbXSection.XSectionID; }) == null)
								{
									DbXSection.DeleteRelatedDataFromDB(dc.DBConnection, xsec.DbXSection.XSectionID, true);
								}
								else
								{
									foreach (DbBuildForm dbForm in DbBuildForm.GetBuildFormListFromDB(dc.DBConnection, xsec.DbXSection.XSectionID))
									{
										if (dbForm.XSectTypeID == xSectTypeID)
										{
											DbBuildForm.DeleteRelatedDataFromDB(dc.DBConnection, dbForm.BuildFormID, true);
										}
									}
								}
							}
						}
					}
					//------------------------ 手入力テンプレート図面チェック処理 ------------------------

					//ﾃﾝﾌﾟﾚｰﾄ区間点
					foreach (DbGmElement dbGm in dc.CoordinateControlList.ListGM)
					{
						//ﾃﾝﾌﾟﾚｰﾄ開始点
						XSectionBuilder.MakeupXSection(dc, dbFormDataByXSectTypeIDList, dbGm.CumulativeDist, 0, 0);
					}

					//変更点終了追加
					XSectionBuilder.MakeupXSection(dc, dbFormDataByXSectTypeIDList, cumulativeDistEnd, 0, 0);

					//手入力ﾃﾝﾌﾟﾚｰﾄ
					foreach (DbXSectionFormData dbForm in dbFormDataByXSectTypeIDList)
					{
						//ﾃﾝﾌﾟﾚｰﾄ開始点
						XSectionBuilder.MakeupXSection(dc, dbFormDataByXSectTypeIDList, dbForm.CumulativeDist, 0, 0);
					}

					foreach (DbIntermediatePnt dbMid in dc.CoordinateControlList.ListMid)
					{
						if ((dbMid.Attributes & 2) == 0)
						{
							// The mode argument follows the intermediate point's 2 flag: 1 without
							// it, 2 with it.
							XSectionBuilder.MakeupXSection(dc, dbFormDataByXSectTypeIDList, dbMid.CumulativeDist, 1, 0);
						}
						else
						{
							XSectionBuilder.MakeupXSection(dc, dbFormDataByXSectTypeIDList, dbMid.CumulativeDist, 2, 0);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
			finally
			{
				Cursor.Current = preCursor;
			}
		}

		#endregion

		#region 路線作業ができたかテスト

		/// <summary>
		/// number is the 1-based row position as displayed, in reversed database order. It returns
		/// true whenever that alignment exists, even if loading it then fails, since those errors
		/// are only shown.
		/// </summary>
		public static bool SelectRoadForTest(
			DataCenter dc, int number, string buildFormName, int xSectTypeIndex)
		{
			if ((dc != null) && (dc.DBConnection != null))
			{
				int index = number - 1;
				DbAlignment alignment = null;

				List<DbAlignment> list = DbAlignment.GetAlignmentListFromDB(dc.DBConnection);
				list.Reverse();

				if (0 <= index && index < list.Count)
				{
					alignment = list[index];
					if (alignment != null)
					{
						SelectRoadForTest(dc, alignment, buildFormName, xSectTypeIndex);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Repeats the loading sequence of SetSelectRoad without saving the road name or setting
		/// the wait cursor, then chooses a cross-section type. With no form name, an index of -1
		/// means 0 and an out-of-range index leaves the type unchanged. With a name, the first type
		/// whose first template has that name is used.
		/// </summary>
		private static void SelectRoadForTest(DataCenter dc, DbAlignment alignment, string buildFormName, int xSectTypeIndex)
		{
			try
			{
				DbHorizontal horizontal = DbHorizontal.SearchDB(dc.DBConnection, alignment.AlignmentID);
				dc.Horizontal.HorizontalID = alignment.AlignmentID;
				dc.Horizontal = horizontal;
				dc.XSections = GetXSections(dc, alignment);
				dc.CoordinateControlList.GetListGMFromDB(dc);
				dc.CoordinateControlList.GetListEMFromDB(dc);
				dc.CoordinateControlList.GetListIPFromDB(dc);

				RemoveFromIPList(dc);

				SortListEM(dc);
				AddListEMDist(dc);

				List<DbPVIPnt> pviList = GetPIVPnt(dc);
				dc.PVIPntList = pviList;
				dc.BrakeList = DbBrake.GetBrakeListFromDB(dc.DBConnection, dc.Horizontal.HorizontalID);

				if (pviList != null)
				{
					ClacElementPntElevation(dc, pviList);
				}

				if (dc.Horizontal.InputStat != InputStat.BoreholeSelection)
				{
					AddIntermediatePoint(dc);
				}

				SetPitchToReg(dc);

				// 横断の図面をセット
				List<XSectType> typeList =
					XSectionControl.GetXSectTypeListByRoad(dc, horizontal.HorizontalID);
				if (buildFormName == null)
				{
					xSectTypeIndex = (xSectTypeIndex == -1) ? 0 : xSectTypeIndex;
					if ((typeList.Count > 0) && (0 <= xSectTypeIndex && xSectTypeIndex < typeList.Count))
					{
						dc.XSectType = typeList[xSectTypeIndex];
					}
				}
				else
				{
					XSectType xSectType =
						typeList.Find(
						delegate(XSectType type)
						{
							return ((type.DbTemplateList.Count > 0) && (type.DbTemplateList[0].Name == buildFormName));
						}
						);
					if (xSectType != null)
					{
						dc.XSectType = xSectType;
					}
				}
				SetupCadRoadData(dc);
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
		}
		#endregion

		#region Windowsイベント

		/// <summary>
		/// The base form supplies generic buttons; these fields give them role names for the rest
		/// of the class.
		/// </summary>
		private void SetButtonInstance()
		{
			this.button_New = this.button_First;
			this.button_Delete = this.button_Second;
			this.button_Edit = this.button_Third;
			this.button_XSectType = this.button_Fourth;
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void button_New_Click(object sender, EventArgs e)
		{
			Event_ButtonNew_Click(sender, e);
		}

		private void button_Delete_Click(object sender, EventArgs e)
		{
			Event_ButtonDelete_Click(sender, e);
		}

		private void button_Edit_Click(object sender, EventArgs e)
		{
			Event_ButtonEdit_Click(sender, e);
		}

		private void button_XSectType_Click(object sender, EventArgs e)
		{
			Event_ButtonXSectType_Click(sender, e);
		}

		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Event_ListView_SelectedIndexChanged(sender, e);
		}

		#endregion

		#region パブリックメソッド

		#endregion

		#region プライベートメソッド

		/// <summary>
		/// Saves the 1-based selection, then settles the road's cross-section type, which may
		/// prompt. Cancelling that prompt leaves the form open. The road is reloaded only when the
		/// road or its type differs from what the DataCenter holds, and the form then closes.
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				int index = listView.GetSelectedIndex();
				if ((0 <= index) && (index < m_ListAlignment.Count))
				{
					JobReturnPrmIO.WriteRoadSelectedIndex(index + 1);

					GetXSectTypeList(m_ListHorizontal[index].Horizontal);
					if (m_XSectTypeList.Count > 0)
					{
						if (!this.CHeckXSectType(m_ListHorizontal[index]))
						{
							return;
						}
					}
					else
					{
						// A road without types gets an empty type, so IsSameRoad and the
						// DataCenter get a non-null value.
						m_ListHorizontal[index].XSectType = new XSectType();
					}

					if (this.IsSameRoad(index) == false)
					{
						this.m_Instance.XSectType = this.m_ListHorizontal[index].XSectType;
						SetSelectRoad(this.m_Instance, m_ListAlignment[index], m_ListHorizontal[index].Horizontal);
						roadCadComponent.SetupRoadData(this.m_Instance);
						developmentCadComponent.SetupRoadData(this.m_Instance);
					}

					this.CloseOK();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 選択した路線作成情報が現在設定しているものと同じかどうかを確認する
		/// </summary>
		/// <param name="index">リストから選択した番号</param>
		/// <returns>true:現在と同じ, false:異なる</returns>
		private bool IsSameRoad(int index)
		{
			// The road counts as the same only when the stored road name, the DataCenter's
			// horizontal ID and the cross-section type all match the row.
			string comb_AlignnmentPath = PathUtility.GetCombinePath(JobInfoPrmIO.JobName, m_ListAlignment[index].Name);
			string comb_Common1 = RoadInfoPrmIO.GetRoadName(true);
			if ((comb_AlignnmentPath == comb_Common1) && 
				(this.m_Instance.Horizontal.HorizontalID == m_ListAlignment[index].AlignmentID) &&
				(this.m_Instance.XSectType == m_ListHorizontal[index].XSectType))
			{
				return true;
			}
			return false;
		}

		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// After a road is created, the list is reloaded, the DataCenter gets an empty
		/// cross-section type, and the center-line input menu opens for the new road. OK there
		/// saves row 1 and closes all forms; any other result closes just this one.
		/// </summary>
		private void Event_ButtonNew_Click(object sender, EventArgs e)
		{
			using (CreateRoad createRoad = new CreateRoad(m_Instance, null))
			{
				if (System.Windows.Forms.DialogResult.OK == createRoad.ShowDialog())
				{
					this.m_ListAlignment = DbAlignment.GetAlignmentListFromDB(this.m_Instance.DBConnection);
					this.AddListView();

					this.m_Instance.XSectType = new XSectType();
					SetSelectRoad(this.m_Instance, createRoad.Alignment, this.m_Instance.Horizontal);

					if (InputCenterMenu(this.m_Instance, this.m_Instance.Horizontal, ListViewRoadForm.InputMode.NewInput)
					    == System.Windows.Forms.DialogResult.OK)
					{
						JobReturnPrmIO.WriteRoadSelectedIndex(1);
						this.CloseAll(true);
					}
					else
					{
						this.CloseOK();
					}
				}
			}
		}

		private void Event_ButtonDelete_Click(object sender, EventArgs e)
		{
			try
			{
				// When the selected road is the loaded one, the confirmation message gets an extra
				// warning prefix.
				int index = listView.GetSelectedIndex();
				if ((0 <= index) && (index < m_ListAlignment.Count))
				{
					string message = string.Empty;
					if (m_ListAlignment[index].AlignmentID == m_Instance.Horizontal.HorizontalID)
					{
						message = Properties.Resources.MessageSelectedRoad;
					}
					string roadName = m_ListAlignment[index].Name;
					message += string.Format(Properties.Resources.MessageDeleteConfirmFormat, Properties.Resources.Road, roadName);
					// Buttons are hidden while the message box is up, and DoEvents repaints before
					// it opens.
					this.panel_Button.Hide();
					Application.DoEvents();
					if (DialogResult.Yes == MesBox.Show(message, MessageBoxIcon.Question))
					{
						Cursor.Current = Cursors.WaitCursor;
						this.ButtonOK.Enabled = false;
						this.ButtonCancel.Enabled = false;

						// Deleting the loaded road first resets the DataCenter's road data, the
						// stored road name and the cross-section type.
						if (m_ListAlignment[index].AlignmentID == m_Instance.Horizontal.HorizontalID)
						{
							this.m_Instance.Horizontal.HorizontalID = 0;
							//ｼｰﾄﾞしても、路線を削でしたら、ﾚﾍﾞﾙ0になっていないので初期化処理を追加
							this.m_Instance.CoordinateControlList.InitialRoadCoordinate(m_Instance);
							//ﾚﾍﾞﾙ0作成処理
							this.m_Instance.CoordinateControlList.OnCreateCadLayer(sender, e);
							RoadInfoPrmIO.SetRoadName(string.Empty);

							this.m_Instance.XSectType.Clear();
						}
						this.DeleteData(index);

						if (this.listView.Items.Count != 0)
						{
							// Clamps the selection to the new last row when the deleted row was
							// the last one.
							if (index >= this.listView.Items.Count)
							{
								index = this.listView.Items.Count - 1;
							}
							listView.ScrollToSelectedItems(index);
						}
						this.Event_ListView_SelectedIndexChanged(this, EventArgs.Empty);

						if (this.listView.Items.Count > 0)
						{
							this.button_Edit.Enabled = true;
							this.button_Delete.Enabled = true;
							this.ButtonOK.Enabled = true;
						}
						else
						{
							this.button_Edit.Enabled = false;
							this.button_Delete.Enabled = false;
							this.ButtonOK.Enabled = false;
						}
						this.ButtonCancel.Enabled = true;
						Cursor.Current = Cursors.Default;
					}
					this.panel_Button.Show();
				}
			}
			catch (Exception ex)
			{
				this.panel_Button.Show();
				this.ButtonCancel.Enabled = true;
				Cursor.Current = Cursors.Default;
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Deletes the alignment and its related data, removes the same index from all three
		/// parallel lists, and selects the previous row, or row 0 when the first row was deleted. A
		/// failure rolls back the transaction.
		/// </summary>
		private void DeleteData(int index)
		{
			try
			{
				this.m_Instance.DBConnection.BeginTransaction();

				DbAlignment.DeleteRelatedDataFromDB(this.m_Instance.DBConnection, m_ListAlignment[index].AlignmentID, true, true);
				m_ListAlignment.RemoveAt(index);
				m_ListHorizontal.RemoveAt(index);
				this.listView.Items.RemoveAt(index);

				if (0 < index)
				{
					this.ScrollToSelectedItems(index - 1);
				}
				else
				{
					this.ScrollToSelectedItems(index);
				}

				this.m_Instance.DBConnection.CommitTransaction();
			}
			catch
			{
				this.m_Instance.DBConnection.RollBackTransaction();
			}
		}

		private void Event_ButtonEdit_Click(object sender, EventArgs e)
		{
			try
			{
				int index = listView.GetSelectedIndex();
				if ((0 <= index) && (index < m_ListAlignment.Count))
				{
					using (CreateRoad createRoad = new CreateRoad(m_Instance, m_ListAlignment[index]))
					{
						if (createRoad.ShowDialog() == DialogResult.OK)
						{
							// The ID is captured so the same road can be found again after
							// AddListView rebuilds the lists.
							int alignmentID = m_ListAlignment[index].AlignmentID;
							// When the edited road is the loaded one, the stored road name is
							// rewritten from the database because the name may have changed.
							if (m_ListAlignment[index].AlignmentID == m_Instance.Horizontal.HorizontalID)
							{
								RoadInfoPrmIO.SetRoadName(PathUtility.GetCombinePath(
									JobInfoPrmIO.JobName, DbAlignment.SearchDB(m_Instance.DBConnection,
									m_Instance.Horizontal.HorizontalID).Name));
							}

							this.AddListView();
							index = this.m_ListAlignment.FindIndex(delegate(DbAlignment alignment)
															{ return alignmentID == alignment.AlignmentID; });

							// FindIndex gives -1 if the road is gone, and ScrollToSelectedItems
							// ignores that.
							this.ScrollToSelectedItems(index);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void Event_ButtonXSectType_Click(object sender, EventArgs e)
		{
			int index = listView.GetSelectedIndex();
			if ((0 <= index) && (index < m_ListAlignment.Count))
			{
				this.GetXSectTypeList(this.m_ListHorizontal[index].Horizontal);
				using (SelectXSectType xSectType =
					new SelectXSectType(this.m_Instance, this.m_ListHorizontal[index], this.m_XSectTypeList))
				{
					if (xSectType.ShowDialog() == DialogResult.OK)
					{
						// The road is reloaded only when the dialog left the road or its type
						// different from the DataCenter's.
						if (this.IsSameRoad(index) == false)
						{
							this.m_Instance.XSectType = this.m_ListHorizontal[index].XSectType;
							SetSelectRoad(this.m_Instance, m_ListAlignment[index], m_ListHorizontal[index].Horizontal);
							roadCadComponent.SetupRoadData(this.m_Instance);
							developmentCadComponent.SetupRoadData(this.m_Instance);
						}

						this.SetXSectNameText(m_Instance.XSectType);
					}
				}
			}
		}

		private void Event_ListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The detail rows follow the selected row, but the type text always shows the
				// DataCenter's current type, not that row's type.
				int index = listView.GetSelectedIndex();
				if ((0 <= index) && (index < m_ListHorizontal.Count))
				{
					this.ShowRoadDetail(m_Instance, m_ListHorizontal[index].Horizontal);
					this.SetXSectNameText(m_Instance.XSectType);
				}
				else
				{
					this.listView_Detail.Items.Clear();
					this.textBox_XSectTypeName.Text = string.Empty;
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		private void GetXSectTypeList(DbHorizontal horizontal)
		{
			m_XSectTypeList = XSectionControl.GetXSectTypeListByRoad(this.m_Instance, horizontal.HorizontalID);
		}
		private void SetXSectNameText(XSectType xSectType)
		{
			this.textBox_XSectTypeName.Text = xSectType.Name;
		}

		/// <summary>
		/// Returns false only when the user cancels the type dialog. When no type has been chosen
		/// (TemplateID 0), two or more candidates prompt the user and a single one is taken
		/// directly. Callers only call this when the list is non-empty, so index 0 exists.
		/// </summary>
		private bool CHeckXSectType(DbHorizontalEx horizontal)
		{
			if (horizontal.XSectType.TemplateID == 0)
			{
				if (m_XSectTypeList.Count >= 2)
				{
					using (SelectXSectType dialog = new SelectXSectType(
						this.m_Instance, horizontal, this.m_XSectTypeList))
					{
						if (dialog.ShowDialog() != DialogResult.OK)
						{
							return false;
						}
					}
				}
				else
				{
					horizontal.XSectType = m_XSectTypeList[0];
				}
			}
			return true;
		}
	}
}
