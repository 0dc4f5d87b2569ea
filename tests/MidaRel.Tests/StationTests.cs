/*
 * Tests downloading from the station's web service and uploading sorted batches through the main
 * window. Sync clicks the download button; SortAll writes sort records straight into the database
 * as sorting would, so uploads can be tried without running the line; ClickUpload finds a batch
 * row and presses its upload button. The station host records each upload's method and JSON body
 * for the assertions.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using MidaRel.Models;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MidaRel.Tests
{
    /// <summary>同步 from the station's web service and 上传 of sorted batches.</summary>
    public class StationTests
    {
        private static void Sync(MainForm form) => Ui.Run(() => Ui.Click(form, "dButtonSyncData"));

        /// <summary>
        /// Single throws unless exactly one row has this batch number and its action cell has
        /// exactly one upload button.
        /// </summary>
        private static void ClickUpload(MainForm form, string batchNo)
        {
            var grid = Ui.Field<DSkinGridList>(form, "dGridListPlasmaBatch");
            Ui.Run(() =>
            {
                var row = Enumerable.Range(0, grid.Rows.Count).Select(i => grid.Rows[i]).Single(r => r.Cells[0].Value.ToString() == batchNo);
                Ui.Click(row.Cells.OfType<GridListUpLoadDelete>().Single().Controls.Cast<Control>().Single(c => c.Text == "上传"));
            });
        }

        /// <summary>Sort records for the batch's bags, as sorting would have saved them, with the program's operator.</summary>
        private static void SortAll(string batchNo, int skip = 0, int take = int.MaxValue)
        {
            // skip and take leave chosen bags unsorted; boxNo pairs bags as i / 2, so i = 0 and 1
            // give BOX0 and i = 2 gives BOX1, and SortDate steps back a minute per bag.
            var bags = Program.DBManager.Select<PlasmaData>(a => a.batchNo == batchNo).Skip(skip).Take(take).ToList();
            Program.DBManager.Insert(bags.Select((b, i) => new SortRecord { batchNo = batchNo, plasmaNo = b.plasmaNo, boxNo = "BOX" + (i / 2), Storage = "KF01", Operator = Program.Parameter.Operator, GroupSort = 1, GroupType = 1, SortDate = DateTime.Now.AddMinutes(-i) }).ToList());
        }

        [Fact]
        public void Sync_stores_storerooms_batches_and_bags_once()
        {
            Data.Reset();
            var station = Data.StartStation();
            try
            {
                MainForm form = Data.OpenMain();
                Sync(form);
                // The service provides two storerooms, two batches and 13 bags; the second sync
                // must not duplicate any of them.
                Assert.Equal(2, Program.DBManager.Select<WaitStockData>().Count);
                Assert.Equal(new[] { "FS202405020001", "TJ202405010001" }, Program.DBManager.Select<PlasmaBacth>().Select(b => b.batchNo).OrderBy(b => b));
                Assert.Equal(13, Program.DBManager.Select<PlasmaData>().Count);
                Assert.Equal(2, Data.Rows(Ui.Field<DSkinGridList>(form, "dGridListPlasmaBatch")).Count);
                Sync(form);
                Assert.Equal(2, Program.DBManager.Select<PlasmaBacth>().Count);
                Assert.Equal(13, Program.DBManager.Select<PlasmaData>().Count);
                // With the service down, both downloads report failure and the stored storerooms
                // are kept.
                station.Stop();
                Ui.ClearSeen();
                Sync(form);
                Ui.WaitSeen("库房信息下载失败");
                Ui.WaitSeen("待分拣血浆信息下载失败");
                Assert.Equal(2, Program.DBManager.Select<WaitStockData>().Count);
                Ui.Run(() => form.Hide());
            }
            finally
            {
                station.Stop();
            }
        }

        [Fact]
        public void Upload_sends_each_kind_of_batch_flags_the_rows_and_refuses_a_partly_sorted_batch()
        {
            Data.Reset();
            var station = Data.StartStation();
            try
            {
                MainForm form = Data.OpenMain();
                Sync(form);
                SortAll("TJ202405010001");
                SortAll("FS202405020001", skip: 1);

                // FS202405020001 still has its first bag unsorted, so its upload is refused and
                // nothing is sent.
                ClickUpload(form, "FS202405020001");
                Assert.Contains(Ui.Seen, t => t.Contains("有未进行分拣的血浆信息"));
                Assert.Empty(station.Uploads);

                // A fully sorted production batch goes to UploadSelectedPlasmaData with all seven
                // bags, state P and the program's operator, and its records are flagged as
                // uploaded.
                Ui.Reply("请确认是否上传", DialogResult.Yes);
                ClickUpload(form, "TJ202405010001");
                var upload = station.Uploads.Single();
                Assert.Equal("UploadSelectedPlasmaData", upload.Method);
                var sent = JArray.Parse(upload.Body)[0];
                Assert.Equal("TJ202405010001", (string)sent["batchNo"]);
                Assert.Equal(7, (int)sent["plasmaCount"]);
                Assert.Equal(Program.DBManager.Select<PlasmaData>(a => a.batchNo == "TJ202405010001").Select(b => b.plasmaNo).OrderBy(p => p),
                    sent["plasmaNos"].Select(p => (string)p["plasmaNo"]).OrderBy(p => p));
                Assert.All(sent["plasmaNos"], p => Assert.Equal("P", (string)p["state"]));
                Assert.All(sent["plasmaNos"], p => Assert.Equal("admin", (string)p["plasmaSelectRealName"]));
                Assert.All(Program.DBManager.Select<SortRecord>(a => a.batchNo == "TJ202405010001"), r => Assert.True(r.UpLoadState));
                Ui.WaitSeen("已上传血浆数量:7/7");

                // Sorting the skipped first bag completes the batch; this kind is sent to
                // UploadNonproductivePlasmaData with state OP.
                SortAll("FS202405020001", take: 1);
                Ui.Reply("请确认是否上传", DialogResult.Yes);
                ClickUpload(form, "FS202405020001");
                var nonproductive = station.Uploads.Last();
                Assert.Equal("UploadNonproductivePlasmaData", nonproductive.Method);
                Assert.All(JArray.Parse(nonproductive.Body)[0]["plasmaNos"], p => Assert.Equal("OP|admin", (string)p["state"] + "|" + (string)p["plasmaSelectRealName"]));
                Assert.All(Program.DBManager.Select<SortRecord>(a => a.batchNo == "FS202405020001"), r => Assert.True(r.UpLoadState));
                // The batch grid's column 8 shows the uploaded count for TJ202405010001.
                Assert.Equal("7", Data.Rows(Ui.Field<DSkinGridList>(form, "dGridListPlasmaBatch")).Single(r => r[0] == "TJ202405010001")[8]);
                Ui.Run(() => form.Hide());
            }
            finally
            {
                station.Stop();
            }
        }
    }
}
