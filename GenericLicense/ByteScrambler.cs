/*
 * Rotates a byte list to start at a random offset and undoes that rotation when given the same
 * offset.
 */
using System;
using System.Collections.Generic;

namespace GenericLicense
{
    class ByteScrambler
    {
        public static List<byte> Scramble(List<byte> data, out byte scrambleByte)
        {
            Random r = new Random();
            // The offset is below min(255, Count), so it is a valid start index; for example, 10
            // bytes give 0-9.
            scrambleByte = (byte)r.Next(Math.Min(255, data == null ? 0 : data.Count));
            if (data == null || data.Count == 0)
                return data;

            List<byte> scrambledData = new List<byte>(data.Count);
            int j = scrambleByte;
            for (int i = 0; i < data.Count; i++)
            {
                scrambledData.Add(data[j]);
                j = (j + 1) % data.Count;
            }
            return scrambledData;
        }
        public static List<byte> Descramble(List<byte> scrambledData, byte scrambleByte)
        {
            if (scrambledData == null || scrambledData.Count == 0)
                return scrambledData;

            List<byte> descrambledData = new List<byte>(scrambledData.Count);
            // Starts at Count minus the offset. For example, with Count 5 and offset 2, reading
            // begins at index 3 and turns scrambled [c,d,e,a,b] back into [a,b,c,d,e].
            int j = (scrambledData.Count - scrambleByte % scrambledData.Count) % scrambledData.Count;
            for (int i = 0; i < scrambledData.Count; i++)
            {
                descrambledData.Add(scrambledData[j]);
                j = (j + 1) % scrambledData.Count;
            }
            return descrambledData;
        }
    }
}
