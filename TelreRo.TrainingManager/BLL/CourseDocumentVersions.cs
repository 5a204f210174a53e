/*
 * Binds the generated course-document-versions data class to the shared TelreRo database
 * connection string.
 */
using System.Data.Common;
using TelreRo.Common.DAL;
using TelreRo.Common.BLL;

namespace TelreRo.TrainingManager.BLL
{
    public class CourseDocumentVersions : TelreRo.TrainingManager.DAL._COURSEDOCUMENTVERSIONS
    {
        public CourseDocumentVersions()
        {
            base.ConnectionString = TelreRoDatabase.ConnectionString;
        }
     
    }
}
