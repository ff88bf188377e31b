/*
 * Lists the formats data can be exported to; each member takes an implicit integer from 0 in
 * declaration order, so APA_Coord is 0 and TOPSURVEY is 28.
 */
namespace ObveDex.Mobile.DataExchange
{
    #region ExportFormat
    /// <summary>
    /// Because values come from position, inserting or reordering members shifts every later value;
    /// append new formats after TOPSURVEY to keep existing numbers.
    /// </summary>
    public enum ExportFormat
    {      
        APA_Coord,                  //〔座標〕APA形式
        APA_Raw,                    //〔座標取得〕APA形式
        APA_Tsuikai,                //〔座標〕APA形式
        CSV_Coord,                  //〔座標〕CSV形式
        CSV_CrossRoadCoord,         //CSV：横断道路割付け
        CSV_Grid,                   //CSV：TSメモリ
        SIMA_Coord,                 //座標データ
        SIMA_CoordXSecMeasure,      //断面計測データ
        SIMA_CrossRaw,              //〔横断_原データ〕TSメモリ形式
        SIMA_CrossResult,           //〔横断_法成果〕TSメモリ形式
        SIMA_CrossRoadResult,       //〔横断_道路成果〕TSメモリ形式
        SIMA_CrossRoadCoord,        //横断割付
        SIMA_Road,                  //［道路データ］TSメモリ形式
        XSections,                  //Shape
        IntermediatePoint,          //中間点(DS-2)
        Bellerio_Raw,
        SDR2x_Coord,
        SDR2x_Raw,
        SDR33_Coord,
        SDR33_Raw,
        Log_HTML,
        RXL_Road,
        SIMA_CoordGrid,
        /// <summary>
        /// The four GSI members differ by the fields named in their suffix: HV, HVZ, NEZ or NEZHV.
        /// </summary>
        BellerioGSIHV,              //〔観測〕GSI形式（HV）
        BellerioGSIHVZ,             //〔観測〕GSI形式（HVZ）
        BellerioGSINEZ,             //〔座標〕GSI形式（NEZ）
        BellerioGSINEZHV,           //〔座標・観測〕GSI形式（NEZHV）
        TDSFILE,                    //〔座標〕TDSファイル形式
        TOPSURVEY,                  //〔座標〕TopSurvey形式

    }
    #endregion
}
