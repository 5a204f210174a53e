using System;
using MyGeneration.dOOdads;

using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
    /// <summary>
    /// BLL Object used for extracting Required Courses by Group from Training Manager to/from database.
    /// </summary>
    public class RequiredCoursesGroup : _REQUIREDCOURSESBYGROUP
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public RequiredCoursesGroup()
        {
            this.ConnectionString = Common.DAL.TelreRoDatabase.ConnectionString;
        }
        #endregion Constructors

        #region LocalTimeZone

        /// <summary>
        /// Converts internal UTC times (DateCreated, DateUpdated) to local time for convenience.
        /// </summary>
        public void ConvertUTCToLocalTime()
        {
            if(RowCount == 0)
                return;

            // Rewind first so every row is converted, not only those after the current position.
            this.Rewind();

            do
            {
                // The converted values are written back into the rows, so anything saved
                // afterwards holds local times.
                DATECREATED = DATECREATED.ToLocalTime();
                DATEUPDATED = DATEUPDATED.ToLocalTime();
            }
            while(MoveNext());
        }
        #endregion LocalTimeZone
    }
}
