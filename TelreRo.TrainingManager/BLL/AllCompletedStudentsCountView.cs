/*
 * Loads rows of completed-student counts per class session, pointing the inherited data access at
 * the shared TelreRo database connection.
 */
using MyGeneration.dOOdads;
using TelreRo.Common.DAL;
using TelreRo.Common;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
    public class AllCompletedStudentsCountView : _ALLCOMPLETEDSTUDENTSCOUNT
    {
        public AllCompletedStudentsCountView()
        {
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }
    }
}
