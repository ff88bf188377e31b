/*
 * Moves X-radial measurement data between app-side wrapper objects and their database records, at
 * three levels: point lists, the points in a list, and the poles under a point. Each wrapper holds
 * its Db record directly, so converting in either direction only wraps or unwraps the record and
 * copies no fields. Adding a point or pole stores a coordinate first, then the point name and TS
 * raw data, and then the record that links to that raw data, all in one transaction. Deleting
 * cascades downward: a list deletes each of its points, a point first deletes its poles, and each
 * point or pole also removes its TS raw data and coordinate.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ‰ˆ”¼Œa—p‘ªŒvŽß‹¤’Êˆ—ƒNƒ‰ƒX
	/// </summary>
	public class XRadialMeasureControl
	{
		#region XRadialMeasurePnts

		/// <summary>
		///	‰ˆ”¼Œa—p‘ªŒvŽß‚ðDB‚É“o˜^‚·‚é
		/// </summary>
		/// <param name="instance">BaseDataCenter</param>
		/// <param name="xmeasurePnts">‰ˆ”¼Œa—p‘ªŒvŽßî•ñ</param>
		public static void AddToDBXRadialMeasurePnts(BaseDataCenter instance, XRadialMeasurePnts xmeasurePnts)
		{
			// The list record is stamped with the data center's current horizontal alignment ID
			// before it is stored, so a new list always belongs to the alignment that is active at
			// call time.
			xmeasurePnts.DbXRadialMeasurePnts.AlignmentID = instance.Horizontal.HorizontalID;
			xmeasurePnts.DbXRadialMeasurePnts.AddToDB(instance.DBConnection);
		}

		/// <summary>
		///	‰ˆ”¼Œa—p‘ªŒvŽß‚ðDB‚É“o˜^‚·‚é
		/// </summary>
		/// <param name="instance">BaseDataCenter</param>
		/// <param name="xmeasurePnts">‰ˆ”¼Œa—p‘ªŒvŽßî•ñ</param>
		public static void UpdateToDB(BaseDataCenter instance, XRadialMeasurePnts xmeasurePnts)
		{
			// The alignment ID is re-stamped on every update, so updating a list while another
			// alignment is active moves the list onto that alignment.
			xmeasurePnts.DbXRadialMeasurePnts.AlignmentID = instance.Horizontal.HorizontalID;
			xmeasurePnts.DbXRadialMeasurePnts.UpdateToDB(instance.DBConnection);
		}

		/// <summary>
		/// ‰ˆ”¼Œa—p‘ªŒvŽßî•ñ‚ðDB‚©‚çíœ‚·‚é
		/// </summary>
		/// <param name="instance">BaseDataCenter</param>
		/// <param name="id">‰ˆ”¼Œa—p‘ªŒv“_ƒŠƒXƒgID</param>
		public static void DeleteFromDBXRadialMeasurePnts(BaseDataCenter instance, int id)
		{
			// Points are deleted before the list record, each through
			// DeleteFromDBXRadialMeasurePnt so its poles, raw data and coordinate go too; each
			// point commits in its own call, so an exception part-way leaves the earlier points
			// already deleted.
			List<DbXRadialMeasurePnt> dbXradMeasurePoints = DbXRadialMeasurePnt.GetXRadialMeasurePntListFromDB(instance.DBConnection, id);

			foreach (DbXRadialMeasurePnt dbXradMeasurePoint in dbXradMeasurePoints)
			{
				DeleteFromDBXRadialMeasurePnt(instance, dbXradMeasurePoint.XRadialMeasurePntID);
			}

			DbXRadialMeasurePnts.DeleteRelatedDataFromDB(instance.DBConnection, id, false);
		}

		/// <summary>
		/// ‰ˆ”¼Œa—p‘ªŒvŽßî•ñ‚ðŒŸõ‚·‚é
		/// </summary>
		/// <param name="instance">BaseDataCenter</param>
		/// <param name="id">‰ˆ”¼Œa—p‘ªŒv“_ƒŠƒXƒgID</param>
		public static XRadialMeasurePnts SearchDBXRadialMeasurePnts(BaseDataCenter instance, int id)
		{
			// A missing record comes back as null because ConvertToDc returns null for a null
			// input.
			return ConvertToDc(DbXRadialMeasurePnts.SearchDB(instance.DBConnection, id));
		}

		/// <summary>
		/// Šî€“_îŒ•ñ‚ð‚·‚×‚Äæ“¾‚·‚é
		/// </summary>
		/// <param name="instance">BaseDataCenter</param>
		/// <returns></returns>
		public static List<XRadialMeasurePnts> GetXRadialMeasurePntsListFromDB(BaseDataCenter instance)
		{
			// Only lists for the current alignment are read; an empty result from the database
			// gives an empty list here, not null.
			List<DbXRadialMeasurePnts> dbXradMeasurePts = DbXRadialMeasurePnts.GetXRadialMeasurePntsListFromDB(instance.DBConnection, instance.Horizontal.HorizontalID);

			List<XRadialMeasurePnts> xradMeasurePts = new List<XRadialMeasurePnts>();

			foreach (DbXRadialMeasurePnts dbXradMeasurePt in dbXradMeasurePts)
			{
				xradMeasurePts.Add(ConvertToDc(dbXradMeasurePt));
			}

			return xradMeasurePts;
		}

		/// <summary>
		/// ˜H‘¤‹——£‚Ì”ÍˆÍ“à‚É‚ ‚éŠî€“_ˆê——‚ðDB‚©‚çÅì‚·‚é
		/// </summary>
		/// <param name="instance">BaseDataCenter</param>
		/// <param name="startCumulativeDist">ŠJŽnŠî€“_˜H‘¤‹——£</param>
		/// <param name="endCumulativeDist">I—¹Š”““_˜H‘¤‹——£</param>
		/// <returns></returns>
		public static List<XRadialMeasurePnts> GetXRadialMeasurePntsListFromDB(BaseDataCenter instance, Distance startCumulativeDist, Distance endCumulativeDist)
		{
			// Same as the overload above, but narrowed to the given start and end cumulative
			// distances; how the bounds are compared is decided by the database query.
			List<DbXRadialMeasurePnts> dbXradMeasurePts = DbXRadialMeasurePnts.GetXRadialMeasurePntsListFromDB(instance.DBConnection, instance.Horizontal.HorizontalID, startCumulativeDist, endCumulativeDist);

			List<XRadialMeasurePnts> xradMeasurePts = new List<XRadialMeasurePnts>();

			foreach (DbXRadialMeasurePnts dbXradMeasurePt in dbXradMeasurePts)
			{
				xradMeasurePts.Add(ConvertToDc(dbXradMeasurePt));
			}

			return xradMeasurePts;
		}

		/// <summary>
		/// “àŽOŒaŒn‘ª’èî•ñDb‚É•ÏŠ·
		/// </summary>
		/// <param name="xm">•ÏŠ·Œ³</param>
		/// <returns>•ÏŠ·Œã</returns>
		private static DbXRadialMeasurePnts ConvertToDb(XRadialMeasurePnts xm)
		{
			if (xm == null) return null;
			DbXRadialMeasurePnts db = new DbXRadialMeasurePnts();
			// Returns the wrapper's own record object, so the caller and the wrapper share one
			// instance and changes made through either are seen by both.
			return xm.DbXRadialMeasurePnts;
		}

		/// <summary>
		/// “àŽOŒaŒn‘ª’èî•ñDc‚É•ÏŠ·
		/// </summary>
		/// <param name="db">•ÏŠ·Œ³</param>
		/// <returns>•ÏŠ·Œã</returns>
		private static XRadialMeasurePnts ConvertToDc(DbXRadialMeasurePnts db)
		{
			if (db == null) return null;
			XRadialMeasurePnts xradMeasurePts = new XRadialMeasurePnts();
			// The record is attached by reference, not copied, so edits to the returned wrapper's
			// record change the same object that the database call returned.
			xradMeasurePts.DbXRadialMeasurePnts = db;
			return xradMeasurePts;
		}
		#endregion

		#region XRadialMeasurePnt

		/// <summary>
		/// ‰ˆ”¼Œa—p‘ªŒv“_î•ñ‚ðDB‚É“o˜^‚·‚é
		/// </summary>
		/// <param name="instance">BaseDataCenter</param>
		/// <param name="station">ŽÀ‘ªŽß“_î•ñ</param>
		/// <param name="xmeasurePnt">‰ˆ”¼Œa—p‘ªŒv“_î•ñ</param>
		/// <param name="coordinate">“o˜^ÀŒW’nhÀ•W</param>
		/// <param name="rawData">ŒvŽ•ªÍƒf[ƒ^”çÙÀ•W</param>
		public static void AddToDBXRadialMeasurePnt(BaseDataCenter instance, Station station, XRadialMeasurePnt xmeasurePnt, SurveyCoordinate coordinate, TSRawData rawData)
		{
			try
			{
				// Order matters inside the transaction: the coordinate must be stored first to get
				// a CoordID, the raw data needs that CoordID, and the point record needs the
				// TSRawID that exists only after the raw data is stored.
				instance.DBConnection.BeginTransaction();

				// These three fields are always overwritten, whatever the caller set, so every
				// coordinate saved here is marked as a measured point recorded by the X-radial
				// function.
				coordinate.Type = SurveyCoordinate.PointType.MeasurePoint;
				coordinate.RecordedFunction = SurveyCoordinate.RecordedFunctionT.XRadialMeasure;
				coordinate.DataSource = SurveyCoordinate.DataSourceT.Measure;
				CoordinateControl.AddToDB_Coordinate(instance, coordinate);

				// The stored coordinate is read back to reach its point control; if there is none,
				// rawData.PointID keeps the value the caller gave it.
				DbCoordinate dbCoord = DbCoordinate.SearchDB(instance.DBConnection, coordinate.CoordID);

				rawData.StationID = station.StationID;
				rawData.CoordID = coordinate.CoordID;
				if (dbCoord != null && dbCoord.PointCtrl != null)
				{
					rawData.PointID = dbCoord.PointCtrl.PointID;
				}
				RawDataControl.AddToDB_PointName(instance, rawData);
				RawDataControl.AddToDB_TSRawData(instance, station, rawData);

				// TSRawID is read after AddToDB_TSRawData, so the point links to the raw data ID
				// as it stands after that call.
				xmeasurePnt.DbXRadialMeasurePnt.TSRawID = rawData.TSRawID;
				// The point links only to TS raw data; any GPS raw link is cleared.
				xmeasurePnt.DbXRadialMeasurePnt.GPSRawID = null;
				xmeasurePnt.DbXRadialMeasurePnt.AddToDB(instance.DBConnection);

				instance.DBConnection.CommitTransaction();
			}
			catch (DCException ex)
			{
				// A DCException is passed on unchanged after rollback, so callers keep its
				// specific error type.
				instance.DBConnection.RollBackTransaction();
				throw ex;
			}
			catch
			{
				// Any other failure is rolled back and reported as an add error, so callers only
				// ever receive DCException from this method.
				instance.DBConnection.RollBackTransaction();
				throw new DCException(DCException.IDType.ErrorAddToDB);
			}
		}


		/// <summary>
		/// ‰ˆ”¼Œa—p‘ªŒv“_î•ñ‚ðDB‚ÉXV‚·‚é
		/// </summary>
		/// <param name="instance">BaseDataCenter</param>
		/// <param name="xmeasurePnt">‰ˆ”¼Œa—p‘ªŒv“_î•ñ</param>
		public static void UpdateToDBXRadialMeasurePnt(BaseDataCenter instance, XRadialMeasurePnt xmeasurePnt)
		{
			// Only the point record is written; unlike the list update, no alignment ID is set,
			// and the raw data and coordinate are left as they are.
			xmeasurePnt.DbXRadialMeasurePnt.UpdateToDB(instance.DBConnection);
		}


		#region ŒŸõŒã‚ÌXV
		/// <summary>
		/// “_”ÔAF_CŒe_“a•x‚ðDB‚ÉXV
		/// </summary>
		/// <param name="instance">BaseDataCenter</param>
		/// <param name="id">‰ˆ”¼Œa—p‘ªŒv“_ID</param>
		/// <param name="pointName">“_ño—Í–¼i“_”v A” F Œe_D ”v“a_ B” F )</param>
		/// <param name="ht">’n”—p‚‚³</param>
		/// <param name="code">˜H‘¤ƒR[ƒh</param>
		/// <param name="note">”õl</param>
		public static bool UpdateToDB_XRadialMeasurePnt(BaseDataCenter instance, int id, string pointName, Distance ht, string code, string note)
		{
			// The result is true when any of the name, height, raw data or note steps reports a
			// change, and false when the point is not found or nothing changed.
			bool ret = false;
			DbXRadialMeasurePnt xradMsrPnt = DbXRadialMeasurePnt.SearchDB(instance.DBConnection, id);
			if (xradMsrPnt != null)
			{
				// Name, height and raw data are only touched when the point has linked TS raw
				// data; a point without one can still have its note updated below.
				if (xradMsrPnt.TSRawID != null)
				{
					DbTSRawData tsRawData = DbTSRawData.SearchDB(instance.DBConnection, xradMsrPnt.TSRawID.Value);

					if (XSecCoordMeasureControl.UpdateToDB_PointName(instance, tsRawData, pointName, code))
					{
						ret = true;
					}
					if (tsRawData != null)
					{
						// The height step runs only when RoundCalc.Compare finds the new height
						// different from the stored one; for example, a stored 1.500 against a new
						// 1.650 goes on to UpdateToDB_Height, while a result of 0 skips it.
						if (RoundCalc.Compare(tsRawData.Ht, ht) != 0)
						{
							if (UpdateToDB_Height(instance.DBConnection, ref xradMsrPnt, tsRawData, ht))
							{
								ret = true;
							}
						}
					}
					// Keep this after the height step, because UpdateToDB_Height reads
					// tsRawData.Ht as the previous height to form the difference.
					if (XSecCoordMeasureControl.UpdateToDB_TSRawData(instance, tsRawData, ht))
					{
						ret = true;
					}
				}
			}
			// Uses ordinary string inequality, so null and an empty string count as different and
			// switching between them triggers a write of the whole point record.
			if (xradMsrPnt != null && xradMsrPnt.Note != note)
			{
				xradMsrPnt.Note = note;
				xradMsrPnt.UpdateToDB(instance.DBConnection);
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// •â®‚Ì•ÏX‚ðDB‚ÉXV‚·‚é
		/// </summary>
		/// <remarks>
		/// •â®‚ªØ‚èã‚°‚ÌŽž‚É‚Í•â®iƒ|[ƒ‹j‚ÌƒvƒŠƒYƒ€‚ðØ‚èj‚žA
		///  •â®‚ªŒv‚èž‚ÝŽž‚É‚Í‘ª’èd‚³‚ðØ‚èã‚°—p‚É’¼‚·B
		/// </remarks>
		/// <param name="dbConnection">DBÚ‘±î•ñ</param>
		/// <param name="xradMsrPnt">‰ˆ”¼Œa—p‘ªŒv“_</param>
		/// <param name="tsRawData">ŒvŽ•ªÍƒf[ƒ^</param>
		/// <param name="ht">•â®</param>
		/// <returns>XVó‹µ</returns>
		private static bool UpdateToDB_Height(DBConnection dbConnection, ref DbXRadialMeasurePnt xradMsrPnt, DbTSRawData tsRawData, Distance ht)
		{
			// Shifts the point's height by the change in the raw-data height and saves it; null
			// inputs, or a stored coordinate that has no Z, return false without writing anything.
			if (dbConnection == null || xradMsrPnt == null || tsRawData == null)
			{
				return false;
			}
			Distance htd = Distance.DataEmpty;
			if (tsRawData.CoordID != null)
			{
				// When a coordinate is linked, the new height is based on that coordinate's Z
				// rather than the point's current height, so repeated edits do not build on each
				// other: Z 10.000 with the height going from 1.500 to 1.650 gives 10.000 - 0.150 =
				// 9.850.
				DbCoordinate dbCoord = DbCoordinate.SearchDB(dbConnection, tsRawData.CoordID.Value);
				if (dbCoord.CoordValue.Z != null)
				{
					//DB‚É‚ ‚él Er‚¾‚¯
					Distance Ht2 = ht - tsRawData.Ht;
					xradMsrPnt.Height = dbCoord.CoordValue.Z - Ht2;
					xradMsrPnt.UpdateToDB(dbConnection);
					return true;
				}
				return false;
			}
			//DB‚É‚È‚µ
			htd = ht - tsRawData.Ht;
			xradMsrPnt.Height = (Distance)xradMsrPnt.Height - htd;
			xradMsrPnt.UpdateToDB(dbConnection);
			return true;
		}
		#endregion

		/// <summary>
		/// ‰ˆ”¼Œa—p‘ªŒv“_î•ñ‚ðDB‚©‚çíœ‚·‚é
		/// </summary>
		/// <param name="instance">BaseDataCenter</param>
		/// <param name="xsecCdMsrPntID">‰ˆ”¼Œa—p‘ªŒv“_I</param>
		public static void DeleteFromDBXRadialMeasurePnt(BaseDataCenter instance, int xsecCdMsrPntID)
		{
			try
			{
				// Order inside the transaction: the poles first, then the point record, then its
				// raw data and coordinate.
				instance.DBConnection.BeginTransaction();

				// If no point has this ID, the next line fails on a null reference; the general
				// catch rolls back and reports it as a delete error.
				DbXRadialMeasurePnt xradMeasurePt = DbXRadialMeasurePnt.SearchDB(instance.DBConnection, xsecCdMsrPntID);

				// •â®ŽZoŒ^˜H’†‚Ì“¯“_î•ñ‚ðíœ‚·‚é
				List<DbXRadialMeasurePole> dbPoles = DbXRadialMeasurePole.GetXRadialMeasurePoleListFromDB(instance.DBConnection, xradMeasurePt.XRadialMeasurePntID);
				foreach(DbXRadialMeasurePole dbPole in dbPoles)
				{
					DeleteFromDBXRadialMeasurePole(instance, dbPole.XRadialMeasurePoleID);
				}

				xradMeasurePt.DeleteFromDB(instance.DBConnection);

				// The raw data ID is read from the in-memory record after the row is deleted,
				// which is why the record was loaded before the delete.
				int? tsRawID = xradMeasurePt.TSRawID;
				if (tsRawID != null)
				{
					DbTSRawData tsRawData = DbTSRawData.SearchDB(instance.DBConnection, tsRawID.Value);
					// Raw data measured from the current station is deleted with false and raw
					// data from any other station with true; what the flag does is up to
					// DbTSRawData.DeleteFromDB.
					if (tsRawData.StationID == instance.CurrentStation.StationID)
					{
						tsRawData.DeleteFromDB(instance.DBConnection, false);
					}
					else
					{
						tsRawData.DeleteFromDB(instance.DBConnection, true);
					}
					int? coordID = tsRawData.CoordID;
					if (coordID != null)
					{
						// The coordinate is removed from the global list as well as from the
						// database, so the list held in memory does not keep a deleted coordinate.
						CoordinateControl.RemoveFromGlobalList(instance, coordID.Value);
						DbCoordinate.DeleteFromDB(instance.DBConnection, coordID.Value);
					}
				}

				instance.DBConnection.CommitTransaction();
			}
			catch (DCException ex)
			{
				instance.DBConnection.RollBackTransaction();
				throw ex;
			}
			catch
			{
				instance.DBConnection.RollBackTransaction();
				throw new DCException(DCException.IDType.ErrorDeleteToDB);
			}
		}

		/// <summary>
		/// ‰ˆ”¼Œa—p‘ªŒv“_î•ñ‚ðŒŸõ‚·‚é
		/// </summary>
		/// <param name="instance">BaseDataCenter</param>
		/// <param name="id">‰ˆ”¼Œa—p‘ªŒv“_I¥</param>
		/// <returns></returns>
		public static XRadialMeasurePnt SearchDBXRadialMeasurePnt(BaseDataCenter instance, int id)
		{
			// Returns null when no point record has this ID.
			return ConvertToDc(DbXRadialMeasurePnt.SearchDB(instance.DBConnection, id));
		}

		/// <summary>
		/// ‰ˆ”¼Œa—p‘ªŒv“_î•ñ‚ðŒŸõ‚µREGALU”ñ‚É‚·‚é
		/// </summary>
		/// <param name="instance">BaseDataCenter</param>
		/// <param name="xmeasurePnt">‰ˆ”¼Œa—p‘ªŒv“_î•ñ</param>
		/// <param name="coordinate">“o˜^ÀŒW’nhÀ•W</param>
		/// <param name="tsRawData">ŒvŽ•ªÍƒf[ƒ^”çÙÀ•W</param>
		public static void OverwriteToDB_XRadialMeasurePnt(BaseDataCenter instance, XRadialMeasurePnt xmeasurePnt, SurveyCoordinate coordinate, TSRawData tsRawData)
		{
			try
			{
				// The point must already have TS raw data; TSRawID.Value and dbRaw.CoordID.Value
				// are read without a check, and any failure there is rolled back and reported as
				// an update error.
				instance.DBConnection.BeginTransaction();

				xmeasurePnt.DbXRadialMeasurePnt.UpdateToDB(instance.DBConnection);

				DbTSRawData dbRaw = DbTSRawData.SearchDB(instance.DBConnection, xmeasurePnt.TSRawID.Value);
				if (dbRaw == null)
				{
					// This DCException is thrown inside the try, so the first catch rolls back the
					// point update already made before passing it on.
					throw new DCException(DCException.IDType.ErrorUpdateToDB);
				}

				// The caller's tsRawData is changed in place to take the stored coordinate and
				// point IDs before its values go into dbRaw, so the raw data keeps pointing at the
				// same coordinate and point.
				tsRawData.CoordID = dbRaw.CoordID.Value;
				tsRawData.PointID = dbRaw.PointID;
				RawDataControl.ConvertDcToDb(tsRawData, dbRaw);
				dbRaw.UpdateToDB(instance.DBConnection);

				CoordinateControl.UpdateToDB_Coordinate(instance, coordinate);

				instance.DBConnection.CommitTransaction();
			}
			catch (DCException ex)
			{
				instance.DBConnection.RollBackTransaction();
				throw ex;
			}
			catch
			{
				instance.DBConnection.RollBackTransaction();
				throw new DCException(DCException.IDType.ErrorUpdateToDB);
			}
		}

		/// <summary>
		/// ‰ˆ”¼Œa—p‘ªŒv“_î•ñ‚ðŒŸõ‚·‚é
		/// </summary>
		/// <param name="instance">BaseDataCenter</param>
		/// <param name="id">‰ˆ”¼Œa—p‘ªŒv“_I¥</param>
		/// <returns></returns>
		public static TSRawData GetRawData(BaseDataCenter instance, int id, out string note)
		{
			// The point must exist and have a TS raw ID: GetDbTSRawData reads TSRawID.Value
			// without a check, and nothing here catches the failure.
			DbXRadialMeasurePnt dbXRadialMeasurePnt = GetDbXRadialMeasurePnt(instance, id, out note);
			DbTSRawData dbTSRawData = GetDbTSRawData(instance, dbXRadialMeasurePnt);

			TSRawData tsRawData = RawDataControl.ConvertToDc(instance, dbTSRawData);
			// PointCode is filled from the point name record's FCode only when that record is
			// found; otherwise it keeps whatever ConvertToDc produced.
			DbPointNameControl dbPoint = DbPointNameControl.SearchDB(instance.DBConnection, dbTSRawData.PointID);

			if (dbPoint != null)
			{
				tsRawData.PointCode = dbPoint.FCode;
			}

			return tsRawData;
		}
		/// <summary>
		/// Always assigns note, using an empty string when the point is missing, so callers of the
		/// out parameter always receive a value.
		/// </summary>
		private static DbXRadialMeasurePnt GetDbXRadialMeasurePnt(BaseDataCenter instance, int id, out string note)
		{
			DbXRadialMeasurePnt dbXRadialMeasurePnt = DbXRadialMeasurePnt.SearchDB(instance.DBConnection, id);
			if (dbXRadialMeasurePnt == null)
			{
				note = string.Empty;
				return null;
			}
			note = dbXRadialMeasurePnt.Note;

			return dbXRadialMeasurePnt;
		}
		/// <summary>
		/// Expects a non-null point with a TS raw ID, because TSRawID.Value is read without a
		/// check.
		/// </summary>
		private static DbTSRawData GetDbTSRawData(BaseDataCenter instance, DbXRadialMeasurePnt xRadialMsrPnt)
		{
			var tsRawData = DbTSRawData.SearchDB(instance.DBConnection, xRadialMsrPnt.TSRawID.Value);

			return tsRawData;
		}

		/// <summary>
		/// ‰ˆ”¼Œa—p‘ªŒv“_I¥ƒŠƒXƒg‚ðŽæ“¾iSAÝ’èó‹µŠm”Fbash\Ž¦pj
		/// </summary>
		/// <param name="instance"> BaseDataCenter </param>
		/// <returns> ‰ˆ”¼Œa—p‘ªŒv“_I¥ƒŠƒXƒg </returns>
		public static List<XRadialMeasurePnt> GetXRadialMeasurePntListFromDB(BaseDataCenter instance, int xRadialMeasurePntsID)
		{
			// Returns the points belonging to the given list ID; if the database call gives null,
			// ConvertToListDc also returns null rather than an empty list.
			return ConvertToListDc(DbXRadialMeasurePnt.GetXRadialMeasurePntListFromDB(instance.DBConnection, xRadialMeasurePntsID));
		}

		/// <summary>
		/// DbXRadialMeasurePnt“à•ÏŠ·
		/// </summary>
		/// <param name="db">•ÏŠ·Œ³</param>
		/// <returns>•ÏŠ·Œã</returns>
		private static XRadialMeasurePnt ConvertToDc(DbXRadialMeasurePnt db)
		{
			if (db == null) return null;
			XRadialMeasurePnt xradMeasurePt = new XRadialMeasurePnt();
			// Wraps the record by reference; a null record gives a null wrapper.
			xradMeasurePt.DbXRadialMeasurePnt = db;
			return xradMeasurePt;
		}

		/// <summary>
		/// XRadialMeasurePnt“à•ÏŠ·
		/// </summary>
		/// <param name="xm">•ÏŠ·Œ³</param>
		/// <returns>•ÏŠ·Œã</returns>
		private static DbXRadialMeasurePnt ConvertToDb(XRadialMeasurePnt xm)
		{
			if (xm == null) return null;
			DbXRadialMeasurePnt db = new DbXRadialMeasurePnt();
			// Hands back the wrapper's own record, shared rather than copied.
			return xm.DbXRadialMeasurePnt;
		}

		/// <summary>
		///DbXRadialMeasurePntƒŠƒXƒg’PˆÊ«•ÏŠ·
		/// </summary>
		/// <param name="xmList">•ÏŠ·Œ³</param>
		/// <returns>•ÏŠ·Œã</returns>
		private static List<DbXRadialMeasurePnt> ConvertToListDb(List<XRadialMeasurePnt> xmList)
		{
			// A null input list gives null, and a null element becomes a null entry, so the result
			// has the same length and order as the input.
			List<DbXRadialMeasurePnt> dbList = null;
			if (xmList != null)
			{
				dbList = new List<DbXRadialMeasurePnt>();
				foreach (XRadialMeasurePnt xm in xmList)
				{
					dbList.Add(ConvertToDb(xm));
				}
			}
			return dbList;
		}

		/// <summary>
		/// XRadialMeasurePntƒŠƒXƒg’PˆÊ«•ÏŠ·
		/// </summary>
		/// <param name="dbList">•ÏŠ·Œ³</param>
		/// <returns>•ÏŠ·Œã</returns>
		private static List<XRadialMeasurePnt> ConvertToListDc(List<DbXRadialMeasurePnt> dbList)
		{
			// Same rules in the other direction: null in gives null out, and a null record becomes
			// a null wrapper at the same position.
			List<XRadialMeasurePnt> xmList = null;
			if (dbList != null)
			{
				xmList = new List<XRadialMeasurePnt>();
				foreach (DbXRadialMeasurePnt db in dbList)
				{
					xmList.Add(ConvertToDc(db));
				}
			}
			return xmList;
		}
		#endregion

		#region XRadialMeasurePole

		/// <summary>
		/// ‰ˆ”¼Œa—p‘ªŒv“_•â®ŽZoŒ^˜FŒW’nhî•ñ‚ðDB‚É“o˜^‚·‚é
		/// </summary>
		/// <param name="instance"> BaseDataCenter </param>
		/// <param name="station"> ŽÀ‘ªŽß“_ </param>
		/// <param name="xmeasurePole">•â®ŽZoŒ^˜F‰ˆ”¼Œa—p‘ªŒv“_•â®ŽZoŒ^˜Fî•ñ</param>
		/// <param name="coordinate">FŒW’nh</param>
		/// <param name="rawData">ŒvŽ•ªÍƒf[ƒ^”çÙÀ•W</param>
		public static void AddToDBXRadialMeasurePole(BaseDataCenter instance, Station station, XRadialMeasurePole xmeasurePole, SurveyCoordinate coordinate, TSRawData rawData)
		{
			try
			{
				// Follows the same steps and order as adding a point: coordinate, point name, raw
				// data, then the pole record linked to the new TSRawID.
				instance.DBConnection.BeginTransaction();

				coordinate.Type = SurveyCoordinate.PointType.MeasurePoint;
				coordinate.RecordedFunction = SurveyCoordinate.RecordedFunctionT.XRadialMeasure;
				coordinate.DataSource = SurveyCoordinate.DataSourceT.Measure;
				CoordinateControl.AddToDB_Coordinate(instance, coordinate);

				DbCoordinate dbCoord = DbCoordinate.SearchDB(instance.DBConnection, coordinate.CoordID);

				rawData.StationID = station.StationID;
				rawData.CoordID = coordinate.CoordID;
				if (dbCoord != null && dbCoord.PointCtrl != null)
				{
					rawData.PointID = dbCoord.PointCtrl.PointID;
				}
				RawDataControl.AddToDB_PointName(instance, rawData);
				RawDataControl.AddToDB_TSRawData(instance, station, rawData);

				// The pole takes the TSRawID set by AddToDB_TSRawData and has its GPS link
				// cleared, just as points do.
				xmeasurePole.DbXRadialMeasurePole.TSRawID = rawData.TSRawID;
				xmeasurePole.DbXRadialMeasurePole.GPSRawID = null;
				xmeasurePole.DbXRadialMeasurePole.AddToDB(instance.DBConnection);

				instance.DBConnection.CommitTransaction();
			}
			catch (DCException ex)
			{
				instance.DBConnection.RollBackTransaction();
				throw ex;
			}
			catch
			{
				instance.DBConnection.RollBackTransaction();
				throw new DCException(DCException.IDType.ErrorAddToDB);
			}
		}

		/// <summary>
		/// ‰ˆ”¼Œa—p‘ªŒv“_•â®ŽZoŒ^˜FŒW’nhî•ñ‚ðDB‚ÉXV‚·‚é
		/// </summary>
		/// <param name="instance">BaseDataCenter</param>
		/// <param name="xmeasurePole">‰ˆ”¼Œa—p‘ªŒv“_•â®ŽZoŒ^˜FŒW’nhî•ñ</param>
		public static void UpdateToDBXRadialMeasurePole(BaseDataCenter instance, XRadialMeasurePole xmeasurePole)
		{
			// Writes only the pole record; its raw data and coordinate are left unchanged.
			xmeasurePole.DbXRadialMeasurePole.UpdateToDB(instance.DBConnection);
		}

		/// <summary>
		/// •â®ŽZoŒ^˜Fî•ñãÉ‚«
		/// </summary>
		/// <param name="instance"> BaseDataCenter </param>
		/// <param name="xmeasurePnt">•â®ŽZoŒ^˜FŒW’nh</param>
		/// <param name="coordinate">FŒW’nh</param>
		/// <param name="tsRawData">ŒvŽ•ªÍƒf[ƒ^”çÙÀ•W</param>
		public static void OverwriteToDB_XRadialMeasurePole(BaseDataCenter instance, XRadialMeasurePole xmeasurePnt, SurveyCoordinate coordinate, TSRawData tsRawData)
		{
			try
			{
				// The parameter named xmeasurePnt is the pole; its TSRawID and the stored raw
				// data's CoordID must be present, because both are read with .Value.
				instance.DBConnection.BeginTransaction();

				xmeasurePnt.DbXRadialMeasurePole.UpdateToDB(instance.DBConnection);

				DbTSRawData dbRaw = DbTSRawData.SearchDB(instance.DBConnection, xmeasurePnt.TSRawID.Value);
				if (dbRaw == null)
				{
					throw new DCException(DCException.IDType.ErrorUpdateToDB);
				}

				// The stored coordinate and point IDs are copied onto the caller's raw data before
				// its values are written over the stored row.
				tsRawData.CoordID = dbRaw.CoordID.Value;
				tsRawData.PointID = dbRaw.PointID;
				RawDataControl.ConvertDcToDb(tsRawData, dbRaw);
				dbRaw.UpdateToDB(instance.DBConnection);

				CoordinateControl.UpdateToDB_Coordinate(instance, coordinate);

				instance.DBConnection.CommitTransaction();
			}
			catch (DCException ex)
			{
				instance.DBConnection.RollBackTransaction();
				throw ex;
			}
			catch
			{
				instance.DBConnection.RollBackTransaction();
				throw new DCException(DCException.IDType.ErrorUpdateToDB);
			}
		}

		/// <summary>
		/// ‰ˆ”¼Œa—p‘ªŒv“_•â®ŽZoŒ^˜FŒW’nhî•ñ‚ðDB‚©‚çíœ‚·‚é
		/// </summary>
		/// <param name="instance"> BaseDataCenter </param>
		/// <param name="xrdMsrPoleID">‰ˆ”¼Œa—p‘ªŒv“_I¥</param>
		public static void DeleteFromDBXRadialMeasurePole(BaseDataCenter instance, int xrdMsrPoleID)
		{
			try
			{
				// A pole has no child records, so only the pole row, its raw data and its
				// coordinate are removed; this is also called once per pole while a point is being
				// deleted.
				instance.DBConnection.BeginTransaction();

				// A missing pole ID makes the next line fail; the general catch rolls back and
				// reports it as a delete error.
				DbXRadialMeasurePole xradMeasurePole = DbXRadialMeasurePole.SearchDB(instance.DBConnection, xrdMsrPoleID);

				xradMeasurePole.DeleteFromDB(instance.DBConnection);

				int? tsRawID = xradMeasurePole.TSRawID;
				if (tsRawID != null)
				{
					DbTSRawData tsRawData = DbTSRawData.SearchDB(instance.DBConnection, tsRawID.Value);
					// Same station rule as for points: false for raw data from the current
					// station, true for raw data from any other station.
					if (tsRawData.StationID == instance.CurrentStation.StationID)
					{
						tsRawData.DeleteFromDB(instance.DBConnection, false);
					}
					else
					{
						tsRawData.DeleteFromDB(instance.DBConnection, true);
					}
					int? coordID = tsRawData.CoordID;
					if (coordID != null)
					{
						CoordinateControl.RemoveFromGlobalList(instance, coordID.Value);
						DbCoordinate.DeleteFromDB(instance.DBConnection, coordID.Value);
					}
				}

				instance.DBConnection.CommitTransaction();
			}
			catch (DCException ex)
			{
				instance.DBConnection.RollBackTransaction();
				throw ex;
			}
			catch
			{
				instance.DBConnection.RollBackTransaction();
				throw new DCException(DCException.IDType.ErrorDeleteToDB);
			}
		}

		/// <summary>
		/// ‰ˆ”¼Œa—p‘ªŒv“_•â®ŽZoŒ^˜FŒW’nhî•ñ‚ðŒŸõ‚·‚é
		/// </summary>
		/// <param name="instance"> BaseDataCenter </param>
		/// <param name="id">‰ˆ”¼Œa—p‘ªŒv“_I¥</param>
		/// <returns></returns>
		public static XRadialMeasurePole SearchDBXRadialMeasurePole(BaseDataCenter instance, int id)
		{
			// Returns null when no pole has this ID.
			return ConvertToDc(DbXRadialMeasurePole.SearchDB(instance.DBConnection, id));
		}

		/// <summary>
		/// ‰ˆ”¼Œa—p‘ªŒv“_èSID ‚É—R‚éA•â®ŽZoŒ^˜F‘ªŒv“_î•ñ ƒŠƒXƒg‚ðŽæ“¾
		/// </summary>
		/// <param name="instance"> BaseDataCenter </param>
		/// <param name="xRadialMeasurePntID">‰ˆ”¼Œa—p‘ªŒv“_èSID</param>
		/// <returns>A •â®ŽZoŒ^˜F‘ªŒv“_î•ñ ƒŠƒXƒg</returns>
		public static List<XRadialMeasurePole> GetXRadialMeasurePoleListFromDB(BaseDataCenter instance, int xRadialMeasurePntID)
		{
			// Poles are selected by their parent point ID; a null list from the database stays
			// null.
			return ConvertToListDc(DbXRadialMeasurePole.GetXRadialMeasurePoleListFromDB(instance.DBConnection, xRadialMeasurePntID));
		}


		/// <summary>
		/// “àXRadialMeasurePole˜H‘¤ƒ|[ƒ‹î•ñDb‚É•ÏŠ·
		/// </summary>
		/// <param name="db">•ÏŠ·Œ³</param>
		/// <returns>•ÏŠ·Œã</returns>
		private static XRadialMeasurePole ConvertToDc(DbXRadialMeasurePole db)
		{
			if (db == null) return null;
			XRadialMeasurePole geo = new XRadialMeasurePole();
			// The pole wrapper shares the record object instead of copying it.
			geo.DbXRadialMeasurePole = db;
			return geo;
		}

		/// <summary>
		/// “àDbXRadialMeasurePoleGˆÊ«•ÏŠ·
		/// </summary>
		/// <param name="xm">•ÏŠ·Œ³</param>
		/// <returns>•ÏŠ·Œã</returns>
		internal static DbXRadialMeasurePole ConvertToDb(XRadialMeasurePole xm)
		{
			if (xm == null) return null;
			DbXRadialMeasurePole db = new DbXRadialMeasurePole();
			// Visible inside the assembly and returns the shared record rather than a copy.
			return xm.DbXRadialMeasurePole;
		}

		/// <summary>
		/// DbXRadialMeasurePoleƒŠƒXƒg’PˆÊ«•ÏŠ·
		/// </summary>
		/// <param name="xmList">•ÏŠ·Œ³</param>
		/// <returns>•ÏŠ·Œã</returns>
		internal static List<DbXRadialMeasurePole> ConvertToListDb(List<XRadialMeasurePole> xmList)
		{
			// A null list gives null; each element is unwrapped in place, keeping its order.
			List<DbXRadialMeasurePole> dbList = null;
			if (xmList != null)
			{
				dbList = new List<DbXRadialMeasurePole>();
				foreach (XRadialMeasurePole xm in xmList)
				{
					dbList.Add(ConvertToDb(xm));
				}
			}
			return dbList;
		}

		/// <summary>
		///XRadialMeasurePoleGˆÊ«•ÏŠ·
		/// </summary>
		/// <param name="dbList">•ÏŠ·Œ³</param>
		/// <returns>•ÏŠ·Œã</returns>
		internal static List<XRadialMeasurePole> ConvertToListDc(List<DbXRadialMeasurePole> dbList)
		{
			// A null list gives null; each record is wrapped in order, and null records give null
			// entries.
			List<XRadialMeasurePole> xmList = null;
			if (dbList != null)
			{
				xmList = new List<XRadialMeasurePole>();
				foreach (DbXRadialMeasurePole db in dbList)
				{
					xmList.Add(ConvertToDc(db));
				}
			}
			return xmList;
		}
		#endregion
	}
}
