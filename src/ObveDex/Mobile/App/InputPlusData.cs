using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Calculation;
#if UseNRS
using ObveDex.Mobile.JobManager;
#else
using ObveDex.Mobile.Cad;
#endif

namespace ObveDex.Mobile.App
{
    class InputPlusData
    {
        private RoadPosition m_Pos1 = new RoadPosition();
        private RoadPosition m_Pos2 = new RoadPosition();

        public enum CreateType
        {
            Single,
            Div
        };

        public InputPlusData()
        {
            Clear();
        }

        public void Clear()
        {
            Pos1 = new RoadPosition();
            Pos2 = new RoadPosition();
            Div = 2;
            Type = CreateType.Single;
        }

        public RoadPosition Pos1
        {
            set { m_Pos1 = value; }
            get { return m_Pos1; }
        }
        public RoadPosition Pos2
        {
            set { m_Pos2 = value; }
            get { return m_Pos2; }
        }
        public int Div
        {
            set; get;
        }
        public CreateType Type
        {
            set; get;
        }
    }
}
