/*
 * Checks how the main window behaves after start-up. The logged-in role decides the caption
 * buttons and the visible side-bar tabs, and the login dialog accepts only the right password. Log
 * calls reach both the list box and the debug logger, closing is guarded, and message boxes size
 * themselves to long text. The tray hides and restores the window, and skin colours are applied
 * and kept. Each test begins with Data.Reset, and any setting it changes is reset so that the
 * shared Program state does not leak into later tests. All control access goes through Ui.Run
 * because the forms live on a UI thread separate from the test thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using MidaRel.Enums;
using MidaRel.Models;
using Xunit;

namespace MidaRel.Tests
{
    /// <summary>The main window behind the licence, login and rights, side bar, logs, skin, close rules.</summary>
    public class MainWindowTests
    {
        [Fact]
        public void Admin_logs_in_with_full_rights_and_the_side_bar_switches_pages()
        {
            Data.Reset();
            MainForm form = Data.OpenMain();
            Assert.Equal(EMasterUserType.SuperAdmin, MasterData.Authority);
            // A super admin gets three caption buttons; an operator gets none.
            Assert.Equal(3, Ui.Run(() => form.SystemButtons.Count));
            var tabs = Ui.Field<DSkinTabControl>(form, "dTabControlMain");
            // All four pages exist for the admin, and each side-bar item below must select its own
            // page when clicked.
            Assert.Equal(4, Ui.Run(() => tabs.TabPages.Count));
            foreach (string item in new[] { "dTabItemOperation", "dTabItemQuery", "dTabItemSetting", "dTabItemDisplay" })
            {
                var tabItem = Ui.Field<CustomTabItem>(form, item);
                Assert.True(Ui.Run(() => tabItem.Visible));
                Ui.Run(() => Ui.Click(tabItem));
                // Assert.Same checks that the item is bound to exactly the page the tab control
                // now shows.
                Assert.Same(tabItem.TabPage, Ui.Run(() => tabs.SelectedTab));
                Assert.True(Ui.Run(() => tabItem.Selected));
            }
            Ui.Run(() => form.Hide());
        }

        [Fact]
        public void Operator_loses_the_caption_buttons_and_the_admin_pages()
        {
            Data.Reset();
            // Logs in as "op", which the next assertion shows has the Operator role.
            MainForm form = Data.OpenMain("op");
            Assert.Equal(EMasterUserType.Operator, MasterData.Authority);
            Assert.Equal(0, Ui.Run(() => form.SystemButtons.Count));
            // Only the display page stays reachable for an operator.
            Assert.False(Ui.Run(() => Ui.Field<CustomTabItem>(form, "dTabItemOperation").Visible));
            Assert.False(Ui.Run(() => Ui.Field<CustomTabItem>(form, "dTabItemQuery").Visible));
            Assert.False(Ui.Run(() => Ui.Field<CustomTabItem>(form, "dTabItemSetting").Visible));
            Assert.True(Ui.Run(() => Ui.Field<CustomTabItem>(form, "dTabItemDisplay").Visible));
            Ui.Run(() => form.Hide());
        }

        [Fact]
        public void Wrong_password_is_refused_and_the_right_one_accepted()
        {
            Data.Reset();
            // With RememberUserName on, a successful login stores the name in Settings.UserName,
            // which is checked at the end.
            Program.Settings.RememberUserName = true;
            LoginForm login = Ui.Run(() => { var f = new LoginForm("MidaRel"); f.Show(); return f; });
            Ui.Run(() =>
            {
                login.Controls.Find("dTextBoxUserName", true)[0].Text = "admin";
                login.Controls.Find("dTextBoxPassword", true)[0].Text = "wrong";
                Ui.Click(login.Controls.Find("dButtonLogin", true)[0]);
            });
            // A wrong password shows an error and leaves DialogResult at None, so the dialog stays
            // open for another try.
            Assert.Contains(Ui.Seen, t => t.Contains("用户名或密码错误"));
            Assert.Equal(DialogResult.None, Ui.Run(() => login.DialogResult));
            Ui.Run(() =>
            {
                login.Controls.Find("dTextBoxPassword", true)[0].Text = "admin";
                Ui.Click(login.Controls.Find("dButtonLogin", true)[0]);
            });
            // The correct password closes the dialog with OK.
            Assert.Equal(DialogResult.OK, Ui.Run(() => login.DialogResult));
            Assert.Equal("admin", Program.Settings.UserName);
            Ui.Run(() => login.Dispose());
        }

        [Fact]
        public void Log_lines_reach_the_log_list_and_the_debug_log()
        {
            Data.Reset();
            MainForm form = Data.OpenMain();
            var logs = Ui.Field<DSkinListBox>(form, "dListBoxLogs");
            // The count is taken before logging so the check holds whatever start-up already
            // logged.
            int before = Ui.Run(() => logs.Items.Count);
            // The format arguments are applied: "{0}" with 42 gives 测试日志42, which both the list
            // and the logger must contain.
            Ui.Run(() => RecordManager.LogWarning("测试日志{0}", 42));
            Assert.Equal(before + 1, Ui.Run(() => logs.Items.Count));
            Assert.Contains("测试日志42", HandyModule.DebugHelper.Logger.ToString());
            Ui.Run(() => form.Hide());
        }

        [Fact]
        public void Closing_is_refused_while_running_or_saving_and_asks_for_confirmation()
        {
            Data.Reset();
            MainForm form = Data.OpenMain();
            // While RunningState is true, Close shows a stop-first message and the form is not
            // disposed.
            Ui.Run(() => { form.RunningState = true; form.Close(); });
            Assert.Contains(Ui.Seen, t => t.Contains("请先停止,再退出"));
            Assert.False(Ui.Run(() => form.IsDisposed));

            Ui.Run(() => form.RunningState = false);
            // A non-empty list of sort records still to be saved makes Close refuse with a saving
            // message.
            var pending = Ui.Field<List<SortRecord>>(form, "listSortRecord");
            // The record is added and removed under the list's lock. It is cleared right after the
            // close attempt so that the next Close reaches the exit confirmation.
            lock (pending)
            {
                pending.Add(new SortRecord { plasmaNo = "P1", SortDate = DateTime.Now });
                Ui.Run(() => form.Close());
                pending.Clear();
            }
            Assert.Contains(Ui.Seen, t => t.Contains("正在保存生产数据"));

            // Answering No to the exit confirmation keeps the form open.
            Ui.Reply("确定要退出吗", DialogResult.No);
            Ui.Run(() => form.Close());
            Assert.Contains(Ui.Seen, t => t.Contains("确定要退出吗"));
            Assert.False(Ui.Run(() => form.IsDisposed));
            Ui.Run(() => form.Hide());
        }

        /// <summary>The whole text fits: wrapped to more than one line, inside the label, the label above the buttons.</summary>
        private static void AssertFits(MessageBoxTips box)
        {
            // Helper that fails if the message label is one line only, cut off, or overlapping the
            // button panel.
            Control label = box.Controls.Find("dLabelMessage", true)[0];
            // Measures the text with word wrap at the label's width and no height limit, which
            // gives the height the wrapped text needs.
            Size needed = TextRenderer.MeasureText(label.Text, label.Font, new Size(label.Width, 0), TextFormatFlags.WordBreak);
            // More than one and a half font heights means at least two lines; for example, with a
            // font height of 20 the measured height must exceed 30.
            Assert.True(needed.Height > label.Font.Height * 3 / 2, "one line only");
            // The needed height fits in the label and the label's right edge lies inside the
            // client area, so no text is clipped.
            Assert.True(needed.Height <= label.Height && label.Right <= box.ClientSize.Width, $"cut: {needed} in {label.Size}");
            Assert.True(label.Bottom <= box.Controls.Find("buttonPanel", true)[0].Top);
        }

        [Fact]
        public void Long_messages_and_tips_wrap_and_the_box_grows_to_fit()
        {
            Data.Reset();
            MainForm form = Data.OpenMain();
            string text = "挑浆准备号:PD20261215001有未进行分拣的血浆信息,数据不能上传！请先完成分拣后再上传。";
            // Starts non-null so the test fails if the handler never ran.
            Exception fault = new Exception("not shown");
            // The handler runs for the tips box showing this exact text. It checks the layout,
            // then closes the box with OK so that the modal Show returns.
            Ui.On<MessageBoxTips>(f => Ui.MessageText(f) == text, f =>
            {
                // Record.Exception keeps an assertion failure from throwing on the UI thread, so
                // it can be asserted on the test thread afterwards.
                fault = Record.Exception(() => AssertFits(f));
                f.DialogResult = DialogResult.OK;
            });
            Ui.Run(() => MessageBoxTips.Show(text, "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk));
            Assert.Null(fault);

            // ShowTips is called without Ui.Run, so the test polls until a visible tip box with
            // this text exists before checking its layout.
            MessageBoxTips.ShowTips("非" + text);
            Ui.WaitUntil(() => Application.OpenForms.OfType<MessageBoxTips>().Any(f => f.Visible && Ui.MessageText(f) == "非" + text));
            Ui.Run(() => AssertFits(Application.OpenForms.OfType<MessageBoxTips>().First(f => Ui.MessageText(f) == "非" + text)));
            Ui.Run(() => form.Hide());
        }

        [Fact]
        public void Tray_takes_the_closed_window_and_shows_it_again_and_the_position_is_kept()
        {
            Data.Reset();
            // Set before the form opens and reset in finally, so that other tests open without a
            // tray icon.
            Program.Settings.ShowTray = true;
            try
            {
                MainForm form = Data.OpenMain();
                Assert.True(Ui.Run(() => form.niTray.Visible));
                // With the tray on, Close hides the window instead of disposing it.
                Ui.Run(() => form.Close());
                Assert.False(Ui.Run(() => form.Visible || form.IsDisposed));
                Ui.Run(() => Ui.Click(form, "tsmiTrayShow"));
                Assert.True(Ui.Run(() => form.Visible));
                Ui.Run(() =>
                {
                    form.WindowState = FormWindowState.Normal;
                    form.Location = new Point(15, 25);
                    form.Size = new Size(1100, 780);
                });
                // Moving and resizing the normal window writes the position and size straight into
                // the settings.
                Assert.Equal(new Point(15, 25), Program.Settings.MainFormPosition);
                Assert.Equal(new Size(1100, 780), Program.Settings.MainFormSize);
                Ui.Run(() => form.Hide());
            }
            finally
            {
                Program.Settings.ShowTray = false;
            }
        }

        [Fact]
        public void Skin_colour_is_applied_to_the_window_and_kept_in_the_settings()
        {
            Data.Reset();
            MainForm form = Data.OpenMain();
            var colours = Ui.Field<DSkinListBox>(form, "dListBoxColorOptions");
            // Item 3 of the colour list is paired with SkinBackColors[2], so the list's items are
            // offset by one from the colour array.
            Color chosen = Program.Settings.SkinBackColors[2];
            Ui.Run(() => Ui.Click(colours.Items[3]));
            Assert.Equal(chosen.ToArgb(), Program.Settings.BackgroundColor.ToArgb());
            // Choosing a colour turns off the background image.
            Assert.False(Program.Settings.UseBackgroundImage);
            Assert.Equal(chosen.ToArgb(), Ui.Run(() => form.BackColor.ToArgb()));
            Ui.Run(() => form.Hide());
        }
    }
}
