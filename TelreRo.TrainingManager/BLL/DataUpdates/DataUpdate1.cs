/*
 * One-off repair of personnel groups whose parent group no longer exists. Execute walks every
 * group, and for each group with a non-null parent ID that loads no row by primary key,
 * renameAndUpdateGroup marks its name as deleted and sets its parent to -1. Lookups and saves use
 * separate PersonnelGroups objects, so the outer cursor does not move.
 */
using System;

namespace TelreRo.TrainingManager.BLL.DataUpdates
{
    class DataUpdate1
    {
        public DataUpdate1()
        {
        }

        static public void Execute()
        {
            try
            {
                PersonnelGroups pg = new PersonnelGroups();
                pg.LoadAll();
                // The loop is entered only when there are rows, because the do-while reads a row
                // before it tests MoveNext.
                if (pg.RowCount > 0)
                {
                    do
                    {
                        if (!pg.IsColumnNull("ParentPersonnelGroup_ID"))
                        {
                            if (!groupExists(pg.ParentPersonnelGroup_ID))
                            {
                                renameAndUpdateGroup(pg.PersonnelGroupID);
                            }
                        }
                    }
                    while (pg.MoveNext());
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("DataUpdate1 failed.  " + ex.Message);
            }
        }

        static private bool groupExists(int groupID)
        {
            PersonnelGroups pg = new PersonnelGroups();
            pg.LoadByPrimaryKey(groupID);
            return pg.RowCount > 0;
        }

        static private void renameAndUpdateGroup(int groupID)
        {
            string label = "_deleted";
            PersonnelGroups pg = new PersonnelGroups();
            pg.LoadByPrimaryKey(groupID);
            // For example, group "Sales" whose parent 9 is gone becomes "Sales_deleted" with
            // parent -1.
            if (pg.RowCount == 1)
            {
                pg.PersonnelGroupName = pg.PersonnelGroupName + label;
                pg.ParentPersonnelGroup_ID = -1;
                pg.SaveAsAdministrator();
            }
        }


    }
}
