// Stand-in for the maker's HandyModule database manager: opens the SQLite data file through the FreeSql stand-in and offers the common reads and writes.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq.Expressions;
using FreeSql;

namespace HandyModule.DataAccess.IOC
{
    public class DBManager
    {
        public DBManager(string dataFilePath)
        {
            var fullPath = Path.GetFullPath(dataFilePath);
            var folder = Path.GetDirectoryName(fullPath);
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            var connection = new DbConnectionStringBuilder();
            connection["Data Source"] = fullPath;
            Instance = new FreeSqlBuilder()
                .UseConnectionString(DataType.Sqlite, connection.ConnectionString)
                .UseAutoSyncStructure(true)
                .Build();
        }

        public IFreeSql Instance { get; }

        public List<T> Select<T>() where T : class, new()
        {
            return Instance.Select<T>().ToList();
        }

        public List<T> Select<T>(Expression<Func<T, bool>> where) where T : class, new()
        {
            return Instance.Select<T>().Where(where).ToList();
        }

        public int Insert<T>(T item)
        {
            return item == null ? 0 : Instance.Insert(item).ExecuteAffrows();
        }

        public int Insert<T>(List<T> items)
        {
            return items == null || items.Count == 0 ? 0 : Instance.Insert((IEnumerable<T>)items).ExecuteAffrows();
        }

        public int Delete<T>(Expression<Func<T, bool>> where)
        {
            return Instance.Delete<T>().Where(where).ExecuteAffrows();
        }

        public int DeleteAll<T>()
        {
            return Instance.Delete<T>().Where(a => true).ExecuteAffrows();
        }
    }
}
