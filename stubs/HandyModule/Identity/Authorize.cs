// Stand-in for the maker's licence check: it always refuses; no key can pass it.
namespace HandyModule.Identity
{
    public static class Authorize
    {
        /// <summary>Always false: this stand-in holds no licence and reads no key, file, setting, date or variable.</summary>
        public static bool Initialization(out string message)
        {
            message = "未找到有效的授权文件";
            return false;
        }
    }
}
