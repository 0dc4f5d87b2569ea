/*
 * Maps a login account row for FreeSql; Id is an auto-increment primary key and Authority holds
 * the user's EMasterUserType.
 */
using FreeSql.DataAnnotations;
using MidaRel.Enums;

namespace MidaRel.Models
{
    /// <summary>
    /// 登录用户。
    /// </summary>
    public class MasterUser
    {
        [Column(IsIdentity = true, IsPrimary = true)]
        public int Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public EMasterUserType Authority { get; set; }
    }
}
