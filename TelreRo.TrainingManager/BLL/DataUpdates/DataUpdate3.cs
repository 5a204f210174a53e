using System;
using System.Windows.Forms;

using TelreRo.TrainingManager.DAL;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL.DataUpdates
{
    /// <summary>
    /// Summary description for DataUpdate3.
    /// </summary>
    class DataUpdate3
    {
        public DataUpdate3()
        { }

        /// <summary>
        /// Executes all necessary data updates, only needs to be called from one place
        /// </summary>
        public static void Execute()
        {
            try
            {
                updateAllJobRoles();
            }
            catch ( Exception e )
            {
                // Only the original message is carried over; the inner exception is not attached.
                throw new ApplicationException( "DataUpdate3 failed.  " + e.Message );
            }
        }

        private static void updateAllJobRoles()
        {
            Personnel p = new Personnel();
            p.LoadAll();

            // The do-while runs its body before testing MoveNext, so an empty table must return
            // here rather than call SetJobRoleSummary with no current row.
            if ( p.RowCount == 0 )
                return;

            do
            {
                p.SetJobRoleSummary();
            }
            while ( p.MoveNext() );
        }
    }
}
