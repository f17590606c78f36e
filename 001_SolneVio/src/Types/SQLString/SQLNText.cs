/*
 * Supplies one shared ntext string type with MaxLength 1073741823.
 */
using System;

namespace SolneVio.Types.SQLString
{
    public class SQLNText : SQLStringType
    {
        private static volatile SQLNText instance;
        private static object syncRoot = new Object();
        private SQLNText()
        {
            MaxLength = 1073741823;
        }
        /// <summary>
        /// Double-checked locking: the lock is taken only while the instance is still null, and
        /// volatile publishes it once built.
        /// </summary>
        public static SQLNText Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLNText();
                    }
                }
                return instance;
            }
        }
    }
}
