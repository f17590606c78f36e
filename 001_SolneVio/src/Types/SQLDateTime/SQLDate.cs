/*
 * Describes the date column type as one shared, lazily built instance. It holds the supported date
 * range and a formatter that the exporter uses to turn parsed dates into text for insert
 * parameters.
 */
using System;

namespace SolneVio.Types.SQLDateTime
{
    public class SQLDate : SQLDateTimeType
    {
        private static volatile SQLDate? instance = null!;
        private static object syncRoot = new object();
        public const string TypeName = "date";
        private SQLDate()
        {
            MinValue = DateTime.Parse("0001-01-01");
            MaxValue = DateTime.Parse("9999-12-31");
        }

        public override string FormateInput(DateTime date)
        {
            // Only the date part is written, so any time of day on the value is dropped.
            return date.ToString("yyyy-MM-dd");
        }

        public static SQLDate Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLDate();
                    }
                }

                return instance;
            }
        }
    }
}
