using System;

namespace GenericLicense
{
    /// <summary>
    /// Represents a suppored program
    /// </summary>
    public class SupportedProgram
    {
        /// <summary>
        /// Creates a new intance of SupportedProgram
        /// </summary>
        /// <param name="name">The name of the program</param>
        /// <param name="title">The title of the program</param>
        public SupportedProgram(ProgramName name, string title)
        {
            Program = name;
            Title = title;
            // KeyHandler is null for programs without a handler in KeyHandlersProvider.
            KeyHandler = KeyHandlersProvider.GetKeyHandler(Program);
        }
        /// <summary>
        /// Gets the ProgramName of Program
        /// </summary>
        public ProgramName Program { get; private set; }
        /// <summary>
        /// Gets the Title of Program or ProgramName unrecognized
        /// </summary>
        public string Title { get; private set; }
        /// <summary>
        /// Gets the KeyHandler for Program
        /// </summary>
        public IKeyHandler KeyHandler { get; private set; }
        public override string ToString()
        {
            return Title;
        }
        /// <summary>
        /// Equality uses Program only and ignores Title, consistent with GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            SupportedProgram sp = obj as SupportedProgram;
            if (sp != null)
                return sp.Program == this.Program;
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return Program.GetHashCode();
        }
    }
}
