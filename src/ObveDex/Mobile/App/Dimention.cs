/*
 * Two values that tell a 2D dimension setting from a 3D one.
 */
namespace ObveDex.Mobile.App
{
    public enum Dimention
    {
        Dimention_2D,
        Dimention_3D
    }
}
