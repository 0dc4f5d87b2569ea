/*
 * Drives batch management and plasma lookup on the main window from end to end. Each test reseeds
 * the database with Seed and opens the main form. It then sets combo boxes and text boxes on the
 * UI thread through Ui.Run, clicks a button and reads back the grid or result text box. Seed must
 * run before Data.OpenMain so that the form loads the seeded batches. Every test hides the form at
 * the end so the next one starts from a fresh window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using MidaRel.Models;
using Xunit;

namespace MidaRel.Tests
{
    /// <summary>Batch list on the 管理 page, batch delete, plasma-number lookup on the 操作 page.</summary>
    public class DatabaseTests
    {
        /// <summary>
        /// Seeds two batches. TJ-A1 has three plasma rows and two sort records, one of them marked
        /// uploaded; TJ-B2 has one plasma row and no sort records. These numbers are what the
        /// grid's sorted and uploaded columns must show: 2 and 1 for TJ-A1.
        /// </summary>
        private static void Seed()
        {
            // Clears rows left by earlier tests so that the counts asserted below are exact.
            Data.Reset();
            Program.DBManager.Insert(new PlasmaBacth { batchNo = "TJ-A1", codePlasma = "普通血浆", selectType = "PD", totalPlasma = 3, totalMeetPlasma = 2, totalUnMeetPlasma = 1, plasmaSelectReadyDate = "2024-05-01" });
            Program.DBManager.Insert(new PlasmaBacth { batchNo = "TJ-B2", codePlasma = "特免血浆", selectType = "NP", totalPlasma = 1, plasmaSelectReadyDate = "2024-05-02" });
            Program.DBManager.Insert(Enumerable.Range(1, 3).Select(i => new PlasmaData { batchNo = "TJ-A1", plasmaNo = "ST0100000000" + i, bloodId = "B00" + i, donorName = "张" + i }).ToList());
            Program.DBManager.Insert(new PlasmaData { batchNo = "TJ-B2", plasmaNo = "ST02000000009", bloodId = "B009", donorName = "李四" });
            Program.DBManager.Insert(new SortRecord { batchNo = "TJ-A1", plasmaNo = "ST01000000001", SortDate = DateTime.Now, UpLoadState = true });
            Program.DBManager.Insert(new SortRecord { batchNo = "TJ-A1", plasmaNo = "ST01000000002", SortDate = DateTime.Now });
        }

        /// <summary>
        /// Sets the search field index and text, clicks search, then returns each grid row as an
        /// array of cell strings. The grid is read after Ui.Run returns, so the click handler has
        /// already refilled it.
        /// </summary>
        private static string[][] Query(MainForm form, int type, string content)
        {
            Ui.Run(() =>
            {
                Ui.Field<DSkinComboBox>(form, "dComboBoxPlasmaType").SelectedIndex = type;
                Ui.Field<DSkinNewTextBox>(form, "dTextBoxContent").Text = content;
                Ui.Click(form, "dButtonPlamaSelect");
            });
            return Data.Rows(Ui.Field<DSkinGridList>(form, "dGridListPlasmaBatch")).ToArray();
        }

        [Fact]
        public void Batch_queries_list_the_matching_batches_with_sorted_and_uploaded_counts()
        {
            Seed();
            MainForm form = Data.OpenMain();
            // Index 0 with empty text lists every batch.
            string[][] all = Query(form, 0, "");
            Assert.Equal(new[] { "TJ-A1", "TJ-B2" }, all.Select(r => r[0]));
            // Columns traced for TJ-A1: batch number, plasma type, selectType PD shown as 投产,
            // totals 3, 2 and 1, the ready date, then 2 sort records and 1 uploaded.
            Assert.Equal(new[] { "TJ-A1", "普通血浆", "投产", "3", "2", "1", "2024-05-01", "2", "1" }, all[0].Take(9));
            Assert.Equal("非生产", all[1][2]);
            // Indexes 1, 2 and 3 search on batch number, plasma type and selectType. Partial text
            // such as B2 or 特免 is enough for a match.
            Assert.Equal(new[] { "TJ-B2" }, Query(form, 1, "B2").Select(r => r[0]));
            Assert.Equal(new[] { "TJ-B2" }, Query(form, 2, "特免").Select(r => r[0]));
            Assert.Equal(new[] { "TJ-A1" }, Query(form, 3, "PD").Select(r => r[0]));
            Assert.Empty(Query(form, 1, "nothing"));
            // Reset lists both batches again and returns the field choice to index 0.
            Ui.Run(() => Ui.Click(form, "dButtonPlamaReset"));
            Assert.Equal(2, Data.Rows(Ui.Field<DSkinGridList>(form, "dGridListPlasmaBatch")).Count);
            Assert.Equal(0, Ui.Run(() => Ui.Field<DSkinComboBox>(form, "dComboBoxPlasmaType").SelectedIndex));
            Ui.Run(() => form.Hide());
        }

        [Fact]
        public void Deleting_a_batch_backs_up_the_database_and_removes_only_that_batch()
        {
            Seed();
            MainForm form = Data.OpenMain();
            Query(form, 0, "");
            var grid = Ui.Field<DSkinGridList>(form, "dGridListPlasmaBatch");
            // The Yes answer for the confirmation naming TJ-A1 is registered before the click that
            // raises it, so the delete goes ahead without a user.
            Ui.Reply("请确认是否删除挑浆准备号为:TJ-A1", DialogResult.Yes);
            // Row 0 is TJ-A1. Its delete button sits inside the row's upload/delete cell and is
            // found by its caption.
            Ui.Run(() => Ui.Click(grid.Rows[0].Cells.OfType<GridListUpLoadDelete>().Single().Controls.Cast<Control>().Single(c => c.Text == "删除")));
            Assert.Equal(new[] { "TJ-B2" }, Data.Rows(grid).Select(r => r[0]));
            // Deleting a batch also removes its plasma rows and sort records, while TJ-B2's row is
            // untouched.
            Assert.Empty(Program.DBManager.Select<PlasmaData>(a => a.batchNo == "TJ-A1"));
            Assert.Empty(Program.DBManager.Select<SortRecord>(a => a.batchNo == "TJ-A1"));
            Assert.Single(Program.DBManager.Select<PlasmaData>(a => a.batchNo == "TJ-B2"));
            // A zip named after the deleted batch must appear in the backup folder.
            Assert.NotEmpty(Directory.GetFiles(SettingManager.BackupFolder, "TJ-A1-*.zip"));
            Ui.Run(() => form.Hide());
        }

        [Fact]
        public void Plasma_number_is_found_by_blood_id_and_by_donor_name_and_an_unknown_one_is_reported()
        {
            Seed();
            MainForm form = Data.OpenMain();
            // The lookup writes the plasma number it finds into this text box.
            var result = Ui.Field<DSkinTextBox>(form, "dTextBoxQueryContent");
            // Type 0 searches by blood id and type 1 by donor name. The result text is read inside
            // the same UI call as the click.
            string Lookup(int type, string text) => Ui.Run(() =>
            {
                Ui.Field<DSkinComboBox>(form, "dComboBoxCheckType").SelectedIndex = type;
                Ui.Field<DSkinTextBox>(form, "dTextBoxCheckData").Text = text;
                Ui.Click(form, "dButtonSelect");
                return result.Text;
            });
            Assert.Equal("ST01000000002", Lookup(0, "B002"));
            Assert.Equal("ST02000000009", Lookup(1, "李四"));
            // An unknown blood id leaves the result empty and shows a not-found message, which
            // Ui.Seen records.
            Assert.Equal("", Lookup(0, "B404"));
            Assert.Contains(Ui.Seen, t => t.Contains("未查询到血浆编号"));
            Ui.Run(() => form.Hide());
        }
    }
}
