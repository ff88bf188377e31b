using System;

namespace ObveDex.Mobile.Cad
{
    #region CadLayer class -----------------------------------------------
    /// <summary>
    /// A named drawing layer of a CadControl. Entities name their layer through CadEntity.Layer;
    /// the layer gives them its colour and line style when they are LayerDependence, and hides
    /// them all when it is not visible.
    /// </summary>
    public class CadLayer
    {
        public string Name { get; set; }
        /// <summary>
        /// Colour number of the layer; 0 draws in the foreground colour of the control.
        /// </summary>
        public int ColorNumber { get; set; }
        public CadEntity.LineStyle LineStyle { get; set; }
        public bool Visible { get; set; }
        /// <summary>
        /// Points of this layer are all drawn, even where they crowd each other on the screen.
        /// </summary>
        public bool ForceDrawPoint { get; set; }

        public CadLayer(string name, int colorNumber, CadEntity.LineStyle lineStyle, bool visible)
        {
            Name = name;
            ColorNumber = colorNumber;
            LineStyle = lineStyle;
            Visible = visible;
            ForceDrawPoint = false;
        }
    }
    #endregion
}
