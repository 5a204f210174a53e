using System;

namespace TelreRo.TrainingManager.BLL
{
    /// <summary>
    /// Thrown when a value is not found in its pick list
    /// </summary>
    public class MissingPickListException : System.ApplicationException
    {
        /// <summary>
        /// These constructors only pass through to ApplicationException. The message-and-inner form
        /// keeps the underlying cause.
        /// </summary>
        public MissingPickListException() : base() {}
        public MissingPickListException( string s ) : base( s ) {}
        public MissingPickListException( string s, Exception ex ) : base( s, ex ) {}
    }
}
