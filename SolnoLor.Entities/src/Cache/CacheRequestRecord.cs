/*
 * A SQLite row in table CacheRequestRecords holding a response as JSON, keyed by RequestHash, with
 * a creation time and an optional expiry time.
 */
using System;
using SQLite.Net;

namespace SolnoLor.Entities.Cache
{
    [SQLite.Table("CacheRequestRecords")]
    public class CacheRequestRecord
    {
        public DateTime? ExpireDate { get; set; }

        public string ResponseJson { get; set; }

        [SQLite.PrimaryKey]
        public string RequestHash { get; set; }

        public int Mnemonic { get; set; }

        public DateTime CreateDate { get; set; }
    }
}
