/*
 * Maps one storage room row: an auto-increment Id plus the room's stockId code and stockName.
 */
using FreeSql.DataAnnotations;

namespace MidaRel.Models
{
    /// <summary>
    /// 库房信息。
    /// </summary>
    public class WaitStockData
    {
        [Column(IsIdentity = true, IsPrimary = true)]
        public int Id { get; set; }
        public string stockId { get; set; }
        public string stockName { get; set; }
    }
}
