/*
 * Holds a list of line numbers, a Primary value that starts at -1 and an IsUnbundled flag. The
 * first constructor call that finds the static rgb table null or empty fills it with twelve
 * three-int entries, and every instance then shares that one table.
 */
using System.Collections.Generic;

namespace HIPAAClaimPaymentMaster.Adjudication
{
    internal class Bundle
    {
        public List<int> LineNumbers;
        public int Primary;
        public bool IsUnbundled;
        public static List<int[]> rgb;

        public Bundle()
        {
            LineNumbers = new List<int>();
            Primary = -1;
            if (rgb == null || rgb.Count < 1)
            {
                // This local list hides the static field of the same name, and Bundle.rgb receives
                // the list only after all twelve entries have been added to it.
                List<int[]> rgb = new List<int[]>();
                rgb.Add(new int[] { 225, 222, 23 });
                rgb.Add(new int[] { 250, 162, 34 });
                rgb.Add(new int[] { 242, 101, 34 });
                rgb.Add(new int[] { 240, 78, 55 });
                rgb.Add(new int[] { 237, 28, 36 });
                rgb.Add(new int[] { 183, 52, 97 });
                rgb.Add(new int[] { 35, 31, 32 });
                rgb.Add(new int[] { 88, 63, 153 });
                rgb.Add(new int[] { 33, 64, 154 });
                rgb.Add(new int[] { 0, 113, 126 });
                rgb.Add(new int[] { 0, 161, 75 });
                rgb.Add(new int[] { 162, 188, 62 });

                Bundle.rgb = rgb;
            }
        }
    }
}
