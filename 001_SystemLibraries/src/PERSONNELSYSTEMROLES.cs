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
						auditTransactionID = Convert.ToInt32(DataRow["TransactionID", DataRowVersion.Original]);
						break;
				}
			}while(MoveNext());
			
			base.Save();
			
			//Send these values to the AuditTrailLog
			AuditTrailLog.UpdateLogEntryWithUserDetails(auditTransactionID, "Data Entry");
			
			//Raise the event
			if(SystemRoleChanged != null)
			{
				SystemRoleChanged(this,null);
			}
		}
		#endregion
	}
}
