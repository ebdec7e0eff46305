/*
 * Exercises BaseEntityRepository<CacheRequestRecord> against a real SQLite file in a temporary
 * folder, opened through a local connection factory. CreateContext builds a DbContext on that file
 * and makes sure the CacheRequestRecord table exists. Calling it twice in one test reopens the
 * same file, which is how persistence is checked. Dispose removes the folder after each test.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using SolnoLor.Data.Context;
using SolnoLor.Data.Interface;
using SolnoLor.Data.Repository;
using SolnoLor.Entities.Cache;
using SQLite.Net;
using SQLite.Net.Interop;
using Xunit;

namespace SolnoLor.Tests
{
    public class BaseEntityRepositoryTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder from the
        /// Guid, and Dispose deletes it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "solnolor-db-" + Guid.NewGuid().ToString("N"));

        private class FileConnectionFactory : ISQLiteConnectionFactory
        {
            private readonly string _path;

            public FileConnectionFactory(string path)
            {
                _path = path;
            }

            public SQLiteConnectionWithLock Create()
            {
                // Each call opens a new connection to the same path. The Create flag lets the
                // first call make the file, and FullMutex serialises use of the connection across
                // threads.
                return new SQLiteConnectionWithLock(null, new SQLiteConnectionString(_path, true, null, null,
                    SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex));
            }
        }

        private DbContext CreateContext()
        {
            Directory.CreateDirectory(_dir);
            var context = new DbContext(new FileConnectionFactory(Path.Combine(_dir, DbContext.DbName)));
            context.CreateTable<CacheRequestRecord>();
            return context;
        }

        [Fact]
        public async Task InsertOrReplaceKeepsOneRowPerPrimaryKeyAndSurvivesReopening()
        {
            using (var context = CreateContext())
            {
                var repository = new BaseEntityRepository<CacheRequestRecord>(context);
                repository.InsertOrReplaceEntity(new CacheRequestRecord { RequestHash = "h1", ResponseJson = "{\"a\":1}", CreateDate = DateTime.UtcNow });
                await repository.InsertOrReplaceEntityAsync(new CacheRequestRecord { RequestHash = "h1", ResponseJson = "{\"a\":2}", CreateDate = DateTime.UtcNow });
                repository.InsertEntity(new CacheRequestRecord { RequestHash = "h2", ResponseJson = "{}", CreateDate = DateTime.UtcNow });
                // Both writes to h1 leave one row, holding the second value, so with h2 the count
                // is 2.
                Assert.Equal(2, repository.Count());
            }

            using (var context = CreateContext())
            {
                var repository = new BaseEntityRepository<CacheRequestRecord>(context);
                Assert.Equal("{\"a\":2}", repository.SelectFirstByExp(x => x.RequestHash == "h1").ResponseJson);
                Assert.Single(await repository.SelectEntitiesLazyByExpAsync(x => x.ResponseJson == "{}"));
            }
        }

        [Fact]
        public void MissingKeyGivesNullFromFindAndBlankEntityFromGet()
        {
            using (var context = CreateContext())
            {
                var repository = new BaseEntityRepository<CacheRequestRecord>(context);
                Assert.Null(repository.SelectFirstById("none"));
                // A missing key gives null from SelectFirstById, but SelectEntityByIdLazy returns
                // an object whose fields are left unset.
                Assert.Null(repository.SelectEntityByIdLazy("none").RequestHash);
            }
        }

        public void Dispose()
        {
            if (Directory.Exists(_dir))
            {
                Directory.Delete(_dir, true);
            }
        }
    }
}
