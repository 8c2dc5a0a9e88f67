/*
 * Produces colors either from a fixed palette, picked at random or in rotation, or from random
 * channel values drawn from optional ranges. All methods share one static Random and the rotation
 * counter, so state carries over between callers across the whole process.
 */
using System;
using System.Drawing;

namespace prileno.jalraLiaCommonLib.Helper
{
    public class RandomColorGenerator
    {
        static Random r = new Random();

        #region Dont use directly - Impl. Detail
        /// <summary>
        /// Index of the palette color most recently returned by GetNextColorFromSet.
        /// </summary>
        static int count = 0;
        static Color[] colors = new Color[]{
            Color.FromArgb(255, 104, 242),
            Color.FromArgb(255, 147, 190),
            Color.FromArgb(255, 161, 127),
            Color.FromArgb(255, 174, 74),
            Color.FromArgb(255, 212, 147),
            Color.FromArgb(240, 255, 30),
            Color.FromArgb(182, 255, 0),
            Color.FromArgb(76, 255, 0),
            Color.FromArgb(218, 255, 0),
            Color.FromArgb(255, 216, 0),
            Color.FromArgb(255, 106, 0),
            Color.FromArgb(192, 192, 192),
            Color.FromArgb(0, 255, 144),
            Color.FromArgb(182, 255, 0),
            Color.FromArgb(127, 255, 144),
            Color.FromArgb(127, 255, 197),
            Color.FromArgb(165, 255, 127),
            Color.FromArgb(0, 255, 255),
            Color.FromArgb(234, 255, 160),
            Color.FromArgb(127, 201, 255),
            Color.FromArgb(255, 127, 237),
            Color.FromArgb(127, 146, 255),
            Color.FromArgb(255, 151, 0),
            Color.FromArgb(255, 216, 159),
            Color.FromArgb(221, 255, 255),
            Color.FromArgb(201, 212, 255),
            Color.FromArgb(235, 173, 255),
            Color.FromArgb(219, 255, 137),
            Color.FromArgb(255, 211, 79),
            Color.FromArgb(255, 255, 155),
            Color.FromArgb(168, 255, 163),
            Color.FromArgb(99, 255, 117),
            Color.FromArgb(255, 252, 76),
            Color.FromArgb(255, 229, 240),
            Color.FromArgb(72, 255, 66),
            Color.FromArgb(84, 255, 200),
            Color.FromArgb(0, 148, 255),
            Color.FromArgb(214, 127, 255),
            Color.FromArgb(255, 255, 186),
            Color.FromArgb(255, 139, 137),
            Color.FromArgb(150, 209, 255)
        };
        #endregion

        public static Color GetRandomColorFromSet()
        {
            // The upper bound of Random.Next is exclusive, so any palette index from 0 to Length -
            // 1 can be chosen.
            return colors[r.Next(0, colors.Length)];
        }

        public static Color GetNextColorFromSet()
        {
            // The counter moves before it is read, so with n colors the calls return indexes 1, 2,
            // …, n - 1, then 0, 1 and so on; index 0 first comes up after a full pass.
            if (count >= colors.Length - 1)
            {
                count = 0;
            }
            else
            {
                count++;
            }
            return colors[count];
        }

        public static Color GetRandomColor()
        {
            // Each channel is drawn from 0 to 254, since the upper bound is exclusive, and alpha
            // is 255.
            return Color.FromArgb(r.Next(0, 255), r.Next(0, 255), r.Next(0, 255));
        }

        public static Color GetRandomColor(int minAlpha, int maxAlpha)
        {
            // Random.Next throws if minAlpha exceeds maxAlpha and returns minAlpha when both are
            // equal; Color.FromArgb throws if the alpha result is outside 0 to 255. To allow alpha
            // 255, maxAlpha must be 256.
            return Color.FromArgb(r.Next(minAlpha, maxAlpha), r.Next(0, 255), r.Next(0, 255), r.Next(0, 255));
        }

        public static Color GetRandomColor(int minRed, int maxRed, int minGreen, int maxGreen, int minBlue, int maxBlue)
        {
            // Each maximum is exclusive and the color is opaque; for example, ranges (200, 256),
            // (0, 1), (0, 1) give a red between 200 and 255 with green and blue at 0.
            return Color.FromArgb(r.Next(minRed, maxRed), r.Next(minGreen, maxGreen), r.Next(minBlue, maxBlue));
        }

        public static Color GetRandomColor(int minAlpha, int maxAlpha, int minRed, int maxRed, int minGreen, int maxGreen, int minBlue, int maxBlue)
        {
            // Same rules as the overloads above, applied to all four channels.
            return Color.FromArgb(r.Next(minAlpha, maxAlpha), r.Next(minRed, maxRed), r.Next(minGreen, maxGreen), r.Next(minBlue, maxBlue));
        }
    }
}
