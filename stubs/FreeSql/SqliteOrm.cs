// Stand-in for the FreeSql ORM (no registry serves it): connection, entity mapping, table sync and value conversion, over SQLite through Mono.Data.Sqlite.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using FreeSql.DataAnnotations;
using Mono.Data.Sqlite;

namespace FreeSql
{
    internal sealed class ColumnMap
    {
        public string Name;
        public Type Type;          // underlying type (Nullable<> removed)
        public bool CanBeNull;
        public bool Identity;
        public bool Primary;
        public MemberInfo Member;

        public object Get(object entity)
        {
            var p = Member as PropertyInfo;
            return p != null ? p.GetValue(entity, null) : ((FieldInfo)Member).GetValue(entity);
        }

        public void Set(object entity, object value)
        {
            var p = Member as PropertyInfo;
            if (p != null) p.SetValue(entity, value, null); else ((FieldInfo)Member).SetValue(entity, value);
        }
    }

    internal sealed class EntityMap
    {
        private static readonly ConcurrentDictionary<Type, EntityMap> Cache = new ConcurrentDictionary<Type, EntityMap>();

        public Type Type;
        public string Table;
        public List<ColumnMap> Columns = new List<ColumnMap>();
        public ColumnMap Identity;

        public static EntityMap Get(Type type)
        {
            return Cache.GetOrAdd(type, Create);
        }

        public ColumnMap Find(string memberName)
        {
            return Columns.FirstOrDefault(c => c.Member.Name == memberName);
        }

        private static EntityMap Create(Type type)
        {
            var table = type.GetCustomAttribute<TableAttribute>();
            var map = new EntityMap { Type = type, Table = string.IsNullOrEmpty(table?.Name) ? type.Name : table.Name };
            var members = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                .Select(p => new KeyValuePair<MemberInfo, Type>(p, p.PropertyType))
                .Concat(type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.IsInitOnly)
                    .Select(f => new KeyValuePair<MemberInfo, Type>(f, f.FieldType)));
            foreach (var m in members)
            {
                var attr = m.Key.GetCustomAttribute<ColumnAttribute>();
                var under = Nullable.GetUnderlyingType(m.Value) ?? m.Value;
                if ((attr != null && attr.IsIgnore) || !IsScalar(under)) continue;
                var col = new ColumnMap
                {
                    Name = string.IsNullOrEmpty(attr?.Name) ? m.Key.Name : attr.Name,
                    Type = under,
                    CanBeNull = !m.Value.IsValueType || under != m.Value,
                    Identity = attr != null && attr.IsIdentity,
                    Primary = attr != null && attr.IsPrimary,
                    Member = m.Key
                };
                if (col.Identity && map.Identity == null) map.Identity = col; else col.Identity = false;
                map.Columns.Add(col);
            }
            if (map.Columns.Count == 0) throw new NotSupportedException("Type " + type.Name + " has no mappable public members.");
            return map;
        }

        private static bool IsScalar(Type t)
        {
            // Members of other types, such as Guid or byte[], are skipped here as non-scalar.
            // FreeSql maps Guid and byte[] members to columns.
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime) || t == typeof(decimal);
        }
    }

    /// <summary>
    /// The stub IFreeSql does not extend IDisposable and this class has no Dispose, unlike
    /// FreeSql's IFreeSql, so the connection stays open for the whole life of the object.
    /// </summary>
    internal sealed class SqliteOrm : IFreeSql
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private static readonly string[] DateFormats = { DateFormat, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd" };

        private readonly object _sync = new object();
        /// <summary>
        /// This one connection is opened when the object is built and is shared under _sync by
        /// every call. FreeSql instead draws its connections from a pool.
        /// </summary>
        private readonly SqliteConnection _connection;
        private readonly bool _autoSync;
        private readonly HashSet<Type> _synced = new HashSet<Type>();

        internal SqliteOrm(string connectionString, bool autoSync)
        {
            _autoSync = autoSync;
            _connection = new SqliteConnection(connectionString);
            lock (_sync) _connection.Open();
        }

        public ISelect<T> Select<T>() where T : class { return new SelectOp<T>(this); }

        public ISelect<T1, T2> Select<T1, T2>() where T1 : class where T2 : class { return new SelectOp<T1, T2>(this); }

        public IUpdate<T> Update<T>() where T : class { return new UpdateOp<T>(this); }

        public IInsert<T> Insert<T>(T source)
        {
            // Insert(list) binds here with T = List<X>: treat any non-string sequence as its rows.
            var element = typeof(T) == typeof(string) ? null : typeof(T).GetInterfaces().Concat(new[] { typeof(T) })
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            if (element != null)
                return new InsertOp<T>(this, element.GetGenericArguments()[0], source == null ? null : ((IEnumerable)source).Cast<object>());
            return new InsertOp<T>(this, typeof(T), source == null ? null : new object[] { source });
        }

        public IInsert<T> Insert<T>(IEnumerable<T> source)
        {
            return new InsertOp<T>(this, typeof(T), source?.Cast<object>());
        }

        public IDelete<T> Delete<T>() { return new DeleteOp<T>(this); }

        // ---- mapping and schema ----

        internal EntityMap Map(Type type)
        {
            var map = EntityMap.Get(type);
            if (!_autoSync) return map;
            lock (_sync)
            {
                if (_synced.Contains(type)) return map;
                var defs = map.Columns.Select(c => Quote(c.Name) + " " + ColumnDefinition(c, true)).ToList();
                var keys = map.Identity == null ? map.Columns.Where(c => c.Primary).Select(c => Quote(c.Name)).ToList() : new List<string>();
                if (keys.Count > 0) defs.Add("PRIMARY KEY (" + string.Join(", ", keys) + ")");
                ExecuteLocked("CREATE TABLE IF NOT EXISTS " + Quote(map.Table) + " (" + string.Join(", ", defs) + ")", null);
                var existing = new HashSet<string>(QueryLocked("PRAGMA table_info(" + Quote(map.Table) + ")", null)
                    .Select(r => Convert.ToString(r[1], CultureInfo.InvariantCulture)), StringComparer.OrdinalIgnoreCase);
                foreach (var c in map.Columns.Where(c => !existing.Contains(c.Name)))
                    ExecuteLocked("ALTER TABLE " + Quote(map.Table) + " ADD COLUMN " + Quote(c.Name) + " " + ColumnDefinition(c, false), null);
                _synced.Add(type);
            }
            return map;
        }

        private static string ColumnDefinition(ColumnMap c, bool creating)
        {
            var t = c.Type;
            string sqlType = t == typeof(string) || t == typeof(DateTime) || t == typeof(char) ? "TEXT"
                : t == typeof(double) || t == typeof(float) || t == typeof(decimal) ? "REAL" : "INTEGER";
            if (c.Identity && creating) return "INTEGER PRIMARY KEY AUTOINCREMENT";
            if (c.CanBeNull) return sqlType;
            if (t == typeof(DateTime)) return sqlType + " NOT NULL DEFAULT '0001-01-01 00:00:00.000'";
            if (t == typeof(char)) return sqlType + " NOT NULL DEFAULT ''";
            return sqlType + " NOT NULL DEFAULT 0";
        }

        internal static string Quote(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }

        // ---- value conversion ----

        internal static object ToDb(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is Enum) return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? 1L : 0L;
            if (value is DateTime) return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            if (value is char) return value.ToString();
            if (value is decimal) return (double)(decimal)value;
            return value;
        }

        private static object FromDb(object value, ColumnMap c)
        {
            var t = c.Type;
            if (value == null || value is DBNull) return c.CanBeNull ? null : Activator.CreateInstance(t);
            var s = value as string;
            if (t == typeof(string)) return s ?? Convert.ToString(value, CultureInfo.InvariantCulture);
            if (t.IsEnum) return s != null ? Enum.Parse(t, s, true) : Enum.ToObject(t, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (t == typeof(bool)) return s != null ? (s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase)) : Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            if (t == typeof(DateTime))
            {
                if (value is DateTime) return value;
                DateTime d;
                if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
                return DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            if (t == typeof(char)) return string.IsNullOrEmpty(s) ? '\0' : s[0];
            return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
        }

        internal static object Materialize(EntityMap map, object[] row, int offset, bool nullWhenEmpty)
        {
            if (nullWhenEmpty && Enumerable.Range(offset, map.Columns.Count).All(i => row[i] == null || row[i] is DBNull)) return null;
            var entity = Activator.CreateInstance(map.Type);
            for (int i = 0; i < map.Columns.Count; i++) map.Columns[i].Set(entity, FromDb(row[offset + i], map.Columns[i]));
            return entity;
        }

        // ---- execution (every database access holds the one lock) ----

        internal List<object[]> Query(string sql, List<object> args)
        {
            lock (_sync) return QueryLocked(sql, args);
        }

        internal int Execute(string sql, List<object> args)
        {
            lock (_sync) return ExecuteLocked(sql, args);
        }

        internal int InsertRows(EntityMap map, IEnumerable<object> rows)
        {
            var columns = map.Columns.Where(c => !c.Identity).ToList();
            var sql = columns.Count == 0 ? "INSERT INTO " + Quote(map.Table) + " DEFAULT VALUES"
                : "INSERT INTO " + Quote(map.Table) + " (" + string.Join(", ", columns.Select(c => Quote(c.Name))) + ") VALUES ("
                  + string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")";
            int count = 0;
            lock (_sync)
            {
                using (var tx = _connection.BeginTransaction())
                {
                    foreach (var row in rows.Where(r => r != null))
                    {
                        count += ExecuteLocked(sql, columns.Select(c => c.Get(row)).ToList(), tx);
                        if (map.Identity != null)
                        {
                            var id = QueryLocked("SELECT last_insert_rowid()", null, tx)[0][0];
                            map.Identity.Set(row, Convert.ChangeType(id, map.Identity.Type, CultureInfo.InvariantCulture));
                        }
                    }
                    tx.Commit();
                }
            }
            return count;
        }

        private SqliteCommand Command(string sql, List<object> args, SqliteTransaction tx)
        {
            var cmd = _connection.CreateCommand();
            cmd.CommandText = sql;
            if (tx != null) cmd.Transaction = tx;
            if (args != null)
                for (int i = 0; i < args.Count; i++)
                {
                    var p = cmd.CreateParameter();
                    p.ParameterName = "@p" + i;
                    p.Value = ToDb(args[i]);
                    cmd.Parameters.Add(p);
                }
            return cmd;
        }

        private int ExecuteLocked(string sql, List<object> args, SqliteTransaction tx = null)
        {
            using (var cmd = Command(sql, args, tx)) return cmd.ExecuteNonQuery();
        }

        private List<object[]> QueryLocked(string sql, List<object> args, SqliteTransaction tx = null)
        {
            var rows = new List<object[]>();
            using (var cmd = Command(sql, args, tx))
            using (var reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            return rows;
        }
    }
}
