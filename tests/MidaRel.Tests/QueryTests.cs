/*
 * Exercises the query page. Seeded writes four sort records across two batches and two group
 * types, then opens the main form. Query sets the field, group and text, clicks query and reads
 * the grid. The export test saves the listed rows to a workbook and reads them back. Export
 * depends on the query before it, because only what the grid currently lists is written.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using MidaRel.Models;
using NPOI.XSSF.UserModel;
using Xunit;

namespace MidaRel.Tests
{
    /// <summary>The 查询 page lists sort records and exports them to Excel.</summary>
    public class QueryTests
    {
        /// <summary>
        /// TJ-Q holds three records: two in group 1 in box AU1 and one in group 2. TJ-R holds one.
        /// Sort dates one second apart fix the order of the TJ-Q rows.
        /// </summary>
        private static MainForm Seeded()
        {
            Data.Reset();
            DateTime t = DateTime.Now;
            Program.DBManager.Insert(new[]
            {
                new SortRecord { batchNo = "TJ-Q", plasmaNo = "ST0100000000001", boxNo = "AU1", SortBoxNo = "AU001", GroupType = 1, GroupSort = 1, donorName = "甲", SortDate = t },
                new SortRecord { batchNo = "TJ-Q", plasmaNo = "ST0100000000002", boxNo = "AU1", SortBoxNo = "AU001", GroupType = 1, GroupSort = 1, donorName = "乙", SortDate = t.AddSeconds(1) },
                new SortRecord { batchNo = "TJ-Q", plasmaNo = "ST0100000000003", boxNo = "AT1", SortBoxNo = "AT001", GroupType = 2, GroupSort = 2, donorName = "丙", SortDate = t.AddSeconds(2) },
                new SortRecord { batchNo = "TJ-R", plasmaNo = "ST0100000000004", boxNo = "AU2", SortBoxNo = "AU002", GroupType = 1, GroupSort = 1, donorName = "丁", SortDate = t }
            }.ToList());
            return Data.OpenMain();
        }

        /// <summary>
        /// field picks the searched column and group the group type index; each row comes back as
        /// an array of cell strings.
        /// </summary>
        private static string[][] Query(MainForm form, int field, int group, string text)
        {
            Ui.Run(() =>
            {
                Ui.Field<DSkinComboBox>(form, "dComboBoxQueryType").SelectedIndex = field;
                Ui.Field<DSkinComboBox>(form, "dComboBoxGroupType").SelectedIndex = group;
                Ui.Field<DSkinTextBox>(form, "dTextBoxQueryData").Text = text;
                Ui.Click(form, "dButtonQuery");
            });
            return Data.Rows(Ui.Field<DSkinGridList>(form, "dGridListQuery")).ToArray();
        }

        [Fact]
        public void Query_lists_the_records_whose_chosen_field_matches_for_the_chosen_group()
        {
            MainForm form = Seeded();
            // Column 2 is the plasma number and field 0 matches on it. Record 3 is in group 2, so
            // searching group 1 finds nothing for it.
            Assert.Equal(new[] { "ST0100000000003" }, Query(form, 0, 2, "ST0100000000003").Select(r => r[2]));
            Assert.Empty(Query(form, 0, 1, "ST0100000000003"));
            // Field 1 matches the box number: AU1 holds the first two records.
            Assert.Equal(new[] { "ST0100000000001", "ST0100000000002" }, Query(form, 1, 1, "AU1").Select(r => r[2]));
            // Field 2 matches the batch. TJ-Q in group 1 gives two rows, leaving out the group-2
            // record.
            string[][] batch = Query(form, 2, 1, "TJ-Q");
            Assert.Equal(2, batch.Length);
            // Column 1 is the batch, column 5 the quarantine text for group 1, and column 8 the
            // box number.
            Assert.Equal(new[] { "TJ-Q", "未过检疫期", "AU1" }, new[] { batch[0][1], batch[0][5], batch[0][8] });
            // Empty text is refused with a prompt to enter search content.
            Query(form, 0, 1, "");
            Assert.Contains(Ui.Seen, t => t.Contains("请输入查询内容"));
            Ui.Run(() => form.Hide());
        }

        [Fact]
        public void Export_writes_the_listed_records_to_the_chosen_workbook_with_counts()
        {
            MainForm form = Seeded();
            // A unique temp path keeps runs from colliding.
            string path = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N") + ".xlsx");
            // Handles the save dialog. It types the path into the file name combo, the one already
            // showing a .xlsx name, and presses Save. Only the dialog's direct children and their
            // children are searched.
            Ui.On<Form>(f => f.GetType().Name == "DialogForm", f =>
            {
                Control[] all = f.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).ToArray();
                all.OfType<ComboBox>().First(c => c.Text.EndsWith(".xlsx")).Text = path;
                Ui.Click(all.OfType<Button>().First(b => b.Text == "Save"));
            });
            Query(form, 2, 1, "TJ-Q");
            Ui.Run(() => Ui.Click(form, "dButtonExPort"));
            using (var stream = File.OpenRead(path))
            {
                var book = new XSSFWorkbook(stream);
                var sheet = book.GetSheet("未过检疫期");
                Assert.Equal(1, book.NumberOfSheets);
                // Row 0 holds the summary: two plasma bags in one box.
                Assert.Equal("血浆数量:2", sheet.GetRow(0).GetCell(1).StringCellValue);
                Assert.Equal("箱数:1", sheet.GetRow(0).GetCell(2).StringCellValue);
                // Data rows start at row 2, after the summary and a header row. With row 3 the
                // last, only the two listed records were written.
                Assert.Equal(new[] { "ST0100000000001", "ST0100000000002" }, new[] { sheet.GetRow(2).GetCell(2).StringCellValue, sheet.GetRow(3).GetCell(2).StringCellValue });
                Assert.Equal(3, sheet.LastRowNum);
            }
            Ui.Run(() => form.Hide());
        }
    }
}
