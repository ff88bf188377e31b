/*
 * Saves and restores the state used to resume the last session through RegistryMgr: the job name,
 * the horizontal-angle offset, the instrument station and whether it is a control/benchmark point,
 * and the road and cross-section selections. Read loads all of them, with defaults for missing
 * values. Each static Write method persists one item, and the instance Write calls them all. Clear
 * resets every item. ClearStation resets only the station-related items and keeps the job and
 * selections.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public class JobReturnPrmIO
    {
        #region reg key

        /// <summary>
        /// Every value in this class is stored as a named value under this key.
        /// </summary>
        private const string RootPathReg = @"App\PowerShutdown";
        private const string JobNameReg = "Jobname";
        private const string HAOffsetReg = "HAOffset";
        private const string StationIDReg = "StationID";
        private const string StationUseCPandBMReg = "StationUseCPandBM";
        private const string RoadSelectedIndexReg = "RoadSelectedIndex";
        /// <summary>
        /// The XSectTypeSelectedIndex property is stored under this value name. Changing the string
        /// would stop existing stored values from being read.
        /// </summary>
        private const string XSetTypeSelectedIndexReg = "XSetTypeSelectedIndex";

        #endregion

        #region プロパティ

        /// <summary>
        /// 前回使用したjob名
        /// </summary>

        public string JobName { get; private set; }

        /// <summary>
        /// 前回使用した器械点
        /// </summary>
        public int StationID { get; private set; }

        /// <summary>
        /// 前回使用の器械点は制御点＆こう配変化点か
        /// </summary>
        public bool StationUseCPandBM { get; private set; }

        /// <summary>
        /// 水平角の補正値
        /// </summary>
        public Angle HAOffset { get; private set; }

        /// <summary>
        /// 道路の選択情報
        /// </summary>
        public int RoadSelectedIndex { get; private set; }

        /// <summary>
        /// 道路断面の選択
        /// </summary>
        public int XSectTypeSelectedIndex { get; private set; }

        #endregion

        #region 公開メンバ

        public void Read()
        {
            // A missing job name reads as an empty string, and a missing offset as
            // Angle.DataEmpty.
            JobName = (string)RegistryMgr.GetValue(RootPathReg, JobNameReg, string.Empty);
            HAOffset = RegistryAngle.GetValue(RootPathReg, HAOffsetReg, Angle.DataEmpty);

            // -1 means no station has been stored.
            StationID = (int)RegistryMgr.GetValue(RootPathReg, StationIDReg, -1);
            // The flag is stored as an int. Only 1 reads as true; 0, a missing value or any other
            // number reads as false.
            int useCPandBM = (int)RegistryMgr.GetValue(RootPathReg, StationUseCPandBMReg, 0);
            StationUseCPandBM = (useCPandBM == 1);

            RoadSelectedIndex = (int)RegistryMgr.GetValue(RootPathReg, RoadSelectedIndexReg, -1);
            XSectTypeSelectedIndex = (int)RegistryMgr.GetValue(RootPathReg, XSetTypeSelectedIndexReg, -1);
        }

        /// <summary>
        /// レジストリ情報を更新する。（例外処理は呼出側で実装すること）
        /// </summary>
        public void Write()
        {

            WriteJobName(JobName);
            WriteHAOffset(HAOffset);
            // The station ID and its control/benchmark flag are always written together so they
            // stay consistent.
            WriteStation(StationID, StationUseCPandBM);
            WriteRoadSelectedIndex(RoadSelectedIndex);
            WriteXSectTypeSelectedIndex(XSectTypeSelectedIndex);
        }

        /// <summary>
        /// 前回使用したジョブ名の保存
        /// </summary>
        /// <param name="jobName"></param>
        public static void WriteJobName(string jobName)
        {
            RegistryMgr.SetValue(RootPathReg, JobNameReg, jobName);
        }

        /// <summary>
        /// 水平角のオフセット保存
        /// </summary>
        /// <param name="haOffset"></param>
        public static void WriteHAOffset(Angle haOffset)
        {
            RegistryAngle.SetValue(RootPathReg, HAOffsetReg, haOffset);
        }

        /// <summary>
        /// 前回使用した器械点
        /// </summary>
        /// <param name="stationID"></param>
        /// <param name="useControlAndBMPoint"></param>
        public static void WriteStation(int stationID, bool useControlAndBMPoint)
        {
            RegistryMgr.SetValue(RootPathReg, StationIDReg, stationID);
            int useCPandBM = (useControlAndBMPoint) ? 1 : 0;
            RegistryMgr.SetValue(RootPathReg, StationUseCPandBMReg, useCPandBM);
        }

        /// <summary>
        /// 道路の選択情報
        /// </summary>
        /// <param name="roadSelectedIndex"></param>
        public static void WriteRoadSelectedIndex(int roadSelectedIndex)
        {
            RegistryMgr.SetValue(RootPathReg, RoadSelectedIndexReg, roadSelectedIndex);
        }

        /// <summary>
        /// 道路断面の選択
        /// </summary>
        /// <param name="roadXSectTypeSelectedIndex"></param>
        public static void WriteXSectTypeSelectedIndex(int roadXSectTypeSelectedIndex)
        {
            RegistryMgr.SetValue(RootPathReg, XSetTypeSelectedIndexReg, roadXSectTypeSelectedIndex);
        }

        /// <summary>
        /// 初期化する
        /// </summary>
        public static void Clear()
        {
            // Read is not called first, so every stored value is overwritten with these defaults.
            JobReturnPrmIO jrpio = new JobReturnPrmIO();
            jrpio.JobName = null;
            jrpio.HAOffset = Angle.DataEmpty;
            jrpio.StationID = -1;
            jrpio.StationUseCPandBM = false;
            jrpio.RoadSelectedIndex = -1;
            jrpio.XSectTypeSelectedIndex = -1;
            jrpio.Write();
        }

        public static void ClearStation()
        {
            JobReturnPrmIO jrpio = new JobReturnPrmIO();
            // Reads first so that the job name and the road and cross-section indices are written
            // back unchanged. Only the station, its flag and the horizontal-angle offset are
            // reset.
            jrpio.Read();

            jrpio.HAOffset = Angle.DataEmpty;
            jrpio.StationID = -1;
            jrpio.StationUseCPandBM = false;

            jrpio.Write();
        }

        #endregion
    }
}
