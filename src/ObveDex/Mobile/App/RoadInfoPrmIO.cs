/*
 * Keeps road settings under the registry "Project" key: the road name, stored as a full path, and
 * the last-used point prefixes and point display style. GetPitch and GetPrefix read from a
 * BaseDataCenter's data and fall back when that fails. GetPitch falls back to
 * Horizontal.IntervalSub or 0, and GetPrefix falls back to the registry copy that
 * SetLastUsePrefixInfo writes. Both GetLastUsePrefixInfo overloads read the same seven value names
 * that SetLastUsePrefixInfo writes, so renaming one side breaks the round trip.
 */
using System;
using System.IO;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 路線情報パラメータ　入出力クラス
	/// </summary>
	public static class RoadInfoPrmIO
	{
		const string m_projectKey = @"Project";         //レジストリのキー

		/// <summary>
		/// 路線情報名
		/// </summary>
		const string m_RoadNameValue = "RoadName";      //レジストリの値

		/// <summary>
		/// 路線情報名を取得する
		/// </summary>
		/// <returns></returns>
		public static string GetRoadName()
		{
			return GetRoadName(false);
		}
		/// <summary>
		/// 路線情報名を取得する
		/// </summary>
		/// <returns></returns>
		public static string GetRoadName(bool fullpath)
		{
			//フルパスで保存されていますが
			//UIでは取得した物をそのまま表示しているので
			//ファイル名だけを返しています
			//呼び出し側で本当に必要な場合にフルパスを取得できるように
			//フルパスで取得する場合はタグを指定できるようにしておきます
			if (fullpath)
			{
				//フルパスをそのまま返す
				return (string)RegistryMgr.GetValue(m_projectKey, m_RoadNameValue, string.Empty);
			}
			//ファイル名のみ返す
			return Path.GetFileName((string)RegistryMgr.GetValue(m_projectKey, m_RoadNameValue, string.Empty));
		}

		/// <summary>
		/// 路線情報名を設定する
		/// </summary>
		/// <param name="roadName"></param>
		public static void SetRoadName(string roadName)
		{
			RegistryMgr.SetValue(m_projectKey, m_RoadNameValue, roadName);
		}

		internal static Distance GetPitch(BaseDataCenter instance)
		{
			// Stays 0 when there is no Horizontal or when anything in the try block throws.
			Distance ret = 0;
			try
			{
				//縦断計算ツールなど、線形情報がない場合もあるので
				//Horizontalのインスタンスでnullの場合は何もしない
				if (instance.Horizontal != null)
				{
					if (instance.Horizontal.HorizontalID != 0)
					{
						// Takes the pitch from the database row for the current road ID, through
						// the instance's connection.
						ret = DbSubPitch.SearchDB(
							instance.DBConnection,
							instance.Horizontal.HorizontalID).Pitch;
					}
					else
					{
						//路線IDがない場合は最後に参照した距離標間隔を設定する
						ret = instance.Horizontal.IntervalSub;
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is shown to the user and swallowed, so callers get 0 and cannot
				// tell a failure from a zero pitch; a null instance also lands here.
				ExceptionMessage.Show(ex);
			}
			return ret;
		}

		/// <summary>
		/// 記号情報をDBへのアクセスが可能な状態の場合はデータベースから、
		/// DBが破損等で読み取り不能の場合は最後に使用した記号情報から取得する
		/// </summary>
		/// <param name="instance"></param>
		/// <returns></returns>
		public static string GetPrefix(BaseDataCenter instance)
		{
			try
			{
				if (instance.Prefix == null)
				{
                    // The prefix built from the database is not stored in instance.Prefix, so
                    // every call without a Prefix queries again.
                    return new PointPrefixInfo(instance.DBConnection).PrefixNO;
				}
				return instance.Prefix.PrefixNO;
			}
			catch
			{
				// Any failure, including a null instance or an unreadable database, falls back to
				// the registry copy, whose PrefixNO defaults to "NO.".
				return GetLastUsePrefixInfo().PrefixNO;
			}
		}

		/// <summary>
		/// DBが使用できない場合に備えて最後に使用した記号情報をアプリケーション起動時に
		/// レジストリから持ってくる用の関数
		/// UI層のPrefixList.cs以外では使用しない
		/// </summary>
		/// <returns></returns>
		internal static PointPrefixInfo GetLastUsePrefixInfo()
		{
			// The fallbacks match the built-in prefixes; KA and KE have no trailing dot, unlike
			// the others.
			return new PointPrefixInfo()
			{
				PrefixNO = (string)RegistryMgr.GetValue(m_projectKey, "prefixNO", "NO."),
				PrefixIP = (string)RegistryMgr.GetValue(m_projectKey, "prefixIP", "IP."),
				PrefixBC = (string)RegistryMgr.GetValue(m_projectKey, "prefixBC", "BC."),
				PrefixEC = (string)RegistryMgr.GetValue(m_projectKey, "prefixEC", "EC."),
				PrefixKA = (string)RegistryMgr.GetValue(m_projectKey, "prefixKA", "KA"),
				PrefixKE = (string)RegistryMgr.GetValue(m_projectKey, "prefixKE", "KE"),
				PrefixSP = (string)RegistryMgr.GetValue(m_projectKey, "prefixSP", "SP."),
			};
		}

		internal static PointPrefixInfo GetLastUsePrefixInfo(PointPrefixInfo pre)
		{
			// Only null fields are filled, and the passed object is changed in place and returned;
			// for example, a PrefixNO of "No-" is kept while the other six come from the registry.
			if (pre == null){ pre = new PointPrefixInfo(); }

			if (pre.PrefixNO == null){ pre.PrefixNO = (string)RegistryMgr.GetValue(m_projectKey, "prefixNO", "NO."); }
			if (pre.PrefixIP == null){ pre.PrefixIP = (string)RegistryMgr.GetValue(m_projectKey, "prefixIP", "IP."); }
			if (pre.PrefixBC == null){ pre.PrefixBC = (string)RegistryMgr.GetValue(m_projectKey, "prefixBC", "BC."); }
			if (pre.PrefixEC == null){ pre.PrefixEC = (string)RegistryMgr.GetValue(m_projectKey, "prefixEC", "EC."); }
			if (pre.PrefixKA == null){ pre.PrefixKA = (string)RegistryMgr.GetValue(m_projectKey, "prefixKA", "KA"); }
			if (pre.PrefixKE == null){ pre.PrefixKE = (string)RegistryMgr.GetValue(m_projectKey, "prefixKE", "KE"); }
			if (pre.PrefixSP == null){ pre.PrefixSP = (string)RegistryMgr.GetValue(m_projectKey, "prefixSP", "SP."); }

			return pre;
		}

		internal static void SetLastUsePrefixInfo(PointPrefixInfo pre)
		{
			RegistryMgr.SetValue(m_projectKey, "prefixNO", pre.PrefixNO);
			RegistryMgr.SetValue(m_projectKey, "prefixIP", pre.PrefixIP);
			RegistryMgr.SetValue(m_projectKey, "prefixBC", pre.PrefixBC);
			RegistryMgr.SetValue(m_projectKey, "prefixEC", pre.PrefixEC);
			RegistryMgr.SetValue(m_projectKey, "prefixKA", pre.PrefixKA);
			RegistryMgr.SetValue(m_projectKey, "prefixKE", pre.PrefixKE);
			RegistryMgr.SetValue(m_projectKey, "prefixSP", pre.PrefixSP);
		}

		/// <summary>
		/// 最後に使用した表示形式を再現する
		/// UI層のPrefixList.cs以外では使用しない
		/// </summary>
		/// <returns></returns>
		internal static PointDspStyle GetLastUsePointDspStyle()
		{
			return (PointDspStyle)RegistryMgr.GetValue(m_projectKey, "PointDspStyle", PointDspStyle.NO_AddDist);
		}

		internal static void SetLastUsePointDspStyle(PointDspStyle ptDspStyle)
		{
			// The style is written as an int, which the getter's cast turns back into the enum.
			RegistryMgr.SetValue(m_projectKey, "PointDspStyle", (int)ptDspStyle);
		}
	}
}
