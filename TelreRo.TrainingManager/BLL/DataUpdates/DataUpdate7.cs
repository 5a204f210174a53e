using System;

namespace TelreRo.TrainingManager.BLL.DataUpdates
{
    /// <summary>
    /// Recomputes the aggregate fields of every class session (enrolled students, lock status and the
    /// total student cost) from its transcript entries.
    /// </summary>
    internal class DataUpdate7
    {
        public DataUpdate7()
        {
        }

        /// <summary>
        /// Executes all necessary data updates, only needs to be called from one place
        /// </summary>
        public static void Execute()
        {
            try
            {
                updateAggregateFields();
            }
            catch (Exception ex)
            {
                // Only the message is kept; the caught exception is not passed on as
                // InnerException.
                throw new ApplicationException("DataUpdate7 failed.  " + ex.Message);
            }
        }

        /// <summary>
        /// Sessions are passed to the static UpdateAggregateFields by ID only, so this loop just
        /// supplies each ClassSessionID in turn.
        /// </summary>
        private static void updateAggregateFields()
        {
            ClassSessions classSessions = new ClassSessions();
            classSessions.LoadAll();

            // The do/while reads the current row before MoveNext is checked, so an empty table has
            // to return here.
            if (classSessions.RowCount == 0)
                return;

            do
            {
                ClassSessions.UpdateAggregateFields(classSessions.ClassSessionID);
            }
            while (classSessions.MoveNext());
        }
    }
}
