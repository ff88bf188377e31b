/*
 * Holds the DataCenter given at construction, which cannot be replaced afterwards, plus a settable
 * list of BgiControl entries that the background-image forms receive.
 */
namespace ObveDex.Mobile.App
{
    #region Using
    using System.Collections.Generic;
    #endregion

    internal class BackGroundImageData
    {
        public BackGroundImageData(DataCenter dc)
        {
            this.DataCenter = dc;
        }

        #region Properties
        public DataCenter DataCenter { get; private set; }

        public List<BgiManager.BgiControl> BgiControls { get; set; }
        #endregion
    }
}
