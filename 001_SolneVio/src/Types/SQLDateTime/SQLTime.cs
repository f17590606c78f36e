/*
 * Describes the time column type as one shared, lazily built instance whose bounds cover a single
 * day at 100-nanosecond resolution.
 */
using System;

namespace SolneVio.Types.SQLDateTime
{
    public class SQLTime : SQLTimeType
    {
        private static volatile SQLTime? instance = null!;
        private static object syncRoot = new object();
        public new const string TypeName = "time"; 
        private SQLTime()
        {
            // This constructor sets MinTime and MaxTime rather than MinValue and MaxValue, and the
            // class adds no formatter of its own.
            MinTime = TimeSpan.Parse("00:00:00.0000000");
            MaxTime = TimeSpan.Parse("23:59:59.9999999");
        }

        public static SQLTime Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLTime();
                    }
                }

                return instance;
            }
        }
    }
}
