using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MidaRel.Enums;
using MidaRel.Hosts;
using MidaRel.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MidaRel.Tests
{
    /// <summary>
    /// One UI thread for every test, the program's start-up set-up (behind the licence check), and an
    /// answerer that reads and answers the program's message boxes and dialogs.
    /// </summary>
    public static class Ui
    {
        private static readonly Form host;
        private static readonly List<Rule> rules = new List<Rule>();
        private static readonly List<string> seen = new List<string>();

        private class Rule
        {
            public Func<Form, bool> Match;
            public Action<Form> Respond;
        }

        static Ui()
        {
            var ready = new ManualResetEventSlim();
            Form created = null;
            var thread = new Thread(() =>
            {
                Program.Initialize(new string[0]);
                // An exception on the UI thread is reported instead of ending the message loop.
                Application.ThreadException += (s, e) => Console.WriteLine("UI thread exception: " + e.Exception);
                created = new Form { ShowInTaskbar = false, Text = "test host" };
                IntPtr handle = created.Handle;
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => Answer();
                timer.Start();
                ready.Set();
                Application.Run();
            })
            { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            host = created;
        }

        public static void Run(Action action) => host.Invoke(action);

        public static T Run<T>(Func<T> func) => (T)host.Invoke(func);

        /// <summary>Texts of every message box and tip shown so far.</summary>
        public static string[] Seen { get { lock (seen) return seen.ToArray(); } }

        public static void ClearSeen() { lock (seen) seen.Clear(); }

        /// <summary>Waits until a message box or tip containing the text has been shown.</summary>
        public static void WaitSeen(string text) => WaitUntil(() => Seen.Any(t => t.Contains(text)));

        /// <summary>Answers the next message box whose text contains <paramref name="text"/>.</summary>
        public static void Reply(string text, DialogResult result) =>
            On<MessageBoxTips>(f => MessageText(f).Contains(text), f => f.DialogResult = result);

        /// <summary>Handles the next modal form of type T that matches.</summary>
        public static void On<T>(Func<T, bool> match, Action<T> respond) where T : Form
        {
            lock (rules) rules.Add(new Rule { Match = f => f is T t && match(t), Respond = f => respond((T)f) });
        }

        public static void ClearRules() { lock (rules) rules.Clear(); }

        public static string MessageText(Form box) => box.Controls.Find("dLabelMessage", true).FirstOrDefault()?.Text ?? "";

        private static readonly HashSet<Form> handled = new HashSet<Form>();

        private static void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!form.Visible || handled.Contains(form))
                    continue;
                if (form is MessageBoxTips)
                {
                    lock (seen) seen.Add(MessageText(form));
                    handled.Add(form);
                    if (!form.Modal)
                        continue;
                }
                else if (!form.Modal || form is LoadingForm)
                {
                    continue;
                }
                Rule rule;
                lock (rules)
                {
                    rule = rules.FirstOrDefault(r => r.Match(form));
                    rules.Remove(rule);
                }
                // Another dialog may still be setting itself up: it is looked at again on the next tick.
                if (rule == null && !(form is MessageBoxTips))
                    continue;
                handled.Add(form);
                // Posted, so that a dialog the response opens is answered by a later tick.
                if (rule != null)
                    host.BeginInvoke(new Action(() => rule.Respond(form)));
                else if (form is MessageBoxTips && form.AcceptButton is Button accept)
                    form.DialogResult = accept.DialogResult;
            }
            handled.RemoveWhere(f => f.IsDisposed || !f.Visible);
        }

        /// <summary>Waits until the condition, checked on the UI thread, holds.</summary>
        public static void WaitUntil(Func<bool> condition, int timeoutMs = 15000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!Run(condition))
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("condition not met in time");
                Thread.Sleep(50);
            }
        }

        /// <summary>A private field of a form or control (the designer's controls).</summary>
        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);

        /// <summary>Raises the control's Click and MouseClick as a left click does, wherever the control is.</summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
        }

        public static void Click(object owner, string name)
        {
            object target = Field<object>(owner, name);
            if (target is ToolStripItem item)
                typeof(ToolStripItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { EventArgs.Empty });
            else
                Click((Control)target);
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// Data the tests share: an empty database, the seeded users, the sample batches of the
    /// station stand-in, a main window logged in as a chosen user.
    /// </summary>
    public static class Data
    {
        public static readonly string StationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "station-data.json");

        public static void Reset()
        {
            Ui.ClearRules();
            Ui.ClearSeen();
            Program.DBManager.DeleteAll<SortRecord>();
            Program.DBManager.DeleteAll<PlasmaData>();
            Program.DBManager.DeleteAll<PlasmaBacth>();
            Program.DBManager.DeleteAll<WaitStockData>();
            Program.DBManager.DeleteAll<MasterUser>();
            Program.DBManager.Insert(new MasterUser { UserName = "admin", Password = "admin", Authority = EMasterUserType.SuperAdmin });
            Program.DBManager.Insert(new MasterUser { UserName = "op", Password = "op", Authority = EMasterUserType.Operator });
        }

        /// <summary>Opens the main window as LoadForm does after a granted licence and logs in.</summary>
        public static MainForm OpenMain(string user = "admin", string password = null)
        {
            Ui.On<LoginForm>(f => true, f =>
            {
                f.Controls.Find("dTextBoxUserName", true)[0].Text = user;
                f.Controls.Find("dTextBoxPassword", true)[0].Text = password ?? user;
                Ui.Click(f.Controls.Find("dButtonLogin", true)[0]);
            });
            MainForm form = Ui.Run(() =>
            {
                Program.MainForm = new MainForm();
                Program.MainForm.Show();
                return Program.MainForm;
            });
            Ui.WaitUntil(() => MasterData.UserName == user);
            return form;
        }

        /// <summary>The cell texts of a grid's rows.</summary>
        public static List<string[]> Rows(DSkin.Controls.DSkinGridList grid) =>
            Ui.Run(() => Enumerable.Range(0, grid.Rows.Count).Select(i => grid.Rows[i].Cells.Select(c => c.Value?.ToString() ?? "").ToArray()).ToList());

        /// <summary>A station stand-in on a free port serving the sample data; the program points at it.</summary>
        public static StationService StartStation(string dataFile = null)
        {
            var station = new StationService(Ui.FreePort(), dataFile ?? StationFile, Path.Combine(Path.GetTempPath(), "station-uploads-" + Guid.NewGuid().ToString("N")));
            station.Start();
            Program.Parameter.WebserviceUrl = $"http://127.0.0.1:{station.Port}";
            Program.Parameter.Token = "routing";
            return station;
        }
    }
}
