/*
 * Holds the stakeout road list's sort and filter choices and persists them under one registry key
 * through RegistryMgr and RegistryDistance. Read loads every value, passing 0 (false, or the first
 * enum member) or Distance.DataEmpty as the default, and Write stores them back. Booleans are kept
 * as 0/1 integers and enums as their underlying int, so enum numbering must stay stable for saved
 * settings to keep their meaning.
 */
using System.Windows.Forms;

using ObveDex.Mobile.UIParts ;
using ObveDex.Mobile.Common ;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// RoadListSortPrmIO の概要の説明です。
	/// </summary>
	internal class RoadListSortPrmIO
	{
		/// <summary>
		/// All seven entries live under this subkey, and Read and Write must use the same entry
		/// names or saved values will not be found.
		/// </summary>
		private const string RegKey = "Settings\\StakeoutRoad\\SortItem";

		/// <summary>
		/// These are stored entry names; renaming any of them means previously written values are
		/// no longer read back.
		/// </summary>
		private const string RegSortMenderEnt = "SortMender";
		private const string RegSortHVEnt = "SortHV";
		private const string RegSortFBEnt = "SortFB";
		private const string RegSortRLEnt = "SortRL";

		private const string RegFilterStationEnt = "FilterStation";
		private const string RegFilterUnMeasuredEnt = "FilterUnMeasured";
		private const string RegStationEnt = "FromStation";

		/// <summary>
		/// The numeric values are what gets written to the registry, so reordering members changes
		/// how stored settings are interpreted.
		/// </summary>
		public enum Sort_HV
		{
			Horizontal = 0,
			Vertical = 1,
		}

		public enum Sort_FB
		{
			Forward = 0,
			Back = 1,
		}

		public enum Sort_RL
		{
			Right = 0,
			Left = 1,
		}
		
		private bool m_SortMeander;
		private Sort_HV m_SortHV;
		private Sort_FB m_SortFB;
		private Sort_RL m_SortRL;
		private bool m_FilterStation;
		private bool m_FilterUnMeasured;
		private Distance m_DistanceFromStation = Distance.DataEmpty;

		public bool SortMeander
		{
			set {
				m_SortMeander = value;
			}
			get {
				return m_SortMeander;
			}
		}

		public Sort_HV SortHV
		{
			set {
				m_SortHV = value;
			}
			get {
				return m_SortHV;
			}
		}

		public Sort_FB SortFB
		{
			set {
				m_SortFB = value;
			}
			get {
				return m_SortFB;
			}
		}

		public Sort_RL SortRL
		{
			set {
				m_SortRL = value;
			}
			get {
				return m_SortRL;
			}
		}

		public bool FilterStation
		{
			set {
				m_FilterStation = value;
			}
			get {
				return m_FilterStation;
			}
		}
		
		public bool FilterUnMeasured
		{
			set {
				m_FilterUnMeasured = value;
			}
			get {
				return m_FilterUnMeasured;
			}
		}

		public Distance DistanceFromStation
		{
			set {
				m_DistanceFromStation = value;
			}
			get {
				return m_DistanceFromStation;
			}
		}

		public void Read()
		{
			SortMeander = IntToBool( (int)RegistryMgr.GetValue( RegKey, RegSortMenderEnt, 0) );
			SortHV = (Sort_HV)RegistryMgr.GetValue( RegKey, RegSortHVEnt, 0);
			SortFB = (Sort_FB)RegistryMgr.GetValue( RegKey, RegSortFBEnt, 0);
			SortRL = (Sort_RL)RegistryMgr.GetValue( RegKey, RegSortRLEnt, 0);
			FilterStation = IntToBool( (int)RegistryMgr.GetValue( RegKey, RegFilterStationEnt, 0) );
			FilterUnMeasured = IntToBool( (int)RegistryMgr.GetValue( RegKey, RegFilterUnMeasuredEnt, 0) );

			DistanceFromStation = RegistryDistance.GetValue( RegKey, RegStationEnt, Distance.DataEmpty );
		}
		
		/// <summary>
		/// Any nonzero value maps to true, so 1 or 5 both give true; only 0 gives false.
		/// </summary>
		private bool IntToBool( int input )
		{
			if( input != 0 ) {
				return true;
			}
			return false;
		}

		public void Write()
		{
			RegistryMgr.SetValue( RegKey, RegSortMenderEnt, BoolToInt( SortMeander ) );
			RegistryMgr.SetValue( RegKey, RegSortHVEnt, (int)SortHV );
			RegistryMgr.SetValue( RegKey, RegSortFBEnt, (int)SortFB );
			RegistryMgr.SetValue( RegKey, RegSortRLEnt, (int)SortRL );
			RegistryMgr.SetValue( RegKey, RegFilterStationEnt, BoolToInt( FilterStation ) );
			RegistryMgr.SetValue( RegKey, RegFilterUnMeasuredEnt, BoolToInt( FilterUnMeasured ) );
			RegistryDistance.SetValue( RegKey, RegStationEnt, DistanceFromStation );
		}

		/// <summary>
		/// This is the inverse of IntToBool for written values: true is stored as 1 and false as 0.
		/// </summary>
		private int BoolToInt( bool input )
		{
			if( input ) {
				return 1;
			}
			return 0;
		}
	}
}
