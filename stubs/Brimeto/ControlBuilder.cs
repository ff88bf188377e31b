// Stand-in for the outside Brimeto control-builder library: the interfaces that the program's
// Windows CE builders implement.
namespace Brimeto.Brasatec.Components.ControlBuilder.Builders
{
    public interface IControlBuilder
    {
        object BuildControl();
    }

    public interface IControlBuilderFactory
    {
        TControlBuilder CreateControlBuilder<TControlBuilder>() where TControlBuilder : IControlBuilder;
    }

    public interface ICheckBoxBuilder : IControlBuilder
    {
    }

    public interface ITextBoxBuilder : IControlBuilder
    {
    }

    public interface INumericUpDownBuilder : IControlBuilder
    {
    }

    public interface IComboBoxBuilder : IControlBuilder
    {
    }
}
