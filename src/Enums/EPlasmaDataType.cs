/*
 * Plasma types for a channel; only Unknown, with value 0, is defined.
 */
using System.ComponentModel;

namespace MidaRel.Enums
{
    /// <summary>
    /// 通道血浆类型。
    /// </summary>
    public enum EPlasmaDataType
    {
        [Description("未知")]
        Unknown = 0
    }
}
