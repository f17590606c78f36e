/*
 * Supplies one shared image string type whose MaxLength is 2147483647, the largest int value.
 */
using System;

namespace SolneVio.Types.SQLString
{
    public class SQLImage : SQLStringType
    {
        private static volatile SQLImage instance;
        private static object syncRoot = new Object();
        private SQLImage()
        {
            MaxLength = 2147483647;
        }
        /// <summary>
        /// Lazy creation guarded by a lock and a second null test, so concurrent first reads still
        /// share one instance.
        /// </summary>
        public static SQLImage Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new SQLImage();
                    }
                }
                return instance;
            }
        }
    }
}
