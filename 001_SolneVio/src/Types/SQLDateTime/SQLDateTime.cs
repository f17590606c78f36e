/*
 * Describes the datetime column type as one shared, lazily built instance. It holds the type's
 * date range and writes dates in the text form the exporter sends for such columns.
 */
using System;

namespace SolneVio.Types.SQLDateTime
{
    public class SQLDateTime : SQLDateTimeType
    {
        private static volatile SQLDateTime? instance = null!;
        private static object syncRoot = new object();
        public new const string TypeName = "datetime";
        private SQLDateTime()
        {
            MinValue = DateTime.Parse("1753-01-01 00:00:00.000");
            MaxValue = DateTime.Parse("9999-12-31 23:59:59.997");
        }

        public override string FormateInput(DateTime date)
        {
            // "fff" keeps three fractional digits and cuts off finer ticks rather than rounding
            // them. HH gives a 24-hour clock.
            return date.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        public static SQLDateTime Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLDateTime();
                    }
                }

                return instance;
            }
        }
    }
}
