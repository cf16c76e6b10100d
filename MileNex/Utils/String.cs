/*
 * Generates random strings and fits captions into a control's width. RandomString draws uppercase
 * letters from a shared System.Random and can lowercase the result. RandomString2 draws from a
 * fixed character set using the cryptographic random number generator. The caption helper measures
 * text with the supplied Graphics and trims it to a fraction of the control width. It always
 * appends a colon to the result.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Security.Cryptography;

namespace MileNex.Utils
{
    public class String
    {
        /// <summary>
        /// One instance shared by every call to RandomString.
        /// </summary>
        private static Random _RandomForString = new Random();
        /// <summary>
        /// Method to generate a random texte
        /// </summary>
        /// <param name="size">Length in char</param>
        /// <param name="lowerCase">True if lower case only</param>
        /// <returns>Random string</returns>
        public static string RandomString(int size, bool lowerCase)
        {
            StringBuilder builder = new StringBuilder();
            char ch;
            for (int i = 0; i < size; i++)
            {
            
                // NextDouble lies in [0, 1), so 26 times it plus 65, floored, falls in 65..90, the
                // codes of 'A'..'Z'; for example 0.5 gives 78, which is 'N'.
                ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * _RandomForString.NextDouble() + 65)));
                builder.Append(ch);
            }
            if (lowerCase) return builder.ToString().ToLower();
            else return builder.ToString();
        }

        /// <summary>
        /// Method to generate a random texte
        /// </summary>
        /// <param name="length">Length in char</param>
        /// <returns>Random string</returns>
        public static string RandomString2(int length)
        {
            // The set omits lowercase 'l' and uppercase 'I'.
            string allowedChars = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZ0123456789!=%{}/|@$?_-+€µ£*";
            char[] chars = new char[length];
            using (var rd = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < length; i++)
                {
                    rd.GetBytes(buffer);
                    // Each character takes four fresh random bytes read as an unsigned integer,
                    // reduced modulo the set's length to pick an index.
                    chars[i] = allowedChars[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)allowedChars.Length)];
                }
            }

            return new string(chars);
        }

        public static string GetVarFieldCaptionAdjustedToSize(string captionText, Graphics graphics, Font font, int controlWidth, int divideSizeByX = 2)
        {
            // A divisor of 0 falls back to 2, so a 300-pixel control gives a 150-pixel limit by
            // default.
            int maxWidth = divideSizeByX == 0 ? controlWidth / 2 : controlWidth / divideSizeByX;
            SizeF textSize = graphics.MeasureString(captionText, font);
            if (textSize.Width > maxWidth)
            {
                // Drops one character at a time until the measured width fits or the text is
                // empty, then cuts three more characters to make room for the "...".
                do
                {
                    //Cut 1 car at the end as we add the "..."
                    captionText = captionText.Substring(0, captionText.Length - 1);
                    textSize = graphics.MeasureString(captionText, font);
                } while (textSize.Width > maxWidth && captionText.Length > 0);
                //Remove three chars
                captionText = captionText.Substring(0, Math.Max(0, captionText.Length - 3));
                captionText += "...";
            }
            // The colon is added whether or not trimming happened.
            return (captionText + ":");
        }
    }
}
