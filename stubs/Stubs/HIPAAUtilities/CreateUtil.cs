// Stand-in for the maker's HIPAAUtilities.CreateUtil: helpers of the file writers (control numbers, writing a file).
using System;
using System.IO;

namespace HIPAAUtilities
{
    public static class CreateUtil
    {
        private static readonly object Sync = new object();
        private static long _lastTick;

        /// <summary>
        /// A nine-digit control number from the clock (milliseconds); each call gives a number
        /// higher than the last one, also within one millisecond.
        /// </summary>
        public static string CreateTickId()
        {
            lock (Sync)
            {
                _lastTick = Math.Max(DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond, _lastTick + 1);
                return (_lastTick % 1000000000).ToString("D9");
            }
        }

        /// <summary>Writes the text to the file, replacing it when it exists.</summary>
        public static void WriteTextInFile(string fileName, string text) => File.WriteAllText(fileName, text);
    }
}
