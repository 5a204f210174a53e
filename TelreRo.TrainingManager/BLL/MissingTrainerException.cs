/*
 * Exception type with the three usual ApplicationException constructors: no arguments, a message,
 * or a message plus an inner exception, each passed straight to the base.
 */
using System;

namespace TelreRo.TrainingManager.BLL
{
    /// <summary>
    /// Summary of MissingTrainerException
    /// </summary>
    public class MissingTrainerException : System.ApplicationException
    {
	    public MissingTrainerException() : base() {}
	    public MissingTrainerException( string s ) : base( s ) {}
	    public MissingTrainerException( string s, Exception ex ) : base( s, ex ) {}
    }
}
