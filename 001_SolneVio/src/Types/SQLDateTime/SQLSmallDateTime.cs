/*
 * Describes the smalldatetime column type as one shared, lazily built instance. It holds the
 * type's minute-level range and a formatter the exporter uses for insert values.
 */
using System;

namespace SolneVio.Types.SQLDateTime
{
    public class SQLSmallDateTime : SQLDateTimeType
    {
        private static volatile SQLSmallDateTime? instance = null!;
        private static object syncRoot = new object();
        public new const string TypeName = "smalldatetime";
        private SQLSmallDateTime()
        {
            MinValue = DateTime.Parse("1900-01-01 00:00");
            MaxValue = DateTime.Parse("2079-06-06 23:59");
        }

        public override string FormateInput(DateTime date)
        {
            // Seconds and fractions are left out rather than rounded, so the text is cut to the
            // minute.
            return date.ToString("yyyy-MM-dd HH:mm");
        }

        public static SQLSmallDateTime Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLSmallDateTime();
                    }
                }

                return instance;
            }
        }
    }
}
