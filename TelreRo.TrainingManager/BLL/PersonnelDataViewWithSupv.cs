/*
 * Business entity over a personnel view with supervisor data, on the shared TelreRo connection.
 * Rows come from the ID constructor, LoadPersonnelByID or LoadActive, each setting a Where filter
 * before Query.Load; the nullable properties map empty group and supervisor IDs to database nulls,
 * and ConvertUTCToLocalTime shifts the creation and update dates of every loaded row.
 */
using System;

using MyGeneration.dOOdads;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
    public class PersonnelDataViewWithSupv : _PERSONNELVIEWWITHSUPV
    {
        public PersonnelDataViewWithSupv()
        {
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }

        /// <summary>
        /// Loads at once, leaving zero rows if no person has that ID.
        /// </summary>
        public PersonnelDataViewWithSupv(int personnelID)
        {
            this.ConnectionString = TelreRoDatabase.ConnectionString;

            this.Where.PERSONNELID.Value = personnelID;
            this.Where.PERSONNELID.Operator = WhereParameter.Operand.Equal;
            this.Query.Load();
        }

        public object NullablePersonnelGroupID
        {
            get
            {
                // The getter returns the ID's string form, not an int, or null when the column is
                // empty or null.
                if (s_PERSONNELGROUPID.Length == 0)
                    return null;
                else
                    return s_PERSONNELGROUPID;
            }
            set
            {
                // Null or an empty string clears the column; anything else goes through
                // Convert.ToInt32, so "7" sets 7 and "abc" throws FormatException.
                if (value == null || value.ToString() == String.Empty)
                {
                    this.SetColumnNull("PERSONNELGROUPID");
                }
                else
                {
                    PERSONNELGROUPID = Convert.ToInt32(value);
                }
            }
        }

        public object NullableSupervisorID
        {
            get
            {
                if (s_SUPERVISOR_ID.Length == 0)
                    return null;
                else
                    return s_SUPERVISOR_ID;
            }
            set
            {
                if (value == null || value.ToString() == String.Empty)
                {
                    this.SetColumnNull("SUPERVISOR_ID");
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

        public bool LoadActive()
        {
            this.Where.PERSONNELSTATUSID.Value = Personnel.Status.Active;
            this.Where.PERSONNELSTATUSID.Operator = WhereParameter.Operand.Equal;
            return this.Query.Load();
        }

        public void ConvertUTCToLocalTime()
        {
            if (this.RowCount == 0)
            {
                return;
            }
            else
            {
                // Rewind starts from the first row even if an earlier loop left the cursor further
                // on; calling this method twice shifts the dates twice.
                this.Rewind();

                do
                {
                    this.DATECREATED = this.DATECREATED.ToLocalTime();
                    this.DATEUPDATED = this.DATEUPDATED.ToLocalTime();
                }
                while (this.MoveNext());
            }
        }
    }
}
