using System;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace MidaRel
{
    /// <summary>
    /// Excel(.xlsx) 导出帮助类
    /// </summary>
    public static class NPOIHelper
    {
        /// <summary>
        /// 导出一个分拣类型的数据：在 path 的工作簿中添加一个工作表（文件不存在时新建）
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="path">文件路径</param>
        /// <param name="batchNo">挑浆准备号，为空时首行显示分拣类型</param>
        /// <param name="type">分拣类型，作为工作表名</param>
        /// <param name="label1">首行标签1，如血浆数量</param>
        /// <param name="label2">首行标签2，如箱数</param>
        public static void Export(DataTable dt, string path, string batchNo, string type, string label1, string label2)
        {
            // The existing file is read into memory first, so it is closed again before it is
            // overwritten and each call adds one sheet to what earlier calls wrote.
            IWorkbook workbook = File.Exists(path)
                ? new XSSFWorkbook(new MemoryStream(File.ReadAllBytes(path)))
                : new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(SheetName(workbook, type));
            IRow title = sheet.CreateRow(0);
            title.CreateCell(0).SetCellValue(string.IsNullOrEmpty(batchNo) ? type : "挑浆准备号:" + batchNo);
            title.CreateCell(1).SetCellValue(label1);
            title.CreateCell(2).SetCellValue(label2);
            FillSheet(sheet, dt, 1);
            Save(workbook, path);
        }

        /// <summary>
        /// 导出数据表到新的工作簿（覆盖已有文件）
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="path">文件路径</param>
        /// <param name="batchNo">挑浆准备号，作为工作表名</param>
        public static void Export1(DataTable dt, string path, string batchNo)
        {
            IWorkbook workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(SheetName(workbook, batchNo));
            FillSheet(sheet, dt, 0);
            Save(workbook, path);
        }

        /// <summary>
        /// 从 headerRow 行起写入列名和数据行，并调整列宽
        /// </summary>
        private static void FillSheet(ISheet sheet, DataTable dt, int headerRow)
        {
            IRow header = sheet.CreateRow(headerRow);
            for (int c = 0; c < dt.Columns.Count; c++)
            {
                header.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
            }
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(headerRow + 1 + r);
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    object value = dt.Rows[r][c];
                    row.CreateCell(c).SetCellValue(value == null || value == DBNull.Value ? "" : value.ToString());
                }
            }
            int columns = Math.Max(dt.Columns.Count, headerRow > 0 ? 3 : 0);
            for (int c = 0; c < columns; c++)
            {
                AutoSize(sheet, c);
            }
        }

        /// <summary>
        /// 自动列宽；字体不可用时按字符数估算（中文按两个字符宽）
        /// </summary>
        private static void AutoSize(ISheet sheet, int column)
        {
            try { sheet.AutoSizeColumn(column); }
            catch (Exception) { }
            // The font-based width can come out too narrow for Chinese text when the machine has
            // no CJK font, so the width is at least the estimate from the character count.
            int chars = 0;
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                ICell cell = sheet.GetRow(r)?.GetCell(column);
                if (cell == null) { continue; }
                int width = 0;
                foreach (char ch in cell.ToString()) { width += ch > 0xFF ? 2 : 1; }
                chars = Math.Max(chars, width);
            }
            int estimate = Math.Min(255, chars + 2) * 256;
            if (sheet.GetColumnWidth(column) < estimate) { sheet.SetColumnWidth(column, estimate); }
        }

        /// <summary>
        /// 生成合法且在工作簿中唯一的工作表名
        /// </summary>
        private static string SheetName(IWorkbook workbook, string name)
        {
            string baseName = WorkbookUtil.CreateSafeSheetName(string.IsNullOrWhiteSpace(name) ? "Sheet1" : name.Trim());
            string result = baseName;
            for (int i = 2; workbook.GetSheetIndex(result) >= 0; i++)
            {
                string suffix = "(" + i + ")";
                result = baseName.Substring(0, Math.Min(baseName.Length, 31 - suffix.Length)) + suffix;
            }
            return result;
        }

        /// <summary>
        /// 写入文件（覆盖）
        /// </summary>
        private static void Save(IWorkbook workbook, string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);
            }
            workbook.Close();
        }
    }
}
