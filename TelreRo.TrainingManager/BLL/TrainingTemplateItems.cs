/*
 * Extends the generated training-template-items data class with defaults for null columns,
 * nullable ID accessors, and recertification helpers that map between stored IDs and display text.
 * It also provides a fixed assignment-type lookup table and a record count. Save stamps UTC dates
 * and one shared audit transaction ID on added and modified rows, saves through the base class,
 * and then tags the audit log entries. These entries cover that transaction and the original
 * transactions of deleted rows.
 */
using System;
using System.Data;
using TelreRo.Common.BLL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for TrainingTemplateItems.
	/// </summary>
	public class TrainingTemplateItems : TelreRo.TrainingManager.DAL._TrainingTemplateItems
	{
		public TrainingTemplateItems()
		{
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}

		public static DataTable AssignmentTypesTable
		{
			get
			{
				// Builds a new three-row table on every get, pairing each TemplateType value with
				// its display text.
				DataTable assignmentTypesTable = new DataTable("AssignmentTypes");
				assignmentTypesTable.Columns.Add(new DataColumn("AssignmentTypeValue", Type.GetType("System.Int32")));
				assignmentTypesTable.Columns.Add(new DataColumn("AssignmentTypeDisplay"));

				DataRow assignmentTypesRow = assignmentTypesTable.NewRow();
				assignmentTypesRow["AssignmentTypeValue"] = (int)TemplateType.JobRole; 
				assignmentTypesRow["AssignmentTypeDisplay"] = "Job Role";
				assignmentTypesTable.Rows.Add(assignmentTypesRow);

				assignmentTypesRow = assignmentTypesTable.NewRow();
				assignmentTypesRow["AssignmentTypeValue"] = (int)TemplateType.Individual; 
				assignmentTypesRow["AssignmentTypeDisplay"] = "Individual";
				assignmentTypesTable.Rows.Add(assignmentTypesRow);

				assignmentTypesRow = assignmentTypesTable.NewRow();
				assignmentTypesRow["AssignmentTypeValue"] = (int)TemplateType.Group; 
				assignmentTypesRow["AssignmentTypeDisplay"] = "Group";
				assignmentTypesTable.Rows.Add(assignmentTypesRow);

				// Marks the rows Unchanged, so the lookup table carries no pending additions.
				assignmentTypesTable.AcceptChanges();

				return assignmentTypesTable;
			}
		}

		#region Base class accessors overriden to make Nullable values easier to use
		public override int GracePeriodFromHireDate
		{
			get
			{
				// A null grace period reads as 30 days.
				if (this.IsColumnNull("GracePeriodFromHireDate"))
				{
					return 30;
				}
				else
				{
					return base.GracePeriodFromHireDate;
				}
			}
			set
			{
				if (string.IsNullOrEmpty(value.ToString()))
				{
					base.GracePeriodFromHireDate = 30;
				}
				else
				{
					base.GracePeriodFromHireDate = value;
				}
			}
		}

		public override string InitialType
		{
			get
			{
				// A null initial type reads as "By Hire Date".
				if (this.IsColumnNull("InitialType"))
				{
					return "By Hire Date";
				}
				else
				{
					return base.InitialType;
				}
			}
			set
			{
				// Choosing "Immediately" sets the grace period to 0 before the type is stored.
				if (value == "Immediately") 
				{
					GracePeriodFromHireDate = 0;
				}
				base.InitialType = value;
			}
		}

		public object NullableTemplateType_ID
		{
			get
			{
				// An empty backing string means the column is null, so callers get null instead of
				// an integer.
				if (s_TemplateType_ID.Length == 0)
				{
					return null;
				}
				else
				{
					return TemplateType_ID;
				}

			}
			set
			{
				// Both null and an empty string clear the column, so an empty selection in a bound
				// control stores NULL.
				if (value == null || value.ToString() == string.Empty)
				{
					SetColumnNull("TemplateType_ID");
				}
				else
				{
					// Any other value goes through Convert.ToInt32, so a non-numeric string
					// throws.
					TemplateType_ID = Convert.ToInt32(value);
				}
			}
		}

		public object NullableCourseID
		{
			get
			{
				if (s_Course_ID.Length == 0)
				{
					return null;
				}
				else
				{
					return Course_ID;
				}

			}
			set
			{
				if (value == null || value.ToString() == string.Empty)
				{
					SetColumnNull("Course_ID");
				}
				else
				{
					Course_ID = Convert.ToInt32(value);
				}
			}
		}

		public object NullableRecordID
		{
			get
			{
				if (s_Record_ID.Length == 0)
				{
					return null;
				}
				else
				{
					return Record_ID;
				}

			}
			set
			{
				if (value == null || value.ToString() == string.Empty)
				{
					SetColumnNull("Record_ID");
				}
				else
				{
					Record_ID = Convert.ToInt32(value);
				}
			}
		}

		public bool IsOneTimeRequirement
		{
			get 
			{
				// A missing requirement counts as one-time, while the calendar and version checks
				// below return false for it.
				if (string.IsNullOrEmpty(s_RecertificationRequirement_ID))
				{
					return true;
				}
				return RecertificationRequirement_ID == (int)RecertificationRequirements.OneTime;
			}
			set 
			{
				// Assigning false changes nothing; only true writes the requirement ID.
				if (value) { RecertificationRequirement_ID = (int)RecertificationRequirements.OneTime; }
			}
		}

		public bool IsCalendarBased
		{
			get 
			{
				if (string.IsNullOrEmpty(s_RecertificationRequirement_ID))
				{
					return false;
				}
				return RecertificationRequirement_ID == (int)RecertificationRequirements.Calendar;
			}
			set 
			{
				if (value) { RecertificationRequirement_ID = (int)RecertificationRequirements.Calendar; }
			}
		}

		public bool IsVersionBased
		{
			get 
			{
				if (string.IsNullOrEmpty(s_RecertificationRequirement_ID))
				{
					return false;
				}
				return RecertificationRequirement_ID == (int)RecertificationRequirements.Version;
			}
			set 
			{
				if (value) { RecertificationRequirement_ID = (int)RecertificationRequirements.Version; }
			}
		}

		public override int RecertificationValue
		{
			get
			{
				// A missing recertification value reads as 1.
				if (string.IsNullOrEmpty(s_RecertificationValue)) { return 1; }

				return base.RecertificationValue;
			}
			set
			{
				base.RecertificationValue = value;
			}
		}

		public string RecertificationUnit
		{
			get
			{
				// Stored IDs 0 to 3 map to Days, Weeks, Months and Years; null or any other ID
				// reads as Years.
				if (IsColumnNull(ColumnNames.RecertificationUnit_ID)) { return "Years";}

				switch (this.RecertificationUnit_ID)
				{
					case 0:
						return "Days";
					case 1:
						return "Weeks";
					case 2:
						return "Months";
					case 3:
						return "Years";
					default:
						return "Years";

				}
			}
			set
			{
				// Unrecognised text is stored as 3, the Years ID.
				switch (value)
				{
					case "Days":
						base.RecertificationUnit_ID = 0;
						break;
					case "Weeks":
						base.RecertificationUnit_ID = 1;
						break;
					case "Months":
						base.RecertificationUnit_ID = 2;
						break;
					case "Years":
						base.RecertificationUnit_ID = 3;
						break;
					default:
						base.RecertificationUnit_ID = 3;
						break;
				}
			}
				
		}

		public string RetrainingPeriod
		{
			get
			{
				switch (this.RecertificationRequirement_ID)
				{
					case (int)RecertificationRequirements.OneTime:
						return "One time only";
					case (int)RecertificationRequirements.Calendar:
						// Builds text from the value and unit, e.g. value 6 with unit ID 2 gives
						// "Every 6 Months".
						return "Every " + this.RecertificationValue.ToString() + " " + this.RecertificationUnit;
					case (int)RecertificationRequirements.Version:
						return "When version changes";
					default:
						return "When version changes";
				}
			}
		}
		
		public static int TotalRecordCount
		{
			get
			{
				TrainingTemplateItems trainingTemplateItems = new TrainingTemplateItems();
				string tableName = "TrainingTemplateItems";
				string keyColumnName = "TrainingTemplateItemID";
				// Quotes both identifiers, producing SELECT COUNT("TrainingTemplateItemID") FROM
				// "TrainingTemplateItems".
				string sql = "SELECT COUNT(\"" + keyColumnName + "\") FROM \"" + tableName + "\"";
				trainingTemplateItems.LoadFromRawSql(sql);
				// The count is the single cell of the first row of the loaded result.
				return Convert.ToInt32(trainingTemplateItems.DefaultView.Table.Rows[0][0]);
			}
		}

		public System.Data.DataRowState RowState
		{
			// Reports the state of the current row only, not of the whole table.
			get { return base.DataRow.RowState; }
		}

		#endregion //  Base class accessors overriden to make Nullable values easier to use


		#region Save override

		public override void Save()
		{
			// The parameterless save always checks modify privileges.
			Save(true);
		}

		public void Save(bool CheckAuthorization)
		{
			if (CheckAuthorization) { Authorization.CheckModifyPriviliges();  }
			
			Int32 ColumnValue = -1;
			// One transaction ID is shared by every added or modified row in this save.
			Int32 EffectedTransactionID = BLL.AuditTrailLog.UniqueID;
			// Only the keys are used, to collect the distinct transaction IDs of deleted rows.
			System.Collections.Hashtable DeletedTransactionIDs = new System.Collections.Hashtable();
			// When the current row is deleted, the walk starts from it instead of rewinding.
			if (DataRow.RowState != DataRowState.Deleted) {base.Rewind();}
			do
			{
				switch(DataRow.RowState)
				{
					// Dates are stamped in UTC; the view classes convert them to local time for
					// display.
					case DataRowState.Added:
						DateCreated = DateTime.UtcNow;
						DateUpdated = DateTime.UtcNow;
                        this.TransactionID = EffectedTransactionID;
						break;
					case DataRowState.Modified:
						DateUpdated = DateTime.UtcNow;
                        this.TransactionID = EffectedTransactionID;
						break;
					case DataRowState.Deleted:
						ColumnValue = Convert.ToInt32(DataRow["TrainingTemplateItemID", DataRowVersion.Original]);
						// Deleted rows keep only original values, so the old transaction ID is
						// read from the Original version.
						DeletedTransactionIDs[Convert.ToInt32(DataRow["TransactionID", DataRowVersion.Original])] = null;
						break;
					case DataRowState.Detached:
						break;
					case DataRowState.Unchanged:
						break;
				}
			} while (base.MoveNext());
			base.Save();
			// Audit entries are tagged only after the base save, once the rows are written.
			BLL.AuditTrailLog.UpdateLogEntryWithUserDetails(EffectedTransactionID, "Data Entry");
			foreach (Int32 DeletedTransactionID in DeletedTransactionIDs.Keys)
				BLL.AuditTrailLog.UpdateLogEntryWithUserDetails(DeletedTransactionID, "Data Entry");
		}

		#endregion //  Save override
	}

	/// <summary>
	/// Exception type for a missing training template.
	/// </summary>
	public class NullTrainingTemplateException : ApplicationException
	{
		public NullTrainingTemplateException() : 
			base() { }
		public NullTrainingTemplateException(String s) : 
			base(s) { }
		public NullTrainingTemplateException(String s, Exception ex): 
			base(s, ex) { }
	}

}
