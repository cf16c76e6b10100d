/*
 * Turns a base file name into one without the characters Windows forbids, capped at
 * MaxFileNameLength, or a random numeric name when given nothing.
 */
using System;
using System.Security.AccessControl;
using System.Security.Principal;

namespace FileProcessor.Infrastructure.Logic
{
    public static class FileHelper
    {
        public static readonly int MaxPathLength = 248;
        public static readonly int MaxFileNameLength = 259;

        private static readonly string[] InvalidFileChars = new string[] {"\\", "/", ":", "*", "?","\"", "<", ">", "|"}; // \ / : * ? " < > |

        public static string MakeFileNameValid (string fileNameWithoutExtension, string replacementString = "")
        {
            string processedFilename = string.Empty;

            try
            {
                // Null or empty input gets Next(1000000, 9999999), which is 1000000 to 9999998, so
                // the name always has seven digits.
                if (!string.IsNullOrEmpty(fileNameWithoutExtension))
                {
                    processedFilename = fileNameWithoutExtension;

                    foreach (string filter in InvalidFileChars)
                    {
                        // Each forbidden character is replaced in turn, so "a:b?c" with "_"
                        // becomes "a_b_c".
                        processedFilename = processedFilename.Replace(filter, replacementString);
                    }

                    if (processedFilename.Length > MaxFileNameLength)
                    {
                        // A 300-character result keeps only its first 259 characters.
                        processedFilename = processedFilename.Substring(0, MaxFileNameLength);
                    }
                }
                else
                {
                    //Random filename...
                    processedFilename = Convert.ToString(new Random(Guid.NewGuid().GetHashCode()).Next(1000000,9999999));
                }

            }
            catch
            {
            }

            // If any step throws, the empty catch returns whatever value was reached so far.
            return processedFilename;
        }
    }
}
