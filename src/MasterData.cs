using MidaRel.Enums;

namespace MidaRel
{
    /// <summary>
    /// 当前登录用户的信息（用户名与权限）。
    /// </summary>
    public static class MasterData
    {
        /// <summary>
        /// 当前登录用户的权限；登录前为禁用。
        /// </summary>
        public static EMasterUserType Authority { get; set; } = EMasterUserType.Disable;

        /// <summary>
        /// 当前登录用户的用户名。
        /// </summary>
        public static string UserName { get; set; }
    }
}
