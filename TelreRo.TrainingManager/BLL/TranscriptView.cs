using TelreRo.Common.BLL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for TranscriptView.
	/// </summary>
	public class TranscriptView : TelreRo.TrainingManager.DAL._TRANSCRIPTVIEW
	{
		public TranscriptView()
		{
			base.ConnectionString = TelreRoDatabase.ConnectionString;
		}


		#region Additional methods

		public void UpdateCompletionDateBasedOnStatus()
		{
			// The do-while reads the current row before calling MoveNext, so an empty set must
			// return first.
			if (RowCount == 0) { return; }
			Rewind();
			do
			{
				if (STATUSDISPLAY == "Exempt")
				{
					SetColumnNull(ColumnNames.COMPLETIONDATE);
				}
			} while (this.MoveNext());
			// Leaves the cursor back on the first row for the caller.
			Rewind();
		}
        
		public void ConvertUTCToLocalTime()
		{
			if (this.RowCount == 0) {return;}
			
			this.Rewind();
			do
			{
				this.DATECREATED = this.DATECREATED.ToLocalTime();

				this.DATEUPDATED = this.DATEUPDATED.ToLocalTime();

			} while (this.MoveNext());
		}
        
        
		public void FilterByJobRoleID(int JobRoleID)
		{
			if (JobRoleID == -1) {return;}     // * Means any job role, so don't filter
			if (this.RowCount == 0) {return;}

			PersonnelJobFunctions.AddJobRolesColumn(this.DefaultView, ColumnNames.PERSONNELID, "JOBROLEIDS");

			// Add a filter to only include records for which this personnel have a job role that matches the JobRoleID

			// A comma-delimited list of JobRoleIDs can contain the jobRoleID in several different ways;
			// That jobRoleID could be the only item in the list;
			// it could be the first item in the list;
			// it could be the last item in the list or
			// it could be in the middle of the list
			this.Filter = "JOBROLEIDS = '" + JobRoleID.ToString() + "'";
			// For ID 7, the list "7, 12" matches here, and the ", " after the ID keeps "71, 2"
			// from matching.
			this.Filter += " OR JOBROLEIDS LIKE '" + JobRoleID.ToString() + ", %'";
			// The commas on both sides stop 17 or 70 from matching 7.
			this.Filter += " OR JOBROLEIDS LIKE '%, " + JobRoleID.ToString() + ", %'";
			this.Filter += " OR JOBROLEIDS LIKE '%, " + JobRoleID.ToString() + "'";
		}
		#endregion //  Additional methods
	}
}
