/*
 * Signals that a course ID and version pair already exists; every constructor just passes through
 * to ApplicationException.
 */
using System;

namespace TelreRo.TrainingManager.BLL
{
	public class DuplicateVersionException : ApplicationException
	{
		public DuplicateVersionException():base()
		{}
		
		public DuplicateVersionException(string s):base(s)
		{
		}

		public DuplicateVersionException(string s, Exception ex):base(s,ex)
		{
		}
	}
}
