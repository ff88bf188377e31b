using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public static class RoadTools
    {
        /// <summary>
        /// データパス種類
        /// </summary>
        public enum StackDataType
        {
            Radius,		    //半径
            Radius1,		//半径C1
            Radius2,		//半径C2
            ParamA,		    //パラメータA
            ParamA1,		//パラメータA1
            ParamA2,		//パラメータA2
            Length,		    //長さ
            Angle,		    //角度

            CumulativeDist,	//追加距離
            IPName,	        //IP名称

            StationNoName,	//測点名称
            RoadPointName,  //道路管理点名称
            Elevation,		//標高
            VCL,		    //縦断CL
            WfromCL,		//幅(前CLからの)
            HfromCL,		//高さ(前CLからの)
            ElemW,		    //要素幅
            ElemH,		    //要素高さ
            VP,		        //Vピッチ
            GD,		        //勾配
            BFTemplateName, //文字フォーマット名
            PlusP1Name,		//追加点１名称
            PlusP2Name,		//追加点２名称
            PlusDivNum,	    //追加分割数
        };
            
        /// <summary>
        /// データパスの文字列取得
        /// </summary>
        /// <param name="type">データパス種類</param>
        /// <returns>文字列</returns>
        public static string GetStackPath(StackDataType type)
        {
            // The enum member name is the path, so renaming a member changes the stored path key.
            return type.ToString();
            
        }

        /// <summary>
        /// 追加距離の丸め値(m)
        /// </summary>
        /// <returns></returns>
        public static double GetCumulativeDistPrecision()
        {
            double val;
            // Rounding step in distance units: 0.001 keeps three decimals, e.g. 12.3456 becomes
            // 12.346.
            val = 0.001;
            return val;
        }

        /// <summary>
        /// 距離を文字列に変換
        /// </summary>
        /// <param name="distances">距離</param>
        /// <returns>文字列</returns>
        public static string DistToString(Distance distances)
        {
            //表示精度取得
            double precision = RoadTools.GetCumulativeDistPrecision();
            //単位にあった丸め
            Distance roundDist = Distance.Round(distances, ConstantData.DistanceUnit, precision);
            //単位・精度にあったフォーマット取得
            string format = Distance.MakeFormatString(ConstantData.DistanceUnit, precision.ToString());
            // Rounding and format share one precision, so the text shows exactly the rounded
            // digits.
            return roundDist.ToString(format);
        }

        /// <summary>
        /// 距離を文字列に変換
        /// </summary>
        /// <param name="distances">距離</param>
        /// <param name="unit">単位</param>
        /// <returns>文字列</returns>
        public static string DistToString(Distance distances, string unit)
        {
            var distStr = DistToString(distances);
            // The unit is appended only to non-empty text, so an empty result stays empty and no
            // lone unit is shown.
            if (distStr.Length > 0)
            {
                distStr += unit;
            }
            return distStr;
        }

        /// <summary>
        /// 削除確認メッセージ
        /// </summary>
        /// <param name="deleteType">削除種類</param>
        /// <param name="deleteName">削除名</param>
        /// <returns>結果</returns>
        public static DialogResult ShowDeleteConfirmMessage(string deleteType, string deleteName)
        {
            // The caller checks the returned DialogResult; this helper deletes nothing itself.
            return MesBox.Show(string.Format(
                Properties.Resources.MessageDeleteConfirmFormat,
                deleteType,
                deleteName),
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 丸める
        /// </summary>
        public static Distance Round(Distance distance)
        {
            //単位系取得
            var unitSystem = ConstantData.DistanceUnit;

            //表示精度取得
            double precision = RoadTools.GetCumulativeDistPrecision();

            // Uses the same unit and precision as DistToString, so a rounded value equals its
            // displayed text.
            return Distance.Round(distance, unitSystem, precision);
        }

    }
}
