/*
 * Transcript rows tie a person to a class session with a status, score and cost. Save stamps added
 * and modified rows with UTC times and one audit transaction ID, then writes through the base
 * class. It completes the audit entries for that ID and for each row deleted through
 * MarkAsDeleted. It then refreshes the aggregate fields of the session it touched unless
 * UpdateEnrolledStudentsCountWhenSaving is off. ClassSessions turns that flag off during bulk
 * enrollment and refreshes the session once itself.
 */
using System;
using System.Data;
using TelreRo.Common.BLL;

namespace TelreRo.TrainingManager.BLL
{
    public class Transcript:TelreRo.TrainingManager.DAL._Transcript
    {
        /// <summary>
        /// Stored in Status_ID as 0 to 4 in declaration order; Enrolled is 0, the value the
        /// enrolled-sessions query in ClassSessionsDataView looks for.
        /// </summary>
        public enum Status:int
        {
            Enrolled,
            Cancelled,
            Completed,
            Failed,
            NoShow
        }

        private bool updateEnrolledStudentsCountWhenSaving = true;
        /// <summary>
        /// Maps the TransactionID of each row marked deleted to its ClassSession_ID. It is captured
        /// before deletion so the audit log can name the session, and emptied after every Save,
        /// whether it succeeds or not.
        /// </summary>
        private System.Collections.Hashtable deletedTIDs = new System.Collections.Hashtable();
        private string auditSource = "Data Entry";

        public Transcript()
        {
            this.ConnectionString=TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }
        #region public properties

        public override int Course_ID
        {
            get
            {
                return base.Course_ID;
            }
            set
            {
                base.Course_ID = value;
            }
        }

        public bool UpdateEnrolledStudentsCountWhenSaving
        {
            get
            {
                return this.updateEnrolledStudentsCountWhenSaving;
            }
                set
            {
                this.updateEnrolledStudentsCountWhenSaving = value;
            }
        }


        /// <summary>
        /// Same quoted COUNT query as ClassSessions.TotalRecordCount, against the Transcript table.
        /// </summary>
        public static int TotalRecordCount
        {
            get
            {
                //count with aggregates
                Transcript dataSource = new Transcript();

                string tableName = "Transcript";
                string keyField = "TranscriptID";
                string sql = @"SELECT COUNT(" + "\"" + keyField + "\"" + ") FROM " + "\"" + tableName + "\"";

                dataSource.LoadFromRawSql(sql);
                return Convert.ToInt32(dataSource.DefaultView.Table.Rows[0][0]);
            }
        }

        public DataRowState RowState
        {
            get
            {
                return DataRow.RowState;
            }
        }

        /// <summary>
        /// A null score reads as an empty string, and assigning null or an empty string writes
        /// null, so the value round-trips through text boxes; other values go through
        /// Convert.ToDecimal.
        /// </summary>
        public object Score
        {
            get
            {
                if (this.IsColumnNull("Score"))
                {
                    return string.Empty;
                }
                else
                {
                    return base.Score;
                }
            }
            set
            {
                if(value == null || value.ToString() == string.Empty)
                {
                    this.SetColumnNull("Score");
                }
                else
                {
                    base.Score = Convert.ToDecimal(value);
                }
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


        #endregion
        
        /// <summary>
        /// Rows saved together share one TransactionID, so the ContainsKey check stops a second
        /// deleted row from the same save making Add throw; the first row's session is the one
        /// logged.
        /// </summary>
        public override void MarkAsDeleted()
        {
            if(!deletedTIDs.ContainsKey(TransactionID))
                deletedTIDs.Add(TransactionID,ClassSession_ID);
            base.MarkAsDeleted();
        }

        public void SaveWithoutAuthorizationCheck()
        {
            this.Save(false);
        }

        public override void Save()
        {
            this.Save(true);
        }

        public override void AddNew()
        {
            base.AddNew();
            // New transcripts start with a zero cost; addStudents then overwrites it with the
            // session's cost.
            this.StudentCost = 0;
        }
        private void Save(bool checkAuthorization)
        {
            try 
            {
                if (checkAuthorization)
                    Authorization.CheckModifyPriviliges();

                // Ends up holding the ClassSession_ID of the last added or modified row visited.
                // If rows of sessions 7 and then 9 change, only session 9 is refreshed. With only
                // deletions it stays -1, which UpdateAggregateFields ignores.
                int aggregateFieldToUpdate = -1;

                int uniqueID = AuditTrailLog.UniqueID;
                if(this.DataRow.RowState != DataRowState.Deleted)
                    this.Rewind();

                do
                {
                    switch (this.DataRow.RowState)
                    {
                        case DataRowState.Added:
                            this.DateCreated = DateTime.Now.ToUniversalTime();
                            this.DateUpdated = DateTime.Now.ToUniversalTime();
                            this.TransactionID = uniqueID;
                            aggregateFieldToUpdate = this.ClassSession_ID;
                            break;
                    
                        case DataRowState.Modified:
                            this.DateUpdated = DateTime.Now.ToUniversalTime();
                            this.TransactionID = uniqueID;
                            aggregateFieldToUpdate = this.ClassSession_ID;
                            break;

                        case DataRowState.Deleted:
                            break;

                        case DataRowState.Unchanged:
                            break;

                        default:
                            break;
                    }
                
                }
                while(this.MoveNext());

                base.Save();
                // The audit entry for the new transaction ID is skipped when the row the cursor
                // ends on is deleted.
                if(this.DataRow.RowState != DataRowState.Deleted)
                {
                    AuditTrailLog.UpdateLogEntryWithUserDetails(uniqueID,AuditSource);            
                }
            
                foreach(int uid in deletedTIDs.Keys)
                {
                    // Deleted rows are logged with their old transaction ID and the session they
                    // belonged to.
                    AuditTrailLog.UpdateLogEntryWithUserDetails(uid,"Class Session",(int)deletedTIDs[uid],AuditSource);
                }
                
                if(this.UpdateEnrolledStudentsCountWhenSaving)
                    ClassSessions.UpdateAggregateFields(aggregateFieldToUpdate);
        
            }
            finally
            {
                // Clearing in finally keeps entries from a failed save from being logged by a
                // later one.
                deletedTIDs.Clear();
            }
        }

    }  //class

    
} //namespace
