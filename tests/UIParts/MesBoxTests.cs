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

        private sealed class Page : BaseFormPageManage
        {
            public bool WasActivated;
            protected override void OnActivated() { base.OnActivated(); WasActivated = true; }
        }

        private sealed class Pages : BaseFormPageManage
        {
            public readonly Page First = new Page(), Second = new Page();
            public Pages() { Add(First); Add(Second); MoveToTheStartPage(0); }
        }

        [Fact]
        public void RecordedMessage_LeavesThePageGoneBackToActivated()
        {
            // A page records (the timed "recorded" box) and goes back: the page it goes back to is
            // activated, as its set observation and stake-out pages need.
            bool activated = false;
            Pages pages = null;
            // No status bar of an earlier test is told of these pages (it knows the program's pages only).
            System.IntPtr bar = BaseForm.HandleStatusBar;
            BaseForm.HandleStatusBar = System.IntPtr.Zero;
            UiScript script = new UiScript();
            script
                .Step(() => pages.MoveToThePage(pages.Second))
                .Step(() =>
                {
                    pages.First.WasActivated = false;
                    MesBoxTimerForm.ShowRecordedMessage();
                    pages.Second.Close();
                    activated = pages.First.WasActivated;
                })
                .Run(() => pages = new Pages(), f => f.ShowDialog());
            BaseForm.HandleStatusBar = bar;
            Assert.True(activated);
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
