// Stand-in for SQLiteNetExtensions (working replacement over sqlite-net-pcl): the entities carry no relationships, so "with children" is plain CRUD.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using SQLite.Net.Async;

namespace SQLiteNetExtensions.Extensions
{
    public static class WriteOperations
    {
        public static void InsertWithChildren(this SQLite.SQLiteConnection conn, object element)
        {
            conn.Insert(element);
        }

        public static void InsertAllWithChildren(this SQLite.SQLiteConnection conn, IEnumerable elements)
        {
            conn.InsertAll(elements);
        }

        public static void InsertOrReplaceWithChildren(this SQLite.SQLiteConnection conn, object element)
        {
            conn.InsertOrReplace(element);
        }

        public static void InsertOrReplaceAllWithChildren(this SQLite.SQLiteConnection conn, IEnumerable elements)
        {
            conn.RunInTransaction(() =>
            {
                foreach (var element in elements)
                {
                    conn.InsertOrReplace(element);
                }
            });
        }

        public static void UpdateWithChildren(this SQLite.SQLiteConnection conn, object element)
        {
            conn.Update(element);
        }
    }

    public static class ReadOperations
    {
        public static T GetWithChildren<T>(this SQLite.SQLiteConnection conn, object pk) where T : new()
        {
            return conn.Get<T>(pk);
        }

        public static T FindWithChildren<T>(this SQLite.SQLiteConnection conn, object pk) where T : new()
        {
            return conn.Find<T>(pk);
        }

        public static List<T> GetAllWithChildren<T>(this SQLite.SQLiteConnection conn, Expression<Func<T, bool>> filter = null) where T : new()
        {
            return filter == null ? conn.Table<T>().ToList() : conn.Table<T>().Where(filter).ToList();
        }
    }
}

namespace SQLiteNetExtensionsAsync.Extensions
{
    using SQLiteNetExtensions.Extensions;

    public static class WriteOperations
    {
        public static Task InsertWithChildrenAsync(this SQLiteAsyncConnection conn, object element)
        {
            return conn.RunAsync(c => { c.InsertWithChildren(element); return 0; });
        }

        public static Task InsertAllWithChildrenAsync(this SQLiteAsyncConnection conn, IEnumerable elements)
        {
            return conn.RunAsync(c => { c.InsertAllWithChildren(elements); return 0; });
        }

        public static Task InsertOrReplaceWithChildrenAsync(this SQLiteAsyncConnection conn, object element)
        {
            return conn.RunAsync(c => { c.InsertOrReplaceWithChildren(element); return 0; });
        }

        public static Task InsertOrReplaceAllWithChildrenAsync(this SQLiteAsyncConnection conn, IEnumerable elements)
        {
            return conn.RunAsync(c => { c.InsertOrReplaceAllWithChildren(elements); return 0; });
        }

        public static Task UpdateWithChildrenAsync(this SQLiteAsyncConnection conn, object element)
        {
            return conn.RunAsync(c => { c.UpdateWithChildren(element); return 0; });
        }
    }

    public static class ReadOperations
    {
        public static Task<T> GetWithChildrenAsync<T>(this SQLiteAsyncConnection conn, object pk) where T : new()
        {
            return conn.RunAsync(c => c.GetWithChildren<T>(pk));
        }

        public static Task<T> FindWithChildrenAsync<T>(this SQLiteAsyncConnection conn, object pk) where T : new()
        {
            return conn.RunAsync(c => c.FindWithChildren<T>(pk));
        }

        public static Task<List<T>> GetAllWithChildrenAsync<T>(this SQLiteAsyncConnection conn, Expression<Func<T, bool>> filter = null) where T : new()
        {
            return conn.RunAsync(c => c.GetAllWithChildren(filter));
        }
    }
}
