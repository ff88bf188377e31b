/*
 * An enum of four measurement types without explicit values, Dummy = 0 through HaVa = 3.
 */
namespace ObveDex.Mobile.App
{
    // Œv‘ª‰Â”\ƒ^ƒCƒv
    public enum CanMeasuretype
    {
        Dummy,
        HaVaSd1Sd2,
        HaVaSd,
        HaVa
    };
}
