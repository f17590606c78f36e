/*
 * Supplies one shared char string type with MaxLength 8000.
 */
using System;

namespace SolneVio.Types.SQLString
{
    public class SQLChar : SQLStringType
    {
        private static volatile SQLChar instance;
        private static object syncRoot = new Object();
        public const string TypeName = "char";
        private SQLChar()
        {
            MaxLength = 8000;
        }
        /// <summary>
        /// The outer null test avoids locking after creation; the inner one, under the lock, lets
        /// only the first thread construct the instance.
        /// </summary>
        public static SQLChar Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLChar();
                    }
                }
                return instance;
            }
        }
    }
}
