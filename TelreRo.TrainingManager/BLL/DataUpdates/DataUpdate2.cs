/*
 * One-off data repair for course version history. Execute first sets RetrainingRequired to true on
 * every row where it is null and saves all rows in one call. It then calls
 * CourseVersionHistory.UpdateExpirationDates once for each course ID. Any failure is rethrown as
 * an ApplicationException whose text starts with "DataUpdate2 failed." and carries only the
 * original message.
 */
using System;

namespace TelreRo.TrainingManager.BLL.DataUpdates
{
    class DataUpdate2
    {
        public DataUpdate2()
        {
        }

        static public void Execute()
        {
            try
            {
                updateNullValues();
                updateExpirationDates();
            }
            catch (Exception e)
            {
                throw new ApplicationException("DataUpdate2 failed.  " + e.Message);
            }
        }

        static private void updateNullValues()
        {
            CourseVersionHistory cvh = new CourseVersionHistory();
            cvh.LoadAll();
            // This guard is needed because the do-while body touches the current row before
            // MoveNext is tested.
            if (cvh.RowCount > 0)
            {
                do
                {
                    if (cvh.IsColumnNull("RetrainingRequired"))
                    {
                        cvh.RetrainingRequired = true;
                    }
                }
                while (cvh.MoveNext());
                cvh.SaveAsAdministrator();
            }
        }

        static private void updateExpirationDates()
        {
            Courses c = new Courses();
            c.LoadAll();
            if (c.RowCount > 0)
            {
                do
                {
                    CourseVersionHistory.UpdateExpirationDates(c.CourseID);
                }
                while (c.MoveNext());
            }
        }

    }
}
