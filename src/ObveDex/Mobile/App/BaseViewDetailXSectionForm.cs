/*
 * Shows one cross-section in two tabs: a list of line segments per build form, and a list of
 * caption/value rows. OnPageLoad reads the coordinate preferences, then passes the base class's
 * SelectedXSection to SetListView. For each build form, SetListView pairs each composed point with
 * its neighbour nearer the center and adds one measured row per pair, then fills the info tab.
 * Road and Others jobs walk the points in order; River and Rail jobs walk them in reverse and swap
 * the left/right captions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// BaseViewDetailXSectionForm の概要の説明です。
	/// </summary>
	internal class BaseViewDetailXSectionForm : BaseXSectionNextPrev
	{
		// 座標プリファレンスクラス
		private CoordinatePrmIO m_CoordPrm = new CoordinatePrmIO();
		// 構成点リスト
		private List<ComposedPoint> m_ComposedPoints = null;

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// デザイン時にサポートされていないコンストラクタです。
		/// </summary>
		public BaseViewDetailXSectionForm()
		{
			InitializeComponent();
		}
		public BaseViewDetailXSectionForm(DataCenter dc) : base(dc)
		{
			InitializeComponent();
		}

		/// <summary>
		/// 画面表示
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// Preferences must be read before SetListView, because the reference point rows
				// format their first two coordinates with them.
				m_CoordPrm.Read();
				SetListView(SelectedXSection);

				//タブページの配置を左詰に設定
				this.SetTabAlignment(tabControl);
			}
			catch (Exception ex)
			{
				// A failure during loading is shown as a message instead of propagating, so the
				// lists may be left partly filled.
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 河川モードチェック
		/// </summary>
		protected bool IsStructureTypeRiver
		{
			get
			{
				// Structure types not listed below fall through to false and are handled like
				// roads.
				switch (DataCenter.JobInfo.StructureType)
				{
					case StructureType.Road:		// 道路
					case StructureType.Others:		// その他
						return false;		// 道のモードで処理を行う
					case StructureType.River:		// 河川
					case StructureType.Rail:		// 鉄道
						return true;		// 河川のモードで処理を行う
				}
				return false;
			}
		}

		/// <summary>
		/// 構成点リストプロパティ
		/// </summary>
		protected List<ComposedPoint> ComposedPoints
		{
			get { return m_ComposedPoints; }
			set { m_ComposedPoints = value; }
		}

		/// <summary>
		/// リストビュー初期化
		/// </summary>
		protected void InitializeListView()
		{
			// The six columns match the six values each AddList row supplies: label, length,
			// height, slope, slope ratio and line width.
			listView.AddColumns(Properties.Resources.XSectionLine, 45);
			listView.AddColumns(Properties.Resources.XSectionLength, 100);
			listView.AddColumns(Properties.Resources.XSectionHeight, 100);
			listView.AddColumns(Properties.Resources.XSectionSlope, 100);
			listView.AddColumns(Properties.Resources.XSectionSlopeRatio, 100);
			listView.AddColumns(Properties.Resources.XSectionSlopeHD, 100);

			listViewXsecInfo.AddColumns(string.Empty, 110);		// 項目
			listViewXsecInfo.AddColumns(string.Empty, listViewXsecInfo.ColumnsWidthMax);	// 値
		}

		/// <summary>
		/// リストビューに表示
		/// </summary>
		protected void SetListView(XSection input)
		{
			ComposedPoints = input.ComposedPoints;
			// A section without composed points gets an empty list, so ComposedPoints is never
			// null afterwards and the element list ends up empty.
			if (ComposedPoints == null)
			{
				ComposedPoints = new List<ComposedPoint>();
			}

			label_XSectionName.Text = input.Name;

			// 配下の構成点リストビュー
			SetListView(ComposedPoints, input.BuildForm, IsStructureTypeRiver, ref listView);

			// 横断情報
			SetListViewXSecInfo(DataCenter, input, m_CoordPrm, ref listViewXsecInfo);
		}

		/// <summary>
		/// リストビューに表示
		/// </summary>
		private static void SetListView(List<ComposedPoint> composedPoints, List<DbBuildForm> buildForms, bool isRiver, ref BaseListView listView)
		{
			// If either list is null, the view is not cleared and keeps the rows of the previous
			// section.
			if ((composedPoints == null) || (buildForms == null))
			{
				return;
			}

			// すべてのアイテムを削除している
			listView.Items.Clear();

			// 構成点をそれぞれの道路ごとのリストにして渡す
			for (int buildFormIndex = 0; buildFormIndex < buildForms.Count; buildFormIndex++)
			{
				List<ComposedPoint> elements = composedPoints.FindAll(cp => cp.BuildFormID == buildForms[buildFormIndex].BuildFormID);
				if (elements == null)
				{
					continue;
				}

				// 中心を探す
				int centerIndex = XSectionControl.FindCenterIndex(elements);
				// 中心が見つからない場合は処理を行わない
				if (centerIndex < 0)
				{
					continue;
				}

				//何行目かの初期化
				int lineNo = 0;
				// 道路データのリストを表示に行う
				SetListViewMain(elements, buildForms, buildFormIndex, lineNo, centerIndex, isRiver, ref listView);
			}
		}

		private static bool SetListViewMain(List<ComposedPoint> composedPoints, List<DbBuildForm> buildForms, int buildFormIndex, int lineNo, int centerIndex, bool isRiver, ref BaseListView listView)
		{
			if ((composedPoints == null) || (buildForms == null) || (listView == null))
			{
				return false;
			}

			for (int i = 0; i < composedPoints.Count; i++)
			{
				// River mode walks the points from last to first.
				int index = isRiver ? composedPoints.Count - 1 - i : i;

				double? baseCLOffset = 0;
				double? baseSeaLevel = 0;

				// The base is the point nearer the center and the target is the one farther out.
				// Road example with 5 points and center 2: index 0 measures 1→0, index 1 measures
				// 2→1, index 2 measures 2→3 and index 3 measures 3→4. Index 4 targets 5, which is
				// out of range, so it adds no row. River mode skips index 0 the same way, giving
				// count-1 rows.
				int pointIndex = GetIndex(index, centerIndex, isRiver, false);
				if ((0 <= pointIndex) && (pointIndex < composedPoints.Count))
				{
					baseCLOffset = composedPoints[pointIndex].CLLength;
					baseSeaLevel = composedPoints[pointIndex].Height;
				}

				pointIndex = GetIndex(index, centerIndex, isRiver, true);
				if ((0 <= pointIndex) && (pointIndex < composedPoints.Count))
				{
					// The target's offset minus the center's offset only chooses the side caption
					// in ToString; the measured values come from AddList.
					Distance centerHeight = composedPoints[centerIndex].ComposedPnt.CLOffset;
					Distance height = composedPoints[pointIndex].ComposedPnt.CLOffset;
					height -= centerHeight;

					int arrLength = composedPoints.Count;

					AddList(ToString(buildForms.Count, buildFormIndex, height, lineNo, centerIndex, arrLength, isRiver), baseSeaLevel.Value, baseCLOffset.Value, composedPoints[pointIndex].ComposedPnt, ref listView);
					// lineNo advances for every in-range target, even when AddList adds no row.
					lineNo++;
				}
			}
			return true;
		}

		//次のポイントを探す
		private static int GetIndex(int i, int centerIndex, bool isRiver, bool mode)
		{
			// mode false returns the base point index and mode true returns the target point
			// index.
			if(isRiver == true)
			{
				return GetIndexRiver(i, centerIndex, mode);
			}
			else
			{
				return GetIndexRoad(i, centerIndex, mode);
			}
		}
		//道用のIndex
		private static int GetIndexRoad(int i, int centerIndex, bool mode)
		{
			//基準点用のIndex
			if (mode == false)
			{
				if (centerIndex <= i)
				{
					return i;
				}
				else
				{
					return (i + 1);
				}
			}
			//高さ用のIndex
			else
			{
				if (centerIndex <= i)
				{
					return (i + 1);
				}
				else
				{
					return i;
				}
			}
		}
		//川用のIndex
		private static int GetIndexRiver(int i, int centerIndex, bool mode)
		{
			if (mode == false)
			{
				// River: to the right of the center the pair is (i-1, i); at or left of the center
				// it is (i, i-1), so i = 0 yields -1.
				if (centerIndex < i)
				{
					return (i - 1);
				}
				else
				{
					return i;
				}
			}
			else
			{
				if (centerIndex < i)
				{
					return i;
				}
				else
				{
					return (i - 1);
				}
			}
		} 
		/// <summary>
		/// 出力データのキャプションと何行目かの文字列を作る
		/// </summary>
		private static string ToString(int buildFormCount, int buildFormIndex, Distance clLength, int lineNo, int centerIndex, int arrLength, bool isRiver)
		{
			string dispHeader = string.Empty;
			int dispIndex = 0;
			ToStringMain(clLength, lineNo, centerIndex, arrLength, isRiver, ref dispHeader, ref dispIndex);

			// With one build form the label is the caption plus the number; with several, the
			// 1-based form index is inserted, so the second form reads caption + "2-1".
			if (buildFormCount <= 1)
			{
				return dispHeader + dispIndex.ToString();
			}
			else
			{
				return dispHeader + string.Format("{0}-{1}", buildFormIndex + 1, dispIndex);
			}
		}
		//出力データのキャプションと何行目かを作る
		private static void ToStringMain(Distance clLength, int lineNo, int centerIndex, int arrLength, bool isRiver, ref string dispHeader, ref int dispIndex)
		{
			if (isRiver == true)
			{
				// sideCount is the number of points after the center. Example with 5 points and
				// center 2: sideCount is 2, and rows 0 to 3 read Left 2, Left 1, Right 1, Right 2
				// when the first two offsets are non-negative and the last two are negative.
				int sideCount = arrLength - centerIndex - 1;
				if (clLength >= 0)
				{
					dispHeader = Properties.Resources.ListView_Left;
					dispIndex = sideCount - lineNo;
				}
				else
				{
					dispHeader = Properties.Resources.ListView_Right;
					dispIndex = lineNo - sideCount + 1;
				}
			}
			else
			{
				// Road example with 5 points and center 2: rows 0 to 3 read Left 2, Left 1, Right
				// 1, Right 2 when the first two offsets are non-positive and the rest positive.
				if (clLength > 0)
				{
					dispHeader = Properties.Resources.ListView_Right;
					dispIndex = lineNo - centerIndex + 1;
				}
				else
				{
					dispHeader = Properties.Resources.ListView_Left;
					dispIndex = centerIndex - lineNo;
				}
			}
		}

		/// <summary>
		/// 次のポイントを探す
		/// </summary>
		private static int GetNextindex(bool isRiver, int i)
		{
			if (isRiver == false)
			{
				return i + 1 ;
			}
			else
			{
				return i - 1;
			}
		}

		/// <summary>
		/// 配下の構成点リストビューに表示
		/// </summary>
		private static void AddList(string lineNo, Distance baseSeaLevel, Distance baseCLOffset, DbComposedPnt composedPoints, ref BaseListView listView)
		{
			ComposedPoint comBasePoint = new ComposedPoint();
			comBasePoint.CLLength = baseCLOffset;
			comBasePoint.Height = baseSeaLevel;
			// The base point carries only CL length and height, while the target is built from the
			// stored point; CalcXSectionLineInfo measures between them.
			ComposedPoint composed = new ComposedPoint(composedPoints);

			XSectionLineInfo xsecinfo = XSectionCadControl.CalcXSectionLineInfo(comBasePoint, composed);
			// No row is added when CalcXSectionLineInfo returns null.
			if (xsecinfo != null)
			{
				XSectionLineInfoEx xsec = new XSectionLineInfoEx(xsecinfo);
				listView.AddList(new object[] { lineNo, xsec.LengthStr, xsec.HeightStr, xsec.SlopeStr, xsec.SlopeRatioStr, xsec.LineWidthStr });
			}
		}

		/// <summary>
		/// 横断情報
		/// </summary>
		private static void SetListViewXSecInfo(DataCenter dc, XSection xSec, CoordinatePrmIO coordPrm, ref BaseListView listView)
		{
			// すべてのアイテムを削除している
			listView.Items.Clear();

			listView.AddList(new object[] { Properties.Resources.XSectionCL, AppResources.ToString(xSec.CenterComposedPoint.CLLength) });
			// An empty center Z counts as 0, so the FH row then shows the center point's height
			// itself.
			Distance height = xSec.CenterCoordinate.Z;
			if (height == Distance.DataEmpty)
			{
				height = 0;
			}
			listView.AddList(new object[] { Properties.Resources.XSectionFH, AppResources.ToString(xSec.CenterComposedPoint.Height - height) });
			listView.AddList(Properties.Resources.Cumulative, xSec.CumulativDist);

			// 縦断計画における基準線方向角モードチェック
			if (!dc.AlignmentValid)
			{
				// The direction angle and reference point rows appear only when the data center's
				// alignment is not valid.
				if (xSec.DirectionAngle.HasValue)
				{
					listView.AddList(new object[] { Properties.Resources.XSectionDirectionAngle, xSec.DirectionAngle.Value });
				}
			}

			// 縦断計画における基準線方向角モードチェック
			if (!dc.AlignmentValid)
			{
				if (xSec.TargetPntID.HasValue)
				{
					// The reference point is looked up in the database by TargetPntID; if none is
					// found, no separator or reference rows are added.
					DbXSectionRefPnt pointData = DbXSectionRefPnt.SearchDB(dc.DBConnection, xSec.TargetPntID.Value);
					if (pointData != null)
					{
						listView.AddList(new object[] { string.Empty });
						listView.AddList(new object[] { Properties.Resources.XSectionDirectionAngleRefPtTitle, string.Empty });
						listView.AddList(new object[] { Properties.Resources.PointName, pointData.PointCtrl.PointName });
						listView.AddList(AppResources.GetLabelFirst(false), AppResources.GetCoordinateFirst(pointData.CoordValue, coordPrm));
						listView.AddList(AppResources.GetLabelSecond(false), AppResources.GetCoordinateSecond(pointData.CoordValue, coordPrm));
						listView.AddList(AppResources.GetLabelThird(false), AppResources.GetCoordinateThird(pointData.CoordValue));
					}
				}
			}
		}

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.label_XSectionName = new System.Windows.Forms.Label();
            this.label_XSectionNameTitle = new System.Windows.Forms.Label();
            this.listView = new BaseListView(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageLine = new System.Windows.Forms.TabPage();
            this.tabPageXSection = new System.Windows.Forms.TabPage();
            this.listViewXsecInfo = new BaseListView(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageLine.SuspendLayout();
            this.tabPageXSection.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Second
            // 
            this.button_Second.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Third
            // 
            this.button_Third.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.tabControl);
            this.panel_Top.Controls.Add(this.label_XSectionName);
            this.panel_Top.Controls.Add(this.label_XSectionNameTitle);
            this.panel_Top.Size = new System.Drawing.Size(540, 232);
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point(0, 421);
            // 
            // panel_ButtonOK
            // 
            this.panel_ButtonOK.Location = new System.Drawing.Point(480, 421);
            // 
            // label_XSectionName
            // 
            this.label_XSectionName.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_XSectionName.Location = new System.Drawing.Point(48, 0);
            this.label_XSectionName.Name = "label_XSectionName";
            this.label_XSectionName.Size = new System.Drawing.Size(190, 20);
            this.label_XSectionName.TabIndex = 25;
            this.label_XSectionName.Text = "横断名";
            // 
            // label_XSectionNameTitle
            // 
            this.label_XSectionNameTitle.Font = new System.Drawing.Font("Tahoma", 11F);
            this.label_XSectionNameTitle.Location = new System.Drawing.Point(0, 0);
            this.label_XSectionNameTitle.Name = "label_XSectionNameTitle";
            this.label_XSectionNameTitle.Size = new System.Drawing.Size(48, 20);
            this.label_XSectionNameTitle.TabIndex = 26;
            this.label_XSectionNameTitle.Text = "断面:";
            // 
            // listView
            // 
            this.listView.Font = new System.Drawing.Font("Tahoma", 11F);
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(466, 178);
            this.listView.TabIndex = 16;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageLine);
            this.tabControl.Controls.Add(this.tabPageXSection);
            this.tabControl.Font = new System.Drawing.Font("Tahoma", 11F);
            this.tabControl.Location = new System.Drawing.Point(0, 20);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(477, 209);
            this.tabControl.TabIndex = 24;
            // 
            // tabPageLine
            // 
            this.tabPageLine.Controls.Add(this.listView);
            this.tabPageLine.Location = new System.Drawing.Point(4, 27);
            this.tabPageLine.Name = "tabPageLine";
            this.tabPageLine.Size = new System.Drawing.Size(469, 178);
            this.tabPageLine.TabIndex = 0;
            this.tabPageLine.Text = "要素";
            // 
            // tabPageXSection
            // 
            this.tabPageXSection.Controls.Add(this.listViewXsecInfo);
            this.tabPageXSection.Location = new System.Drawing.Point(4, 27);
            this.tabPageXSection.Name = "tabPageXSection";
            this.tabPageXSection.Size = new System.Drawing.Size(469, 178);
            this.tabPageXSection.TabIndex = 1;
            this.tabPageXSection.Text = "断面情報";
            // 
            // listViewXsecInfo
            // 
            this.listViewXsecInfo.Font = new System.Drawing.Font("Tahoma", 11F);
            this.listViewXsecInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewXsecInfo.Location = new System.Drawing.Point(0, 0);
            this.listViewXsecInfo.Name = "listViewXsecInfo";
            this.listViewXsecInfo.Size = new System.Drawing.Size(391, 182);
            this.listViewXsecInfo.TabIndex = 17;
            this.listViewXsecInfo.UseCompatibleStateImageBehavior = false;
            this.listViewXsecInfo.View = System.Windows.Forms.View.Details;
            // 
            // BaseViewDetailXSectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Close;
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.HelpContents = "design_xsect_detail";
            this.MenuItemEndVisible = true;
            this.Name = "BaseViewDetailXSectionForm";
            this.Text = "横断データ";
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageLine.ResumeLayout(false);
            this.tabPageXSection.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 構成点リストフォーム。
		/// </summary>
		protected TabControl tabControl;
		/// <summary>
		/// 要素リストビュー。
		/// </summary>
		protected BaseListView listView;
		/// <summary>
		/// Second-tab list that SetListViewXSecInfo fills with caption/value rows.
		/// </summary>
		protected BaseListView listViewXsecInfo;
		private Label label_XSectionName;
		private Label label_XSectionNameTitle;
		private TabPage tabPageLine;
		private TabPage tabPageXSection;
	}
}
