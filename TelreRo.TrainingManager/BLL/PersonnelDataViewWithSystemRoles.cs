/*
 * Reads a personnel view that carries system roles, loaded by person ID. It can then narrow the
 * loaded rows to people who hold a given job role.
 */
using MyGeneration.dOOdads;

using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class PersonnelDataViewWithSystemRoles : _PERSONNELVIEWWITHSYSTEMROLES
	{
		public PersonnelDataViewWithSystemRoles()
		{
            this.ConnectionString = Common.DAL.TelreRoDatabase.ConnectionString;
		}

		public PersonnelDataViewWithSystemRoles(int personnelID)
		{
            this.ConnectionString = Common.DAL.TelreRoDatabase.ConnectionString;
			
			this.Where.PERSONNELID.Value = personnelID;
			this.Where.PERSONNELID.Operator = WhereParameter.Operand.Equal;
			this.Query.Load();
		}

		
		public void LoadPersonnelByID(int personnelID)
		{
			this.Where.PERSONNELID.Value = personnelID;
			this.Where.PERSONNELID.Operator = WhereParameter.Operand.Equal;
			this.Query.Load();
		}

        public void FilterByJobRoleID(int JobRoleID)
        {
            // A JobRoleID of -1 means no job role filter. An empty row set also returns before the
            // column is added.
            if (JobRoleID == -1 || this.RowCount == 0)
                return;

            // Adds a JOBROLEIDS column listing role IDs separated by ", " and filters on it. The
            // four patterns match the ID alone, first, in the middle or last, so 3 matches "3, 7"
            // but not "13, 7".
            PersonnelJobFunctions.AddJobRolesColumn(this.DefaultView, ColumnNames.PERSONNELID, "JOBROLEIDS");
            Filter = "JOBROLEIDS = '" + JobRoleID.ToString() + "'";
            Filter += " OR JOBROLEIDS LIKE '" + JobRoleID.ToString() + ", %'";
            Filter += " OR JOBROLEIDS LIKE '%, " + JobRoleID.ToString() + ", %'";
            Filter += " OR JOBROLEIDS LIKE '%, " + JobRoleID.ToString() + "'";
        }
    }
}
