/*
 * Loads one person's row by login name and caches whether that person holds the system
 * administrator role or the training records administrator role, each found by querying that
 * person's system role rows. Both constructors subscribe to the static SystemRoleChanged event, so
 * each instance recomputes its flags whenever roles change. The parameterless constructor loads no
 * row, so its flags stay false until set directly.
 */
using System;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
    public class TrainingManagerUser : _Personnel
    {
        private const int SystemAdministratorRoleID = 19;
        private const int TrainingRecordsAdministratorRoleID = 20;

        private bool isSystemAdministrator = false;
        private bool isTrainingRecordsAdministrator = false;

        public TrainingManagerUser(string loginName)
            : base()
        {
            // A null or empty login name is rejected before any query is run.
            if (String.IsNullOrEmpty(loginName))
                throw new TelreRo.TrainingManager.BLL.InvalidLoginNameException();

            this.ConnectionString = TelreRoDatabase.ConnectionString;

            this.Where.LOGINNAME.Value = loginName;
            this.Where.LOGINNAME.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;           

            // if this guy is not found, he could be a guest
            this.Query.Load();

            RefreshSystemRoleMembership();

            PersonnelSystemRoles.SystemRoleChanged += new System.EventHandler(PersonnelSystemRoles_SystemRoleChanged);
        }

        // creates a template user
        public TrainingManagerUser()
            : base()
        {
            this.ConnectionString = TelreRoDatabase.ConnectionString;

            PersonnelSystemRoles.SystemRoleChanged += new System.EventHandler(PersonnelSystemRoles_SystemRoleChanged);
        }

        private void PersonnelSystemRoles_SystemRoleChanged(object sender, EventArgs e)
        {
            RefreshSystemRoleMembership();
        }

        public void RefreshSystemRoleMembership()
        {
            // With no loaded row there is no PersonnelID to query, so the current flag values are
            // left unchanged.
            if (this.RowCount == 0)
            {                
                return;
            }

            this.IsSystemAdministrator = isInRole(SystemAdministratorRoleID);
            this.IsTrainingRecordsAdministrator = isInRole(TrainingRecordsAdministratorRoleID);
                     
        }

        public bool IsSystemAdministrator
        {
            get { return isSystemAdministrator; }
            set { isSystemAdministrator = value; }
        }

        public bool IsTrainingRecordsAdministrator
        {
            get { return isTrainingRecordsAdministrator; }
            set { isTrainingRecordsAdministrator = value; }
        }

        /// <summary>
        /// Both conditions are joined with And, so only rows with this person's ID and the given
        /// role ID count; for example role 20 with one matching row gives true.
        /// </summary>
        private bool isInRole(int roleID)
        {
            PersonnelSystemRoles pSystemRole = new PersonnelSystemRoles();

            pSystemRole.Where.Personnel_ID.Value = this.PersonnelID;
            pSystemRole.Where.Personnel_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
            pSystemRole.Where.SystemRole_ID.Value = roleID;
            pSystemRole.Where.SystemRole_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
            pSystemRole.Where.SystemRole_ID.Conjuction = MyGeneration.dOOdads.WhereParameter.Conj.And;

            pSystemRole.Query.Load();

            return (pSystemRole.RowCount > 0);
        }
    }
}
