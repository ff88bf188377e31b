using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Mobile.Tests.UIParts
{
    /// <summary>MesBox shows the message with the caption for its icon and returns the button pressed.</summary>
    [Collection("UI")]
    public class MesBoxTests
    {
        [Fact]
        public void Question_ShowsYesNoAndReturnsTheButtonPressed()
        {
            DialogResult first = DialogResult.None;
            DialogResult second = DialogResult.None;
            UiScript script = new UiScript();
            script
                .Step(() =>
                {
                    script.Answer = "No";
                    first = MesBox.Show("記録しますか？", MessageBoxIcon.Question);
                    script.Answer = "Yes";
                    second = MesBox.Show("記録しますか？", MessageBoxIcon.Question);
                })
                .Run(() => new Form(), f => Application.Run(f));
            Assert.Equal(DialogResult.No, first);
            Assert.Equal(DialogResult.Yes, second);
            string shown = UiScript.Resource("Caption_QueMes") + "|記録しますか？";
            Assert.Equal(new[] { shown, shown }, script.Dialogs);
        }

        [Fact]
        public void Warning_ShowsWarningCaptionAndReturnsOk()
        {
            DialogResult result = DialogResult.None;
            UiScript script = new UiScript();
            script
                .Step(() => result = MesBox.Show("入力してください", MessageBoxIcon.Exclamation))
                .Run(() => new Form(), f => Application.Run(f));
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new[] { UiScript.Resource("Caption_WarMes") + "|入力してください" }, script.Dialogs);
        }
    }
}
