/*
 * Lists the import source formats; members are numbered from 0 in order, so new ones belong at the
 * end.
 */
namespace ObveDex.Mobile.DataExchange
{
    #region ImportFormat
    public enum ImportFormat
    {      
        APA_Coord,      //〔座標〕APA形式
        SIMA_Coord,     //〔座標〕TSメモリ形式
        CSV_Coord,      //〔座標〕CSV形式
        SIMA_Road,      //［道路データ］TSメモリ形式
        GTFormControl,  //法面計測(GTFormControlファイル)
        RXL_Road,       //路線(RXLファイル)
        DXF,            //DXF

    }
    #endregion
}
