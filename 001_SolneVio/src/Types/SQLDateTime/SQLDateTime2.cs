/*
 * Describes the datetime2 column type as one shared, lazily built instance. It holds the type's
 * range and a formatter the exporter uses for insert values.
 */
using System;

namespace SolneVio.Types.SQLDateTime
{
    public class SQLDateTime2 : SQLDateTimeType
    {
        private static volatile SQLDateTime2? instance = null!;
        private static object syncRoot = new object();
        public new const string TypeName = "datetime2";
        private SQLDateTime2()
        {
            MinValue = DateTime.Parse("0001-01-01 00:00:00.0000000");
            MaxValue = DateTime.Parse("9999-12-31 23:59:59.9999999");
        }
        public override string FormateInput(DateTime date)
        {
            // Seven fractional digits match DateTime's 100-nanosecond tick, so the written text
            // keeps the value's full precision.
            return date.ToString("yyyy-MM-dd HH:mm:ss.fffffff");
        }

        public static SQLDateTime2 Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLDateTime2();
                    }
                }

                return instance;
            }
        }
    }
}
