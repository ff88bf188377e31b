/*
 * Checks that forms built on BaseForm open with their title and with OK and Cancel inside the
 * client area, captioned from the resources, and that those buttons close them with the matching
 * DialogResult. Each test gives UiScript a factory for the form and a call that shows it modally.
 * The Step actions act on the form while it is shown, and the assertions after Run check what the
 * form recorded or returned. Two tests drive program forms by the names of their controls, and one
 * checks that the static BaseFormPageManage.BlockOnActivated is lowered when a dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Mobile.Tests.UIParts
{
    /// <summary>Every screen is a BaseForm: it opens with its title and OK/Cancel and closes through them.</summary>
    [Collection("UI")]
    public class BaseFormTests
    {
        /// <summary>A screen as the program's forms derive it.</summary>
        private sealed class SampleForm : BaseForm
        {
            /// <summary>
            /// The click handlers increment these counters, and the tests read them after the
            /// dialog has closed.
            /// </summary>
            public int OkClicks;
            public int CancelClicks;

            public SampleForm()
            {
                Text = "測点入力";
                // OK goes through CloseOK and Cancel through Close, and the tests expect
                // DialogResult.OK and DialogResult.Cancel from these paths.
                ButtonOKClick += (s, e) => { OkClicks++; CloseOK(); };
                ButtonCancelClick += (s, e) => { CancelClicks++; Close(); };
            }

            public BaseButton OkButton => ButtonOK.Control;

            public BaseButton CancelButtonControl => ButtonCancel.Control;
        }

        private static void AssertShownInside(Form form, Control button, string caption)
        {
            Assert.True(button.Visible, button.Name + " visible");
            // The button's rectangle is mapped to screen coordinates and back to the form's client
            // coordinates, so offsets of any containers are included. Contains needs the whole
            // rectangle inside, so a partly clipped button fails.
            Rectangle onForm = form.RectangleToClient(button.RectangleToScreen(button.ClientRectangle));
            Assert.True(form.ClientRectangle.Contains(onForm), button.Name + " at " + onForm + " inside " + form.ClientRectangle);
            Assert.Equal(caption, button.Text);
        }

        [Fact]
        public void Form_OpensWithTitleAndOkCancel_OkClosesWithOk()
        {
            // sample is set only when Run calls the factory; the step lambdas capture the variable
            // and read it later.
            SampleForm sample = null;
            DialogResult result = DialogResult.None;
            new UiScript()
                .Step(() =>
                {
                    Assert.True(sample.Visible);
                    Assert.Equal("測点入力", sample.Text);
                    AssertShownInside(sample, sample.OkButton, UiScript.Resource("Button_OK"));
                    AssertShownInside(sample, sample.CancelButtonControl, UiScript.Resource("Button_Cancel"));
                    sample.OkButton.PerformClick();
                })
                .Run(() => sample = new SampleForm(), f => result = sample.ShowDialog());
            Assert.Equal(1, sample.OkClicks);
            Assert.Equal(DialogResult.OK, result);
        }

        [Fact]
        public void Dialog_ClosedAfterRaisingTheBlockOnActivated_LowersIt()
        {
            // As InstInfoForm's Close and the Menu's job info do; else the main menu's close box went back to a
            // basic measurement that was never activated (blank angles, no remote commands).
            SampleForm sample = null;
            // The flag is raised while the dialog is open, just before OK closes it; 348 expects
            // the close to have lowered it.
            new UiScript()
                .Step(() => { BaseFormPageManage.BlockOnActivated = true; sample.OkButton.PerformClick(); })
                .Run(() => sample = new SampleForm(), f => sample.ShowDialog());
            Assert.False(BaseFormPageManage.BlockOnActivated);
        }

        [Fact]
        public void HorizontalAngleInput_OkKeepsTheTypedAngle()
        {
            // HorizontalAngleInputForm empties its angle on Cancel: OK must not run that path.
            ObveDex.Mobile.App.HorizontalAngleInputForm input = null;
            DialogResult result = DialogResult.None;
            // The angle is set as π/4 radians through the combo box's Data, so 365 expects 45
            // degrees to 9 decimal places.
            new UiScript()
                .Step(() =>
                {
                    ((ComboBoxAngle)input.Controls.Find("comboBox_HA", true)[0]).Data = (ObveDex.Mobile.Common.Angle)(Math.PI / 4);
                    ((Button)input.Controls.Find("button_OK", true)[0]).PerformClick();
                })
                .Run(() => input = new ObveDex.Mobile.App.HorizontalAngleInputForm(), f => result = input.ShowDialog());
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(45d, input.Angle.ToDegree(), 9);
        }

        [Fact]
        public void TargetSetEdit_OkClosesWithoutAskingForTheUnusedBoxes()
        {
            // Mono validates every box of a closing form, hidden and untouched ones too (TargetSetEditForm's PPM box).
            ObveDex.Mobile.App.TargetSetEditForm edit = null;
            DialogResult result = DialogResult.None;
            // The script is kept in a variable so that 378 can read its Dialogs: an empty list
            // means no message box came up while the form closed.
            UiScript script = new UiScript();
            script.Step(() => ((Button)edit.Controls.Find("button_OK", true)[0]).PerformClick())
                .Run(() => edit = new ObveDex.Mobile.App.TargetSetEditForm(new ObveDex.Mobile.App.TargetSetData(), new ObveDex.Mobile.App.TargetSetData(), true, true, false),
                     f => result = edit.ShowDialog());
            Assert.Empty(script.Dialogs);
            Assert.Equal(DialogResult.OK, result);
        }

        [Fact]
        public void Form_CancelButtonClosesWithCancel_CaptionFollowsType()
        {
            SampleForm sample = null;
            DialogResult result = DialogResult.None;
            new UiScript()
                .Step(() =>
                {
                    // The button types are switched while the form is shown, and 392–393 expect
                    // the captions Button_Prev and Button_Next to follow.
                    sample.ButtonCancelType = ButtonCancelType.Prev;
                    sample.ButtonOKType = ButtonOKType.Next;
                    AssertShownInside(sample, sample.CancelButtonControl, UiScript.Resource("Button_Prev"));
                    AssertShownInside(sample, sample.OkButton, UiScript.Resource("Button_Next"));
                    sample.CancelButtonControl.PerformClick();
                })
                .Run(() => sample = new SampleForm(), f => result = sample.ShowDialog());
            // One Cancel click, no OK click, and a Cancel result show that the Cancel button
            // closed the form by itself.
            Assert.Equal(1, sample.CancelClicks);
            Assert.Equal(0, sample.OkClicks);
            Assert.Equal(DialogResult.Cancel, result);
        }
    }
}
