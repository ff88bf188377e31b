/*
 * Finds or creates the cross-section record and its first section type for the current horizontal
 * alignment, stores them in the DataCenter, and then loads that record's section form rows.
 * GetListDbXSectionFormData calls GetXSectionsList first, which may insert rows and may replace
 * dc.XSectType's contents, so the type ID read afterward comes from that sync.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 概略求積データベースクラス
	/// </summary>
	class XSectionDataEditDB
	{
		/// <summary>
		/// DB断面データ取得
		/// </summary>
		/// <returns>DB断面定型データ一覧</returns>
		public static List<DbXSectionFormData> GetListDbXSectionFormData(DataCenter dc)
		{
			DbXSections dbSection;
			DbXSectType xSectType;
			List<DbXSectionFormData> list = null;
			
			GetXSectionsList(dc, out dbSection, out xSectType);
			if (dbSection != null)
			{
				// Stays 0 only if the type list is empty; after GetXSectionsList it holds the
				// found or created type.
				int xSectionTypeId = 0;
				if (dc.XSectType.DbXSectTypeList.Count >0)
				{
					xSectionTypeId = dc.XSectType.DbXSectTypeList[0].XSectTypeID;
				}
				list = DbXSectionFormData.GetList(dc.DBConnection, dbSection.XSectionsID, xSectionTypeId, false);
			}
			
			return list;
		}

		/// <summary>
		/// 断面一覧取得
		/// </summary>
		/// <param name="xSections">断面一覧</param>
		private static void GetXSectionsList(DataCenter dc, out DbXSections xSections,out DbXSectType xSectType)
		{
			// Only the first section found for the alignment is used.
			List<DbXSections> list = DbXSections.GetXSectionsListFromDB
				(dc.DBConnection, dc.Horizontal.HorizontalID);
			if (list.Count > 0)
			{
				xSections = list[0];
				List<DbXSectType> list2 = DbXSectType.GetAllXSectTypeFromDB(dc.DBConnection, xSections.XSectionsID);
				if( list2 != null && list2.Count >0)
				{
					xSectType = list2[0];
				}
				else
				{
					xSectType = new DbXSectType();
					xSectType.XSectionsID = xSections.XSectionsID;
					xSectType.AddToDB(dc.DBConnection);
				}
			}
			else
			{

				// No section yet: a new one is stored for this alignment, linked to the vertical
				// alignment only when VerticalID is positive, and inserted before the type is
				// built so the type reads XSectionsID after the insert.
				xSections = new DbXSections();
				xSections.AlignmentID = dc.Horizontal.HorizontalID;
				if (dc.Vertical.VerticalID > 0)
				{
					xSections.VerticalID = dc.Vertical.VerticalID;
				}
				xSections.AddToDB(dc.DBConnection);

				xSectType = new DbXSectType();
				xSectType.XSectionsID = xSections.XSectionsID;
				xSectType.AddToDB(dc.DBConnection);

			}
			if (dc.XSectType == null || dc.XSectType.DbXSectTypeList.Count == 0)
			{
				XSectType x1 = new XSectType();
				x1.DbXSectTypeList.Add(xSectType);
				dc.XSectType = x1;
			}
			else if( dc.XSectType.DbXSectTypeList[0].XSectTypeID != xSectType.XSectTypeID)
			{
				dc.XSectType.DbXSectTypeList.Clear();
				dc.XSectType.DbXSectTypeList.Add(xSectType);
			}

			// An existing dc.XSections is kept even if it is not the record found here.
			if (dc.XSections == null)
			{
				dc.XSections = xSections;
			}
		}
	}
}
