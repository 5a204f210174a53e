using System;

namespace TelreRo.TrainingManager.BLL.DataUpdates
{
    /// <summary>
    /// Rebuilds the job role summaries of personnel (JOBROLEIDSUMMARY / JOBROLESUMMARY) for everyone who has one,
    /// so that they carry the current job role names and only job roles that still exist.
    /// </summary>
    internal class DataUpdate6
    {
        public DataUpdate6()
        {
        }

        /// <summary>
        /// Executes all necessary data updates, only needs to be called from one place
        /// </summary>
        public static void Execute()
        {
            try
            {
                updateJobRoleSummaries();
            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception, prefixed with this update's
                // name. The original exception is not attached as InnerException.
                throw new ApplicationException("DataUpdate6 failed.  " + ex.Message);
            }
        }

        /// <summary>
        /// Visits every person whose JOBROLEIDSUMMARY is not blank. SetJobRoleSummary rebuilds both
        /// summaries from PersonnelJobFunctions and saves each row itself, so no save is needed
        /// after the loop.
        /// </summary>
        private static void updateJobRoleSummaries()
        {
            Personnel people = new Personnel();
            people.LoadAll();
            people.Filter = Personnel.ColumnNames.JOBROLEIDSUMMARY + " <> ''";

            // The do/while acts on the current row before MoveNext is checked, so an empty set has
            // to return here.
            if (people.RowCount == 0)
                return;

            do
            {
                people.SetJobRoleSummary();
            }
            while (people.MoveNext());
        }
    }
}
