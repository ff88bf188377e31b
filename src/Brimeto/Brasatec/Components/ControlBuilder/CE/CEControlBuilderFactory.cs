/*
 * Maps a requested builder interface to its CE implementation. Each call compares the type
 * argument with the four supported interfaces and returns a newly created builder, so callers
 * never share an instance.
 */
using System;
using Brimeto.Brasatec.Components.ControlBuilder.Builders;
using Brimeto.Brasatec.Components.ControlBuilder.CE.Builders;
namespace Brimeto.Brasatec.Components.ControlBuilder.CE
{
    public class CEControlBuilderFactory : IControlBuilderFactory
    {
        public TControlBuilder CreateControlBuilder<TControlBuilder>()
            where TControlBuilder : IControlBuilder
        {
            IControlBuilder controlBuilder = null;

            if (typeof(TControlBuilder) == typeof(ICheckBoxBuilder))
            {
                controlBuilder = new CECheckBoxBuilder();
            }
            else if (typeof(TControlBuilder) == typeof(ITextBoxBuilder))
            {
                controlBuilder = new CETextBoxBuilder();
            }
            else if (typeof(TControlBuilder) == typeof(INumericUpDownBuilder))
            {
                controlBuilder = new CENumericUpDownBuilder();
            }
            else if (typeof(TControlBuilder) == typeof(IComboBoxBuilder))
            {
                controlBuilder = new CEComboBoxBuilder();
            }

            // Only an exact match counts, so IControlBuilder itself or any interface derived from
            // a supported one falls through every branch and ends here.
            if (controlBuilder == null)
                throw new ArgumentException(
                    String.Format(
                        "Type parameter '{0}' is not supported",
                        typeof(TControlBuilder)));

            // The cast holds because the created builder implements exactly the interface that
            // matched.
            return (TControlBuilder)controlBuilder;
        }
    }
}
