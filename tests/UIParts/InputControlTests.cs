using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Mobile.Tests.UIParts
{
    /// <summary>
    /// The distance, angle and integer inputs: typed text is checked when the focus leaves the
    /// box; good text is taken and shown rounded with its unit, empty or wrong text brings the
    /// program's warning and keeps the focus in the box.
    /// </summary>
    [Collection("UI")]
    public class InputControlTests
    {
        private sealed class InputForm : BaseForm
        {
            public readonly TextBox Next = new TextBox();

            public InputForm(Control box)
            {
                Text = "入力";
                box.Location = new Point(10, 10);
                box.Size = new Size(200, 26);
                box.Name = "box";
                Next.Location = new Point(10, 50);
                Next.Name = "next";
                Controls.Add(box);
                Controls.Add(Next);
            }
        }

        static InputControlTests()
        {
            // The units and rounding the inputs take from the settings.
            ConstantData.DistanceUnit = DistanceUnit.Meter;
            ConstantData.AngleUnit = AngleUnit.DMS;
            ConstantData.DistanceCoordinateRound = 0.001;
            ConstantData.AngleRound = 1;
        }

        /// <summary>
        /// Types each text into the box and moves the focus on; returns, per text, the warnings
        /// shown and whether the focus stayed in the box.
        /// </summary>
        private static List<string> TypeAndLeave(Control box, params string[] texts)
        {
            List<string> seen = new List<string>();
            InputForm form = null;
            UiScript script = new UiScript();
            foreach (string text in texts)
            {
                script.Step(() =>
                {
                    form.Activate();
                    box.Focus();
                    box.Text = text;
                });
                script.Step(() =>
                {
                    form.Next.Focus();
                    bool kept = ((ContainerControl)form).ActiveControl == box;
                    seen.Add(string.Join(";", script.TakeDialogs()) + (kept ? " [kept]" : " [left]") + " " + box.Text);
                });
            }
            script.Run(() => form = new InputForm(box), f => f.ShowDialog());
            return seen;
        }

        private static string Warning(string name, params object[] args)
        {
            return UiScript.Resource("Caption_WarMes") + "|" + string.Format(UiScript.Resource(name), args);
        }

        [Fact]
        public void Distance_RefusesEmptyAndLetters_TakesNumberRoundedInMetres()
        {
            ComboBoxDistance box = new ComboBoxDistance();
            List<string> seen = TypeAndLeave(box, "", "12a", "12.3456");
            Assert.Equal(Warning("WarMes_InputData") + " [kept] ", seen[0]);
            Assert.Equal(Warning("WarMes_ExceptNumData") + " [kept] 12a", seen[1]);
            Assert.Equal(" [left] 12.346 m", seen[2]);
            Assert.Equal(12.346, box.Data.Data, 9);
        }

        [Fact]
        public void Distance_TakesATextTypedAgainThatItsListHolds()
        {
            // Basic measurement's target height with "1.000" in its history: "1" typed over a refused "1a" was
            // refused again (Mono's combo box raised no TextChanged for it).
            ComboBoxDistance box = new ComboBoxDistance();
            box.Items.Add("1.000");
            InputForm form = null;
            UiScript script = new UiScript();
            script.Step(() => { form.Activate(); box.Focus(); box.Text = "1"; box.Text = "1a"; })
                .Step(() => form.Next.Focus())
                .Step(() => { box.Text = "1"; form.Next.Focus(); })
                .Run(() => form = new InputForm(box), f => f.ShowDialog());
            Assert.Equal(new[] { Warning("WarMes_ExceptNumData") }, script.Dialogs);
            Assert.Equal(1.0, box.Data.Data, 9);
        }

        [Fact]
        public void Distance_TakesTheValueWrittenWhileItHasTheFocus()
        {
            // A measuring page writes its target height as it is activated, with the focus in the box: every 測定
            // was refused ('数字以外の文字が入力されています', the text with its unit was checked).
            ComboBoxDistance box = new ComboBoxDistance();
            InputForm form = null;
            string text = null;
            UiScript script = new UiScript();
            script.Step(() => { form.Activate(); box.Focus(); box.Data = (Distance)1.6; })
                .Step(() => { form.Next.Focus(); text = box.Text; })
                .Run(() => form = new InputForm(box), f => f.ShowDialog());
            Assert.Empty(script.Dialogs);
            Assert.Equal("1.600 m", text);
            Assert.Equal(1.6, box.Data.Data, 9);
        }

        [Fact]
        public void Distance_EmptyBoxLetsTheFocusGoToCancelWithoutWarning()
        {
            // Leaving a form by Cancel checks no input, as on the device (the coordinate record form, slope
            // settings and line offset only repeated the warning).
            ComboBoxDistance box = new ComboBoxDistance();
            InputForm form = null;
            bool kept = true;
            UiScript script = new UiScript();
            script.Step(() => { form.Activate(); box.Focus(); box.Text = ""; })
                .Step(() => { form.Controls.Find("button_Cancel2", true)[0].Focus(); kept = form.ActiveControl == box; })
                .Run(() => form = new InputForm(box), f => f.ShowDialog());
            Assert.Empty(script.Dialogs);
            Assert.False(kept);
        }

        [Fact]
        public void Distance_EmptyBoxInGroupWarnsOnceAfterAMessageBox_CancelLeaves()
        {
            // Line offset's refused OK: a message box, then the focus into the empty box (in a group box). Mono
            // checked the box again as the form was activated, and twice for one click into the next box.
            ComboBoxDistance box = new ComboBoxDistance();
            BaseGroupBox group = new BaseGroupBox();
            group.Controls.Add(box);
            InputForm form = null;
            bool left = false;
            UiScript script = new UiScript();
            script.Step(() => { form.Activate(); box.Focus(); box.Text = ""; })
                .Step(() => { MesBox.Show("P", MessageBoxIcon.Warning); box.Focus(); })
                .Step(() => { Win32API.SendMessage(form.Next.Handle, 0x0201, 1, 0); Win32API.SendMessage(form.Next.Handle, 0x0202, 0, 0); })
                .Step(() => { form.Controls.Find("button_Cancel2", true)[0].Focus(); left = !box.Focused; })
                .Run(() => { form = new InputForm(group); group.Size = new Size(300, 100); group.Controls.Add(form.Next); return form; }, f => f.ShowDialog());
            Assert.Equal(new[] { UiScript.Resource("Caption_WarMes") + "|P", Warning("WarMes_InputData") }, script.Dialogs);
            Assert.True(left);
        }

        [Fact]
        public void String_EmptyBoxLetsAButtonBesideItFillIt()
        {
            // Line offset's refused OK put the focus into the empty 点1; its 一覧 (which fills the box) only brought
            // 'データを入力してください' and never opened.
            ComboBoxString box = new ComboBoxString();
            box.DropDownStyleEx = ComboBoxStyle.DropDown;
            BaseButton list = new BaseButton();
            bool opened = false;
            string text = null;
            list.Click += delegate { opened = true; box.Text = "P1"; };
            BaseGroupBox group = new BaseGroupBox();
            group.Controls.Add(box);
            group.Controls.Add(list);
            InputForm form = null;
            UiScript script = new UiScript();
            script.Step(() => { form.Activate(); box.Focus(); })
                .Step(() => { Win32API.SendMessage(list.Handle, 0x0201, 1, 0); Win32API.SendMessage(list.Handle, 0x0202, 0, 0); })
                .Step(() => text = box.Text)
                .Run(() => { form = new InputForm(group); group.Size = new Size(300, 100); list.Location = new Point(220, 10); return form; }, f => f.ShowDialog());
            Assert.Empty(script.Dialogs);
            Assert.True(opened);
            Assert.Equal("P1", text);
        }

        [Fact]
        public void Distance_EmptiedBoxIsRefusedAtTheSecondClickOnAButtonToo()
        {
            // The road's ピッチ emptied: the first OK was refused, the focus came back into the now-empty box, and
            // the second OK went through (the road stored with no pitch).
            ComboBoxDistance box = new ComboBoxDistance();
            BaseButton ok = new BaseButton();
            bool clicked = false;
            ok.Click += delegate { clicked = true; };
            InputForm form = null;
            UiScript script = new UiScript();
            script.Step(() => { form.Activate(); box.Focus(); box.Text = "20"; form.Next.Focus(); })
                .Step(() => { box.Focus(); box.Text = ""; })
                .Step(() => { Win32API.SendMessage(ok.Handle, 0x0201, 1, 0); Win32API.SendMessage(ok.Handle, 0x0202, 0, 0); })
                .Step(() => box.Focus())
                .Step(() => { Win32API.SendMessage(ok.Handle, 0x0201, 1, 0); Win32API.SendMessage(ok.Handle, 0x0202, 0, 0); })
                .Run(() => { form = new InputForm(box); ok.Location = new Point(220, 10); form.Controls.Add(ok); return form; }, f => f.ShowDialog());
            Assert.Equal(new[] { Warning("WarMes_InputData"), Warning("WarMes_InputData") }, script.Dialogs);
            Assert.False(clicked);
        }

        [Fact]
        public void Distance_RefusesValueOutOfRange()
        {
            ComboBoxDistance box = new ComboBoxDistance();
            box.Min = 0;
            box.Max = 100;
            List<string> seen = TypeAndLeave(box, "150", "-1.5", "99.9");
            Assert.Equal(Warning("WarMes_OverRange", "0.000", "100.000") + " [kept] 150", seen[0]);
            Assert.Equal(Warning("WarMes_OverRange", "0.000", "100.000") + " [kept] -1.5", seen[1]);
            Assert.Equal(" [left] 99.900 m", seen[2]);
            Assert.Equal(99.9, box.Data.Data, 9);
        }

        [Fact]
        public void Angle_RefusesBadMinutesAndRange_TakesDegreesMinutesSeconds()
        {
            ComboBoxAngle box = new ComboBoxAngle();
            List<string> seen = TypeAndLeave(box, "12.75", "400", "", "12.3045");
            Assert.Equal(Warning("WarMes_InvalidInput") + " [kept] 12.75", seen[0]);
            Assert.Equal(Warning("WarMes_OverRange", "0", "360") + " [kept] 400", seen[1]);
            Assert.Equal(Warning("WarMes_InputData") + " [kept] ", seen[2]);
            Assert.Equal(" [left] 12°30'45\"", seen[3]);
            Assert.Equal(12.5125, box.Data.ToDegree(), 9);
        }

        [Fact]
        public void Integer_RefusesFractionsAndSigns_TakesWholeNumber()
        {
            ComboBoxInt box = new ComboBoxInt();
            List<string> seen = TypeAndLeave(box, "12.5", "4-2", "", "42");
            Assert.Equal(Warning("WarMes_ExceptNumData") + " [kept] 12.5", seen[0]);
            Assert.Equal(Warning("WarMes_NegaEnabelTop") + " [kept] 4-2", seen[1]);
            Assert.Equal(Warning("WarMes_InputData") + " [kept] ", seen[2]);
            Assert.Equal(" [left] 42", seen[3]);
            Assert.Equal(42, box.Data);
        }

        [Fact]
        public void DistanceTextBox_RefusesLetters_TakesNumber()
        {
            TextBoxDistance box = new TextBoxDistance(new System.ComponentModel.Container());
            List<string> seen = TypeAndLeave(box, "abc", "1.5");
            Assert.Equal(Warning("WarMes_ExceptNumData") + " [kept] abc", seen[0]);
            Assert.Equal(" [left] 1.500 m", seen[1]);
            Assert.Equal(1.5, box.Data.Data, 9);
        }

        [Fact]
        public void IconList_StaysOpenOnDropDown_WithARowChosenBefore()
        {
            // The form-control measuring page's 管理項目: the icon list closed as soon as it opened, and
            // the box's own (blank) list stayed open over it; with the 32-px icons the list was sized and
            // clicked on 24-px rows (a sliver), and a click on the chosen row never reached the list's hook.
            ComboBoxString box = new ComboBoxString();
            bool open = false, closed = false;
            UiScript script = new UiScript();
            script.Step(() =>
            {
                box.DropDownListIcon = true;
                box.IconDataList = new List<Icon> { new Icon(SystemIcons.Application, 32, 32) };
                box.IconViewItem.Add(new ListViewItem("CL", 0));
                box.IconViewItem.Add(new ListViewItem("R1", 0));
                box.IconSelectIndex = 1;
                box.DroppedDown = true;
            }).Step(() =>
            {
                ListView list = (ListView)box.Parent.Controls.Find("combobox_listview", false)[0];
                open = list.Visible && !box.DroppedDown && list.GetItemRect(0).Top >= 0 && list.GetItemRect(1).Bottom <= list.ClientSize.Height;
                // A click on the chosen row (R1, 20 px into it) closes the list.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, list.GetItemRect(1).Top + 20, 0) });
                closed = !list.Visible;
            }).Run(() => new InputForm(box), f => f.ShowDialog());
            Assert.True(open);
            Assert.True(closed);
        }
    }
}
