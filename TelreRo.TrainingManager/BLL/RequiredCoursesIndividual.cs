/*
 * Generated required-courses-by-individual entity that points at the shared database and can turn
 * its loaded UTC audit timestamps into local time in place.
 */
using MyGeneration.dOOdads;
using TelreRo;

namespace TelreRo.TrainingManager.BLL
{
    public class RequiredCoursesIndividual : DAL._REQUIREDCOURSESBYINDIVIDUAL
    {
        public RequiredCoursesIndividual()
        {
            this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }
        public void ConvertUTCToLocalTime()		// v2.1.0
        {
            if (this.RowCount == 0)
                return;

            // Rewinds first so every loaded row is converted, not only those after the current
            // position.
            Rewind();
            {
                do
                {
                    DATECREATED = DATECREATED.ToLocalTime();
                    DATEUPDATED = DATEUPDATED.ToLocalTime();
                } while (MoveNext());
            }
        }
    }

}
