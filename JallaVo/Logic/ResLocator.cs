using JallaVo.Localization;

namespace JallaVo.Logic
{
    /// <summary>
    /// Localized texts of the program, looked up by key in JallaVo.Localization.Strings for the
    /// current UI culture.
    /// </summary>
    public static class ResLocator
    {
        /// <summary>
        /// Returns the text for the key, or the key itself when no text exists for it.
        /// </summary>
        public static string GetResStr(string key)
        {
            return Strings.ResourceManager.GetString(key, Strings.Culture) ?? key;
        }

        /// <summary>
        /// Releases the loaded resource sets; they are loaded again when a text is asked for.
        /// </summary>
        public static void CleanupResources()
        {
            Strings.ResourceManager.ReleaseAllResources();
        }
    }
}
