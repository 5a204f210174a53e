/*
 * Defines an ApplicationException subclass that adds no members, so callers can catch it by type;
 * the constructors forward an optional message and inner exception unchanged.
 */
#region  InsertCopy.Inserts.Common.InvalidImageException_F.section.0
using System;
#endregion

namespace TelreRo.Common
{
    public class InvalidImageException : ApplicationException
    {
#region  InsertCopy.Inserts.Common.InvalidImageException_F.fields.0

        public InvalidImageException()
        {
        }
        
        public InvalidImageException(string s)
            : base(s)
        {
        }
        
        public InvalidImageException(string s, Exception ex)
            : base(s, ex)
        {
        }
#endregion
    }
}
