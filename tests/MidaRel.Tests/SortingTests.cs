/*
 * Drives the whole sorting window end to end against a local code reader, a PLC host and a station
 * service fed from a generated batch file. Each test instance resets the data, starts the hosts
 * and points the program's TCP parameters at them, then Start downloads the batch, answers the
 * batch dialog and switches the line on. Scan and Saved synchronise with the window by polling the
 * PLC command log, the check grid and the database, since sorting and saving run off the test
 * thread. Dispose stops everything and restores the shared static group types for the next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DSkin.Controls;
using HandyProcess;
using Mono.Data.Sqlite;
using MidaRel.Enums;
using MidaRel.Hosts;
using MidaRel.Models;
using Newtonsoft.Json;
using Xunit;

namespace MidaRel.Tests
{
    /// <summary>The sorting line with the reader and PLC stand-ins.</summary>
    public class SortingTests : IDisposable
    {
        /// <summary>
        /// Both hosts are built with port 0 and their real ports are read back from Port when the
        /// protocol parameters are set.
        /// </summary>
        private readonly ReaderHost reader = new ReaderHost(0);
        private readonly PlcHost plc = new PlcHost(0);
        /// <summary>
        /// Assigned once in the constructor from the batch file written there, and stopped in
        /// Dispose.
        /// </summary>
        private readonly StationService station;

        // Bags of one production batch: P01 not past quarantine (channel 1), P02 past within a year (2),
        // P03/P05/P06/P07 past beyond a year (3), P04 past but not for production (4).
        private static readonly (string no, string q, string t, string y)[] Bags =
        {
            ("ST0124060100001", "0", "2", "0"), ("ST0124060100002", "1", "1", "1"), ("ST0124060100003", "1", "1", "0"),
            ("ST0124060100004", "1", "2", "0"), ("ST0124060100005", "1", "1", "0"), ("ST0124060100006", "1", "1", "0"),
            ("ST0124060100007", "1", "1", "0")
        };

        /// <summary>
        /// Order matters: the data is reset first, the hosts must be running before their ports are
        /// copied into the parameters, and the GUID file name keeps parallel or repeated instances
        /// from sharing a batch file.
        /// </summary>
        public SortingTests()
        {
            Data.Reset();
            reader.Start();
            plc.Start();
            string file = Path.Combine(Path.GetTempPath(), "sorting-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(file, JsonConvert.SerializeObject(new
            {
                stocks = new[] { new { stockId = "KF01", stockName = "一号冷库" } },
                batches = new[]
                {
                    new
                    {
                        // Totals agree with Bags: seven bags, six past quarantine and one (P01,
                        // "0") not. Derived fields trace as "ST0124060100007".Substring(4) giving
                        // bloodId "B24060100007" and Substring(13) giving the donor suffix "07".
                        batchNo = "TJ-SORT", codePlasma = "普通血浆", selectType = "PD", totalPlasma = Bags.Length, totalMeetPlasma = 6, totalUnMeetPlasma = 1, plasmaSelectReadyDate = "2024-06-01",
                        plasmaBatchs = new[] { new { plasmaBatchNo = "PB01", stationId = "ST01", plasmaCount = Bags.Length,
                            plasmas = Bags.Select(b => new { plasmaNo = b.no, bloodId = "B" + b.no.Substring(4), donorName = "献浆员" + b.no.Substring(13), boxNo = "", codePlasma = "普通血浆", codeAntiBody = "", inYear = b.y, type = b.t, quarantineMeetState = b.q }).ToArray() } }
                    }
                }
            }));
            // The station service answers the sync request with this batch, so every test sorts
            // batch TJ-SORT.
            station = Data.StartStation(file);
            Program.Parameter.PmSBC = new ProtocolModel { Enable = true, Type = ProtocolType.Tcp, IPAdress = "127.0.0.1", IPPort = reader.Port };
            Program.Parameter.PmPLC = new ProtocolModel { Enable = true, Type = ProtocolType.Tcp, IPAdress = "127.0.0.1", IPPort = plc.Port };
            // Channels 5 and 6 share the types of channels 1 and 2, so unknown bags go to the reject lane.
            Program.Parameter.GroupDataType5 = EGroupDataType.PlasmaSorting1;
            Program.Parameter.GroupDataType6 = EGroupDataType.PlasmaSorting2;
        }

        /// <summary>
        /// The group types live in the static Program.Parameter, so they are set back to Unknown
        /// here or later tests would inherit the mapping.
        /// </summary>
        public void Dispose()
        {
            reader.Stop();
            plc.Stop();
            station.Stop();
            Program.Parameter.GroupDataType5 = EGroupDataType.Unknown;
            Program.Parameter.GroupDataType6 = EGroupDataType.Unknown;
        }

        /// <summary>Opens the window, downloads the batch, and starts the line choosing TJ-SORT with two bags a box.</summary>
        private MainForm Start(bool resume = false)
        {
            // Waiting for a reader client first ensures the window is connected before the sync
            // and before any code is sent.
            MainForm form = Data.OpenMain();
            Ui.WaitUntil(() => reader.ClientCount > 0);
            Ui.Run(() => Ui.Click(form, "dButtonSyncData"));
            // The handler picks the first batch row and sets two bags a package, which is why the
            // tests expect box indexes 1 and 2 and a new box on the third bag of a channel.
            Ui.On<OrderCheckedForm>(f => true, f =>
            {
                var grid = (DSkinGridList)f.Controls.Find("dGridListBatch", true)[0];
                grid.SelectedItem = grid.Rows[0];
                ((NumericUpDown)f.Controls.Find("dNudPackage", true)[0]).Value = 2;
                Ui.Click(f.Controls.Find("dButtonOK", true)[0]);
            });
            // The history prompt only appears once records for TJ-SORT exist; Yes resumes from
            // them, No starts without them.
            if (Program.DBManager.Select<SortRecord>(a => a.batchNo == "TJ-SORT").Count > 0)
                Ui.Reply("检测到本地分拣记录", resume ? DialogResult.Yes : DialogResult.No);
            Ui.Run(() => Ui.Click(form, "dButtonSwitch"));
            // The switch button showing its stop caption proves the line actually started.
            Assert.Equal("停止系统", Ui.Run(() => Ui.Field<DSkinButton>(form, "dButtonSwitch").Text));
            return form;
        }

        /// <summary>Sends a code and waits for its command at the PLC and its row in the check grid (added last).</summary>
        private void Scan(MainForm form, string code, int commandsAfter)
        {
            // The row count is taken before sending so the wait sees the row this code adds;
            // commandsAfter is the cumulative PLC count, including the start command.
            var grid = Ui.Field<DSkinGridList>(form, "dGridListLv1Data");
            int rows = Ui.Run(() => grid.Rows.Count);
            reader.Send(code);
            Ui.WaitUntil(() => plc.GetCommands().Length >= commandsAfter && grid.Rows.Count > rows);
        }

        /// <summary>
        /// Saving is done off the UI thread, so this waits; it requires exactly one record, so a
        /// duplicate save makes it time out.
        /// </summary>
        private static SortRecord Saved(string plasmaNo)
        {
            Ui.WaitUntil(() => Program.DBManager.Select<SortRecord>(a => a.plasmaNo == plasmaNo).Count == 1);
            return Program.DBManager.Select<SortRecord>(a => a.plasmaNo == plasmaNo)[0];
        }

        [Fact]
        public void Scanned_bags_go_to_their_channels_get_box_codes_and_are_saved_and_rejects_go_to_the_lane()
        {
            MainForm form = Start();
            // The start command must be the only one before any scan.
            Ui.WaitUntil(() => plc.GetCommands().Length == 1);
            Assert.Equal(new[] { 0xA1 }, plc.GetCommands());
            // With the ST01 prefix this becomes Bags[0], channel 1. The expected sequence then
            // follows the channels in the Bags comment: 0xB2, 0xB3, 0xB4, 0xB3 for Bags[4], and
            // 0xB0 for the repeat and the unknown code.
            Scan(form, "24060100001", 2);            // a short code: the station id is put in front
            Scan(form, Bags[1].no, 3);
            Scan(form, Bags[2].no, 4);
            Scan(form, Bags[3].no, 5);
            Scan(form, Bags[4].no, 6);
            Scan(form, Bags[1].no, 7);               // a repeat
            Scan(form, "ST0199999999999", 8);        // not in the batch
            Assert.Equal(new[] { 0xA1, 0xB1, 0xB2, 0xB3, 0xB4, 0xB3, 0xB0, 0xB0 }, plc.GetCommands());

            // Bags[2] and Bags[4] both go to channel 3, and with two bags a box they share one box
            // as its first and second bag.
            SortRecord first = Saved(Bags[2].no), second = Saved(Bags[4].no);
            Assert.Equal(first.boxNo, second.boxNo);
            Assert.Equal(new[] { 1, 2 }, new[] { first.CurrentIndex, second.CurrentIndex });
            Assert.StartsWith("ACT" + DateTime.Now.Year, first.boxNo);
            Assert.Equal((int)EGroupDataType.PlasmaSorting1, Saved(Bags[0].no).GroupType);
            Assert.Equal("TJ-SORT", Saved(Bags[3].no).batchNo);
            // Five distinct bags are saved; the repeat and the unknown code leave no record.
            Assert.Equal(5, Program.DBManager.Select<SortRecord>(a => a.batchNo == "TJ-SORT").Count);

            var check = Data.Rows(Ui.Field<DSkinGridList>(form, "dGridListLv1Data"));
            // Every scan gets a check row, rejects included; rows 5 and 6 carry the reject
            // messages in column 7.
            Assert.Equal(7, check.Count);
            Assert.Equal("此血浆包已经分拣.", check[5][7]);
            Assert.Equal("此血浆包编号不正确.", check[6][7]);
            Assert.Equal(4, Data.Rows(Ui.Field<DSkinGridList>(form, "dGridListLv2Code")).Count);
            Ui.WaitUntil(() => Data.Rows(Ui.Field<DSkinGridList>(form, "dGridListLv1Lv2Data")).Count == 5);
            Assert.Equal(2, Data.Rows(Ui.Field<DSkinGridList>(form, "dGridListLv1Data3")).Count);
            var counter = Ui.Field<BindingProcess>(form, "process").Counter;
            // The scan counters add up as 7 = 5 accepted + 2 rejected.
            Assert.Equal(new[] { 7, 5, 2, 2 }, new[] { counter.ScanAllCounter, counter.ScanOKCounter, counter.ScanNGCounter, counter.SortCounter });
            var scanGroup = Ui.Field<DSkinListBox>(form, "dListBoxCounter").Items[0];
            Ui.WaitUntil(() => scanGroup.Controls[4].Text == "5");

            // The reply is registered before the click so the stop confirmation is answered Yes;
            // the stop command then ends the PLC log.
            Ui.Reply("请确认是否停止分拣工作", DialogResult.Yes);
            Ui.Run(() => Ui.Click(form, "dButtonSwitch"));
            Ui.WaitUntil(() => plc.GetCommands().Last() == 0xA2);
            Assert.False(form.RunningState);
            Ui.Run(() => form.Hide());
        }

        [Fact]
        public void After_a_restart_the_batch_history_is_offered_and_the_channels_go_on_where_they_stopped()
        {
            MainForm form = Start();
            // Channel 3 fills its two-bag box, and channel 1 starts one, before the stop.
            Scan(form, Bags[2].no, 2);
            Scan(form, Bags[4].no, 3);               // channel 3's box is full
            Scan(form, Bags[0].no, 4);               // channel 1's box is half full
            // Waiting for the last save ensures the history exists when the second Start asks
            // about it.
            Saved(Bags[0].no);
            Ui.Reply("请确认是否停止分拣工作", DialogResult.Yes);
            Ui.Run(() => { Ui.Click(form, "dButtonSwitch"); form.Hide(); });

            // PLC log so far is A1, B3, B3, B1, A2; the restart adds A1, so Bags[5] is the seventh
            // command.
            MainForm again = Start(resume: true);
            Assert.Contains(Ui.Seen, t => t.Contains("检测到本地分拣记录"));
            Scan(again, Bags[5].no, 7);
            Scan(again, Bags[6].no, 8);
            // Bags[0] was saved before the restart, so the resumed history makes it a repeat and
            // it goes to the reject lane.
            Scan(again, Bags[0].no, 9);              // already sorted before the restart
            Assert.Equal(0xB0, plc.GetCommands().Last());
            SortRecord full = Saved(Bags[4].no), next = Saved(Bags[5].no), last = Saved(Bags[6].no);
            // Because channel 3's box was already full, Bags[5] opens a new box and Bags[6] joins
            // it as index 2.
            Assert.NotEqual(full.boxNo, next.boxNo);
            Assert.Equal(next.boxNo, last.boxNo);
            Assert.Equal(new[] { 1, 2 }, new[] { next.CurrentIndex, last.CurrentIndex });
            Ui.Reply("请确认是否停止分拣工作", DialogResult.Yes);
            Ui.Run(() => { Ui.Click(again, "dButtonSwitch"); again.Hide(); });
        }

        /// <summary>
        /// Opens its own SQLite connection on the program's data file, bypassing DBManager, so the
        /// tests can change the schema under the running window.
        /// </summary>
        private static void Sql(string sql)
        {
            using (var connection = new SqliteConnection("Data Source=" + Program.DataFilePath))
            {
                connection.Open();
                using (var command = connection.CreateCommand()) { command.CommandText = sql; command.ExecuteNonQuery(); }
            }
        }

        [Fact]
        public void A_save_that_fails_is_made_on_a_later_pass_and_a_stop_saves_what_is_still_queued()
        {
            MainForm form = Start();
            // The record table is away for a moment, as in a brief database failure.
            Sql("ALTER TABLE SortRecord RENAME TO SortRecordAway");
            Scan(form, Bags[0].no, 2);
            // Keeps the table missing long enough for the save to be tried and fail at least once;
            // Saved then proves a later pass stores it.
            Thread.Sleep(1200);
            Sql("ALTER TABLE SortRecordAway RENAME TO SortRecord");
            Saved(Bags[0].no);

            // The data thread is stopped right after the next binding, before its next pass.
            var stopped = new ManualResetEventSlim();
            // StopThread is private, so it is called by reflection and marshalled onto the UI
            // thread; running it right after binding leaves the new record still queued, and the
            // Single assertion shows the stop saves it exactly once.
            Ui.Field<BindingProcess>(form, "process").OnDataBindingEvent += (s, e) =>
            {
                form.Invoke(new Action(() => typeof(MainForm).GetMethod("StopThread", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null)));
                stopped.Set();
            };
            reader.Send(Bags[1].no);
            Assert.True(stopped.Wait(15000));
            Assert.Single(Program.DBManager.Select<SortRecord>(a => a.plasmaNo == Bags[1].no));
            Ui.Reply("请确认是否停止分拣工作", DialogResult.Yes);
            Ui.Run(() => { Ui.Click(form, "dButtonSwitch"); form.Hide(); });
        }

        [Fact]
        public void Pause_stops_and_restarts_the_line()
        {
            // The pause button sends a stop and then a start again, giving A1, A2, A1; the OK
            // reply answers the paused notice.
            MainForm form = Start();
            Ui.Reply("分拣已暂停", DialogResult.OK);
            Ui.Run(() => Ui.Click(form, "dButtonCheck"));
            Ui.WaitUntil(() => plc.GetCommands().Length >= 3);
            Assert.Equal(new[] { 0xA1, 0xA2, 0xA1 }, plc.GetCommands());
            Ui.Reply("请确认是否停止分拣工作", DialogResult.Yes);
            Ui.Run(() => { Ui.Click(form, "dButtonSwitch"); form.Hide(); });
            // Once the line is stopped, the same button is refused with a message instead of
            // sending commands.
            Ui.Run(() => Ui.Click(form, "dButtonCheck"));
            Assert.Contains(Ui.Seen, t => t.Contains("系统未正常启动,无法暂停"));
        }

        [Fact]
        public void Manual_input_checks_the_number_and_feeds_a_new_bag_to_the_line()
        {
            MainForm form = Start();
            void Input(string text) => Ui.Run(() =>
            {
                Ui.Field<DSkinTextBox>(form, "dTextBoxReprint").Text = text;
                Ui.Click(form, "dButtonReprint");
            });
            // Empty input and a five-character number are each refused with their own message
            // before anything reaches the line.
            Input("");
            Assert.Contains(Ui.Seen, t => t.Contains("请输入血浆编号"));
            Input("12345");
            Assert.Contains(Ui.Seen, t => t.Contains("血浆编号长度不对"));
            // A full bag number is fed to the line like a scan: Bags[3] goes to channel 4, and a
            // second entry of it is refused as already sorted without a command.
            Input(Bags[3].no);
            Ui.WaitUntil(() => plc.GetCommands().Length == 2);
            Assert.Equal(0xB4, plc.GetCommands()[1]);
            Saved(Bags[3].no);
            Input(Bags[3].no);
            Assert.Contains(Ui.Seen, t => t.Contains($"血浆编号[{Bags[3].no}]已分拣"));
            Ui.Run(() =>
            {
                // Searching by index 0 with "B24060100007" finds Bags[6] by blood id, and
                // inserting it sends channel 3's command; the query box is cleared afterwards.
                Ui.Field<DSkinComboBox>(form, "dComboBoxCheckType").SelectedIndex = 0;
                Ui.Field<DSkinTextBox>(form, "dTextBoxCheckData").Text = "B" + Bags[6].no.Substring(4);
                Ui.Click(form, "dButtonSelect");
                Ui.Click(form, "dButtonInsert");
            });
            Ui.WaitUntil(() => plc.GetCommands().Length == 3);
            Assert.Equal(0xB3, plc.GetCommands()[2]);
            Assert.Equal("", Ui.Run(() => Ui.Field<DSkinTextBox>(form, "dTextBoxQueryContent").Text));
            Ui.Reply("请确认是否停止分拣工作", DialogResult.Yes);
            Ui.Run(() => { Ui.Click(form, "dButtonSwitch"); form.Hide(); });

            // With both hosts stopped the new window cannot connect, so both the manual input and
            // the start report that the devices are not ready.
            reader.Stop();
            plc.Stop();
            MainForm offline = Data.OpenMain();
            Ui.Run(() =>
            {
                Ui.Field<DSkinTextBox>(offline, "dTextBoxReprint").Text = Bags[5].no;
                Ui.Click(offline, "dButtonReprint");
                Ui.Click(offline, "dButtonSwitch");
                offline.Hide();
            });
            Assert.Contains(Ui.Seen, t => t.Contains("设备连接未准备就绪,请检查设备硬件或软件配置"));
            Assert.Contains(Ui.Seen, t => t == "设备连接未准备就绪！");
        }
    }
}
