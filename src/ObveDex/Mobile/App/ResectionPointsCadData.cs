/*
 * Holds one known point for resection: its survey coordinate, its raw total-station observation,
 * and the CAD point entity drawn for it, plus an optional CAD line entity. The CAD fields start
 * null and are filled only through their setters.
 */
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    // 輻輳計算用既知点に利用されるCAD情報と座標情報
    class ResectionPointsCadData
    {
        // 基準点座標
        private SurveyCoordinate m_Coord = new SurveyCoordinate();

        // 基準点観測情報
        private TSRawData m_TSRawData = new TSRawData();

        // 基準点のCAD情報
        private CadPointEntity m_CadPointEntity = null;

        // XY座標通りに線引きの場合
        private CadLineEntity m_CadLineEntity = null;
        
        public SurveyCoordinate Coord
        {
            get { return m_Coord; }
            set { m_Coord = value; }
        }
 
        public TSRawData TSRawData
        {
            get { return m_TSRawData; }
            // The held TSRawData object keeps its identity and is filled from the assigned value
            // by Copy, so references taken earlier through the getter still point to it. Coord, by
            // contrast, swaps the reference on assignment.
            set { m_TSRawData.Copy(value); }
        }

        public CadPointEntity CadPointEntity
        {
            get { return m_CadPointEntity; }
            set { m_CadPointEntity = value; }
        }

        public CadLineEntity CadLineEntity
        {
            get { return m_CadLineEntity; }
            set { m_CadLineEntity = value; }
        }
    }
}
