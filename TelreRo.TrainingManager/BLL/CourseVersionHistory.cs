using System;
using System.Data;
using MyGeneration.dOOdads;
using TelreRo.TrainingManager.DAL;



namespace TelreRo.TrainingManager.BLL
{
	public class CourseVersionHistory : _CourseVersionHistory
	{
		#region Delegates
		public static event EventHandler CourseVersionsDeleted;
		#endregion
		
		#region Constructor
		public CourseVersionHistory()
		{
			this.ConnectionString = Common.DAL.TelreRoDatabase.ConnectionString;
		}
		#endregion
		
		#region Public Properties
		public string AuditSource
		{
			get{ return auditSource; }
			set{ auditSource = value; }
		}
		#endregion
		
		#region Auditing Variables
		private string auditSource = "Data Entry";
		#endregion
		
		#region Business Rules
		//Provides initial defaults for values that are not NULL in the database,
		//but nevertheless should not be treated as the column's default values
		//for the purposes of setting the column values in code.  Intercepting values
		//here avoids these columns being marked as dirty as DataRowState.Modified.
		public override DateTime EffectiveDate
		{
			get
			{
				if(IsColumnNull("EffectiveDate"))
				{
					return DateTime.Today;
				}
				else
					return base.EffectiveDate;
			}
			set{ base.EffectiveDate = value; }
		}

		public override int CourseVersion
		{
			get
			{
				if(IsColumnNull("CourseVersion"))
				{
					return 1;
				}
				else
					return base.CourseVersion;
			}
			set{ base.CourseVersion =value; }
		}

		/// <summary>
		/// An empty or null raw value reads as true, so new rows default to requiring retraining.
		/// Otherwise 1 means true and 0 means false.
		/// </summary>
		public bool RetrainingRequired
		{
			get
			{
				if(s_RetrainingRequired == "" ||
				   s_RetrainingRequired == null)
				{
					return true;
				}
				else
					return base.RetrainingRequired == 1;
				}
			set
			{ 
				if(value)
					base.RetrainingRequired = 1;
				else
					base.RetrainingRequired = 0; 
			}
		}

		#endregion
		#region Properties

		public DataRowState RowState
		{
			get{ return DataRow.RowState; }
		}

		public DataRow DataRow
		{
			get{ return base.DataRow; }
		}
		
		#endregion
		
		#region Public Methods
		public void SetDefaultValues(int courseID)
		{
			 CourseVersionHistory myData = new CourseVersionHistory();
				myData.Where.Course_ID.Value = courseID;
				myData.Where.Course_ID.Operator = WhereParameter.Operand.Equal;
				
				myData.Query.Load();
				
				if(myData.RowCount > 0)
				{
					// Document details are copied from the row read after the descending sort, and
					// CourseVersion is that row's version plus one, e.g. 3 becomes 4.
					myData.Sort = "CourseVersion DESC";
					DocumentNumber = myData.DocumentNumber;
					DocumentTitle = myData.DocumentTitle;
					DocumentVersion = myData.DocumentVersion;
					CourseVersion = myData.CourseVersion + 1;
				}
				else
				{
					CourseVersion = 1;
					RetrainingRequired = true;
				}
				// The effective date is set to today in both branches.
				EffectiveDate = DateTime.Today;

		}

		public void SaveAsAdministrator()
		{
			base.Save();
		}

		/// <summary>
		/// If access is denied, a message is shown and nothing is saved. A
		/// DuplicateVersionException is not caught here and reaches the caller.
		/// </summary>
		public override void Save()
		{
			int courseID = -1;
			int auditTransactionID = AuditTrailLog.UniqueID;

			//	Check to see if the user has modify privileges
			//  Expected exceptions should be handled at the form level
			try
			{
				 Authorization.CheckModifyPriviliges();
				//Make sure we're not adding a duplicate version number for the course.
				checkForDuplicateVersion();
			}
			catch(TrainingRecordAccessDeniedException)
			{
				Authorization.DisplayAccessDeniedMessage();
				return;
			}
			
			switch(DataRow.RowState)
			{
				case DataRowState.Added:
                    DateCreated = DateTime.UtcNow;
                    DateUpdated = DateTime.UtcNow;
					TransactionID = auditTransactionID;
					break;

				case DataRowState.Modified:
                    DateUpdated = DateTime.UtcNow;
					TransactionID = auditTransactionID;
					break;

				case DataRowState.Deleted:
					// A deleted row exposes only its Original values, because ADO.NET throws when
					// Current is read on a deleted row.
					courseID = Convert.ToInt32(DataRow["Course_ID", DataRowVersion.Original]);
					auditTransactionID = Convert.ToInt32(DataRow["TransactionID", DataRowVersion.Original]);
					break;

				case DataRowState.Unchanged:
				case DataRowState.Detached|DataRowState.Unchanged:
					break;
             }
			
			// Course_ID is read here only for rows that are not deleted; deleted rows took it from
			// Original above.
			if(DataRow.RowState != DataRowState.Deleted)
			{
				courseID = Course_ID;
			}
			
			base.Save();
			
			//Send these values to the AuditTrailLog
			AuditTrailLog.UpdateLogEntryWithUserDetails(auditTransactionID, "Course", courseID, AuditSource);
			AuditTrailLog.UpdateLogEntryWithUserDetails(auditTransactionID, AuditSource);
			// This runs after base.Save so the reload includes the row just saved, added or
			// deleted.
			UpdateExpirationDates(courseID);
		}

		/// <summary>
		/// Expiration dates are rebuilt from the newest version to the oldest. Example: v3 takes
		/// effect on day 10 and requires retraining, and v2 does not. v3 gets a null expiration, v2
		/// expires on day 9, and v1 also expires on day 9.
		/// </summary>
		public static void UpdateExpirationDates(int courseID)
		{
			DateTime previousEffectiveDate = DateTime.MinValue;
 
			CourseVersionHistory cv = new CourseVersionHistory();
			
			cv.Where.Course_ID.Value = courseID;
			cv.Where.Course_ID.Operator = WhereParameter.Operand.Equal;
			
			cv.Query.Load();
			cv.Sort = "CourseVersion DESC";

			if(cv.RowCount > 0)
			{
				do
				{
					//If we've got a previous effectivedate, then set the expiration date
					//equal to the day preceding the effective date of the previous version.
					
					if(previousEffectiveDate != DateTime.MinValue)
					{
						cv.ExpirationDate = previousEffectiveDate;
					}
					//If not, then we're showing the expiration date for the latest version of the course,
					//which gets a null expiration date.
					else
					{
						cv.SetColumnNull("ExpirationDate");
					}
					
					// Only versions that require retraining move the cutoff, so older versions
					// expire at the last such version.
					if(cv.RetrainingRequired)
					{
						previousEffectiveDate = cv.EffectiveDate.AddDays(-1);
					}
					
				}while(cv.MoveNext());
				// The base save skips the authorization, audit and expiration steps of the
				// override, so Save is not re-entered.
				cv.SaveAsAdministrator();				
			}
		}

		/// <summary>
		/// Deletes the class sessions for this course and version, then raises
		/// CourseVersionsDeleted. The sender is a Hashtable whose keys are the deleted
		/// ClassSessionIDs. The event is raised even when the table is empty.
		/// </summary>
		public void DeleteRelatedRecords()
		{
			if(base.RowCount == 0)
			{
				return;
			}
			
			//ClassEvalAssignments will also register for this event in order to delete
			//the appropriate ClassEvalAssignment records. Use the following hash table
			//to deliver ClassSessionIDs from BLL to BLL.
			System.Collections.Hashtable classSessionIDs = new System.Collections.Hashtable();

			ClassSessions cs = new ClassSessions();
			
			cs.Where.Course_ID.Value = Course_ID;
			cs.Where.Course_ID.Operator = WhereParameter.Operand.Equal;
			cs.Where.Course_ID.Conjuction = WhereParameter.Conj.AND;
			cs.Where.CourseVersion.Value = CourseVersion;
			cs.Where.CourseVersion.Operator = WhereParameter.Operand.Equal;
			cs.Where.CourseVersion.Conjuction = WhereParameter.Conj.AND;
			
			if(cs.Query.Load())
			{
				do
				{
					//Confirm that the ClassSession uses the correct version of the current course
					if(cs.Course_ID == Course_ID &&
					   cs.CourseVersion == CourseVersion)
					{
						//Add the class session's ID to the hastable, so that ClassEvalAssignment
						//can find it.
						classSessionIDs.Add(cs.ClassSessionID, null);
						
						// Hashtable.Add throws if the same ClassSessionID appears twice.
						cs.MarkAsDeleted();
					}
				}while(cs.MoveNext());
				
				cs.Save();
			}
			//Raise the event with the IDs of the deleted class sessions.
			if(CourseVersionsDeleted != null)
			{
				CourseVersionsDeleted(classSessionIDs, null);
			}
		}
		#endregion
		
		#region Private Methods
		/// <summary>
		/// A modified row is checked only when its version changed; an unchanged row would
		/// otherwise find itself as a duplicate.
		/// </summary>
		private void checkForDuplicateVersion()
		{
			if(DataRow.RowState == DataRowState.Added)
			{
				if(CourseIDVersionExists(Course_ID, CourseVersion))
				{
					throw new DuplicateVersionException("The course id / course version combination already exists");
				}
			}
			if(DataRow.RowState == DataRowState.Modified)
			{
				//Get the current value of CourseVersion as shown in the UI
				string currentValue = DataRow["CourseVersion",DataRowVersion.Current].ToString();
				//Get the original value as shown in the dataset/database
				string originalValue = DataRow["CourseVersion",DataRowVersion.Original].ToString();

				//If they are not equal then the value was modified using one of the text controls on the form
				if(currentValue != originalValue)
				{
					//Check to see if it's a duplicate.  If it is, a duplicate version exception should be thrown
					if(CourseIDVersionExists(Course_ID, Convert.ToInt32(currentValue)))
					{
						throw new DuplicateVersionException("The course id / course version combination already exists");
					}
				}
			}
		}

		private bool CourseIDVersionExists(int courseID, int courseVersion)
		{
			
			CourseVersionHistory cv = new CourseVersionHistory();
	
			cv.Where.Course_ID.Value = courseID;
			cv.Where.Course_ID.Operator = WhereParameter.Operand.Equal;
			cv.Where.Course_ID.Conjuction = WhereParameter.Conj.AND;
	
			cv.Where.CourseVersion.Value = courseVersion;
			cv.Where.CourseVersion.Operator = WhereParameter.Operand.Equal;
			cv.Where.CourseVersion.Conjuction = WhereParameter.Conj.AND;
	
			cv.Query.Load();
				
			return(cv.RowCount > 0);
		}
		#endregion
	}
}
