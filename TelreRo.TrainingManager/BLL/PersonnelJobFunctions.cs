using System;
using System.Collections;
using System.Data;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
    //Summary: The job roles (pick list 3) that each person holds.
    public class PersonnelJobFunctions : _PersonnelJobFunctions
    {
        /// <summary>
        /// Written to the audit log for every transaction this object saves, unless the caller sets
        /// AuditSource first.
        /// </summary>
        private string auditSource = "Data Entry";

        public PersonnelJobFunctions()
        {
            this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }

        #region public properties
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

        #region public methods
        public override void Save()
        {
            if (this.DefaultView == null)
                return;

            // One transaction ID covers all added and modified rows in this save. The list then
            // holds it only once, so its log entry is updated once.
            int uniqueID = AuditTrailLog.UniqueID;
            ArrayList transactionIDs = new ArrayList();

            //Stamp the audit values on the changed rows (deleted ones included)
            foreach (DataRow row in this.DefaultView.Table.Rows)
            {
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        row["DateCreated"] = DateTime.UtcNow;
                        row["DateUpdated"] = DateTime.UtcNow;
                        row["TransactionID"] = uniqueID;
                        if (!transactionIDs.Contains(uniqueID))
                            transactionIDs.Add(uniqueID);
                        break;

                    case DataRowState.Modified:
                        row["DateUpdated"] = DateTime.UtcNow;
                        row["TransactionID"] = uniqueID;
                        if (!transactionIDs.Contains(uniqueID))
                            transactionIDs.Add(uniqueID);
                        break;

                    case DataRowState.Deleted:
                        //the delete trigger logs the row under the TransactionID it was last saved with
                        object deletedID = row["TransactionID", DataRowVersion.Original];
                        // Rows with no original TransactionID are skipped, because Convert.ToInt32
                        // cannot convert DBNull. Several deleted rows sharing an ID are logged
                        // once.
                        if (deletedID != DBNull.Value && !transactionIDs.Contains(Convert.ToInt32(deletedID)))
                            transactionIDs.Add(Convert.ToInt32(deletedID));
                        break;
                }
            }

            // Audit columns are stamped before the rows are written. The log entries are updated
            // only after, once the save has produced them.
            base.Save();

            //Send these values to the AuditTrailLog
            foreach (int transactionID in transactionIDs)
            {
                AuditTrailLog.UpdateLogEntryWithUserDetails(transactionID, AuditSource);
            }
        }

        //Summary: Adds the string column newColumn to the view's table, holding for each row the job role ids
        //         of the person in personnelIdColumn as a list like "3, 7" (the format of JOBROLEIDSUMMARY),
        //         so that the view can be filtered with LIKE on a job role id.
        public static void AddJobRolesColumn(DataView view, string personnelIdColumn, string newColumn)
        {
            DataTable table = view.Table;
            if (!table.Columns.Contains(newColumn))
            {
                table.Columns.Add(newColumn, typeof(string));
            }

            //person id -> list of job role ids
            Hashtable jobRoles = new Hashtable();
            // Loads the job roles of every person, not only the people in the view.
            PersonnelJobFunctions pjf = new PersonnelJobFunctions();
            pjf.Query.Load();
            if (pjf.RowCount > 0)
            {
                // Sorting by person and then job role keeps each list ascending. For example, rows
                // (5,7) and (5,3) give person 5 the list "3, 7".
                pjf.Sort = ColumnNames.Personnel_ID + ", " + ColumnNames.JobFunction_ID;
                pjf.Rewind();
                do
                {
                    string list = (string)jobRoles[pjf.Personnel_ID];
                    jobRoles[pjf.Personnel_ID] = (list == null) ? pjf.JobFunction_ID.ToString() : list + ", " + pjf.JobFunction_ID;
                }
                while (pjf.MoveNext());
            }

            foreach (DataRow row in table.Rows)
            {
                // A deleted row's values cannot be written.
                if (row.RowState == DataRowState.Deleted)
                    continue;

                // Only rows that were unchanged are accepted. Added or modified rows keep their
                // pending changes.
                bool unchanged = (row.RowState == DataRowState.Unchanged);
                string list = null;
                if (row[personnelIdColumn] != DBNull.Value)
                {
                    list = (string)jobRoles[Convert.ToInt32(row[personnelIdColumn])];
                }
                // A person with no job roles, or a row with a null id, gets an empty string rather
                // than DBNull.
                row[newColumn] = (list == null) ? string.Empty : list;

                //the column is for display and filtering only: leave the row's state as it was
                if (unchanged)
                    row.AcceptChanges();
            }
        }
        #endregion
    }
}
