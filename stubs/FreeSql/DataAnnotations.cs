// Stand-in for the FreeSql ORM (no registry serves it): column and table attributes, over SQLite through Mono.Data.Sqlite.
using System;

namespace FreeSql.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ColumnAttribute : Attribute
    {
        public bool IsIdentity { get; set; }
        public bool IsPrimary { get; set; }
        public string Name { get; set; }
        public int StringLength { get; set; }
        public bool IsIgnore { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        public string Name { get; set; }
    }
}
