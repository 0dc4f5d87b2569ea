/*
 * Maps one downloaded batch row; OrderCheckedForm lists these rows, shows selectType "PD" as
 * production, and copies batchNo, selectType, totalPlasma and the date into the work order.
 */
using FreeSql.DataAnnotations;

namespace MidaRel.Models
{
    /// <summary>
    /// 挑浆准备批次。
    /// </summary>
    public class PlasmaBacth
    {
        [Column(IsIdentity = true, IsPrimary = true)]
        public int Id { get; set; }
        public string batchNo { get; set; }
        public string codePlasma { get; set; }
        public string selectType { get; set; }
        public int totalPlasma { get; set; }
        public int totalMeetPlasma { get; set; }
        public int totalUnMeetPlasma { get; set; }
        public string plasmaSelectReadyDate { get; set; }
    }
}
