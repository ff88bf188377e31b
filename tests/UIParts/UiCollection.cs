using Xunit;

namespace ObveDex.Mobile.Tests.UIParts
{
    /// <summary>The window tests run one after another, never side by side.</summary>
    [CollectionDefinition("UI", DisableParallelization = true)]
    public class UiCollection
    {
    }
}
