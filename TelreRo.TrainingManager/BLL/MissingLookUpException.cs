using System;

namespace TelreRo.TrainingManager.BLL
{
    /// <summary>
    /// Thrown when a value is not found in its lookup table
    /// </summary>
    public class MissingLookUpException : System.ApplicationException
    {
        /// <summary>
        /// These constructors only pass through to ApplicationException. The message-and-inner form
        /// keeps the underlying cause.
        /// </summary>
        public MissingLookUpException() : base() {}
        public MissingLookUpException( string s ) : base( s ) {}
        public MissingLookUpException( string s, Exception ex ) : base( s, ex ) {}
    }
}
