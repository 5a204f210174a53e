using System;

using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL.DataUpdates
{
    /// <summary>
    /// Rebuilds the job role summaries of personnel (JOBROLEIDSUMMARY / JOBROLESUMMARY) for every job role,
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
                throw new ApplicationException("DataUpdate6 failed.  " + ex.Message);
            }
        }

        private static void updateJobRoleSummaries()
        {
            PickListValues jobRoles = new PickListValues();
            jobRoles.Where.PickList_ID.Value = PickList.JobRoles;
            jobRoles.Where.PickList_ID.Operator = WhereParameter.Operand.Equal;
            jobRoles.Query.Load();

            if (jobRoles.RowCount == 0)
                return;

            do
            {
                Personnel.UpdateRelatedJobRoles(jobRoles.PickListValueID);
            }
            while (jobRoles.MoveNext());
        }
    }
}
