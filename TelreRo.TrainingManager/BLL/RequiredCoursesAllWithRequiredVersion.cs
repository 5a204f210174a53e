/*
 * Builds a per-person training status report over rows of the required-courses view.
 * UpdateForStatusReport first caches course-version data (effective date, document version and
 * expiration), keyed "courseID-version". It then loads open enrollments and adds the computed
 * columns once. For each row it works out the initial due date, an expiration date from the
 * recertification rule (calendar interval, course version or one-time) and the status, and raises
 * StatusValueUpdated after each row. Exemptions and completed training are loaded lazily into
 * fields and refiltered per person and course. The other public methods append display-only
 * columns built from lookup tables.
 */
using System;
using System.Data;
using System.Collections;
using MyGeneration.dOOdads;
using TelreRo.TrainingManager.DAL;
using TelreRo.Common.Forms;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class RequiredCoursesAllWithRequiredVersion : _REQCOURSESANDVERSIONANDPERSINF
	{
		#region Delegates
		/// <summary>
		/// Raised once per processed row in UpdateForStatusReport; the sender is the boxed count of
		/// rows done so far, not a percentage, and the event args are null.
		/// </summary>
		public event EventHandler StatusValueUpdated;
		#endregion
		
		#region Constructors
		public RequiredCoursesAllWithRequiredVersion()
		{
			this.ConnectionString = Common.DAL.TelreRoDatabase.ConnectionString;
		}
		
		/// <summary>
		/// Loads only the given person's rows and sorts the view by person, then by most recent
		/// completion first.
		/// </summary>
		public RequiredCoursesAllWithRequiredVersion(int personnelID)
		{
			this.ConnectionString = Common.DAL.TelreRoDatabase.ConnectionString;
			
			Where.PERSONNELID.Value = personnelID;
			Where.PERSONNELID.Operator = WhereParameter.Operand.Equal;
			
			Query.Load();
			
			Sort = "PERSONNELID ASC, MAXCOMPLETIONDATE DESC";
		}
		#endregion
		
		#region Public Methods
		public void UpdateForStatusReport()
		{
			// Order matters: the lookup tables and enrollment data must exist before the row loop
			// reads them, and the columns are added before the empty check so even an empty table
			// has them.
			loadHashTable();
			loadEnrolledTraining();

			int currentRow = 0;
			
			addNewColumnsForStatusTracking();
			
			if(RowCount == 0)
			{
				return;
			}
					
			//Outer loop is where the bulk of the data manipulation is.  It assumes the
			//datatable returned from RequiredCoursesAndVersionAndPersonnelInformation
			//is sorted by  MaxCompletionDate in DESC order, such that persons that have
			//satisfied training requirements will be at the top.  This sort makes it 
			//relatively easy to determine whether a person has received any training.
			foreach(DataRow dr in DefaultView.Table.Rows)
			{
				//cast the object sent to us by the datarow
				int requiredCourseVersion	  = getIntFromObject(dr["REQCOURSEVERSION"]);
				// getIntFromObject maps DBNull to -1 and getDateFromObject maps it to
				// DateTime.MinValue, so later tests read < 0 and MinValue as nothing recorded.
				int recertificationReq	 	  = getIntFromObject(dr["RECERTIFICATIONREQUIREMENT_ID"]);
				int recertificationUnits 	  = getIntFromObject(dr["RECERTIFICATIONUNIT_ID"]);
				int recertificationValue 	  = getIntFromObject(dr["RECERTIFICATIONVALUE"]);
				int maxCompletedVersion  	  = getIntFromObject(dr["MAXCOMPLETEDVERSION"]);
				DateTime maxCompletionDate	  = getDateFromObject(dr["MAXCOMPLETIONDATE"]);				
				int courseID				  = getIntFromObject(dr["COURSEID"]);
				int personnelID				  = getIntFromObject(dr["PERSONNELID"]);
				
				// Looks up the document version of the highest completed version; for example,
				// course 12 trained on version 3 reads key "12-3".
				dr["COURSEDOCVERSION"] = courseDocumentVersionHashTable[courseID + "-" + maxCompletedVersion];
								
				// Shows the latest open enrollment that starts after the last completion, or N/A.
				dr["ENROLLEDDISPLAYVALUE"] = enrolledDate(Convert.ToInt32(dr["PERSONNELID"]),
														  Convert.ToInt32(dr["COURSEID"]),
														  maxCompletionDate);
			
				//Determine whether a person is exempt from the course in question.
				setExemptFieldValues(courseID, Convert.ToInt32(dr["PERSONNELID"]));
				
				if(courseExemptionExists(Convert.ToInt32(dr["PERSONNELID"]),
									     courseID))
				{
					dr["STATUS"] = "Exempt";
					dr["EXPIRATIONDISPLAYVALUE"] = "N/A";
				}
				else
				{
					DateTime hireDate = DateTime.Today; //Set to today so nothing will be affected
					int gracePeriod = 0;				//when adding days
					
					// Sets INITIALDUEDATE by the course's initial type; a missing hire date falls
					// back to today and a missing grace period to zero days.
					switch(dr["INITIALTYPE"].ToString())
					{
						case "Immediately" :
							// A due date of yesterday is already in the past on the day the report
							// runs.
							dr["INITIALDUEDATE"] = DateTime.Today.AddDays(-1);
							break;
						
						case "By Specific Date":
						if(dr["HIREDATE"] != System.DBNull.Value)
						{
							hireDate = Convert.ToDateTime(dr["HIREDATE"]);
						}
						if(dr["GRACEPERIODFROMHIREDATE"] != System.DBNull.Value)
						{
							gracePeriod = Convert.ToInt32(dr["GRACEPERIODFROMHIREDATE"]);
						}
						// Keeps the later of the stored due date and hire date plus grace; for
						// example, hire date plus 30 days landing after the stored date replaces
						// it, otherwise the stored date stands.
						if(hireDate.AddDays(gracePeriod) > Convert.ToDateTime(dr["INITIALDUEDATE"]).Date)
						{
							dr["INITIALDUEDATE"] = hireDate.AddDays(gracePeriod);
						}
							break;
						
						case "By Hire Date":
						if(dr["HIREDATE"] != System.DBNull.Value)
						{
							hireDate = Convert.ToDateTime(dr["HIREDATE"]);
						}
						if(dr["GRACEPERIODFROMHIREDATE"] != System.DBNull.Value)
						{
							gracePeriod = Convert.ToInt32(dr["GRACEPERIODFROMHIREDATE"]);
						}
						// Here the due date is always hire date plus grace period, whatever value
						// was stored.
						dr["INITIALDUEDATE"] = hireDate.AddDays(gracePeriod);
							break;
					}
					
					//If no training completed or exempt then assign default value based on recert req, otherwise
					//Set expiration date based on completiondate
					if((maxCompletionDate == DateTime.MinValue && exemptDate == DateTime.MinValue)
					  || (maxCompletedVersion < 0 && exemptVersion < 0))
					{
						dr["EXPIRATIONDATE"] = dr["INITIALDUEDATE"];
						dr["EXPIRATIONDISPLAYVALUE"] = "N/A";
					}
					else
					{
						DateTime expirationDate = DateTime.MinValue;
						switch(recertificationReq)
						{
							//recertified based on date
							case (int)RecertificationRequirements.Calendar:
								// Counts from whichever is later, the exemption date or the last
								// completion, so a newer exemption extends coverage.
								if(exemptDate > maxCompletionDate)
								{
									expirationDate = expirationDateBasedOnLastTrainedDate(exemptDate, recertificationUnits, recertificationValue);
								}
								else
								{
									expirationDate = expirationDateBasedOnLastTrainedDate(maxCompletionDate, recertificationUnits, recertificationValue);
								}
								
								if(exemptDate != DateTime.MinValue || maxCompletionDate != DateTime.MinValue)
								{
									dr["EXPIRATIONDATE"] = expirationDate;
									dr["EXPIRATIONDISPLAYVALUE"] = expirationDate.ToShortDateString();
								}
								else
								{
									dr["EXPIRATIONDATE"] = DateTime.MinValue;
									dr["EXPIRATIONDISPLAYVALUE"] = "N/A";
								}
								break;
								
							//recertified based on version
							case (int)RecertificationRequirements.Version:
								
									// Uses the expiration of the higher of the exempt and
									// completed versions; a missing key yields null, which
									// Convert.ToDateTime turns into DateTime.MinValue.
									if(exemptVersion > maxCompletedVersion)
									{
										expirationDate = Convert.ToDateTime(versionExpirationHashTable[courseID +
																		   "-" + exemptVersion]);
									}
									else
									{
										expirationDate = Convert.ToDateTime(versionExpirationHashTable[courseID +
																		   "-" + maxCompletedVersion]);
									}
									// MinValue means no expiration was stored for that version, so
									// it is treated as never expiring and set to MaxValue.
									if(expirationDate != DateTime.MinValue)
									{
										dr["EXPIRATIONDATE"] = expirationDate;
										dr["EXPIRATIONDISPLAYVALUE"] = expirationDate.ToShortDateString();
									}
									else
									{
										 dr["EXPIRATIONDATE"] = DateTime.MaxValue;
										dr["EXPIRATIONDISPLAYVALUE"] = "N/A";
									}
							
								//Even if this employee was trained on version x in the past we
								//Catch effective versions here because we'll see
								//maxCompleted version equal to 1 when it should be 2.
								//No reason for version 1 to expire if version 2 is the
								//current version in the future.  Exempt version could be a few versions
								//back as well
							
								if(maxCompletedVersion != requiredCourseVersion 
									&& exemptVersion != requiredCourseVersion)
								{
									// This runs after the expiration date is set, so the adjusted
									// versions only feed the status call below; for example, with
									// required version 1 and completed version 2 not yet
									// effective, the effective version becomes 1.
									if(maxCompletedVersion > requiredCourseVersion)
									{
										maxCompletedVersion = getEffectiveTrainedVersion(personnelID, 
															                             courseID,
															                             maxCompletedVersion);
									}

									if(exemptVersion > requiredCourseVersion)
									{
										exemptVersion = getEffectiveExemptVersion(personnelID, 
															                      courseID,
															                      exemptVersion);
									}
								}
								break;
							
							//no recertification
							case (int)RecertificationRequirements.OneTime:
								
								if(maxCompletionDate != DateTime.MinValue ||
								   exemptDate != DateTime.MinValue)
								{
									// MaxValue marks a one-time course as never expiring once it
									// has been completed or exempted.
									dr["EXPIRATIONDATE"] = DateTime.MaxValue;
									dr["EXPIRATIONDISPLAYVALUE"] = "N/A";
								}
								else
								{
									dr["EXPIRATIONDATE"] = DateTime.MinValue;
									dr["EXPIRATIONDISPLAYVALUE"] = "N/A";
								}
							
								break;
						}
					}
					
					// EXPIRATIONDATE and INITIALDUEDATE must hold dates by this point, since
					// Convert.ToDateTime throws on DBNull.
					dr["STATUS"] = TrainingStatus.GetStatus(recertificationReq, 
															recertificationUnits,
															recertificationValue,
															requiredCourseVersion,
															maxCompletedVersion,
															maxCompletionDate,
															Convert.ToDateTime(dr["EXPIRATIONDATE"]),
															Convert.ToDateTime(dr["INITIALDUEDATE"]),
															exemptDate,
															exemptVersion);
					
																   
				}//else(is exempt)
				
				// UPTODATECOUNTER is a string column, so it holds "0" for overdue rows and "1" for
				// every other status.
				if(dr["STATUS"].ToString() == "Overdue")
					dr["UPTODATECOUNTER"] = 0;
				else
					dr["UPTODATECOUNTER"] = 1;
					
				currentRow++;
				
				//Fire the event to notify the caller of the new percentage complete
				if(StatusValueUpdated != null)
					StatusValueUpdated(currentRow,null);
			}
			//We need to set the rows as saved
			AcceptChanges();
		}	
		
		/// <summary>
		/// Adds a CourseCategory name column once; repeat calls do nothing because the column
		/// already exists, and if the category table fails to load the column stays empty.
		/// </summary>
		public void AddCourseCategoryColumn()
		{
			if(RowCount == 0)
				return;

			if(!DefaultView.Table.Columns.Contains("CourseCategory"))
			{	
				DefaultView.Table.Columns.Add("CourseCategory");
				CourseCategory courseCategory = new CourseCategory();
			
				if(courseCategory.LoadAll())
				{
					
					Rewind();
					do
					{
						//Set the filter so that we can use the name field
						courseCategory.Filter = "CourseCategoryID = " + COURSECATEGORY_ID;
											
						// Each row refilters the full category list by its COURSECATEGORY_ID and
						// copies the matching name.
						DataRow["CourseCategory"] = courseCategory.CourseCategoryName;
					}while(MoveNext());
				}
			}
		}
		
		/// <summary>
		/// Adds a display column of the form "Title (Number)" to every row, only on the first call.
		/// </summary>
		public void AddCourseNameAndNumberColumn()
		{
			if(RowCount == 0)
				return;

			if(!DefaultView.Table.Columns.Contains("CourseNameAndNumber"))
			{	
				DefaultView.Table.Columns.Add("CourseNameAndNumber");
			
				Rewind();
				do
				{
					DataRow["CourseNameAndNumber"] = COURSETITLE + " (" + COURSENUMBER + ")";
				}while(MoveNext());
			}
		}
		
		/// <summary>
		/// Adds DefaultTrainer once, resolving each row's course to its trainer through two
		/// in-memory filtered lookups. Rows whose course has no trainer keep "[None]", and if
		/// personnel fails to load the column stays empty.
		/// </summary>
		public void AddDefaultTrainerColumn()
		{
			if(RowCount == 0)
				return;

			if(!DefaultView.Table.Columns.Contains("DefaultTrainer"))
			{	
				DefaultView.Table.Columns.Add("DefaultTrainer");
			
				Courses courses = new Courses();
				courses.LoadAll();
				
				PersonnelDataView personnel = new PersonnelDataView();
				
				if(personnel.LoadAll())
				{
					//Instead of applying a datafilter, just rewind.
					Rewind();
					do
					{
						//Default the value
						DataRow["DefaultTrainer"] = "[None]";
						
						// Filtering the preloaded course list selects this row's course before its
						// trainer ID is read.
						courses.Filter = "CourseID = " + COURSEID;
						
						//Some courses don't have a valid default trainer id
						if(!courses.IsColumnNull("DefaultTrainer_ID"))
						{
							personnel.Filter = "PERSONNELID = " + courses.DefaultTrainer_ID; 
							//No point in continuing to the following line if not one record is returned
							//from the preceding one.  this would only happen if we had the wrong 
							//filter or the database had become corrupted
							if(personnel.RowCount > 0)
							{
								//Now get the default trainer's name
								DataRow["DefaultTrainer"] = personnel.DISPLAYNAMEANDNUMBER;
							}
						}
					}while(MoveNext());
				}
			}
		}
		
		/// <summary>
		/// Replaces null or empty supervisor names with "[None]" on every row.
		/// </summary>
		public void UpdateEmptySupervisorNames()
		{
			if(RowCount == 0)
				return;

			
				Rewind();
				do
				{
					if(PERSONNELSUPERVISOR == "" || PERSONNELSUPERVISOR == null)
					{
						PERSONNELSUPERVISOR = "[None]";
					}
					
				}while(MoveNext());
		}
		#endregion
		#region Properties
		
		/// <summary>
		/// Loads the whole version-history table on every read and returns its row count across all
		/// courses.
		/// </summary>
		public int CourseVersionCount
		{
			get
			{
				CourseVersionHistory versionHistory = new CourseVersionHistory();
				
				versionHistory.LoadAll();
				
				return versionHistory.RowCount;
			}
		}		
		
		#endregion
		#region Private Methods
		
		#region Variables
		/// <summary>
		/// Guards against adding the status columns twice, which DataColumnCollection.Add would
		/// reject as a duplicate name.
		/// </summary>
		private bool 	customColumnsAdded = false;
		/// <summary>
		/// These tables are keyed "courseID-version" and filled by loadHashTable; the expiration
		/// table holds DateTime.MinValue where no date is stored.
		/// </summary>
		private Hashtable versionExpirationHashTable;
		private Hashtable courseDocumentVersionHashTable;
		private Hashtable courseVersionEffectiveDateHashTable;
		private Exemptions courseExemptions;
		/// <summary>
		/// Per-row scratch values written by setExemptFieldValues and adjusted inside the version
		/// branch.
		/// </summary>
		private DateTime exemptDate;
		private int exemptVersion;
		
		/// <summary>
		/// completedTraining and exemptTraining load on first use and are reused across rows,
		/// refiltered each time.
		/// </summary>
		private TranscriptView enrolledTraining;
		private CompletedTraining completedTraining;
		private Exemptions exemptTraining;
		#endregion

		private void addNewColumnsForStatusTracking()
		{
			if(!customColumnsAdded)
			{
				DefaultView.Table.Columns.Add("STATUS");
				DefaultView.Table.Columns.Add("UPTODATECOUNTER");
				DefaultView.Table.Columns.Add("EXPIRATIONDATE",typeof(DateTime));
				DefaultView.Table.Columns.Add("EXPIRATIONDISPLAYVALUE");
				DefaultView.Table.Columns.Add("ENROLLEDDISPLAYVALUE");
				DefaultView.Table.Columns.Add("COURSEDOCVERSION");
				customColumnsAdded = true;
			}
		}
		
		/// <summary>
		/// Adds the recertification interval by unit code: 0 days, 1 weeks, 2 months, 3 years; for
		/// example, value 2 with unit 1 gives a date 14 days later. An unknown unit or a MinValue
		/// start returns MinValue.
		/// </summary>
		private DateTime expirationDateBasedOnLastTrainedDate(DateTime LastCompleted, int RequirementUnit, int RequirementValue)
		{
			if(LastCompleted == DateTime.MinValue)
			{
				return DateTime.MinValue;
			}
			
			switch(RequirementUnit)
			{
				//days
				case 0:
					return LastCompleted.AddDays(RequirementValue);
					
				//weeks
				case 1:
					return LastCompleted.AddDays(RequirementValue * 7);

				//months
				case 2:
					return LastCompleted.AddMonths(RequirementValue);
					
				//years
				case 3:
					return LastCompleted.AddYears(RequirementValue);
			}
			//Shouldn't get here
			return DateTime.MinValue;
		}
		
		private int getIntFromObject(Object textInt)
		{
			if(textInt == System.DBNull.Value) return -1;
			
			return Convert.ToInt32(textInt);
		}

		private DateTime getDateFromObject(Object textDate)
		{
			if(textDate == System.DBNull.Value) return DateTime.MinValue;
			
			return Convert.ToDateTime(textDate);
		}
		
		/// <summary>
		/// Builds the course-version lookups from CourseDocumentVersions; for example, course 12
		/// version 3 is stored under "12-3".
		/// </summary>
		private void loadHashTable()
		{
			string index;
			int badCourse = -1;
			
			versionExpirationHashTable = new Hashtable();
			courseDocumentVersionHashTable = new Hashtable();
			courseVersionEffectiveDateHashTable = new Hashtable();
			
			
			CourseDocumentVersions courseVersion = new CourseDocumentVersions();
			courseVersion.LoadAll();
			
			if(courseVersion.RowCount > 0)
			{
				do
				{
					try
					{
						index = courseVersion.COURSE_ID + "-" + courseVersion.COURSEVERSION;
						// The effective date is added first, so a duplicate key throws before any
						// table gets a second entry and the first row's values are kept.
						courseVersionEffectiveDateHashTable.Add(index, courseVersion.EFFECTIVEDATE);
						
						courseDocumentVersionHashTable.Add(index, courseVersion.COURSEDOCVERSION);
					
						// Upper-casing with the invariant culture yields the column name
						// EXPIRATIONDATE whatever the user's locale.
						if(!courseVersion.IsColumnNull("ExpirationDate".ToUpper(System.Globalization.CultureInfo.InvariantCulture)))
						{
							versionExpirationHashTable.Add(index, courseVersion.EXPIRATIONDATE);
						}
						else
						{
							versionExpirationHashTable.Add(courseVersion.COURSE_ID + "-" + courseVersion.COURSEVERSION, DateTime.MinValue);
						}
					}
					catch(ArgumentException)
					{
						// Only the last course with a duplicate version is remembered, so at most
						// one message box appears per load.
						badCourse = courseVersion.COURSE_ID;
					}
				
				}while(courseVersion.MoveNext());
			}
			if(badCourse != -1)
			{
				notifyDuplicateVersion(badCourse);
			}
		}

		private void loadCourseExemptions()
		{
			courseExemptions = new Exemptions();
			courseExemptions.LoadAll();
		}
		
		private bool courseExemptionExists(int PersonnelID, int CourseID)
		{
			return false;
		}
		
		/// <summary>
		/// Loads transcript entries whose STATUSVALUE is 0; enrolledDate filters this set per
		/// person and course.
		/// </summary>
		private void loadEnrolledTraining()
		{
			enrolledTraining = new TranscriptView();
			enrolledTraining.Where.STATUSVALUE.Value = 0;
			enrolledTraining.Where.STATUSVALUE.Operator = WhereParameter.Operand.Equal;
			enrolledTraining.Query.Load();
		}		

		
		/// <summary>
		/// Returns the latest start date after LastTrainedDate, or N/A; when there is no completion
		/// LastTrainedDate is MinValue, so any enrollment qualifies.
		/// </summary>
		private string enrolledDate(int PersonnelID, int CourseID, DateTime LastTrainedDate)
		{
			DateTime enrolledDate = DateTime.MinValue;
			
			enrolledTraining.Filter = "PersonnelID = " + PersonnelID + " AND CourseID = " + CourseID;
			
			if(enrolledTraining.RowCount > 0)
			{
				do
				{
					if(enrolledTraining.STARTDATETIME > enrolledDate && enrolledTraining.STARTDATETIME >
					   LastTrainedDate)
					{
						enrolledDate = enrolledTraining.STARTDATETIME;
					}
				}while(enrolledTraining.MoveNext());
			}
			
			if(enrolledDate == DateTime.MinValue)
			{
				return "N/A";
			}
			else
				return enrolledDate.ToShortDateString();
		}
		/// <summary>
		/// Shows the course's title and number; nothing is shown when the course ID loads no row.
		/// </summary>
		private void notifyDuplicateVersion(int courseID)
		{
			string message = string.Empty;
			Courses courses = new Courses();
			courses.LoadByPrimaryKey(courseID);
			
			if(courses.RowCount > 0)
			{
                message = "Training Manager has detected duplicate course versions for the course listed below:" + System.Environment.NewLine + System.Environment.NewLine;
                message += "Course Name: " + courses.CourseTitle + System.Environment.NewLine;
                message += "Course Number: " + courses.CourseNumber + System.Environment.NewLine + System.Environment.NewLine;
				message += "Update the course versions to eliminate the duplicate values.";
				MessageBoxInformation.Show(message, "Duplicate course versions detected");
			}
		}
		
		/// <summary>
		/// Exempt date and version are maximized separately, so they may come from different
		/// exemption records.
		/// </summary>
		private void setExemptFieldValues(int CourseID, int PersonnelID)
		{
			//Reset the previous iteration's values.
			exemptDate = DateTime.MinValue;
			exemptVersion = -1;
			
			if(exemptTraining == null)
			{
				exemptTraining = new Exemptions();
				exemptTraining.LoadAll();
			}

			exemptTraining.Filter = "COURSEID = " + CourseID + " AND PERSONNELID = " + PersonnelID;
			
			if(exemptTraining.RowCount > 0)
			{
				do
				{
					if(exemptTraining.COMPLETIONDATE > exemptDate)
					{
						exemptDate = exemptTraining.COMPLETIONDATE;
					}
					
					if(exemptTraining.COURSEVERSION > exemptVersion)
					{
						exemptVersion = exemptTraining.COURSEVERSION;
					}
				}while(exemptTraining.MoveNext());
			}
		}
		
		/// <summary>
		/// Walks this person's completions at or below TrainedVersion from highest down and returns
		/// the first version effective by today, or -1. A version missing from the effective-date
		/// table converts to MinValue and counts as effective.
		/// </summary>
		private int getEffectiveTrainedVersion(int PersonnelID, int CourseID, int TrainedVersion)
		{
			if(completedTraining == null)
			{
				completedTraining = new CompletedTraining();
				completedTraining.LoadAll();
			}
			
			completedTraining.Filter = "COURSEID = " + CourseID + " AND PERSONNELID = " + PersonnelID + 
										" AND COURSEVERSION <= " + TrainedVersion;
			
			if(completedTraining.RowCount > 0)
			{
				completedTraining.Sort = "COURSEVERSION DESC";
				do
				{
					if(Convert.ToDateTime(courseVersionEffectiveDateHashTable[CourseID + "-" + 
						completedTraining.COURSEVERSION]) <= DateTime.Today)
					{
						return completedTraining.COURSEVERSION;
					}
				}while(completedTraining.MoveNext());
			}
			return -1;
		}
		
		/// <summary>
		/// Same search as getEffectiveTrainedVersion over exemptions; the Sort it sets stays on the
		/// shared exemptTraining object.
		/// </summary>
		private int getEffectiveExemptVersion(int PersonnelID, int CourseID, int ExemptVersion)
		{
			if(exemptTraining == null)
			{
				exemptTraining = new Exemptions();
				exemptTraining.LoadAll();
			}
			
			exemptTraining.Filter = "COURSEID = " + CourseID + " AND PERSONNELID = " + PersonnelID + 
									" AND COURSEVERSION <= " + ExemptVersion;
			
			if(exemptTraining.RowCount > 0)
			{
				exemptTraining.Sort = "COURSEVERSION DESC";
				do
				{
					if(Convert.ToDateTime(courseVersionEffectiveDateHashTable[CourseID + "-" + 
						exemptTraining.COURSEVERSION]) <= DateTime.Today)
					{
						return exemptTraining.COURSEVERSION;
					}
				}while(exemptTraining.MoveNext());
			}
			return -1;
		}
		
		#endregion
	}
}
