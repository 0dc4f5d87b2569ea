/*
 * The sort-record fields a query can search on, with Description giving the label for each choice.
 */
using System.ComponentModel;

namespace MidaRel.Enums
{
    /// <summary>
    /// 查询页的查询类型：分拣记录中可以按其查询的字段。
    /// </summary>
    public enum ESelectDataType
    {
        [Description("血浆编号")]
        PlasmaNo = 0,
        [Description("箱码")]
        BoxNo = 1,
        [Description("挑浆准备号")]
        BatchNo = 2
    }
}
