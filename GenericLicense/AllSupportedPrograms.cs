/*
 * Holds one shared list of the programs the licensing code knows about. The static constructor
 * builds it once, and callers can look up an entry by program name or enumerate all entries.
 */
using System.Collections.Generic;
using GenericLicense.Properties;

namespace GenericLicense
{
    /// <summary>
    /// Singleton class for managing the list of supported programs
    /// </summary>
    public class AllSupportedPrograms : IEnumerable<SupportedProgram>
    {
        public static readonly AllSupportedPrograms Instance;
        private AllSupportedPrograms()
        {
            m_AllSupportedPrograms = new List<SupportedProgram>();
            // The SupportedProgram constructor gets its key handler from KeyHandlersProvider,
            // which returns null for any name other than PrintJobLauncher.
            m_AllSupportedPrograms.Add(new SupportedProgram(ProgramName.PrintJobLauncher, "Printjob Launcher"));
        }
        /// <summary>
        /// Gets the count of supported programs
        /// </summary>
        public int Count
        {
            get
            {
                return m_AllSupportedPrograms.Count;
            }
        }
        /// <summary>
        /// Get the SupportedProgram for the given Program in the constructor
        /// </summary>
        public SupportedProgram this[ProgramName progName]
        {
            get
            {
                // Linear search that returns null, rather than throwing, when no entry has that
                // program name.
                return m_AllSupportedPrograms.Find(delegate(SupportedProgram x) { return x.Program == progName; });
            }
        }
        private List<SupportedProgram> m_AllSupportedPrograms;

        /// <summary>
        /// Runs once before Instance is first used, so the list and its handlers are created a
        /// single time.
        /// </summary>
        static AllSupportedPrograms()
        {
            Instance = new AllSupportedPrograms();
        }


        #region IEnumerable<SupportedProgram> Membres

        public IEnumerator<SupportedProgram> GetEnumerator()
        {
            return m_AllSupportedPrograms.GetEnumerator();
        }

        #endregion

        #region IEnumerable Membres

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_AllSupportedPrograms.GetEnumerator();
        }

        #endregion
    }
}
