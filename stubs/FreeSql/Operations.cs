// Stand-in for the FreeSql ORM (no registry serves it): select, join, update, insert and delete builders, over SQLite through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace FreeSql
{
    internal static class SelectSql
    {
        /// <summary>Builds and runs one SELECT over one table or a two-table join (aliases a, b).</summary>
        public static List<object[]> Run(SqliteOrm orm, EntityMap[] maps, LambdaExpression join, List<LambdaExpression> wheres,
            List<KeyValuePair<LambdaExpression, bool>> orders, bool count, bool first)
        {
            var aliases = maps.Length == 1 ? new string[] { null } : new[] { "a", "b" };
            var tr = new SqlTranslator(maps, aliases);
            var sql = new StringBuilder("SELECT ");
            sql.Append(count ? "COUNT(*)" : string.Join(", ", maps.SelectMany((m, i) =>
                m.Columns.Select(c => (aliases[i] == null ? "" : aliases[i] + ".") + SqliteOrm.Quote(c.Name)))));
            sql.Append(" FROM ").Append(SqliteOrm.Quote(maps[0].Table));
            if (maps.Length == 2)
            {
                sql.Append(" a ").Append(join == null ? "CROSS JOIN " : "LEFT JOIN ").Append(SqliteOrm.Quote(maps[1].Table)).Append(" b");
                if (join != null) sql.Append(" ON ").Append(tr.Predicate(join));
            }
            sql.Append(tr.Where(wheres));
            if (!count && orders.Count > 0)
                sql.Append(" ORDER BY ").Append(string.Join(", ", orders.Select(o => tr.Value(o.Key) + (o.Value ? " DESC" : ""))));
            if (first) sql.Append(" LIMIT 1");
            return orm.Query(sql.ToString(), tr.Args);
        }
    }

    internal sealed class SelectOp<T> : ISelect<T> where T : class
    {
        private readonly SqliteOrm _orm;
        private readonly List<LambdaExpression> _wheres = new List<LambdaExpression>();
        private readonly List<KeyValuePair<LambdaExpression, bool>> _orders = new List<KeyValuePair<LambdaExpression, bool>>();

        public SelectOp(SqliteOrm orm) { _orm = orm; }

        public ISelect<T> Where(Expression<Func<T, bool>> exp)
        {
            if (exp != null) _wheres.Add(exp);
            return this;
        }

        public ISelect<T> OrderBy<TMember>(Expression<Func<T, TMember>> column)
        {
            _orders.Add(new KeyValuePair<LambdaExpression, bool>(column, false));
            return this;
        }

        public ISelect<T> OrderByDescending<TMember>(Expression<Func<T, TMember>> column)
        {
            _orders.Add(new KeyValuePair<LambdaExpression, bool>(column, true));
            return this;
        }

        public long Count()
        {
            return Convert.ToInt64(Run(true, false)[0][0]);
        }

        public T ToOne()
        {
            var map = _orm.Map(typeof(T));
            return Run(false, true).Select(r => (T)SqliteOrm.Materialize(map, r, 0, false)).FirstOrDefault();
        }

        public List<T> ToList()
        {
            var map = _orm.Map(typeof(T));
            return Run(false, false).Select(r => (T)SqliteOrm.Materialize(map, r, 0, false)).ToList();
        }

        private List<object[]> Run(bool count, bool first)
        {
            return SelectSql.Run(_orm, new[] { _orm.Map(typeof(T)) }, null, _wheres, _orders, count, first);
        }
    }

    internal sealed class SelectOp<T1, T2> : ISelect<T1, T2> where T1 : class where T2 : class
    {
        private readonly SqliteOrm _orm;
        private LambdaExpression _join;
        private readonly List<LambdaExpression> _wheres = new List<LambdaExpression>();
        private readonly List<KeyValuePair<LambdaExpression, bool>> _orders = new List<KeyValuePair<LambdaExpression, bool>>();

        public SelectOp(SqliteOrm orm) { _orm = orm; }

        public ISelect<T1, T2> LeftJoin(Expression<Func<T1, T2, bool>> exp)
        {
            _join = exp;
            return this;
        }

        public ISelect<T1, T2> Where(Expression<Func<T1, T2, bool>> exp)
        {
            if (exp != null) _wheres.Add(exp);
            return this;
        }

        public ISelect<T1, T2> OrderBy<TMember>(Expression<Func<T1, T2, TMember>> column)
        {
            _orders.Add(new KeyValuePair<LambdaExpression, bool>(column, false));
            return this;
        }

        public List<TReturn> ToList<TReturn>(Expression<Func<T1, T2, TReturn>> select)
        {
            var maps = new[] { _orm.Map(typeof(T1)), _orm.Map(typeof(T2)) };
            var rows = SelectSql.Run(_orm, maps, _join, _wheres, _orders, false, false);
            // The selector is compiled and run in memory on the two fully loaded entities. FreeSql
            // instead turns it into the SELECT list, so any C# code works in it here.
            var selector = select.Compile();
            return rows.Select(r => selector(
                (T1)SqliteOrm.Materialize(maps[0], r, 0, false),
                (T2)SqliteOrm.Materialize(maps[1], r, maps[0].Columns.Count, true))).ToList();
        }
    }

    internal sealed class UpdateOp<T> : IUpdate<T> where T : class
    {
        private readonly SqliteOrm _orm;
        private readonly List<LambdaExpression> _sets = new List<LambdaExpression>();
        private readonly List<LambdaExpression> _wheres = new List<LambdaExpression>();

        public UpdateOp(SqliteOrm orm) { _orm = orm; }

        public IUpdate<T> Set(Expression<Func<T, bool>> exp)
        {
            if (exp != null) _sets.Add(exp);
            return this;
        }

        public IUpdate<T> Where(Expression<Func<T, bool>> exp)
        {
            if (exp != null) _wheres.Add(exp);
            return this;
        }

        /// <summary>Without a Set or a Where nothing is changed (no accidental whole-table update).</summary>
        public int ExecuteAffrows()
        {
            if (_sets.Count == 0 || _wheres.Count == 0) return 0;
            var map = _orm.Map(typeof(T));
            var tr = new SqlTranslator(new[] { map }, new string[] { null });
            var sql = "UPDATE " + SqliteOrm.Quote(map.Table) + " SET " + string.Join(", ", _sets.Select(tr.Assignment)) + tr.Where(_wheres);
            return _orm.Execute(sql, tr.Args);
        }
    }

    internal sealed class InsertOp<T> : IInsert<T>
    {
        private readonly SqliteOrm _orm;
        private readonly Type _entityType;
        private readonly List<object> _rows;

        public InsertOp(SqliteOrm orm, Type entityType, IEnumerable<object> rows)
        {
            _orm = orm;
            _entityType = entityType;
            _rows = rows == null ? new List<object>() : rows.ToList();
        }

        public int ExecuteAffrows()
        {
            return _rows.Count == 0 ? 0 : _orm.InsertRows(_orm.Map(_entityType), _rows);
        }
    }

    internal sealed class DeleteOp<T> : IDelete<T>
    {
        private readonly SqliteOrm _orm;
        private readonly List<LambdaExpression> _wheres = new List<LambdaExpression>();

        public DeleteOp(SqliteOrm orm) { _orm = orm; }

        public IDelete<T> Where(Expression<Func<T, bool>> exp)
        {
            if (exp != null) _wheres.Add(exp);
            return this;
        }

        /// <summary>Without a Where nothing is deleted (delete everything with Where(a => true)).</summary>
        public int ExecuteAffrows()
        {
            if (_wheres.Count == 0) return 0;
            var map = _orm.Map(typeof(T));
            var tr = new SqlTranslator(new[] { map }, new string[] { null });
            return _orm.Execute("DELETE FROM " + SqliteOrm.Quote(map.Table) + tr.Where(_wheres), tr.Args);
        }
    }
}
