/*
 * Wraps one stored embankment survey-result row (DbBrake) for the app layer. Most properties read
 * and write straight through to that row. The two station names are worked out and kept only in
 * this wrapper. GetBrakeList builds one wrapper per row in the data center, formats the before and
 * after station names from each station number and added distance, and returns the list sorted by
 * cumulative distance.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.DBManager;
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 測量結果の盛土
    /// </summary>
    public class Brake
    {
        #region メンバ変数

        /// <summary>
        /// The row behind this wrapper. Every property except BeforeName and AfterName reads or
        /// writes this object, so a setter changes the row itself.
        /// </summary>
        private DbBrake DbBrakeField;
        /// <summary>
        /// Display names are filled in by GetBrakeList. They are never written back to
        /// DbBrakeField, so changing the station number or added distance later does not update
        /// them.
        /// </summary>
        string m_BeforeName;
        string m_AfterName;

        #endregion

        /// <summary>
        /// 測量結果の盛土ID
        /// </summary>
        internal int BrakeID
        {
            get { return DbBrakeField.BrakeID; }
        }

        /// <summary>
        /// 横断中心線交点ID
        /// </summary>
        internal int HorizontalID
        {
            get { return DbBrakeField.HorizontalID; }
        }

        /// <summary>
        ///  測点名前１
        /// </summary>
        public string BeforeName
        {
            get { return m_BeforeName; }
            set { m_BeforeName = value; }
        }

        /// <summary>
        ///  測点名前２
        /// </summary>
        public string AfterName
        {
            get { return m_AfterName; }
            set { m_AfterName = value; }
        }

        /// <summary>
        ///  前方測点Ｎｏ
        /// </summary>
        public int? BeforStationNO
        {
            // Nullable, but GetBrakeList reads .Value, so any row that reaches it must have a
            // before-station number or an InvalidOperationException is thrown.
            get { return DbBrakeField.BeforStationNO; }
            set { DbBrakeField.BeforStationNO = value; }
        }

        /// <summary>
        ///  前方Ｎｏ～測定点経点
        /// </summary>
        public Distance BeforAddDist
        {
            get { return DbBrakeField.BeforAddDist; }
            set { DbBrakeField.BeforAddDist = value; }
        }

        /// <summary>
        /// 累加距離
        /// </summary>
        public Distance CumulativeDist
        {
            get { return DbBrakeField.CumulativeDist; }
            set { DbBrakeField.CumulativeDist = value; }
        }

        /// <summary>
        ///  後方測点Ｎｏ
        /// </summary>
        public int AfterStationNO
        {
            get { return DbBrakeField.AfterStationNO; }
            set { DbBrakeField.AfterStationNO = value; }
        }

        /// <summary>
        ///  後方Ｎｏ～測定点経点
        /// </summary>
        public Distance AfterAddDist
        {
            get { return DbBrakeField.AfterAddDist; }
            set { DbBrakeField.AfterAddDist = value; }
        }
        /// <summary>
        /// constructor
        /// </summary>
        public Brake()
        {
            // A new instance gets an empty row, so the properties have something to read and write
            // before any data is loaded.
            DbBrakeField = new DbBrake();
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="DbBrake"></param>
        internal Brake(DbBrake DbBrake)
        {
            // メンバに格納する

            DbBrakeField = DbBrake;
        }

        /// <summary>
        /// 盛土一覧を取得する
        /// </summary>
        /// <param name="instance"></param>
        public static List<Brake> GetBrakeList(BaseDataCenter instance)
        {
            // メンバの確保
            List<Brake> brkList = new List<Brake>();

            // DBから検索した列をMemberListに追加
            foreach (DbBrake aDB in instance.BrakeList)
            {
                // 生成
                Brake aBrake = new Brake(aDB);

                //測点名１	
                aBrake.AfterName = NumberPoint.ToString(aBrake.AfterStationNO, aBrake.AfterAddDist, instance.Horizontal.IntervalMain, instance.Prefix.PrefixNO);
                //測点名２	
                aBrake.BeforeName = NumberPoint.ToString(aBrake.BeforStationNO.Value, aBrake.BeforAddDist, instance.Horizontal.IntervalMain, instance.Prefix.PrefixNO);

                // 追加
                brkList.Add(aBrake);
            }

            // 累加距離でソート
            brkList.Sort(CompareByCumulativeDist);

            // Both names are formatted from instance.Horizontal.IntervalMain and
            // instance.Prefix.PrefixNO, so both must be set before this runs. The returned order
            // is ascending cumulative distance no matter what order instance.BrakeList is in.
            return brkList;
        }

        /// <summary>
        /// 累加距離で比較する
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static int CompareByCumulativeDist(Brake lhs, Brake rhs)
        {
            // Hands the comparison to the DbBrake rule so wrapped and raw lists sort the same way.
            // Both arguments are dereferenced, so neither may be null.
            return DbBrake.CompareByCumulativeDist(lhs.DbBrakeField, rhs.DbBrakeField);
        }
    }
}
