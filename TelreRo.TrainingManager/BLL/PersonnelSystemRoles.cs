/*
 * Saves personnel system-role rows with audit tracking. Added and modified rows are stamped with
 * one new audit transaction ID, and deleted rows contribute their original transaction IDs. After
 * the base save, each collected ID's log entry gets user details, and then the static
 * SystemRoleChanged event is raised.
 */
using System;
using System.Data;
using TelreRo.TrainingManager.DAL;



namespace TelreRo.TrainingManager.BLL
{
	public class PersonnelSystemRoles : _PersonnelSystemRoles
	{
		#region Delegates
		public static event EventHandler SystemRoleChanged;
		#endregion
		
		#region Constructors
		public PersonnelSystemRoles()
		{
			this.ConnectionString = Common.DAL.TelreRoDatabase.ConnectionString;
		}
		#endregion
		
		#region Public Methods
		public override void Save()
		{
			int auditTransactionID = AuditTrailLog.UniqueID;
			System.Collections.Hashtable deletedTransactionIDs = new System.Collections.Hashtable();
			
			// Rewind is skipped when the current row is deleted; otherwise the audit loop starts
			// at the first row.
			if(DataRow.RowState != DataRowState.Deleted)
			{
				Rewind();
			}
			//Loop through the changed rows to set audit variables
			do
			{
				switch(DataRow.RowState)
				{
					case DataRowState.Added:
						TransactionID = auditTransactionID;
						break;

					case DataRowState.Modified:
						TransactionID = auditTransactionID;
						break;

					case DataRowState.Deleted:
						// Hashtable keys remove duplicates, so deleted rows that share a
						// transaction ID are logged once.
						deletedTransactionIDs[Convert.ToInt32(DataRow["TransactionID", DataRowVersion.Original])] = null;
						break;
				}
			}while(MoveNext());
			
			base.Save();
			
			//Send these values to the AuditTrailLog
			AuditTrailLog.UpdateLogEntryWithUserDetails(auditTransactionID, "Data Entry");
			foreach(int deletedTransactionID in deletedTransactionIDs.Keys)
				AuditTrailLog.UpdateLogEntryWithUserDetails(deletedTransactionID, "Data Entry");
			
			//Raise the event
			if(SystemRoleChanged != null)
			{
				SystemRoleChanged(this,null);
			}
		}
		#endregion
	}
}
