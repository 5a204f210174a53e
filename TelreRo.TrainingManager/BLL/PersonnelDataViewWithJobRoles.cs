/*
 * Reads a personnel view that carries job roles, over the shared database connection string. It
 * loads rows by person ID or by active status. Two Nullable properties present the group and
 * supervisor IDs as null when empty and store null or empty input as a database null.
 */
using System;
using MyGeneration.dOOdads;

using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
    public class PersonnelDataViewWithJobRoles : _PERSONNELVIEWWITHJOBROLES
    {
        public PersonnelDataViewWithJobRoles()
        {
            this.ConnectionString = Common.DAL.TelreRoDatabase.ConnectionString;
        }

        /// <summary>
        /// Runs the query at once, so after this constructor the rows for personnelID are already
        /// loaded.
        /// </summary>
        public PersonnelDataViewWithJobRoles(int personnelID)
        {
            this.ConnectionString = Common.DAL.TelreRoDatabase.ConnectionString;

            this.Where.PERSONNELID.Value = personnelID;
            this.Where.PERSONNELID.Operator = WhereParameter.Operand.Equal;
            this.Query.Load();
        }

        public object NullablePersonnelGroupID
        {
            get
            {
                if(this.s_PERSONNELGROUPID.Length == 0)
                {
                    return null;
                }

                // The getter returns the string form of the ID, not an int. The setter accepts
                // anything Convert.ToInt32 handles, such as "12" or 12.
                return this.s_PERSONNELGROUPID;
            }

            set
            {
                // A null or an empty string sets the column to database null instead of being
                // converted.
                if(value == null || value.ToString() == string.Empty)
                {
                    this.SetColumnNull(ColumnNames.PERSONNELGROUPID);
                }
                else
                {
                    this.PERSONNELGROUPID = Convert.ToInt32(value);
                }
            }
        }

        public object NullableSupervisorID
        {
            get
            {
                if(this.s_SUPERVISOR_ID.Length == 0)
                {
                    return null;
                }

                // Like the group ID, this returns the string form when a value is set.
                return this.s_SUPERVISOR_ID;
            }

            set
            {
                if(value == null || value.ToString() == string.Empty)
                {
                    this.SetColumnNull(ColumnNames.SUPERVISOR_ID);
                }
                else
                {
                    this.SUPERVISOR_ID = Convert.ToInt32(value);
                }
            }
        }

        public void LoadPersonnelByID(int personnelID)
        {
            this.Where.PERSONNELID.Value = personnelID;
            this.Where.PERSONNELID.Operator = WhereParameter.Operand.Equal;
            this.Query.Load();
        }

        /// <summary>
        /// Loads the active personnel employees
        /// </summary>
        public bool LoadActive()
        {
            // Keeps only rows whose status equals Personnel.Status.Active and returns the result
            // of Query.Load.
            this.Where.PERSONNELSTATUSID.Value = Personnel.Status.Active;
            this.Where.PERSONNELSTATUSID.Operator = WhereParameter.Operand.Equal;

            return this.Query.Load();
        }
    }
}
