using System;
using System.Collections.Generic;
using System.Drawing;

namespace SR300
{
    /// <summary>
    /// Program-wide constants and the byte and time conversions used when replies are parsed.
    /// </summary>
    internal static class _Program
    {
        public const string NAZWA_PROGRAMU = "SR300";

        public static readonly Color ColorFocus = Color.FromArgb(255, 255, 210);

        /// <summary>
        /// The value an empty date editor holds; DateControl compares with the same date.
        /// </summary>
        public static readonly DateTime DateEmpty = new DateTime(1900, 1, 1);

        /// <summary>
        /// Rows shown by a drop-down list: one per item, at least 1 and at most 20.
        /// </summary>
        public static int GetDropDownRows(int count)
        {
            return Math.Max(1, Math.Min(count, 20));
        }

        /// <summary>
        /// Takes four bytes from the queue, high byte first.
        /// </summary>
        public static uint ConvertByteToUint32(Queue<byte> queue)
        {
            uint value = 0;
            for (int i = 0; i < 4; i++)
            {
                value = (value << 8) | queue.Dequeue();
            }
            return value;
        }

        public static DateTime ConvertFromUnixTimestamp(uint timestamp)
        {
            return new DateTime(1970, 1, 1).AddSeconds(timestamp);
        }
    }
}
