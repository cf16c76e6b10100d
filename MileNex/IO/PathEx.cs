using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using System.Security.Permissions;

namespace MileNex.IO
{
    /// <summary>
    /// Static helpers over System.IO for temp locations, unique names and file name checks; most
    /// methods touch the disk rather than only computing strings.
    /// </summary>
    public static class PathEx
    {
        /// <summary>
        /// The maximum length of a Full Path name (path\filename\extension)
        /// </summary>
        public static readonly int MaxPathLength = 248;
        /// <summary>
        /// The maximum length of a Full Path name (filename\extension)
        /// </summary>
        public static readonly int MaxFileNameLength = 259;

        /// <summary>
        /// Only these nine characters are treated as invalid; control characters and reserved
        /// device names are not checked here.
        /// </summary>
        private readonly static string[] InvalidFileChars = { @"\", "/", ":", "*", "?", "\"", "<", ">", "|" };

        /// <summary>
        /// Determines whether the specified path has extension.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>
        /// 	<c>true</c> if the specified path has extension; otherwise, <c>false</c>.
        /// </returns>
        public static bool SafeHasExtension(string path)
        {
            // Path.HasExtension throws on some malformed paths, so any exception is reported as
            // "no extension" instead of reaching the caller.
            try
            {
                return Path.HasExtension(path);
            }
            catch
            {
                return false;
            }
        }

        public static string GetTempFileName( string extension)
        {
            return GetTempFileName(extension, true);
        }

        public static string GetTempFileName(string extension, bool create )
        {
            string tempPath = Path.GetTempFileName();
            // Cuts at the last dot of the system temp name and appends the given extension as is,
            // so the caller must include its own leading dot, e.g. ".xml".
            string tempName = tempPath.Substring(0, tempPath.LastIndexOf(".")) + extension;
            if (create)
                File.Copy(tempPath, tempName, true);

            // The zero-byte system temp file is always removed; when create is false only the name
            // is returned and nothing exists on disk.
            File.Delete(tempPath);
            
            return tempName;
        }

        /// <summary>
        /// The folder is emptied on every call. If the delete or recreate fails, the error is
        /// swallowed and the path is returned anyway, so it may still hold old content or not
        /// exist.
        /// </summary>
        public static string CreateTempFolderName(string folder)
        {
            string tempPath = Path.Combine(Path.GetTempPath(), folder);
            if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);
            else
            {
                try
                {
                    Directory.Delete(tempPath, true);
                    Directory.CreateDirectory(tempPath);
                }
                catch { }
            }
            return tempPath;
        }

        public static string GetTempFolderName()
        {
            // Reserves a unique name through a temp file, then swaps the file for a folder of the
            // same name, extension included.
            string tempPath = Path.GetTempFileName();
            File.Delete(tempPath);
            Directory.CreateDirectory(tempPath);
            return tempPath;
        }
        
        /// <summary>
        /// Creates a unique folder name
        /// </summary>
        /// <param name="parentFolder"></param>
        /// <returns></returns>
        public static string CreateUniqueFolderName(string parentFolder)
        {
            // Retries until the random five-character name is unused; the check and the create are
            // separate steps, so two callers can race for the same name.
            string folderName = Path.Combine(parentFolder, Utils.String.RandomString(5, false));
            while (Directory.Exists(folderName))
                folderName = Path.Combine(parentFolder, Utils.String.RandomString(5, false));

            Directory.CreateDirectory(folderName);
            return folderName;
        }

        /// <summary>
        /// Creates the unique name of the file.
        /// </summary>
        /// <param name="parentFolder">The parent folder.</param>
        /// <returns></returns>
        public static FileStream CreateUniqueFileName(string parentFolder)
        {
            // Names are three to nine characters long, because the upper bound of Random.Next is
            // exclusive, and they have no extension.
            var random = new Random();
            string fileName = Path.Combine(parentFolder, Utils.String.RandomString(random.Next(3, 10), false));
            while (File.Exists(fileName))
                fileName = Path.Combine(parentFolder, Utils.String.RandomString(random.Next(3, 10), false));

            // File.Create returns an open stream, and the caller owns and must dispose it.
            return File.Create(fileName);
        }

        /// <summary>
        /// Paths the equals.
        /// </summary>
        public static bool PathEquals(string path1, string path2)
        {
            // Returns false unless both paths exist as files, so equal strings for missing files
            // still compare unequal. The comparison is ordinal and case-sensitive.
            if (File.Exists(path1) && File.Exists(path2))
            {
                path1 = ConvertFromUri2NormalLink(path1);
                path2 = ConvertFromUri2NormalLink(path2);
                return path1.Equals(path2);
            }
            return false;
        }

        /// <summary>
        /// Combine the href. Use File.combine to combine one href,and use normallink.
        /// </summary>
        /// <param name="partA">The part A.</param>
        /// <param name="partB">The part B.</param>
        /// <returns></returns>
        public static string Combine(string partA, string partB)
        {
            if (partA == null)
                return partB;
            if (partB == null)
                return partA;
            // Only partA is inspected, and both indexes search it. The separator already used in
            // partA is reused, and nothing is added when partA already ends with one.
            int slashA = partA.LastIndexOf("/");
            int slashB = partA.LastIndexOf("\\");
            if (slashA > -1 && slashA < (partA.Trim().Length - 1))
                return partA + "/" + partB;
            else if (slashB > -1 && slashB < (partA.Trim().Length - 1))
                return partA + "\\" + partB;
            return partA + partB;
        }

        /// <summary>
        /// Converts from URI2 normal link.
        /// </summary>
        /// <param name="uriLink">The URI link.</param>
        /// <returns></returns>
        public static string ConvertFromUri2NormalLink(string uriLink)
        {
            var result = uriLink;
            if (result.StartsWith("file:"))
            {
                result = result.Remove(0, 5);
                while ((result.Length > 0) && ((result[0] == '\\') || (result[0] == '/')))
                    result = result.Remove(0, 1);

                result = result.Replace("/", "\\").Replace("%20", " ");
            }

            return result;
        }

        /// <summary>
        /// Check the path name is valid or not
        /// </summary>
        /// <param name="pathName"></param>
        /// <returns></returns>
        public static bool IsPathNameValid(string pathName)
        {
            if (string.IsNullOrEmpty(pathName))
                return false;
            // Accepts a drive letter or a leading backslash followed by backslash-separated
            // segments free of invalid characters. Forward slashes and relative paths fail.
            var regex = new Regex(@"^(([a-zA-Z]\:)|(\\))(\\{1}|((\\{1})([^\\/\:\*\?<>""|]*))+)$");
            return regex.IsMatch(pathName);
        }

        /// <summary>
        /// Check the path name is valid or not
        /// </summary>
        /// <param name="fileName">File Name without path</param>
        /// <returns></returns>
        public static bool IsFileNameValid(string fileName)
        {
            try
            {
                ThrowFileNameInvalid(fileName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///   Restores the invalid file name to valid name
        /// </summary>
        /// <param name="fileNameWithoutExtension"> File name with invalid chars </param>
        /// <param name="replacementString">Replacement string</param>
        public static string MakeFileNameValid(string fileNameWithoutExtension, string replacementString = "")
        {
            var result = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(fileNameWithoutExtension))
                {
                    result = fileNameWithoutExtension;
                    foreach (var x in InvalidFileChars)
                        result = result.Replace(x, replacementString);
                    // Truncates to MaxFileNameLength (259). An extension appended later can push
                    // the name past that limit.
                    if (result.Length > MaxFileNameLength)
                        result = result.Substring(0, MaxFileNameLength);
                }
                else
                {
                    // A seed of its own each call, so two empty inputs get different seven-digit names.
                    var random = new Random(Guid.NewGuid().GetHashCode());
                    int rnd = random.Next(1000000, 9999999);
                    result = Convert.ToString(rnd);
                }
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Throw exception if the file name's invalid
        /// </summary>
        /// <param name="fileName"></param>
        public static void ThrowFileNameInvalid(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                throw new Exception("File is not valid");

            if (InvalidFileChars.Any(x => fileName.Contains(x)))
                throw new Exception("File is not valid");

            if (fileName.Length > MaxFileNameLength)
                throw new Exception("File is not valid");           
        }

        /// <summary>
        ///  Rename the files
        /// </summary>
        /// <param name="directory"> The parent directory which contains the files </param>
        /// <param name="searchString"> The old name </param>
        /// <param name="replaceString"> The new name </param>
        public static void RenameFiles(string directory, string searchString, string replaceString)
        {
            var allfiles = Directory.GetFiles(directory);
            foreach (var file in allfiles)
            {
                var fullName = Path.GetFileName(file);
                if (fullName.IndexOf(searchString) > -1)
                {
                    // File.Copy without overwrite throws if the target exists, so the original
                    // stays and later files are not processed. The replacement applies to the
                    // file name only.
                    File.Copy(file, Path.Combine(directory, fullName.Replace(searchString, replaceString)));
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Trie to check directory
        /// </summary>
        /// <param name="path"></param>
        /// <param name="getPermission"></param>
        /// <returns></returns>
        public static bool TryCheckDirectory(string path, bool getPermission)
        {
            try
            {
                CheckDirectory(path, getPermission);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Check directory
        /// </summary>
        /// <param name="path"></param>
        /// <param name="getPermission"></param>
        public static void CheckDirectory(string path, bool getPermission)
        {
            if (string.IsNullOrEmpty(path))
                throw new InvalidOperationException();
            if (Directory.Exists(path))
                return;

            // A path with no directory separator is rejected, because the parent folder is needed for the
            // permission demand.
            int ind = path.LastIndexOf(Path.DirectorySeparatorChar);
            if (ind == -1)
                throw new InvalidOperationException();

            if (getPermission)
            {
                var f = new FileIOPermission(FileIOPermissionAccess.Write, path.Substring(0, ind));
                // Demand throws a SecurityException when write access to the parent is not
                // granted.
                if (!f.IsUnrestricted())
                    f.Demand();
            }

            Directory.CreateDirectory(path);
        }
    }
}
