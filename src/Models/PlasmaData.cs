/*
 * Maps one plasma bag waiting to be sorted. Each row repeats the batch columns of PlasmaBacth and
 * adds the bag's own fields: plasma number, blood id, donor, box, plasma type, antibody code,
 * year, type and quarantine state.
 */
using FreeSql.DataAnnotations;

namespace MidaRel.Models
{
    /// <summary>
    /// 待分拣血浆信息：挑浆批次中的一袋血浆，附带批次字段。
    /// </summary>
    public class PlasmaData
    {
        /// <summary>
        /// IsIdentity makes the database assign Id on insert, so new objects leave it at zero.
        /// </summary>
        [Column(IsIdentity = true, IsPrimary = true)]
        public int Id { get; set; }
        public string batchNo { get; set; }
        public string codePlasma { get; set; }
        public string selectType { get; set; }
        public int totalPlasma { get; set; }
        public int totalMeetPlasma { get; set; }
        public int totalUnMeetPlasma { get; set; }
        public string plasmaSelectReadyDate { get; set; }
        public string plasmaBatchNo { get; set; }
        public string stationId { get; set; }
        public int plasmaCount { get; set; }
        public string plasmaNo { get; set; }
        public string bloodId { get; set; }
        public string donorName { get; set; }
        public string boxNo { get; set; }
        public string plasmaType { get; set; }
        public string codeAntiBody { get; set; }
        public string inYear { get; set; }
        public string type { get; set; }
        public string quarantineMeetState { get; set; }
    }
}
