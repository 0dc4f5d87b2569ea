// Stand-in for the FreeSql ORM (no registry serves it): the builder and the query interfaces, over SQLite through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace FreeSql
{
    public enum DataType { Sqlite }

    public class FreeSqlBuilder
    {
        private string _connectionString;
        /// <summary>
        /// Auto sync starts on in this stub, while in FreeSql it stays off until
        /// UseAutoSyncStructure(true) is called.
        /// </summary>
        private bool _autoSync = true;

        /// <summary>
        /// The dataType argument is ignored and Build always gives a SQLite ORM, whereas FreeSql
        /// chooses its provider from this value.
        /// </summary>
        public FreeSqlBuilder UseConnectionString(DataType dataType, string connectionString)
        {
            _connectionString = connectionString;
            return this;
        }

        public FreeSqlBuilder UseAutoSyncStructure(bool value)
        {
            _autoSync = value;
            return this;
        }

        public IFreeSql Build()
        {
            if (string.IsNullOrEmpty(_connectionString)) throw new InvalidOperationException("No connection string was given.");
            return new SqliteOrm(_connectionString, _autoSync);
        }
    }

    public interface ISelect<T> where T : class
    {
        ISelect<T> Where(Expression<Func<T, bool>> exp);
        ISelect<T> OrderBy<TMember>(Expression<Func<T, TMember>> column);
        ISelect<T> OrderByDescending<TMember>(Expression<Func<T, TMember>> column);
        long Count();
        T ToOne();
        List<T> ToList();
    }

    public interface ISelect<T1, T2> where T1 : class where T2 : class
    {
        ISelect<T1, T2> LeftJoin(Expression<Func<T1, T2, bool>> exp);
        ISelect<T1, T2> Where(Expression<Func<T1, T2, bool>> exp);
        ISelect<T1, T2> OrderBy<TMember>(Expression<Func<T1, T2, TMember>> column);
        List<TReturn> ToList<TReturn>(Expression<Func<T1, T2, TReturn>> select);
    }

    public interface IUpdate<T> where T : class
    {
        IUpdate<T> Set(Expression<Func<T, bool>> exp);
        IUpdate<T> Where(Expression<Func<T, bool>> exp);
        int ExecuteAffrows();
    }

    public interface IInsert<T>
    {
        int ExecuteAffrows();
    }

    public interface IDelete<T>
    {
        IDelete<T> Where(Expression<Func<T, bool>> exp);
        int ExecuteAffrows();
    }

    public interface IFreeSql
    {
        ISelect<T> Select<T>() where T : class;
        ISelect<T1, T2> Select<T1, T2>() where T1 : class where T2 : class;
        IUpdate<T> Update<T>() where T : class;
        IInsert<T> Insert<T>(T source);
        IInsert<T> Insert<T>(IEnumerable<T> source);
        IDelete<T> Delete<T>();
    }
}
