/*
 * Pick list values with audited saves and job-role side effects. Save stamps added and modified
 * rows with one audit transaction ID and remembers the original transaction IDs of deleted rows
 * and the IDs of deleted job roles. It writes through the base class, then completes every audit
 * entry. Afterwards it raises JobRoleDeleted and asks Personnel to refresh roles for the job role
 * found on the current row before saving. Static helpers re-sort a list alphabetically, look up a
 * job role's text and cache the Exempt training status ID.
 */
using System;
using System.Collections;
using System.Data;
using TelreRo.Common.BLL;

namespace TelreRo.TrainingManager.BLL
{
    public class PickListValues:TelreRo.TrainingManager.DAL._PickListValues
    {
        /// <summary>
        /// The sender is a Hashtable whose keys are the deleted job-role value IDs.
        /// </summary>
        public static event EventHandler JobRoleDeleted;
        /// <summary>
        /// Cache for TrainingStatusExempt; below zero means not yet found.
        /// </summary>
        private static int trainingStatusExempt = -1;
        /// <summary>
        /// Set by checkIfJobRoleSummaryRequiresUpdate and read after the save; -1 when no job role
        /// applies.
        /// </summary>
        private int IDToSave;
        private string auditSource = "Data Entry";

        #region Constructor

        public PickListValues()
        {
            this.ConnectionString=TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }

        #endregion

        #region Public functions


        public override void Save()
        {
            Save(true);
        }

        public void Save(bool CheckAuthorization)
        {
            if (CheckAuthorization)
                Authorization.CheckModifyPriviliges();

            int uniqueID = AuditTrailLog.UniqueID;
            Hashtable deletedPicklistValueIDs = new Hashtable();
            Hashtable deletedTransactionIDs = new Hashtable();
            // Evaluated before the loop because it looks at the current row, and the loop moves
            // the cursor to the end.
            bool updateJobRoleSummary = checkIfJobRoleSummaryRequiresUpdate();

            // A deleted current row is not rewound, so the loop then starts from the cursor's
            // position rather than the first row.
            if(this.DataRow.RowState != DataRowState.Deleted)
                this.Rewind();

            do
            {
                switch(DataRow.RowState)
                {
                    case DataRowState.Added:
                        this.TransactionID = uniqueID;
                        break;
			
                    case DataRowState.Deleted:
                        // Indexer assignment keeps one key per transaction ID, so several deleted
                        // rows from one earlier save produce a single audit update.
                        deletedTransactionIDs[Convert.ToInt32(DataRow["TransactionID",DataRowVersion.Original])] = null;
                        int pickListID = Convert.ToInt32(DataRow["PickList_ID",DataRowVersion.Original]);
                        int pickListValueID = Convert.ToInt32(DataRow["PickListValueID",DataRowVersion.Original]);
                        if(pickListID == PickList.JobRoles)
                        {
                            deletedPicklistValueIDs.Add(pickListValueID, null);
                        }
                        break;

                    case DataRowState.Modified:
                        this.TransactionID = uniqueID;
                        break;
					
                    case DataRowState.Unchanged:
                        break;
                    default:
                        break;
                }
            }
            while(this.MoveNext());

            base.Save();
            // The new transaction ID and each deleted row's earlier ID get the user details only
            // once the write has succeeded.
            AuditTrailLog.UpdateLogEntryWithUserDetails(uniqueID,auditSource);
            foreach(int deletedTransactionID in deletedTransactionIDs.Keys)
                AuditTrailLog.UpdateLogEntryWithUserDetails(deletedTransactionID,auditSource);

            if(deletedPicklistValueIDs.Count > 0 )
            {
                if(JobRoleDeleted!=null)
                    JobRoleDeleted(deletedPicklistValueIDs,null);
            }

            if(updateJobRoleSummary)
            {
                Personnel.UpdateRelatedJobRoles(IDToSave); 
            }

        }

        public void SaveAsAdministrator()
        {
            Save(false);
        }

        /// <summary>
        /// Rewrites SortValue as 0, 1, 2 and so on in DisplayText order for one list, so Beta,
        /// Alpha, Gamma become Alpha 0, Beta 1, Gamma 2. An empty list returns without saving, and
        /// the save checks privileges.
        /// </summary>
        public static void SortAndSaveAlphabetically(int PickListID)
        {
            PickListValues plv = new PickListValues();
            plv.Where.PickList_ID.Value = PickListID;
            plv.Where.PickList_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
            plv.Query.Load();
            
            if(plv.RowCount == 0)
                return;

            plv.Sort = "DisplayText";
            
            int valuesAssigned = 0;
            
            do 
            {
                plv.SortValue = valuesAssigned;
                valuesAssigned += 1;
            }
            while(plv.MoveNext());

            plv.Save();

        }

        ///<summary>Returns the display text of the job role with the given ID.</summary> 
        public static string GetJobRoleNameByID(int JobRoleID)
        {
            string jobRoleName = string.Empty;
                        
            // -1 is the no-role marker and returns the empty name without a query; an unknown ID
            // also yields an empty string.
            if(JobRoleID == -1)
                return jobRoleName;
           
            PickListValues jobRoleNames = new PickListValues();
            jobRoleNames.LoadByPrimaryKey(JobRoleID);
            
            if (jobRoleNames.RowCount > 0)
                jobRoleName = jobRoleNames.DisplayText;

            return jobRoleName;
        }

        /// <summary>
        /// Looks only at the current row. A deleted job-role value reports its original ID and a
        /// modified one its current ID; added rows and values of other lists return false.
        /// </summary>
        private bool checkIfJobRoleSummaryRequiresUpdate()
        {
            IDToSave = -1;
            if(this.RowState() == DataRowState.Deleted)
            {
                if( Convert.ToInt32(DataRow["PickList_ID",DataRowVersion.Original]) == PickList.JobRoles)
                {
                    IDToSave = Convert.ToInt32(DataRow["PickListValueID",DataRowVersion.Original]);
                    return true;
                }
            }
            if(this.RowState() == DataRowState.Modified)
            {
                if(PickList_ID == PickList.JobRoles)
                {
                    IDToSave = this.PickListValueID;
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region public properties
        /// <summary>
        /// Exposes the cursor's current row publicly.
        /// </summary>
        public DataRow DataRow
        {
            get
            {
                return base.DataRow;
            }
        }

        public string AuditSource
        {
            get
            {
                return auditSource;
            }
            set
            {
                auditSource = value;
            }
        }

        /// <summary>
        /// Looks up the value in the Status pick list whose text is exactly Exempt. A found ID
        /// stays cached in the static field for the process; when none exists the field stays -1,
        /// so every later read queries again.
        /// </summary>
        public static int TrainingStatusExempt
        {
            get
            {
                if(trainingStatusExempt < 0)
                {
                    PickListValues plv = new PickListValues();
                    plv.Where.PickList_ID.Value=(int)PickList.PickListGUIDs.Status;
                    plv.Where.PickList_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
                    plv.Where.PickList_ID.Conjuction = MyGeneration.dOOdads.WhereParameter.Conj.And;
                    plv.Where.DisplayText.Value = "Exempt";
                    plv.Where.DisplayText.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
                    plv.Where.DisplayText.Conjuction = MyGeneration.dOOdads.WhereParameter.Conj.And;
                    plv.Query.Load();
                    if(plv.RowCount > 0)
                    {
                        trainingStatusExempt = plv.PickListValueID;
                    }
                    else
                    {
                        trainingStatusExempt = -1;
                    }
                }
                return trainingStatusExempt;
            } //get
        } //property

        
        #endregion
    }  //PickList class

} //namespace
