using System;
using System.IO;
using MvvmCross.Platform;
using SolnoLor.Data.Interface;
using SQLite.Net;
using SQLite.Net.Interop;
using Xunit;
using Xunit.Abstractions;

namespace SolnoLor.Tests
{
    public class ZzProbeTmp
    {
        private readonly ITestOutputHelper _o;
        public ZzProbeTmp(ITestOutputHelper o) { _o = o; }
        private class F : ISQLiteConnectionFactory
        {
            public SQLiteConnectionWithLock Create()
            {
                var p = Path.Combine(Path.GetTempPath(), "probe-" + Guid.NewGuid().ToString("N") + ".sqlite");
                return new SQLiteConnectionWithLock(null, new SQLiteConnectionString(p, true, null, null,
                    SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex));
            }
        }
        [Fact]
        public void Probe()
        {
            new CommonTestPlatform();
            Mvx.RegisterSingleton<ISQLiteConnectionFactory>(new F());
            try
            {
                var app = new SolnoLor.Common.App();
                app.Initialize();
                _o.WriteLine("Initialize OK");
            }
            catch (Exception e)
            {
                _o.WriteLine(e.ToString());
            }
        }
    }
}
