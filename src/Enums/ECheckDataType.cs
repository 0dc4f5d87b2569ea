/*
 * Conditions for looking up plasma numbers. The values 0 and 1 equal the combo-box indexes, and
 * Description supplies the display text.
 */
using System.ComponentModel;

namespace MidaRel.Enums
{
    /// <summary>
    /// 手动输入页的血浆编号查询条件，下拉框序号即枚举值。
    /// </summary>
    public enum ECheckDataType
    {
        [Description("按血液编号查询")]
        SelectPlasmaNoByBloodId = 0,
        [Description("按献浆员姓名查询")]
        SelectPlasmaNoByDonorName = 1
    }
}
