/*
 * Renumbers the SortValue of every value in two pick lists so each list runs 0, 1, 2 and on in its
 * existing order. It then saves the values with administrator rights.
 */
using System;

namespace TelreRo.TrainingManager.BLL.DataUpdates
{
    class DataUpdate4
    {
        public DataUpdate4()
        { }

        /// <summary>
        /// Executes all necessary data updates, only needs to be called from one place
        /// </summary>
        public static void Execute()
        {
            try
            {
                // The lists are done in turn. If the first one throws, the second is skipped, and
                // the error is rethrown as an ApplicationException carrying only the original
                // message.
                updatePickListSortValues( (int) PickList.PickListGUIDs.Personnel_Status );
                updatePickListSortValues( (int) PickList.PickListGUIDs.Status );
            }
            catch ( Exception e )
            {
                throw new ApplicationException( "DataUpdate4 failed.  " + e.Message );
            }
        }

        private static void updatePickListSortValues( int PickListID )
        {
            PickListValues vals = new PickListValues();
            vals.Where.PickList_ID.Value = PickListID;
            vals.Where.PickList_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
            vals.Query.Load();
            // Sorting on the current SortValue before renumbering keeps the relative order. For
            // example, sorts 5, 9 and 12 become 0, 1 and 2.
            vals.Sort = PickListValues.ColumnNames.SortValue;

            if ( vals.RowCount == 0 )
                return;

            int i = 0;
            do
            {
                vals.SortValue = i;
                i++;
            } while ( vals.MoveNext() );

            vals.SaveAsAdministrator();
        }
    }
}
