/*
 * Supplies one shared text string type with MaxLength 2147483647, the largest int value.
 */
using System;

namespace SolneVio.Types.SQLString
{
    public class SQLText : SQLStringType
    {
        private static volatile SQLText instance;
        private static object syncRoot = new Object();
        public const string TypeName = "text";
        private SQLText()
        {
            MaxLength = 2147483647;
        }
        /// <summary>
        /// Created once on first use; the second null test under the lock keeps racing threads from
        /// each building one.
        /// </summary>
        public static SQLText Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLText();
                    }
                }
                return instance;
            }
        }
    }
}
