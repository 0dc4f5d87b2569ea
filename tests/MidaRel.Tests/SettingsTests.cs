/*
 * Drives the settings menus of the main window. Each menu is opened by clicking its item, and a
 * handler registered beforehand with Ui.On edits the dialog that appears and closes it. The test
 * then checks Program.Settings or Program.Parameter, waits for the config file to be written, and
 * reloads it to show the change lasts. The handler must be registered before the click because the
 * click does not return until the dialog closes. Other tests cover operator refusals, deleting and
 * resetting parameter groups, user management, update checks against a local folder or a closed
 * port, and the caption strip buttons.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DSkin.Controls;
using FSLib.App.SimpleUpdater;
using HandyModule;
using HandyProcess;
using MidaRel.Enums;
using MidaRel.Models;
using Xunit;

namespace MidaRel.Tests
{
    /// <summary>软件设置, 软件参数, 用户管理, 检查更新, 调试日志 and 反馈.</summary>
    public class SettingsTests
    {
        /// <summary>
        /// Clicks the named menu item on the UI thread.
        /// </summary>
        private static void Menu(MainForm form, string item) => Ui.Run(() => Ui.Click(form, item));

        /// <summary>
        /// Polls until the file in the personal folder exists and contains the text, since it may
        /// be written after the dialog has closed.
        /// </summary>
        private static void WaitSaved(string file, string text) =>
            Ui.WaitUntil(() => File.Exists(Path.Combine(Program.PersonalFolder, file)) && File.ReadAllText(Path.Combine(Program.PersonalFolder, file)).Contains(text));

        [Fact]
        public void Dialogs_are_refused_for_an_operator()
        {
            Data.Reset();
            MainForm form = Data.OpenMain("op");
            // Seen messages are cleared so that only the three refusals below are counted.
            Ui.ClearSeen();
            Menu(form, "tsmiMoreSettings");
            Menu(form, "tsmiMoreParameter");
            Menu(form, "tsmiMoreUserManage");
            Assert.Equal(3, Ui.Seen.Count(t => t == "登录用户权限不足!"));
            Ui.Run(() => form.Hide());
        }

        [Fact]
        public void Application_settings_are_edited_in_the_property_grid_and_survive_a_restart()
        {
            Data.Reset();
            MainForm form = Data.OpenMain();
            Ui.On<ApplicationSettingsForm>(f => true, f =>
            {
                var grid = f.Controls.OfType<PropertyGrid>().Single();
                // Sets the value through TypeDescriptor on the grid's selected settings object,
                // the way an edit in the property grid would.
                TypeDescriptor.GetProperties(grid.SelectedObject)["MainFormName"].SetValue(grid.SelectedObject, "一号分拣线");
                f.Close();
            });
            Menu(form, "tsmiMoreSettings");
            // Reloading the file once it holds the new name shows that the name survives a
            // restart.
            WaitSaved("ApplicationConfig.json", "一号分拣线");
            SettingManager.LoadApplicationConfig();
            Assert.Equal("一号分拣线", Program.Settings.MainFormName);
            Ui.Run(() => form.Hide());
        }

        [Fact]
        public void Parameters_are_edited_saved_and_refused_while_running()
        {
            Data.Reset();
            MainForm form = Data.OpenMain();
            // The group count before the dialog, used to check that exactly one group was
            // inserted.
            int groups = Program.Parameter.HardwareList.Count;
            Ui.On<ParametersSettingsForm>(f => true, f =>
            {
                f.Controls.Find("dSkTextBoxCompanyCode", true)[0].Text = "C99";
                var pcPLC = (ProtocolControl)f.Controls.Find("pcPLC", true)[0];
                // The PLC protocol control has its own save button, found by its caption among the
                // nested controls.
                Ui.Click(AllControls(pcPLC).First(c => c is Button && c.Text == "保存"));
                var combo = (DCSkinComboBox)f.Controls.Find("dSkComboBoxHardware", true)[0];
                combo.Text = "二号线";
                Ui.Click(f.Controls.Find("dSkButtonInsert", true)[0]);
                var grid = (DSkinGridList)f.Controls.Find("dSkGridListHardware", true)[0];
                // The first numeric field in the hardware grid sets the first PLC parameter of the
                // new group, checked as 77 below.
                AllControls(grid).OfType<NumericUpDown>().First().Value = 77;
                f.Close();
            });
            // Answering No to the restart prompt leaves ReStartEnable false.
            Ui.Reply("系统检测到您更改了设备参数", DialogResult.No);
            Menu(form, "tsmiMoreParameter");
            Assert.Contains(Ui.Seen, t => t.Contains("系统检测到您更改了设备参数"));
            Assert.False(Program.Parameter.ReStartEnable);
            Assert.Equal(groups + 1, Program.Parameter.HardwareList.Count);
            Assert.Equal("二号线", Program.Parameter.SelectedData);
            Assert.Equal(77, Program.Parameter.HardwareList.Last().PLCParameters[0].Value);
            WaitSaved("ParametersConfig.json", "C99");
            SettingManager.LoadParametersConfig();
            Assert.Equal("C99", Program.Parameter.CompanyCode);
            Assert.Equal(77, Program.Parameter.HardwareList.Last().PLCParameters[0].Value);

            // While running, the parameter menu is refused. RunningState is reset in the same UI
            // call so that later steps are unaffected.
            Ui.Run(() => { form.RunningState = true; Ui.Click(form, "tsmiMoreParameter"); form.RunningState = false; });
            Assert.Contains(Ui.Seen, t => t.Contains("请停止运行，在操作"));
            Ui.Run(() => form.Hide());
        }

        [Fact]
        public void Parameter_groups_are_deleted_and_reset()
        {
            Data.Reset();
            // Two groups: the presets plus a second group whose Data is PD, which is made the
            // selected one.
            Program.Parameter.HardwareList = HardwareModel.GetPresetsList();
            // The stored choice is the group's Data (the product it is for), not its name.
            HardwareModel second = HardwareModel.GetPresets("二号线");
            second.Data = "PD";
            Program.Parameter.HardwareList.Add(second);
            Program.Parameter.SelectedData = "PD";
            ParametersSettingsForm form = Ui.Run(() => { var f = new ParametersSettingsForm(); f.Show(); return f; });
            // The combo opens on index 1, the group whose Data equals SelectedData.
            Assert.Equal(1, Ui.Run(() => ((ComboBox)form.Controls.Find("dSkComboBoxHardware", true)[0]).SelectedIndex));
            Ui.Run(() => Ui.Click(form.Controls.Find("dSkButtonDelete", true)[0]));
            // Deleting the selected group leaves only Default, and the selection falls back to it.
            Assert.Equal(new[] { "Default" }, Program.Parameter.HardwareList.Select(h => h.Name));
            Assert.Equal("Default", Program.Parameter.SelectedData);
            // Restore leaves exactly one non-null group.
            Ui.Run(() => Ui.Click(form.Controls.Find("dSkButtonReStore", true)[0]));
            Assert.Single(Program.Parameter.HardwareList);
            Assert.NotNull(Program.Parameter.HardwareList[0]);
            Ui.Run(() => form.Dispose());
        }

        [Fact]
        public void Users_are_added_changed_and_deleted_in_user_management()
        {
            Data.Reset();
            MainForm form = Data.OpenMain();
            // Set by the dialog handler. They start at values that no real choice would produce.
            string picked = null;
            int pickedAuthority = -1;
            Ui.On<MasterForm>(f => true, f =>
            {
                var name = f.Controls.Find("dTextBoxUserName", true)[0];
                var authority = (ComboBox)f.Controls.Find("dComboBoxAuthority", true)[0];
                var grid = (DSkinGridList)f.Controls.Find("dGridListUsers", true)[0];
                DSkinGridListRow Row(string user) => grid.Rows.First(r => (string)r.Cells[0].Value == user);
                name.Text = "zhang";
                f.Controls.Find("dTextBoxPassword", true)[0].Text = "pw1";
                // The combo's indexes follow EMasterUserType values, so casting the enum picks the
                // role.
                authority.SelectedIndex = (int)EMasterUserType.Operator;
                Ui.Click(f.Controls.Find("dButtonAdd", true)[0]);
                // A click on a user's row picks that user and shows its authority.
                Ui.Click(Row("admin"));
                picked = name.Text;
                pickedAuthority = authority.SelectedIndex;
                Ui.Click(Row("zhang"));
                authority.SelectedIndex = (int)EMasterUserType.Admin;
                // Update saves the new user's raised authority, which the database check below
                // confirms.
                Ui.Click(f.Controls.Find("dButtonUpdate", true)[0]);
                Ui.Click(Row("op"));
                Ui.Click(f.Controls.Find("dButtonDelete", true)[0]);
                f.Close();
            });
            // Pre-answers Yes to the confirmation raised when op is deleted.
            Ui.Reply("删除", DialogResult.Yes);
            Menu(form, "tsmiMoreUserManage");
            Assert.Equal("admin", picked);
            Assert.Equal((int)EMasterUserType.SuperAdmin, pickedAuthority);
            Assert.Equal(EMasterUserType.Admin, Program.DBManager.Select<MasterUser>(a => a.UserName == "zhang").Single().Authority);
            Assert.Empty(Program.DBManager.Select<MasterUser>(a => a.UserName == "op"));
            Ui.Run(() => form.Hide());
        }

        [Fact]
        public void Update_check_reports_a_newer_version_the_same_version_and_an_unreachable_address()
        {
            Data.Reset();
            MainForm form = Data.OpenMain();
            string folder = Path.Combine(Path.GetTempPath(), "updates-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Writes an update manifest with the given version, points the update URL at the
            // folder, then saves and reloads settings so that a new Updater is built. It pins the
            // current version to the program assembly's, runs the check from the menu and waits
            // for the expected message.
            void Check(string url, string version, string expected)
            {
                File.WriteAllText(Path.Combine(folder, "update_c.xml"), $"<UpdateInfo><AppVersion>{version}</AppVersion><RequiredMinVersion>1.0.0.0</RequiredMinVersion></UpdateInfo>");
                Updater before = Updater.Instance;
                Program.Settings.CheckUpdateURL = url;
                SettingManager.SaveAllSettings();
                SettingManager.LoadInitialSettings();
                // Waits for the new instance so that the version is not set on the old one.
                Ui.WaitUntil(() => Updater.Instance != before);
                Updater.Instance.Context.CurrentVersion = typeof(Program).Assembly.GetName().Version;
                Menu(form, "tsmiMoreUpdates");
                Ui.WaitSeen(expected);
            }
            Check(new Uri(folder).AbsoluteUri + "/{0}", "9.0.0.0", "发现了新版本：9.0.0.0");
            Check(new Uri(folder).AbsoluteUri + "/{0}", typeof(Program).Assembly.GetName().Version.ToString(), "没有新版本！");
            // A free loopback port with nothing listening makes the check end in an error message.
            Check($"http://127.0.0.1:{Ui.FreePort()}/{{0}}", "9.0.0.0", "更新发生了错误");
            Ui.Run(() => form.Hide());
        }

        [Fact]
        public void Caption_buttons_open_the_menu_the_skin_panel_and_the_debug_log()
        {
            Data.Reset();
            MainForm form = Data.OpenMain();
            RecordManager.LogInformation("调试日志测试行");
            Menu(form, "tsmiMoreShowDebugLog");
            DebugForm log = DebugForm.GetFormInstance(DebugHelper.Logger);
            Assert.True(Ui.Run(() => log.Visible));
            // The line reaches the debug form's text box later, so the test polls for it.
            Ui.WaitUntil(() => AllControls(log).OfType<TextBox>().Any(t => t.Text.Contains("调试日志测试行")));
            Ui.Run(() => log.Close());
            // The clicks below show that the strip's controls 0, 1 and 2 open the menu, the skin
            // panel and the debug log.
            Control strip = Ui.Run(() => form.Controls.Cast<Control>().Single(c => c.GetType().Name == "CaptionStrip"));
            Ui.Run(() => Ui.Click(strip.Controls[2]));
            Assert.True(Ui.Run(() => DebugForm.GetFormInstance(DebugHelper.Logger).Visible));
            Ui.Run(() => { DebugForm.GetFormInstance(DebugHelper.Logger).Close(); Ui.Click(strip.Controls[1]); });
            Assert.True(Ui.Run(() => Ui.Field<DSkinPanel>(form, "dPanelColorOptions").Visible));
            Ui.Run(() => Ui.Click(strip.Controls[0]));
            Assert.True(Ui.Run(() => Ui.Field<ContextMenuStrip>(form, "cmsMore").Visible));
            Ui.Run(() => Ui.Field<ContextMenuStrip>(form, "cmsMore").Close());
            Ui.Run(() => form.Hide());
        }

        /// <summary>
        /// Returns every descendant control depth first, each parent before its children.
        /// </summary>
        private static Control[] AllControls(Control root) =>
            root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c))).ToArray();
    }
}
