/*
 * Contract for CAD entities that report a line style and width.
 */
using System;

namespace ObveDex.Mobile.Cad
{
    public interface ICadLine
    {
        CadEntity.LineStyle GetLineStyle();
        Int32 GetLineWidth();
    }
}
