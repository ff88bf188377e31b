using System;
using System.Collections.Generic;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using static ObveDex.Mobile.UIParts.DrawDraw;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Wraps one CadControl and draws entities into it; every entity is added to the layer named by
	/// the last CreateLayer call, and colour and line style fall back to the defaults kept here.
	/// </summary>
	public class CadDraw
	{
		#region Initialize

		/// <summary>
		/// A null control is accepted; most draw methods then return null, but Update, ZoomWindow,
		/// GetCurrentViewport and the Delete and Edit methods use the control without checking and
		/// would throw.
		/// </summary>
		public CadDraw(CadControl cad)
		{
			if (cad != null) {
				this.m_Cad = cad;
			}
		}

		#endregion

		#region Member

		private CadControl m_Cad = null;

		//포인트 Icon
		private System.Drawing.Icon m_icon = null;

		#endregion

		#region Property

		//레이어 명
		private string m_LayerName = string.Empty;

		//아이콘 유형
		IconType m_icontype = IconType.none;

		//레이어 색상
		private CadDrawColor m_LayerColorNumber = CadDrawColor.Purple;

		//포인트 색상
		private CadDrawColor m_PointColorNumber = CadDrawColor.BlackOrWhite;

		//라인 색상
		private CadDrawColor m_LineColorNumber = CadDrawColor.Blue;

		//라인 타입
		private CadEntity.LineStyle m_LineStyle = CadEntity.LineStyle.SOLID;

		#endregion

		#region Public

		/// <summary>
		/// 레이어의 Color
		/// </summary>
		public CadDrawColor LayerColorNumber
		{
			set
			{
				this.m_LayerColorNumber = value;
			}
			get
			{
				return this.m_LayerColorNumber;
			}
		}

		/// <summary>
		/// Point의 Color
		/// </summary>
		public CadDrawColor PointColorNumber
		{
			set
			{
				this.m_PointColorNumber = value;
			}
			get
			{
				return this.m_PointColorNumber;
			}
		}

		/// <summary>
		/// Line의 Color
		/// </summary>
		public CadDrawColor LineColorNumber
		{
			set
			{
				this.m_LineColorNumber = value;
			}
			get
			{
				return this.m_LineColorNumber;
			}
		}

		/// <summary>
		/// Line의 Style
		/// </summary>
		public CadEntity.LineStyle LineStyle
		{
			set
			{
				this.m_LineStyle = value;
			}
			get
			{
				return this.m_LineStyle;
			}
		}

		/// <summary>
		/// CAD의 Control
		/// </summary>
		public CadControl CadControl
		{
			get {
				return this.m_Cad;
			}
		}

		/// <summary>
		/// 레이어 생성
		/// </summary>
		/// <param name="name">레이어명</param>
		/// <returns>레이어 링크</returns>
		public CadLayer CreateLayer(string name)
		{
			return CreateLayer(name, false);
		}

		/// <summary>
		/// 레이어 생성
		/// </summary>
		/// <param name="name">레이어명</param>
		/// <param name="mode">포인트 강제 표시</param>
		/// <returns>레이어 링크</returns>
		public CadLayer CreateLayer(string name, bool mode)
		{
			if (m_Cad == null) {
				return null;
			}

			// The layer always gets a solid line style whatever LineStyle is set to; only its
			// colour comes from LayerColorNumber.
			CadLayer ly = new CadLayer(name, (int)m_LayerColorNumber, CadEntity.LineStyle.SOLID, true);
			ly.ForceDrawPoint = mode;
			this.m_Cad.AddLayer(ly);
			// Later entities go to this layer until another layer is created; deleting the layer
			// does not reset this name.
			this.m_LayerName = name;



			return ly;
		}

		/// <summary>
		/// 레이어 삭제
		/// </summary>
		/// <param name="name">레이어명</param>
		public void DeleteLayer(string name)
		{
			if (m_Cad == null) {
				return;
			}

			// Deletion is by name, and only when a layer with that name exists, so an unknown name
			// is ignored.
			foreach (CadLayer f in m_Cad.GetCadLayers()) {
				if (f.Name == name) {
					m_Cad.DeleteLayer(name);
					return;
				}
			}
			return;
		}

		/// <summary>
		/// 레이어 On/Off
		/// </summary>
		/// <param name="name">레이어명</param>
		public void VisibleLayer(string name, bool mode)
		{
			if (m_Cad == null) {
				return;
			}

			// Only the first layer with a matching name is changed.
			foreach (CadLayer f in m_Cad.GetCadLayers()) {
				if (f.Name == name) {
					f.Visible = mode;
					return;
				}
			}
		}

		/// <summary>
		/// Point를 그림.
		/// </summary>
		/// <param name="name">포인트명</param>
		/// <param name="coord">POINT 좌표</param>
		/// <return>CadPointEntity</return>
		public CadPointEntity DrawPoint(string name, Coordinate coord, int coordID, PointSymbol symbol)
		{
			if (m_Cad == null) {
				return null;
			}

			// 좌표가 없으면 그리지 않음.
			if (coord.N == Distance.DataEmpty || coord.E == Distance.DataEmpty) {
				return null;
			}

			CadPointEntity c = new CadPointEntity(coord, name);
			c.ColorNumber = (int)this.m_PointColorNumber;

			// An id of 0 leaves DataHandle unset; the overloads without an id pass -1, which is
			// stored.
			if (coordID != 0) {
				c.DataHandle = coordID;
			}

			if (symbol != null) {
				c.Symbol = symbol;
			}

			// With no layer created yet the entity keeps the control's default layer.
			if (m_LayerName != string.Empty) {
				c.Layer = m_LayerName;
			}

			this.m_Cad.AddEntity(c);
			return c;
		}

		/// <summary>
		/// Point를 그림.
		/// </summary>
		/// <param name="name">포인트명</param>
		/// <param name="coord">POINT 좌표</param>
		/// <return>CadPointEntity</return>
		public CadPointEntity DrawPoint(string name, Coordinate coord)
		{
			// Uses -1 as the id and no symbol.
			return DrawPoint(name, coord, -1, null);
		}

		/// <summary>
		/// Point를 그림.
		/// </summary>
		/// <param name="coord">POINT 좌표</param>
		/// <return>CadPointEntity</return>
		public CadPointEntity DrawPoint(SurveyCoordinate coord)
		{
			if (coord == null) {
				return null;
			}
			return DrawPoint(coord.PointName, coord.Coordinate, coord.CoordID, null);
		}

		/// <summary>
		/// Point를 그림.
		/// </summary>
		/// <param name="name">PointName</param>
		/// <param name="coord">POINT 좌표</param>
		/// <return>CadPointEntity</return>
		public CadPointEntity DrawPoint(string name, SurveyCoordinate coord)
		{
			if (coord == null) {
				return null;
			}
			return DrawPoint(name, coord.Coordinate, coord.CoordID, null);
		}

		/// <summary>
		/// Point를 그림.
		/// </summary>
		/// <param name="coord">POINT 좌표</param>
		/// <return>CadPointEntity</return>
		public CadPointEntity DrawPoint(SurveyCoordinate coord, PointSymbol symbol)
		{
			if (coord == null) {
				return null;
			}
			return DrawPoint(coord.PointName, coord.Coordinate, coord.CoordID, symbol);
		}

		/// <summary>
		/// Line을 그림.
		/// </summary>
		/// <param name="start">시작점</param>
		/// <param name="end">끝점</param>
		/// <param name="colorNum">컬러</param>
		/// <param name="lineStyle">라인스타일</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawLine(Coordinate start, Coordinate end, CadDrawColor colorNum, CadEntity.LineStyle lineStyle, LineWidth lineWidth)
		{
			if (m_Cad == null) {
				return null;
			}
			// 좌표가 없으면 그리지 않음.
			if(start.N == Distance.DataEmpty || start.E == Distance.DataEmpty) {
				return null;
			}
			if (end.N == Distance.DataEmpty || end.E == Distance.DataEmpty) {
				return null;
			}

			CadLineEntity line = new CadLineEntity(start, end);
			line.LineStyle = lineStyle;

			if (m_LayerName != string.Empty) { 
				line.Layer = this.m_LayerName; 
			}
			line.ColorNumber = (int)colorNum;
			// Thin maps to width 1 and any other width to 2.
			line.LineWidth = lineWidth == UIParts.DrawDraw.LineWidth.Regular ? 1 : 2;

			this.m_Cad.AddEntity(line);
			return line;
		}

		/// <summary>
		/// Line을 그림.
		/// </summary>
		/// <param name="start">시작점</param>
		/// <param name="end">끝점</param>
		/// <param name="colorNum">컬러</param>
		/// <param name="lineStyle">라인스타일</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawLine(Coordinate start, Coordinate end, CadDrawColor colorNum, CadEntity.LineStyle lineStyle)
		{
			// The four-argument form always draws a thin line.
			return DrawLine(start, end, colorNum, lineStyle, LineWidth.Regular);
		}

		/// <summary>
		/// Line을 그림.
		/// </summary>
		/// <param name="start">시작점</param>
		/// <param name="end">끝점</param>
		/// <param name="colorNum">컬러</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawLine(Coordinate start, Coordinate end, CadDrawColor colorNum)
		{
			return DrawLine(start, end, colorNum, this.m_LineStyle);
		}

		/// <summary>
		/// Line을 그림.
		/// </summary>
		/// <param name="start">시작점</param>
		/// <param name="end">끝점</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawLine(Coordinate start, Coordinate end)
		{
			return DrawLine(start, end, this.m_LineColorNumber, this.m_LineStyle);
		}

		/// <summary>
		/// Line을 그림.
		/// </summary>
		/// <param name="start">SurveyCoordinate</param>
		/// <param name="end">SurveyCoordinate</param>
		/// <param name="colorNum">CadDrawColor</param>
		/// <param name="lineStyle">CadEntity.LineStyle</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawLine(SurveyCoordinate start, SurveyCoordinate end, CadDrawColor colorNum, CadEntity.LineStyle lineStyle)
		{
			if (start == null) {
				return null;
			}
			if (end == null) {
				return null;
			}
			return DrawLine(start.Coordinate, end.Coordinate, colorNum, lineStyle);
		}

		/// <summary>
		/// Line을 그림.
		/// </summary>
		/// <param name="start">SurveyCoordinate</param>
		/// <param name="end">SurveyCoordinate</param>
		/// <param name="colorNum">CadDrawColor</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawLine(SurveyCoordinate start, SurveyCoordinate end, CadDrawColor colorNum)
		{
			return DrawLine(start, end, colorNum, this.m_LineStyle);
		}

		/// <summary>
		/// Line을 그림.
		/// </summary>
		/// <param name="start">SurveyCoordinate</param>
		/// <param name="end">SurveyCoordinate</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawLine(SurveyCoordinate start, SurveyCoordinate end)
		{
			return DrawLine(start, end, m_LineColorNumber, this.m_LineStyle);
		}

		/// <summary>
		/// Line을 그림.
		/// </summary>
		/// <param name="start">시작점(SurveyCoordinate)</param>
		/// <param name="end">끝점(Coordinate)</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawLine(SurveyCoordinate start, Coordinate end)
		{
			if (start == null) {
				return null;
			}
			// A null end Coordinate is not checked here.
			return DrawLine(start.Coordinate, end);
		}

		/// <summary>
		/// Line을 그림.
		/// </summary>
		/// <param name="start">시작점(Coordinate)</param>
		/// <param name="end">SurveyCoordinate</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawLine(Coordinate start, SurveyCoordinate end)
		{
			if (end == null) {
				return null;
			}
			return DrawLine(start, end.Coordinate);
		}

		/// <summary>
		/// 폴리라인을 그림.
		/// </summary>
		/// <param name="colorNum">컬러</param>
		/// <param name="lineStyle">라인스타일</param>
		/// <return>CadPolylineEntity</return>
		public CadPolylineEntity DrawPolyLine(CadDrawColor colorNum, CadEntity.LineStyle lineStyle)
		{
			if (m_Cad == null) {
				return null;
			}

			// The polyline is added empty and carries no vertices of its own here; DrawVertex adds
			// separate vertex entities to the control.
			CadPolylineEntity polyline = new CadPolylineEntity();
			polyline.LineStyle = lineStyle;

			if (m_LayerName != string.Empty) { 
				polyline.Layer = this.m_LayerName; 
			}
			polyline.ColorNumber = (int)colorNum;

			this.m_Cad.AddEntity(polyline);
			return polyline;
		}

		/// <summary>
		/// 폴리라인을 그림.
		/// </summary>
		/// <param name="colorNum">컬러</param>
		/// <return>CadPolylineEntity</return>
		public CadPolylineEntity DrawPolyLine(CadDrawColor colorNum)
		{
			return DrawPolyLine(colorNum, this.m_LineStyle);
		}

		/// <summary>
		/// 폴리라인을 그림.
		/// </summary>
		/// <return>CadPolylineEntity</return>
		public CadPolylineEntity DrawPolyLine()
		{
			return DrawPolyLine(this.m_LineColorNumber, this.m_LineStyle);
		}

		/// <summary>
		/// 꼭지점을 그림.
		/// </summary>
		/// <param name="vertex">꼭지점</param>
		/// <return>CadVertexEntity</return>
		public CadVertexEntity DrawVertex(Coordinate vertex)
		{
			if (m_Cad == null) {
				return null;
			}
			// 좌표가 없으면 그리지 않음.
			if (vertex.N == Distance.DataEmpty || vertex.E == Distance.DataEmpty) {
				return null;
			}

			// The vertex takes the current layer but not a colour.
			CadVertexEntity polyline = new CadVertexEntity(vertex);

			if (m_LayerName != string.Empty) { 
				polyline.Layer = this.m_LayerName; 
			}

			this.m_Cad.AddEntity(polyline);
			return polyline;
		}

		/// <summary>
		/// 라인 삭제
		/// </summary>
		/// <param name="vt">CadLineEntity</param>
		public void DeleteLine(CadLineEntity vt)
		{
			// Throws if the control is null, since it is not checked.
			if (vt != null) {
				this.m_Cad.DeleteEntity(vt);
			}
		}

		/// <summary>
		/// 포인트 삭제
		/// </summary>
		/// <param name="pt">CadPointEntity</param>
		public void DeletePoint(CadPointEntity pt)
		{
			if (pt != null) {
				this.m_Cad.DeleteEntity(pt);
			}
		}

		/// <summary>
		/// 원을 그림.
		/// </summary>
		/// <param name="center">원의 중심</param>
		/// <param name="radius">반지름</param>
		/// <param name="colorNum">컬러</param>
		/// <param name="lineStyle">라인스타일</param>
		/// <return>CadCircleEntity</return>
		public CadCircleEntity DrawCircle(Coordinate center, Distance radius, CadDrawColor colorNum, CadEntity.LineStyle lineStyle)
		{
			if (m_Cad == null) {
				return null;
			}
			// 좌표가 없으면 그리지 않음.
			if (center.N == Distance.DataEmpty || center.E == Distance.DataEmpty) {
				return null;
			}

			// The radius is passed through unchecked, so zero or negative values reach the entity
			// as given.
			CadCircleEntity circle = new CadCircleEntity(center, radius);
			circle.LineStyle = lineStyle;

			if (m_LayerName != string.Empty) { 
				circle.Layer = this.m_LayerName; 
			}
			
			circle.ColorNumber = (int)colorNum;

			this.m_Cad.AddEntity(circle);
			return circle;
		}

		/// <summary>
		/// 원을 그림.
		/// </summary>
		/// <param name="center">원의 중심</param>
		/// <param name="radius">반지름</param>
		/// <param name="colorNum">컬러</param>
		/// <return>CadCircleEntity</return>
		public CadCircleEntity DrawCircle(Coordinate center, Distance radius, CadDrawColor colorNum)
		{
			return DrawCircle(center, radius, colorNum, this.m_LineStyle);
		}

		/// <summary>
		/// 원을 그림.
		/// </summary>
		/// <param name="center">원의 중심</param>
		/// <param name="radius">반지름</param>
		/// <return>CadCircleEntity</return>
		public CadCircleEntity DrawCircle(Coordinate center, Distance radius)
		{
			return DrawCircle(center, radius, this.m_LineColorNumber, this.m_LineStyle);
		}

		/// <summary>
		/// 원을 그림.
		/// </summary>
		/// <param name="center">원의 중심점</param>
		/// <param name="radius">반지름</param>
		/// <param name="colorNum">컬러</param>
		/// <param name="lineStyle">라인스타일</param>
		/// <return>CadCircleEntity</return>
		public CadCircleEntity DrawCircle(SurveyCoordinate center, Distance radius, CadDrawColor colorNum, CadEntity.LineStyle lineStyle)
		{
			if (center == null) {
				return null;
			}
			return DrawCircle(center.Coordinate, radius, colorNum, lineStyle);
		}

		/// <summary>
		/// 원을 그림.
		/// </summary>
		/// <param name="center">원의 중심점</param>
		/// <param name="radius">반지름</param>
		/// <param name="colorNum">컬러</param>
		/// <return>CadCircleEntity</return>
		public CadCircleEntity DrawCircle(SurveyCoordinate center, Distance radius, CadDrawColor colorNum)
		{
			if (center == null) {
				return null;
			}
			return DrawCircle(center.Coordinate, radius, colorNum, this.m_LineStyle);
		}

		/// <summary>
		/// 원을 그림.
		/// </summary>
		/// <param name="center">원의 중심</param>
		/// <param name="radius">반지름</param>
		/// <return>CadCircleEntity</return>
		public CadCircleEntity DrawCircle(SurveyCoordinate center, Distance radius)
		{
			if (center == null) {
				return null;
			}
			return DrawCircle(center.Coordinate, radius, m_LineColorNumber, this.m_LineStyle);
		}

		/// <summary>
		/// 원 삭제
		/// </summary>
		/// <param name="vt">CadCircleEntity</param>
		public void DeleteCircle(CadCircleEntity vt)
		{
			if (vt != null) {
				this.m_Cad.DeleteEntity(vt);
			}
		}

		/// <summary>
		/// 곡선을 그림.
		/// </summary>
		/// <param name="start">시작점</param>
		/// <param name="end">끝점</param>
		/// <param name="radius">반지름</param>
		/// <param name="length">길이</param>
		/// <param name="colorNum">컬러</param>
		/// <param name="lineStyle">라인스타일</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawCurveLine(Coordinate start, Coordinate end, Distance radius, Distance length,
			CadDrawColor colorNum, CadEntity.LineStyle lineStyle)
		{
			if (m_Cad == null) {
				return null;
			}
			// 좌표가 없으면 그리지 않음.
			if (start.N == Distance.DataEmpty || start.E == Distance.DataEmpty) {
				return null;
			}
			if (end.N == Distance.DataEmpty || end.E == Distance.DataEmpty) {
				return null;
			}

			// The bulge is the tangent of a quarter of the arc's central angle, with the angle
			// taken as arc length over radius. Example: length 15.708 and radius 10 give an angle
			// of about 1.5708 and a bulge of tan(0.3927) ≈ 0.414, a quarter circle.
			double bulge = 0;
			// A zero radius gives a bulge of 0, a straight line, instead of dividing by zero.
			if (radius != 0) {
				var theta = (double)(length / radius);
				bulge = Math.Tan(theta * 0.25);
			} else {
				bulge = 0;
			}

			CadLineEntity line = new CadLineEntity(start, end);
			line.LineStyle = lineStyle;
			line.Bulge = bulge;

			if (m_LayerName != string.Empty) { 
				line.Layer = this.m_LayerName; 
			}
			
			line.ColorNumber = (int)colorNum;

			this.m_Cad.AddEntity(line);
			return line;
		}

		/// <summary>
		/// 곡선을 그림.
		/// </summary>
		/// <param name="start">시작점</param>
		/// <param name="end">끝점</param>
		/// <param name="radius">반지름</param>
		/// <param name="length">길이</param>
		/// <param name="colorNum">컬러</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawCurveLine(Coordinate start, Coordinate end, Distance radius, Distance length, CadDrawColor colorNum)
		{
			return DrawCurveLine(start, end, radius, length, colorNum, this.m_LineStyle);
		}

		/// <summary>
		/// 곡선을 그림.
		/// </summary>
		/// <param name="start">시작점</param>
		/// <param name="end">끝점</param>
		/// <param name="radius">반지름</param>
		/// <param name="length">길이</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawCurveLine(Coordinate start, Coordinate end, Distance radius, Distance length)
		{
			return DrawCurveLine(start, end, radius, length, this.m_LineColorNumber, this.m_LineStyle);
		}

		/// <summary>
		/// 곡선을 그림.
		/// </summary>
		/// <param name="start">SurveyCoordinate</param>
		/// <param name="end">Coordinate</param>
		/// <param name="radius">Distance</param>
		/// <param name="length">Distance</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawCurveLine(SurveyCoordinate start, Coordinate end, Distance radius, Distance length)
		{
			// The start and end of the curve overloads that take a SurveyCoordinate are
			// dereferenced without a null check.
			return DrawCurveLine(start.Coordinate, end, radius, length, this.m_LineColorNumber);
		}

		/// <summary>
		/// 곡선을 그림.
		/// </summary>
		/// <param name="start">Coordinate</param>
		/// <param name="end">SurveyCoordinate</param>
		/// <param name="radius">Distance</param>
		/// <param name="length">Distance</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawCurveLine(Coordinate start, SurveyCoordinate end, Distance radius, Distance length)
		{
			return DrawCurveLine(start, end.Coordinate, radius, length, this.m_LineColorNumber);
		}

		/// <summary>
		/// 곡선을 그림.
		/// </summary>
		/// <param name="start">SurveyCoordinate</param>
		/// <param name="end">SurveyCoordinate</param>
		/// <param name="radius">Distance</param>
		/// <param name="length">Distance</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawCurveLine(SurveyCoordinate start, SurveyCoordinate end, Distance radius, Distance length)
		{
			return DrawCurveLine(start.Coordinate, end.Coordinate, radius, length, this.m_LineColorNumber);
		}

		/// <summary>
		/// 곡선을 그림.
		/// </summary>
		/// <param name="start">시작점</param>
		/// <param name="end">끝점</param>
		/// <param name="bulge">Bulge 값</param>
		/// <param name="colorNum">컬러</param>
		/// <param name="lineStyle">라인스타일</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawCurve(Coordinate start, Coordinate end, Distance bulge,
			CadDrawColor colorNum, CadEntity.LineStyle lineStyle)
		{
			if (m_Cad == null) {
				return null;
			}
			// 좌표가 없으면 그리지 않음.
			if (start.N == Distance.DataEmpty || start.E == Distance.DataEmpty) {
				return null;
			}
			if (end.N == Distance.DataEmpty || end.E == Distance.DataEmpty) {
				return null;
			}

			CadLineEntity line = new CadLineEntity(start, end);
			line.LineStyle = lineStyle;
			// The bulge is taken as given, with no conversion from radius or length.
			line.Bulge = (double)bulge;

			if (m_LayerName != string.Empty) { 
				line.Layer = this.m_LayerName; 
			}			
			
			line.ColorNumber = (int)colorNum;

			this.m_Cad.AddEntity(line);
			return line;
		}

		/// <summary>
		/// 곡선을 그림.
		/// </summary>
		/// <param name="start">시작점</param>
		/// <param name="end">끝점</param>
		/// <param name="bulge">Bulge 값</param>
		/// <return>CadLineEntity</return>
		public CadLineEntity DrawCurve(Coordinate start, Coordinate end, Distance bulge)
		{
			return DrawCurve(start, end, bulge, this.m_LineColorNumber, this.m_LineStyle);
		}

		/// <summary>
		/// 아이콘을 그림.
		/// </summary>
		/// <param name="iconType">아이콘</param>
		/// <param name="coord">위치</param>
		/// <return>CadIconEntity</return>
		public CadIconEntity DrawIcon(IconType iconType, Coordinate coord)
		{
			// An empty Size means no offset, so the icon keeps its default hit-test bounds.
			return DrawIcon(iconType, coord, new System.Drawing.Size());
		}

		/// <summary>
		/// 아이콘을 그림.
		/// </summary>
		/// <param name="iconType">아이콘</param>
		/// <param name="coord">위치</param>
		/// <return>CadIconEntity</return>
		public CadIconEntity DrawIcon(IconType iconType, Coordinate coord, System.Drawing.Size offset)
		{
			if (m_Cad == null) {
				return null;
			}
			// 좌표가 없으면 그리지 않음.
			if (coord.N == Distance.DataEmpty || coord.E == Distance.DataEmpty) {
				return null;
			}

			// The loaded icon is cached by type, so drawing the same type repeatedly loads it only
			// once.
			if (this.m_icontype != iconType) {
				m_icon = ObveDex.Mobile.App.AppResources.LoadIcon(iconType, true);
				this.m_icontype = iconType;
			}

			CadIconEntity icon = new CadIconEntity(m_icon);
			// A non-zero offset also switches hit-testing to a rectangle around the shifted icon.
			if (!offset.IsEmpty) {
				icon.Offset = offset;
				icon.SearchBound = CadEntity.SearchBound.OffsetPoint;
			}

			icon.Location = coord;

			if (m_LayerName != string.Empty) {
				icon.Layer = this.m_LayerName;
			}			

			this.m_Cad.AddEntity(icon);
			return icon;
		}

		/// <summary>
		/// 아이콘을 그림.
		/// </summary>
		/// <param name="iconType">아이콘</param>
		/// <param name="coord">위치</param>
		/// <return>CadIconEntity</return>
		public CadIconEntity DrawIcon(IconType iconType, SurveyCoordinate coord, System.Drawing.Size offset)
		{
			if (coord != null) {
				return DrawIcon(iconType, coord.Coordinate, offset);
			}
			return null;
		}

		/// <summary>
		/// 아이콘을 그림.
		/// </summary>
		/// <param name="iconType">아이콘</param>
		/// <param name="coord">위치(SurveyCoordinate)</param>
		/// <return>CadIconEntity</return>
		public CadIconEntity DrawIcon(IconType iconType, SurveyCoordinate coord)
		{
			if (coord != null) {
				return DrawIcon(iconType, coord.Coordinate, new System.Drawing.Size());
			}
			return null;
		}

		/// <summary>
		/// 아이콘을 그림.
		/// </summary>
		/// <param name="icon">아이콘</param>
		/// <param name="coord">위치</param>
		/// <return>CadIconEntity</return>
		public CadIconEntity DrawIcon(System.Drawing.Icon icon, Coordinate coord)
		{
			return DrawIcon(icon, coord, new System.Drawing.Size());
		}

		/// <summary>
		/// 아이콘을 그림.
		/// </summary>
		/// <param name="icon">아이콘</param>
		/// <param name="coord">위치</param>
		/// <return>CadIconEntity</return>
		public CadIconEntity DrawIcon(System.Drawing.Icon icon, Coordinate coord, System.Drawing.Size offset)
		{
			if (m_Cad == null) {
				return null;
			}
			// 좌표가 없으면 그리지 않음.
			if (coord.N == Distance.DataEmpty || coord.E == Distance.DataEmpty) {
				return null;
			}

			// Sets the cached icon and clears m_icontype, so a later DrawIcon by type loads its
			// icon again.
			m_icon = icon;
			this.m_icontype = IconType.none;

			CadIconEntity ic = new CadIconEntity(m_icon);
			if (!offset.IsEmpty) {
				ic.Offset = offset;
				ic.SearchBound = CadEntity.SearchBound.OffsetPoint;
			}

			ic.Location = coord;

			if (m_LayerName != string.Empty) { 
				ic.Layer = this.m_LayerName; 
			}			

			this.m_Cad.AddEntity(ic);
			return ic;
		}

		/// <summary>
		/// Icon 삭제
		/// </summary>
		/// <param name="ic">CadIconEntity</param>
		public void DeleteIcon(CadIconEntity ic)
		{
			if (ic != null) {
				this.m_Cad.DeleteEntity(ic);
			}
		}
		
		/// <summary>
		/// 특정 Entity를 수정함.
		/// </summary>
		/// <param name="et">CadEntity</param>
		public void EditEntity(CadEntity et)
		{
			if(et != null) {
				this.m_Cad.EditEntity(et);
			}
		}

		/// <summary>
		/// Icon을 수정함.
		/// </summary>
		/// <param name="ic">CadIconEntity</param>
		/// <param name="iconType">IconType</param>
		public void EditIcon(CadIconEntity ic, IconType iconType)
		{
			if(ic != null) {
                // Keeps the icon's current location and changes only its image and layer.
                EditIcon(ic, iconType, ic.Location);
			}
		}

		/// <summary>
		/// Icon을 수정함.
		/// </summary>
		/// <param name="ic">CadIconEntity</param>
		/// <param name="iconType">IconType</param>
		/// <param name="coord">Coordinate</param>
		public void EditIcon(CadIconEntity ic, IconType iconType, Coordinate coord)
		{
			if(m_Cad == null) {
				return;
			}
			// 좌표가 없으면 그리지 않음.
			if (coord.N == Distance.DataEmpty || coord.E == Distance.DataEmpty) {
				return;
			}

			if(ic == null) {
				return;
			}

			// The icon is loaded here with the one-argument LoadIcon and is not cached, unlike
			// DrawIcon, which passes true.
			System.Drawing.Icon icon = ObveDex.Mobile.App.AppResources.LoadIcon(iconType);
			
			ic.Location = coord;
			ic.Icon = icon;

			// Editing also moves the icon to the current layer when one is set.
			if(m_LayerName != string.Empty) {
				ic.Layer = this.m_LayerName;
			}

			this.m_Cad.EditEntity(ic);
		}

		/// <summary>
		/// Icon을 수정함.
		/// </summary>
		/// <param name="ic">CadIconEntity</param>
		/// <param name="iconType">IconType</param>
		/// <param name="coord">SurveyCoordinate</param>
		public void EditIcon(CadIconEntity ic, IconType iconType, SurveyCoordinate coord)
		{
			if(coord == null) {
				return;
			}

            EditIcon(ic, iconType, coord.Coordinate);
		}

		/// <summary>
		/// Cad의 View를 갱신함.
		/// </summary>
		public void Update()
		{
			this.m_Cad.Update();
		}

		/// <summary>
		/// Cad의 View를 배열 Box에 맞게 변경함.
		/// </summary>
		/// <param name="arrCoord">배열</param>
		public void ZoomWindow(SurveyCoordinate[] arrCoord)
		{
            // Null arrays or null elements throw here before the list overload's checks run.
            List<Coordinate> listCoord = new List<Coordinate>();
            for (int i = 0; i < arrCoord.Length; i++) {
                listCoord.Add(arrCoord[i].Coordinate);
            }
			ZoomWindow(listCoord);
		}

		/// <summary>
		/// Cad의 View를 배열 Box에 맞게 변경함.
		/// </summary>
		/// <param name="listCoord">배열</param>
		public void ZoomWindow(List<SurveyCoordinate> listCoord)
		{
			List<Coordinate> list = new List<Coordinate>();
			foreach (var v in listCoord) {
				list.Add(v.Coordinate);
			}
			ZoomWindow(list);
		}

		/// <summary>
		/// Cad의 View를 배열 Box에 맞게 변경함.
		/// </summary>
		/// <param name="arrCoord">배열</param>
		public void ZoomWindow(Coordinate[] arrCoord)
		{
            List<Coordinate> listCoord = new List<Coordinate>();
            for (int i = 0; i < arrCoord.Length; i++) {
                listCoord.Add(arrCoord[i]);
            }
            ZoomWindow(listCoord);
		}

		/// <summary>
		/// Cad의 View를 배열 Box에 맞게 변경함.
		/// </summary>
		/// <param name="listCoord">배열</param>
		public void ZoomWindow(List<Coordinate> listCoord)
		{
			if (listCoord == null) {
				return;
			}
			// At least two points are needed to form a box; with zero or one the view is left
			// unchanged.
			if (listCoord.Count <= 1) {
				return;
			}

			CadDrawFindArea cdfa = new CadDrawFindArea();
			// The finder is cleared before and after use, so no points are left over between
			// searches.
			cdfa.Clear();

			for (int i = 0; i < listCoord.Count; i++) {
				cdfa.AddList(listCoord[i]);
			}
			cdfa.FindDrawArea();
			cdfa.Clear();

			// Zooms to the two corners found from the points.
			this.m_Cad.ZoomWindow(cdfa.CoordStart, cdfa.CoordEnd);
		}

		public Coordinate[] GetCurrentViewport()
		{
			return this.m_Cad.GetCurrentViewport();
		}

		#endregion

		#region Enum

		/// <summary>
		/// Line, Circle, Point 의 색상
		/// </summary>
		public enum CadDrawColor
		{
			/// <summary>
			/// Line, Circle, Point 의 색상(CadColorNum => 1)
			/// </summary>
			Red = 1,

			/// <summary>
			/// Line, Circle, Point 의 색상(CadColorNum => 2)
			/// </summary>
			Yellow = 2,

			/// <summary>
			/// Line, Circle, Point 의 색상(CadColorNum => 3)
			/// </summary>
			Green = 3,

			/// <summary>
			/// Line, Circle, Point 의 색상(CadColorNum => 4)
			/// </summary>
			SkyBlue = 4,

			/// <summary>
			/// Line, Circle, Point 의 색상(CadColorNum => 5)
			/// </summary>
			Blue = 5,

			/// <summary>
			/// Line, Circle, Point 의 색상(CadColorNum => 6)
			/// </summary>
			Purple = 6,

			/// <summary>
			/// Line, Circle, Point 의 색상(CadColorNum => 7)
			/// </summary>
			BlackOrWhite = 7,

			/// <summary>
			/// 灰色(CadControl の色番号 8)
			/// </summary>
			Gray = 8
		}

		#endregion
	}
}
