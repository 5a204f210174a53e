using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
    //Summary: The transcript entries of the class sessions (with the session's course).
    public class EnrolledStudentsView : _ENROLLEDSTUDENTSVIEW
    {
        /// <summary>
        /// Uses the same database connection as the other business objects.
        /// </summary>
        public EnrolledStudentsView()
        {
            this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }
    }
}
