/*
 * Keeps one process-wide list of ColumnOverload entries in a lazily created instance guarded by
 * double-checked locking.
 */
using Newtonsoft.Json;
using SolnoLor.Entities.Base;
using System.Collections.Generic;

namespace SolnoLor.Entities.Map
{
    public class ColumnsOverloadContainer
    {
        private static ColumnsOverloadContainer _instance;
        private static object syncRoot = new object();

        /// <summary>
        /// Starts as null; a caller must assign it.
        /// </summary>
        public List<ColumnOverload> OverloadList { get; set; }

        public static ColumnsOverloadContainer GetInstance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second check inside the lock stops two threads that both saw null from
                    // each creating an instance.
                    if (_instance == null)
                        _instance = new ColumnsOverloadContainer();
                }
            }

            return _instance;
        }
    }
}
