using System.IO;
using System.Threading;

namespace MileNex.IO
{
    public static class FileEx
    {
        /// <summary>
        /// Tries up to attempts times, 100 ms apart, and never throws. A missing file, or no path
        /// at all, counts as deleted.
        /// </summary>
        public static bool TryToDeleteFile(string path, int attempts)
        {
            for (int i = 0; i < attempts; i++)
            {
                try
                {
                    if (File.Exists(path))
                        File.Delete(path);
                    return true;
                }
                catch
                {
                    if (i < attempts - 1)
                        Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// Full path of a file in folder that does not exist yet: "name.ext", else "name (1).ext",
        /// "name (2).ext" and so on. ext may be given with or without its dot.
        /// </summary>
        public static string GetUniqueFileName(string folder, string nameNoExt, string ext)
        {
            if (!string.IsNullOrEmpty(ext) && !ext.StartsWith("."))
                ext = "." + ext;

            string path = Path.Combine(folder, nameNoExt + ext);
            for (int i = 1; File.Exists(path); i++)
                path = Path.Combine(folder, string.Format("{0} ({1}){2}", nameNoExt, i, ext));
            return path;
        }
    }
}
