/*
 * Batch query filters for the management page. Each value equals the selected combo index, and 0
 * means all batches.
 */
using System.ComponentModel;

namespace MidaRel.Enums
{
    /// <summary>
    /// 管理页的批次查询类型，下拉框序号即枚举值。
    /// </summary>
    public enum EQueryDataType
    {
        [Description("全部")]
        All = 0,
        [Description("挑浆准备号")]
        BatchNo = 1,
        [Description("血浆类型")]
        CodePlasma = 2,
        [Description("投产类型")]
        SelectType = 3
    }
}
