namespace MidaRel
{
    /// <summary>
    /// Mutable counter state for the scan/sort station: scan totals, six per-group slots and four
    /// mode fields, all public fields with no locking, so callers coordinate any cross-thread
    /// access.
    /// </summary>
    public class BindingCounter
    {

        public int ScanAllCounter;//扫码计数器
        public int SortCounter;// 机床排序计数器
        public int ScanOKCounter;// 扫码OK计数器
        public int ScanNGCounter;// 扫码NG计数器

        public int Group1SortLv1Counter;// 1组 排序一级计数器
        public int Group1SortLv2Counter;// 1组 排序二级计数器
        public int Group1CurrentIndex;// 1组 当前质量
        public string Group1CurrentCode;// 1组 当前二维码
        public string Group1CurrentBoxNo;// 1组 当前托盘位置

        public int Group2SortLv1Counter;// 2组 排序一级计数器
        public int Group2SortLv2Counter;// 2组 排序二级计数器
        public int Group2CurrentIndex;// 2组 当前质量
        public string Group2CurrentCode;// 2组 当前二维码
        public string Group2CurrentBoxNo;// 2组 当前托盘位置

        public int Group3SortLv1Counter;// 3组 排序一级计数器
        public int Group3SortLv2Counter;// 3组 排序二级计数器
        public int Group3CurrentIndex;// 3组 当前质量
        public string Group3CurrentCode;// 3组 当前二维码
        public string Group3CurrentBoxNo;// 3组 当前托盘位置

        public int Group4SortLv1Counter;// 4组 排序一级计数器
        public int Group4SortLv2Counter;// 4组 排序二级计数器
        public int Group4CurrentIndex;// 4组 当前质量
        public string Group4CurrentCode;// 4组 当前二维码
        public string Group4CurrentBoxNo;// 4组 当前托盘位置

        public int Group5SortLv1Counter;// 5组 排序一级计数器
        public int Group5SortLv2Counter;// 5组 排序二级计数器
        public int Group5CurrentIndex;// 5组 当前质量
        public string Group5CurrentCode;// 5组 当前二维码
        public string Group5CurrentBoxNo;// 5组 当前托盘位置

        public int Group6SortLv1Counter;// 6组 排序一级计数器
        public int Group6SortLv2Counter;// 6组 排序二级计数器
        public int Group6CurrentIndex;// 6组 当前质量
        public string Group6CurrentCode;// 6组 当前二维码
        public string Group6CurrentBoxNo;// 6组 当前托盘位置

        /// <summary>
        /// Mode fields are kept across Clear and hold whatever was last assigned, starting at 0.
        /// </summary>
        public int GroupTypeIndx1;// 当前模式1
        public int GroupTypeIndx2;// 当前模式2
        public int GroupTypeIndx3;// 当前模式3
        public int GroupTypeIndx4;// 当前模式4

        /// <summary>
        /// Resets scan totals and all six group slots. SortCounter and GroupTypeIndx1..4 are not
        /// touched, so the sort count and active modes survive a reset.
        /// </summary>
        public void Clear() {
            // ScanAllCounter is zeroed with the OK/NG counters, so after a reset ScanOKCounter +
            // ScanNGCounter can again be compared against ScanAllCounter from a common zero.
            ScanAllCounter = 0;
            ScanOKCounter = 0;//扫码OK计数器
            ScanNGCounter = 0;//扫码NG计数器

            Group1SortLv1Counter = 0;// 1组 排序一级计数器
            Group1SortLv2Counter = 0;// 1组 排序二级计数器
            Group1CurrentIndex = 0;// 1组 当前质量
            // Code and box strings reset to empty, not null, so readers after Clear get "" rather
            // than null; before the first Clear they are still null.
            Group1CurrentCode = "";// 1组 当前二维码
            Group1CurrentBoxNo = "";// 1组 当前托盘位置
            
            Group2SortLv1Counter = 0;// 2组 排序一级计数器
            Group2SortLv2Counter = 0;// 2组 排序二级计数器
            Group2CurrentIndex = 0;// 2组 当前质量
            Group2CurrentCode = "";// 2组 当前二维码
            Group2CurrentBoxNo = "";// 2组 当前托盘位置
            
            Group3SortLv1Counter = 0;// 3组 排序一级计数器
            Group3SortLv2Counter = 0;// 3组 排序二级计数器
            Group3CurrentIndex = 0;// 3组 当前质量
            Group3CurrentCode = "";// 3组 当前二维码
            Group3CurrentBoxNo = "";// 3组 当前托盘位置
            
            Group4SortLv1Counter = 0;// 4组 排序一级计数器
            Group4SortLv2Counter = 0;// 4组 排序二级计数器
            Group4CurrentIndex = 0;// 4组 当前质量
            Group4CurrentCode = "";// 4组 当前二维码
            Group4CurrentBoxNo = "";// 4组 当前托盘位置
            
            Group5SortLv1Counter = 0;// 5组 排序一级计数器
            Group5SortLv2Counter = 0;// 5组 排序二级计数器
            Group5CurrentIndex = 0;// 5组 当前质量
            Group5CurrentCode = "";// 5组 当前二维码
            Group5CurrentBoxNo = "";// 5组 当前托盘位置
            
            Group6SortLv1Counter = 0;// 6组 排序一级计数器
            Group6SortLv2Counter = 0;// 6组 排序二级计数器
            Group6CurrentIndex = 0;// 6组 当前质量
            Group6CurrentCode = "";// 6组 当前二维码
            Group6CurrentBoxNo = "";// 6组 当前托盘位置
        }




    }
}
