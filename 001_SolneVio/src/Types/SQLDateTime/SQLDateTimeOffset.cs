/*
 * Describes the datetimeoffset column type as one shared, lazily built instance. It holds the
 * type's range and a formatter that appends a time zone offset to the exporter's insert values.
 */
using System;

namespace SolneVio.Types.SQLDateTime
{
    public class SQLDateTimeOffset : SQLDateTimeType
    {
        private static volatile SQLDateTimeOffset? instance = null!;
        private static object syncRoot = new object();
        public new const string TypeName = "datetimeoffset";
        private SQLDateTimeOffset()
        {
            // DateTime.Parse converts text that carries an offset into local time. Both bounds
            // therefore hold shifted local values, not the wall-clock values written here.
            MinValue = DateTime.Parse("0001-01-01 00:00:00.0000000 -14:00");
            MaxValue = DateTime.Parse("9999-12-31 23:59:59.9999999 +14:00");
        }

        /// <summary>
        /// "zzz" writes the offset as signed hours and minutes, for example +02:00.
        /// </summary>
        public override string FormateInput(DateTime date)
        {
            // For a DateTime, zzz writes the local machine's offset, not one stored in the value.
            return date.ToString("yyyy-MM-dd HH:mm:ss.fffffff zzz");
        }

        public static SQLDateTimeOffset Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLDateTimeOffset();
                    }
                }

                return instance;
            }
        }
    }
}
