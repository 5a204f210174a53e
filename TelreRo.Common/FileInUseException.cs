/*
 * Declares a custom ApplicationException type with no data of its own; its three constructors pass
 * an optional message and inner exception straight to the base class.
 */
#region  InsertCopy.Inserts.Common.FileInUseException_F.section.0
using System;
#endregion

namespace TelreRo.Common
{
    public class FileInUseException : ApplicationException
    {

#region  InsertCopy.Inserts.Common.FileInUseException_F.fields.0

        public FileInUseException()
        {
        }
        
        public FileInUseException(string s)
            : base(s)
        {
        }
        
        public FileInUseException(string s, Exception ex)
            : base(s, ex)
        {
        }

#endregion
    }
}
