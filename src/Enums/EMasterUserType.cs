/*
 * User authority levels, running from 0 for the super administrator to 4 for a disabled account.
 * Description gives the display name.
 */
using System.ComponentModel;

namespace MidaRel.Enums
{
    /// <summary>
    /// 用户权限。
    /// </summary>
    public enum EMasterUserType
    {
        [Description("超级管理员")]
        SuperAdmin = 0,
        [Description("高级管理员")]
        ProAdmin = 1,
        [Description("管理员")]
        Admin = 2,
        [Description("操作员")]
        Operator = 3,
        [Description("禁用")]
        Disable = 4
    }
}
