/*
 * Sorting categories by quarantine state, stored as integers in SortRecord.GroupType. Value 0 is
 * unknown and values 1 to 4 are the sorting groups, each labelled by Description.
 */
using System.ComponentModel;

namespace MidaRel.Enums
{
    /// <summary>
    /// 分拣类型，数值保存在 SortRecord.GroupType 中。
    /// </summary>
    public enum EGroupDataType
    {
        [Description("未知")]
        Unknown = 0,
        [Description("未过检疫期")]
        PlasmaSorting1 = 1,
        [Description("一年内过检疫期")]
        PlasmaSorting2 = 2,
        [Description("超一年过检疫期")]
        PlasmaSorting3 = 3,
        [Description("过检疫期不投产")]
        PlasmaSorting4 = 4
    }
}
