/*
 * Maps one sorting record that binds a plasma bag, by plasmaNo, to a sort box code. It carries the
 * bag's scan, group and level positions, the sort time, batch and donor fields, storage, operator
 * and an upload flag.
 */
using System;
using FreeSql.DataAnnotations;

namespace MidaRel.Models
{
    /// <summary>
    /// 血浆分拣记录：一袋血浆与箱码的绑定。
    /// </summary>
    public class SortRecord
    {
        /// <summary>
        /// The database assigns this key on insert.
        /// </summary>
        [Column(IsIdentity = true, IsPrimary = true)]
        public int Id { get; set; }
        public int ScanIndex { get; set; }
        public int GroupType { get; set; }
        public int GroupSort { get; set; }
        public int SortLv1Index { get; set; }
        public int SortLv2Index { get; set; }
        public int CurrentIndex { get; set; }
        public string plasmaNo { get; set; }
        public string boxNo { get; set; }
        public string SortBoxNo { get; set; }
        public int SortIndex { get; set; }
        public DateTime SortDate { get; set; }
        public string batchNo { get; set; }
        public string bloodId { get; set; }
        public string donorName { get; set; }
        public string Storage { get; set; }
        public string Operator { get; set; }
        public bool UpLoadState { get; set; }
    }
}
