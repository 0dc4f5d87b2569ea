using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MidaRel.Tests
{
    /// <summary>
    /// The ways out of the program with the tray on (tray 退出 after 是, 取消 on the login window,
    /// restart after a device change), each in its own process, since the exit path ends the message loop.
    /// </summary>
    public class ExitTests
    {
        private static Process Start(string mode, string home)
        {
            var info = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, $"\"{typeof(ExitTests).Assembly.Location}\" {mode}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables.Remove("MIDAREL_RESTARTED");
            var process = Process.Start(info);
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        [Fact]
        public void Tray_exit_login_cancel_and_restart_end_the_process()
        {
            // A tray host on the test display, so that the tray icon is really docked.
            Process tray = File.Exists("/usr/bin/trayer") ? Process.Start("/usr/bin/trayer", "--edge bottom --align right") : null;
            var homes = new Dictionary<string, string>();
            var runs = new Dictionary<string, Process>();
            foreach (string mode in new[] { "tray-exit", "login-cancel", "restart" })
            {
                homes[mode] = Path.Combine(Path.GetTempPath(), "exit-" + mode + "-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(homes[mode]);
                runs[mode] = Start(mode, homes[mode]);
            }
            try
            {
                foreach (var run in runs)
                {
                    bool ended = run.Value.WaitForExit(120000);
                    if (!ended) run.Value.Kill();
                    Assert.True(ended && run.Value.ExitCode == 0, run.Key + (ended ? ": exit code " + run.Value.ExitCode : ": the process did not end"));
                }
            }
            finally
            {
                if (tray != null) tray.Kill();
            }
            // The new instance reads the PLC port changed before the restart.
            string restarted = Path.Combine(homes["restart"], "restarted.txt");
            var end = DateTime.Now.AddSeconds(60);
            while (!File.Exists(restarted) && DateTime.Now < end) System.Threading.Thread.Sleep(200);
            Assert.Equal("9109", File.ReadAllText(restarted));
        }

        /// <summary>A click on a button or menu item, wherever it is.</summary>
        private static void Click(object target) =>
            target.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null).Invoke(target, new object[] { EventArgs.Empty });

        /// <summary>
        /// The child process: the start-up set-up and the main window as LoadForm opens it after a granted licence, with
        /// the tray on; a timer answers the dialogs as a user would, then takes the way out named by the argument.
        /// </summary>
        public static int Main(string[] args)
        {
            Program.Initialize(args);
            if (Environment.GetEnvironmentVariable("MIDAREL_RESTARTED") == "1")
            {
                File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "restarted.txt"), Program.Parameter.PmPLC.IPPort.ToString());
                return 0;
            }
            string mode = args[0];
            Program.Settings.ShowTray = true;
            var handled = new HashSet<Form>();
            bool triggered = false;
            var load = new Form { ShowInTaskbar = false };
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && handled.Add(f)).ToArray())
                {
                    if (form is LoginForm && mode == "login-cancel")
                    {
                        form.DialogResult = DialogResult.Cancel;
                    }
                    else if (form is LoginForm)
                    {
                        form.Controls.Find("dTextBoxUserName", true)[0].Text = "admin";
                        form.Controls.Find("dTextBoxPassword", true)[0].Text = "admin";
                        Click(form.Controls.Find("dButtonLogin", true)[0]);
                    }
                    else if (form is ParametersSettingsForm)
                    {
                        Control plc = form.Controls.Find("pcPLC", true)[0];
                        Control[] all = plc.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).ToArray();
                        all.OfType<NumericUpDown>().First().Value = 9109;
                        Click(all.OfType<Button>().First(b => b.Text == "保存"));
                        Environment.SetEnvironmentVariable("MIDAREL_RESTARTED", "1");
                        form.Close();
                    }
                    else if (form is MessageBoxTips)
                    {
                        form.DialogResult = ((Button)form.AcceptButton).DialogResult;  // 是 / 确定
                    }
                }
                if (!triggered && mode != "login-cancel" && MasterData.UserName == "admin" && !load.Visible)
                {
                    triggered = true;
                    object item = typeof(MainForm).GetField(mode == "restart" ? "tsmiMoreParameter" : "tsmiTrayExit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program.MainForm);
                    // Posted, so that the dialogs it opens are answered by later ticks.
                    Program.MainForm.BeginInvoke(new Action(() => Click(item)));
                }
            };
            load.Shown += (s, e) =>
            {
                Program.MainForm = new MainForm();
                Program.MainForm.Show();
                load.Hide();
            };
            timer.Start();
            Application.Run(load);
            SettingManager.SaveAllSettings();
            return 0;
        }
    }
}
