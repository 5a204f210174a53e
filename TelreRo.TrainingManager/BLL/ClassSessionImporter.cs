/*
 * Imports training transcript rows from a mapped CSV source, resolving or creating the course,
 * person, course version and class session each row refers to before saving the transcript.
 * CheckSourceFile reloads the shared static course, version and personnel caches, rejects mappings
 * or rows that cannot be imported, and builds warning counts and lists of records that will be
 * created. BeginImporting walks the records through fillFromCsv, where each row is saved or
 * skipped on its own, then recomputes enrolled counts, lock flags, trainer flags and total cost
 * with set-based SQL. The static caches are filtered in place by each lookup and reloaded after
 * each insert, so later rows see courses, people and versions added earlier in the same file.
 */
#region Using Directives

using System;
using System.Collections;

using TelreRo.Common.Forms;


using MyGeneration.dOOdads;


#endregion

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// The transcript being built lives in the inherited BusinessEntity, which is replaced with a
	/// fresh Transcript for every source record; CsvFile, ImportErrorLog and getSourceColumnNumber
	/// are used here without being declared in this class.
	/// </summary>
	public class ClassSessionImporter : BusinessEntityImporterBase, IBusinessEntityImporter
	{
		/// <summary>
		/// The lookup tables are static, so all importer instances share them. Each lookup sets its
		/// own Filter on the shared table before reading it, so a filter left by one lookup does
		/// not leak into the next. Access goes through the lazy properties at the end of the class.
		/// </summary>
		private static PickListValues statusValues;
		private static Courses courseList;
		private static Personnel personnelList;
		private static CourseVersionHistory courseVersions;
	
		/// <summary>
		/// When true, each record first looks for an existing transcript for the same course and
		/// person whose completion falls within 24 hours, and overwrites it instead of adding a new
		/// one.
		/// </summary>
		private bool updateMatchingRecords;

		/// <summary>
		/// Per-row counters filled by CheckSourceFile and reset at its start; invalidStatus and
		/// invalidEndDate feed the warning summary built in updateWarnings.
		/// </summary>
		private int missingStatus;
		private int invalidStatus;
		private int missingPerson;
		private int missingCourse;
		private int missingEndDate;
		private int invalidEndDate;
		
		/// <summary>
		/// Keyed by insertion index (0, 1, 2, ...) with display strings as values, so duplicates
		/// are kept out by ContainsValue checks rather than by the key.
		/// </summary>
		private Hashtable missingPersonnel;
		private Hashtable missingCourses;


		private string sourceFileErrors;
		private Hashtable sourceFileWarnings;
		private string sourceFileWarningsDetail;

		/// <summary>
		/// Every event is raised with a null sender and null arguments, so listeners can only count
		/// them. RecordImported or RecordSkipped fires once per source record, and FieldSkipped
		/// fires when a trainer name cannot be resolved.
		/// </summary>
		public event EventHandler RecordImported;
		public event EventHandler RecordSkipped;
		public event EventHandler FieldSkipped;
		public event EventHandler ImportStarted;
		public event EventHandler ImportCompleted;
		
		/// <summary>
		/// Turning off the per-save student count stops each transcript save from recomputing its
		/// session's count; BeginImporting recalculates every session's count with one SQL
		/// statement after all rows are in.
		/// </summary>
		public ClassSessionImporter( bool UpdateMatchingRecords )
		{
			BusinessEntity = new Transcript();
			((Transcript)BusinessEntity).UpdateEnrolledStudentsCountWhenSaving = false; // let importer set student count at end

			updateMatchingRecords = UpdateMatchingRecords;
		}

		/// <summary>
		/// Runs the whole import. The finally block makes sure ImportCompleted fires and the batch
		/// flag is cleared even if a post-processing statement throws. Per-record failures never
		/// reach here, because fillFromCsv catches them.
		/// </summary>
		public void BeginImporting()
		{
			try
			{
				ClassSessions.BatchUpdateInProgress = true; // This overrides "Save Error: A parent row has changed..." errors when importing more than 8 class sessions.

				ClearImportErrorLog();
				if( ImportStarted != null ) ImportStarted( null, null );

				// Post-processing runs only after all records, since each SQL update recomputes
				// from every transcript in the database, not only the imported ones.
				fillFromCsv();

				// update locked field for modified class sessions
				updateEnrolledStudentsCount();
				updateLockStatus();
				updateTrainerStatus();
				updateTotalStudentCost();

				// flush lookup list caches
				Courses.RaiseCourseSavedEvent();
				Personnel.RaisePersonnelListChangedEvent();
				
			}
			finally
			{
				if( ImportCompleted != null ) ImportCompleted( null, null );
				ClassSessions.BatchUpdateInProgress = false;
				ClassSessions.RaiseClassSessionListChangedEvent();
			}
		}

		/// <summary>
		/// Reads records from the start of the file. Each record is its own unit: an exception
		/// anywhere in the body rejects the transcript's pending changes, logs the message, raises
		/// RecordSkipped and moves on to the next record.
		/// </summary>
		private void fillFromCsv()
		{
			CsvFile.MoveToStart();
			while( CsvFile.ReadNextRecord() ) // for each csv record
			{
				try
				{
					// associate business entity with transcript record //

					// create new base record
					BusinessEntity = new Transcript();
					
					// get values //

					// required values
					string courseNumber = getStringValue( "Course Number" ); 
					string courseTitle = getStringValue( "Course Title" ); 
					string personnelNumber = getStringValue( "Personnel Number" );				
					string email = getStringValue( "Email Address" ); 
					string firstName = getStringValue( "First Name" ); 
					string lastName = getStringValue( "Last Name" ); 
					string courseVersionString = getStringValue( "Course Version" ); 
					string completionDateString = getStringValue( "Completion Date" );

					// extra values
					string beginDateString = getStringValue( "Begin Date" );
					string status =  getStringValue( "Status" );
					string score =  getStringValue( "Score" );
					string hours =  getStringValue( "Hours" );
					string notes =  getStringValue( "Notes" );
					string trainerName =  getStringValue( "Trainer" );
					string studentCost =  getStringValue( "Student Cost" );
					
					bool isNewRecord = true;
					
					// process values (dependencies first, then current class session)
					int courseID = getCourseID( courseNumber, courseTitle );
					int personnelID = getPersonnelID( personnelNumber, email, firstName, lastName );
					// A trainer is optional. -1 means none, and getRelatedClassSession sets
					// Trainer_ID only when the value is positive. A trainer name that cannot be
					// resolved is logged as a skipped field, but the record still imports.
					int trainerID = -1;
					try
					{
                        if (!String.IsNullOrEmpty(trainerName)) {
                            trainerID = getPersonnelID(trainerName);
                        }
					}
					catch( MissingPersonException ex )
					{
						Common.ExceptionLogger.Log( ex.Message, ImportErrorLog );
						if( FieldSkipped != null ) FieldSkipped( null, null );
					}

					// getDate turns an unparsable completion date into today. A missing or invalid
					// begin date becomes MinValue, which getRelatedClassSession treats as no begin
					// date and matches on the end date alone.
					DateTime completionDate = getDate( completionDateString );
					DateTime beginDate = ( dateIsValid( beginDateString ) ) ? getDate( beginDateString ) : DateTime.MinValue;					
					decimal scoreValue = (score.Length > 8) ? getDecimal( score.Substring(0,7) ) : getDecimal( score );
					// getDecimal returns -1 for blank or unparsable text, so -1 acts as not
					// supplied below: the score is stored as null, the hours are left off the
					// class session, and the cost is clamped to 0.
					decimal hoursValue = getDecimal( hours );
					decimal studentCostValue = getDecimal( studentCost );
                    if (studentCostValue < 0) studentCostValue = 0;

					// Resolving the version may insert a CourseVersionHistory row. An unparsable
					// version string is treated as version 1.
					int courseVersion = getCourseVersionNumber( courseID.ToString(), courseVersionString, completionDate );
					int statusID = getStatusValue( status );

					if( updateMatchingRecords ) // if using options
					{
						// When no match exists this returns -1, LoadByPrimaryKey loads nothing,
						// and a RowCount of 0 turns the record into a new one.
						int transcriptID = findTranscriptIDByCoursePersonDate( courseID, personnelID, completionDate );
						((Transcript)BusinessEntity).LoadByPrimaryKey( transcriptID );
						isNewRecord = (BusinessEntity.RowCount == 0);
					}

					// setup fields
					if( isNewRecord )
					{
						// The defaults are then replaced by the row's own status and completion
						// date below; for a loaded record, those fields are overwritten in the
						// same way.
						BusinessEntity.AddNew();
						setDefaultValues();
					}					

					((Transcript)BusinessEntity).Course_ID = courseID;
					((Transcript)BusinessEntity).Personnel_ID = personnelID;
					((Transcript)BusinessEntity).ClassSession_ID = getRelatedClassSession( courseID, courseVersion, beginDate, completionDate, hoursValue, trainerID ).ClassSessionID;
					((Transcript)BusinessEntity).Status_ID = statusID;
					((Transcript)BusinessEntity).Notes = notes;
                    ((Transcript)BusinessEntity).StudentCost = studentCostValue;
					// A negative score, including the -1 returned for blank or unparsable text,
					// clears the column instead of storing a number.
					if( scoreValue >= 0 ) ((Transcript)BusinessEntity).Score = scoreValue; else BusinessEntity.SetColumnNull( "Score" );
					
					// Only a Completed or Exempt status keeps a completion date; any other status
					// stores null. The parsed date still drives session matching but is not kept
					// on the transcript.
					if( ((Transcript)BusinessEntity).Status_ID == (int)Transcript.Status.Completed || ((Transcript)BusinessEntity).Status_ID == PickListValues.TrainingStatusExempt ) ((Transcript)BusinessEntity).CompletionDate = completionDate; else BusinessEntity.SetColumnNull( "CompletionDate" );	
					((Transcript)BusinessEntity).AuditSource = "Import";
					((Transcript)BusinessEntity).Save();

					if( RecordImported != null ) RecordImported(null, null);
				}
				catch( Exception ex )
				{
					// Only the transcript's pending changes are undone; courses, personnel, course
					// versions and class sessions already saved for this record stay in the
					// database.
					BusinessEntity.RejectChanges();
					Common.ExceptionLogger.Log( ex.Message, ImportErrorLog );
					if( RecordSkipped != null ) RecordSkipped(null, null);
				}
			}
		}

		/// <summary>
		/// Loads every transcript for the course and person, then returns the first whose
		/// completion lies within 24 hours of CompletionDate (or, when its completion is null, its
		/// session's end); returns -1 when none does. Rows are checked in load order, so with
		/// several candidates the first in that order wins.
		/// </summary>
		private int findTranscriptIDByCoursePersonDate( int CourseID, int PersonID, DateTime CompletionDate)
		{
			TranscriptView transcript = new TranscriptView();
			
			transcript.Query.AddResultColumn( "TRANSCRIPTID" );
			transcript.Query.AddResultColumn( "COURSEID" );
			transcript.Query.AddResultColumn( "PERSONNELID" );
			transcript.Query.AddResultColumn( "CLASSSESSIONID" );
			transcript.Query.AddResultColumn( "COMPLETIONDATE" );

			transcript.Where.COURSEID.Value = CourseID;
			transcript.Where.COURSEID.Operator = WhereParameter.Operand.Equal;
			transcript.Where.COURSEID.Conjuction = WhereParameter.Conj.And;
			transcript.Where.PERSONNELID.Value = PersonID;
			transcript.Where.PERSONNELID.Operator = WhereParameter.Operand.Equal;
			transcript.Where.PERSONNELID.Conjuction = WhereParameter.Conj.And;

			transcript.Query.Load();
			
			// if any results are found
			if( transcript.RowCount > 0 ) 
			{
				// A do/while loop is used because after Load the entity already sits on the first
				// row; MoveNext returns false after the last one.
				do
				{
					// get date
					DateTime transcriptCompletionDate = DateTime.MinValue;
					if( !transcript.IsColumnNull( "COMPLETIONDATE" ) )
					{
						transcriptCompletionDate = transcript.COMPLETIONDATE;
					}

					// check if date is close enough, use it if it's within + or - 24
					if( findMatchingCompletionDate( transcript.CLASSSESSIONID, transcriptCompletionDate, CompletionDate ) )
					{
						return transcript.TRANSCRIPTID;
					}
				}
				while( transcript.MoveNext() );
			}

			// otherwise return -1;
			return -1;
		}

		/// <summary>
		/// Example: a transcript with no completion date whose session ended at 17:00 matches an
		/// imported completion of 09:00 the next day (16 hours apart) but not 18:00 the next day
		/// (25 hours). If the session cannot be loaded, MinValue is compared, which matches only an
		/// imported date within a day of it.
		/// </summary>
		private bool findMatchingCompletionDate( int ClassSessionID, DateTime TranscriptCompletionDate, DateTime completionDate )
		{
			// if completion date is empty, check end
			DateTime completedDate = DateTime.MinValue;
			if( TranscriptCompletionDate == DateTime.MinValue )
			{
				ClassSessions classSesions = new ClassSessions();
				if( classSesions.LoadByPrimaryKey( ClassSessionID ) )
					completedDate = classSesions.EndDateTime;
			}	
			else 
			{
				completedDate = TranscriptCompletionDate;
			}	

			// return time difference
			return ( completedDate - completionDate ).Duration().TotalHours <= 24;
		}

		private void setDefaultValues()
		{
			((Transcript)BusinessEntity).Status_ID = (int)Transcript.Status.Completed;
			((Transcript)BusinessEntity).CompletionDate = DateTime.Today;
		}

		/// <summary>
		/// Returns an existing course ID or creates a course. Number and title are cut before the
		/// lookup and the insert: a 120-character title becomes its first 99 characters. With no
		/// match and an empty title, the ApplicationException makes fillFromCsv skip the record.
		/// </summary>
		private int getCourseID( string CourseNumber, string CourseTitle )
		{
			// create valid course title and barcode
			if( CourseTitle.Length > 100 ) CourseTitle = CourseTitle.Substring( 0, 99 );
			if( CourseNumber.Length > 50 ) CourseNumber = CourseNumber.Substring( 0, 49 );

			// find course in courses list and return id
			int courseID = findCourseInDatabase( CourseNumber, CourseTitle );

			// if it exists simply return the ID
			if( courseID != -1 ) return courseID;

			// otherwise add new course and return ID
			else
			{
				if( !String.IsNullOrEmpty( CourseTitle ) )
				{
					int newCourseID = addNewCourseRecord( CourseNumber, CourseTitle );
					// Reloading the cached list after the insert lets later rows in the same file
					// find this course instead of creating it again.
					initializeCourseList(); // update course list
					return newCourseID;
				}
				else throw new ApplicationException( "1) Course Number not mapped or not found in database. 2) Course Title is missing or not mapped." );
			}
		}

		/// <summary>
		/// The course number takes precedence. When a number is given, only the number is searched
		/// and exactly one match is required. The title is searched only when the number is empty,
		/// and then the first of any matching titles is taken. Apostrophes are escaped because the
		/// values are embedded in a filter string.
		/// </summary>
		private int findCourseInDatabase( string CourseNumber, string CourseTitle )
		{
			// loop through courses looking for matches in course number
			if( !String.IsNullOrEmpty( CourseNumber ) )
			{
				CourseList.Filter = "CourseNumber = '" + Common.Utilities.EscapeApostrophes( CourseNumber )	+ "'";
				if( CourseList.RowCount == 1 ) return CourseList.CourseID;
			}
			// loop again looking for matches in title
			else
			{
				CourseList.Filter = "CourseTitle = '" + Common.Utilities.EscapeApostrophes( CourseTitle ) + "'";
				if( CourseList.RowCount > 0 ) return CourseList.CourseID;
			}

			// return -1
			return -1;
		}

		/// <summary>
		/// Creates an active course and saves it at once so its CourseID can be returned. Without a
		/// course number, AutoBarcode is turned on instead of storing a number.
		/// </summary>
		private static int addNewCourseRecord( string CourseNumber, string CourseTitle )
		{
			Courses newCourse = new Courses();

			newCourse.AddNew();
			
			newCourse.Status_ID = (int)Courses.Status.Active;
			newCourse.CourseTitle = CourseTitle;

			if( !String.IsNullOrEmpty( CourseNumber ) )
			{
				newCourse.CourseNumber = CourseNumber;
				newCourse.AutoBarcode = false;
			}
			else
			{
				newCourse.AutoBarcode = true;
			}

			newCourse.AuditSource = "Import";
			
			newCourse.Save();
			
			return newCourse.CourseID;
		}

		/// <summary>
		/// Uses the same precedence as courses: a supplied personnel number is the only key tried,
		/// even if it finds nothing. Without one, email and then first plus last name are tried,
		/// each needing exactly one match, so two people with the same name count as not found. -1
		/// means no unique match.
		/// </summary>
		private int findPersonnelIDInDatabase( string PersonnelNumber, string EmailAddress, string FirstName, string LastName )
		{
			// search by personnel number
			if( !String.IsNullOrEmpty( PersonnelNumber ) )
			{
				PersonnelList.Filter = "PersonnelBarcode = '" + TelreRo.Common.Utilities.EscapeApostrophes( PersonnelNumber ) + "'";
				if( PersonnelList.RowCount == 1 ) return PersonnelList.PersonnelID;
			}
			else
			{
				// search by email
				if( !String.IsNullOrEmpty( EmailAddress ) )
				{
					PersonnelList.Filter = "EmailAddress = '" + TelreRo.Common.Utilities.EscapeApostrophes( EmailAddress ) + "'";
					if( PersonnelList.RowCount == 1 ) return PersonnelList.PersonnelID;
				}

				// search by first and last name
				if( !String.IsNullOrEmpty( FirstName ) && !String.IsNullOrEmpty( LastName ) )
				{
					PersonnelList.Filter = "FirstName = '" + TelreRo.Common.Utilities.EscapeApostrophes( FirstName )
						+ "' AND LastName ='" + TelreRo.Common.Utilities.EscapeApostrophes( LastName ) + "'";
				
					if( PersonnelList.RowCount == 1 ) return PersonnelList.PersonnelID;
				}
			}

			// return -1;
			return -1;
		}

		/// <summary>
		/// Any field longer than 50 characters is cut to 49 before searching and inserting. When no
		/// unique match exists, a person is created only if both names are present; otherwise the
		/// ApplicationException skips the record. CheckSourceFile rejects the file up front in that
		/// situation.
		/// </summary>
		private int getPersonnelID( string PersonnelNumber, string EmailAddress, string FirstName, string LastName )
		{
			// must be valid personnel number
			if( PersonnelNumber.Length > 50 ) PersonnelNumber = PersonnelNumber.Substring( 0, 49 );
			if( FirstName.Length > 50 ) FirstName = FirstName.Substring( 0, 49 );
			if( LastName.Length > 50 ) LastName = LastName.Substring( 0, 49 );
			if( EmailAddress.Length > 50 ) EmailAddress = EmailAddress.Substring( 0, 49 );

			int personnelID = findPersonnelIDInDatabase( PersonnelNumber, EmailAddress, FirstName, LastName );
			if( personnelID != -1 ) return personnelID;

			// need to add new personnel record, may need first or last names
			// will execute for missing person import if first and last names exist
			else if( !String.IsNullOrEmpty( FirstName ) && !String.IsNullOrEmpty( LastName ) )
			{
				int newpersonnelID =  addNewPersonRecord( PersonnelNumber, EmailAddress, FirstName, LastName );
				// Reloading stops later rows from adding the same person again and lets
				// getUniqueLoginName see the login just assigned.
				initializePersonnelList(); // update personnel list
				return newpersonnelID;
			}
			else throw new ApplicationException( "Missing First or Last name" );
		}

		/// <summary>
		/// Creates an active, non-trainer, non-supervisor person hired today, with no password
		/// hash. AutoBarcode starts true and is switched off only when a personnel number is
		/// supplied, which is then stored as the barcode.
		/// </summary>
		private static int addNewPersonRecord( string PersonnelNumber, string EmailAddress, string FirstName, string LastName )
		{
			Personnel newPersonnel = new Personnel();

			newPersonnel.AddNew();
			
			// defaults
			newPersonnel.Status_ID = (int)Personnel.Status.Active;
			newPersonnel.HireDate = DateTime.Today;
			newPersonnel.AutoBarcode = true;
			
			// inherited
			newPersonnel.FirstName = FirstName;
			newPersonnel.LastName = LastName;
			newPersonnel.EmailAddress = EmailAddress;

			// hashed password
			// hashed login name
			newPersonnel.LOGINNAME = getUniqueLoginName( FirstName, LastName ); // This must run for each addition due to the checks for unique name

			// No password until one is set for the account
			newPersonnel.PASSWORDHASH = null;

			newPersonnel.Status_ID = (int)Personnel.Status.Active;
			newPersonnel.Classification_ID = 7; 
			newPersonnel.PersonnelGroup_ID = -1;
			newPersonnel.HireDate = DateTime.Today;
			newPersonnel.IsTrainer = false;
			newPersonnel.IsSupervisor = false;
			newPersonnel.ExcludeFromAssignments = false;

			if( !String.IsNullOrEmpty( PersonnelNumber ) )
			{
				newPersonnel.PersonnelBarcode = PersonnelNumber;
				newPersonnel.AutoBarcode = false;
			}

			newPersonnel.AuditSource = "Import";

			newPersonnel.Save();
			
			return newPersonnel.PersonnelID;
		}

		/// <summary>
		/// Looks for the course's version in the cached history, comparing Course_ID as text.
		/// Example: CourseID "12" with version text "x" uses version 1. If course 12 has no single
		/// row for version 1, a new history row dated EffectiveDate with retraining required is
		/// saved, the cache is reloaded, and 1 is returned.
		/// </summary>
		private int getCourseVersionNumber( string CourseID, string CourseVersionNumber, DateTime EffectiveDate )
		{
			// defaults //

			int courseVersion = -1;
			
			// parse value to int
			if( !Int32.TryParse( CourseVersionNumber, out courseVersion ) ) courseVersion = 1; // if can't find courseversion, set default to 1

			// search courseversions for matching record

			// filter courseversions
			CourseVersions.Filter = "Convert(Course_ID, 'System.String') = '" + CourseID + "' AND CourseVersion = '" + courseVersion.ToString() + "'";

			// if found one return its number
			if( CourseVersions.RowCount == 1 ) return CourseVersions.CourseVersion;

			// otherwise insert it in courseversions
			else
			{
				CourseVersionHistory newCourseVersion = new CourseVersionHistory();

				newCourseVersion.AddNew();

				newCourseVersion.Course_ID = Int32.Parse( CourseID );
				newCourseVersion.CourseVersion = courseVersion;
				newCourseVersion.EffectiveDate = EffectiveDate;
				newCourseVersion.RetrainingRequired = true;
				newCourseVersion.AuditSource = "Import";

				newCourseVersion.Save();

				int newCourseVersionNumber = newCourseVersion.CourseVersion;

				initializeCourseVersions(); // update courseversions lookuplist

				return newCourseVersionNumber;
			}
		}

		/// <summary>
		/// Matches the status text against the display texts of the status pick list, and the first
		/// match wins. Unknown or blank text falls back to Completed, so such rows are imported as
		/// completed rather than skipped.
		/// </summary>
		private int getStatusValue( string StatusValue )
		{
			// find by matching string in status list, ignore case
			StatusValues.Filter = "DisplayText ='" + Common.Utilities.EscapeApostrophes( StatusValue ) + "'";

			// if found return value
			if( StatusValues.RowCount > 0 ) return StatusValues.PickListValueID; 
			
			// otherwise return completed
			else return (int)Transcript.Status.Completed;
		}

		/// <summary>
		/// Parses with the current culture. Anything unparsable, including blank text, becomes
		/// today's date rather than failing the record.
		/// </summary>
		private DateTime getDate( string DateValue )
		{
			DateTime value = new DateTime();

			if( DateTime.TryParse( DateValue, out value) ) return value;
			else 
			{
				return DateTime.Today;
			}
		}

		/// <summary>
		/// Finds a session for the course and version whose end, and whose start when a begin date
		/// is given, falls in a one-minute window, and creates one if none exists. The window runs
		/// from the time truncated to the minute less 1 ms up to the exact time plus 60 seconds:
		/// for 09:30:45 that is 09:29:59.999 to 09:31:45. With exactly one match, hours and trainer
		/// are updated when they differ; with several, the set is returned unchanged and the caller
		/// reads its current row's ID.
		/// </summary>
		private static ClassSessions getRelatedClassSession( int CourseID, int CourseVersion, DateTime BeginDate, DateTime CompletionDate, decimal Hours, int TrainerID )
		{
			ClassSessions classSessions = new ClassSessions();
			classSessions.AuditSource = "Import";

			classSessions.Where.Course_ID.Value = CourseID;
			classSessions.Where.Course_ID.Operator = WhereParameter.Operand.Equal;
			classSessions.Where.Course_ID.Conjuction = WhereParameter.Conj.And;

			classSessions.Where.CourseVersion.Value = CourseVersion;
			classSessions.Where.CourseVersion.Operator = WhereParameter.Operand.Equal;
			classSessions.Where.CourseVersion.Conjuction = WhereParameter.Conj.And;

			// The end time is always constrained; the start is added only when a real begin date
			// was supplied.
			if( BeginDate != DateTime.MinValue )
			{
				classSessions.Where.StartDateTime.BetweenBeginValue = BeginDate.Date.AddHours( BeginDate.Hour ).AddMinutes( BeginDate.Minute ).AddMilliseconds(-1);
				classSessions.Where.StartDateTime.BetweenEndValue = BeginDate.AddSeconds(60);
				classSessions.Where.StartDateTime.Operator = WhereParameter.Operand.Between;
			}

			classSessions.Where.EndDateTime.BetweenBeginValue = CompletionDate.Date.AddHours( CompletionDate.Hour ).AddMinutes( CompletionDate.Minute ).AddMilliseconds(-1);
			classSessions.Where.EndDateTime.BetweenEndValue = CompletionDate.AddSeconds(60);
			classSessions.Where.EndDateTime.Operator = WhereParameter.Operand.Between;

			classSessions.Query.Load();
			
			// if no record returned insert
			if( classSessions.RowCount == 0 ) 
			{
				// A new session takes the course, version, dates and, when positive, the trainer.
				// It is saved at once so its ClassSessionID exists for the transcript.
				classSessions.AddNew();

				if( BeginDate != DateTime.MinValue )
				{
					classSessions.StartDateTime = BeginDate;
				}
				else
				{
					// Without a begin date, the session starts and ends at the completion time.
					classSessions.StartDateTime = CompletionDate;
				}
				
				// if the hours used in the import file
				// are -1, this will tell ClassSessionSaved event not
				// to use it in the class sessions to size record
				if( Hours > -1 )
				{
					classSessions.Hours = Hours;
				}

				classSessions.EndDateTime = CompletionDate;
				classSessions.Course_ID = CourseID;
				classSessions.CourseVersion = CourseVersion;
				if( TrainerID > 0 ) classSessions.Trainer_ID = TrainerID;

				classSessions.Save();
			}
			// if a record is returned update it where needed
			else if( classSessions.RowCount == 1 )
			{
				// set valid hours for existing records
				if( Hours > -1 && Hours != getDecimal( classSessions.Hours.ToString() ) )
				{
					classSessions.Hours = Hours;
					classSessions.Save();
				}
				// Each change saves separately, so a session whose hours and trainer both differ
				// is saved twice.
				if( TrainerID > 0 && !Equals( classSessions.NullableTrainerID, TrainerID ) )
				{
					classSessions.Trainer_ID = TrainerID;
					classSessions.Save();
				}
			}

			return classSessions;
		}

		/// <summary>
		/// Builds a login from the first initial plus the last name, lower-cased, with spaces
		/// removed and cut to 8 characters, then appends a counter until no cached person has it.
		/// Example: "Pat Ng" gives "png", then "png1", "png2". Because tempName restarts from
		/// loginName on each pass, suffixes replace each other instead of piling up.
		/// </summary>
		private static string getUniqueLoginName( string FirstName, string LastName )
		{
			int MaxLength = 8;

			// start with initial on first name plus entire last name
			string loginName = String.Empty;
			if( !String.IsNullOrEmpty( FirstName ) ) loginName = FirstName.Substring( 0, 1 ).ToLower().Replace( " ", String.Empty );
			if( !String.IsNullOrEmpty( LastName ) ) loginName += LastName.ToLower().Replace( " ", String.Empty );

			// truncate to maxlength if longer
			if( loginName.Length > MaxLength ) loginName = loginName.Substring( 0, MaxLength );

			// start counter at 1
			int counter = 1;

			// initialize temporary variable
			string tempName = loginName;

			// while the login exists in the list of current login names
			while( LoginExists( tempName ) )
			{
				tempName = loginName;
				// When the suffix would reach the limit, the base is cut to make room: "pexample"
				// (8 characters) becomes "pexampl1", and at counter 10 it becomes "pexamp10".
				if( ( tempName.Length + counter.ToString().Length ) >= MaxLength )
				{
					tempName = tempName.Substring( 0, MaxLength - counter.ToString().Length ) + counter.ToString();
				}
				else
				{
					tempName += counter.ToString();
				}
				
				// increment counter
				counter++;
			}

			loginName = tempName;

			return loginName;
		}

		/// <summary>
		/// Validates the mapping, then scans every record before import. It stops at the first
		/// blocking problem, puts its text in SourceFileErrors and returns false. It reloads the
		/// course, version and personnel caches first, so lookups reflect the current database. Any
		/// exception shows a message box and returns false.
		/// </summary>
		public bool CheckSourceFile()
		{
			SourceFileErrors = String.Empty;
			SourceFileWarnings = new Hashtable();
			SourceFileWarningsDetail = String.Empty;
			
			// initialize variables
			missingEndDate = 0;
			missingStatus = 0;
			missingPerson = 0;
			missingCourse = 0;
			invalidEndDate = 0;
			invalidStatus = 0;
			
			missingPersonnel = new Hashtable();
			missingCourses = new Hashtable();
			
			// initialize course and personnel lists
			initializeCourseList();
			initializeCourseVersions();
			initializePersonnelList();

            try
            {
				// check for required fields
                if( !isColumnMapped("Course Number") && !isColumnMapped("Course Title"))
                {
                    SourceFileErrors = "At least one course field must be mapped. Please map the course field(s) on the Field Mapping tab and then try again.";
                    return( false );
                }

                if( !isColumnMapped("Personnel Number") && !isColumnMapped("Email Address") && !isColumnMapped("First Name") && !isColumnMapped("Last Name"))
                {
                    SourceFileErrors = "At least one personnel field must be mapped. Please map the personnel field(s) on the Field Mapping tab and then try again.";
                    return( false );
                }

				// look in each csv record
				CsvFile.MoveToStart();
				// Status and date problems are only counted. They produce warnings, not errors,
				// because the import falls back to Completed and today's date.
				while( CsvFile.ReadNextRecord() )
				{
					// get values
					string courseNumber = getStringValue( "Course Number" ); 
					string courseTitle = getStringValue( "Course Title" ); 
					string personnelNumber = getStringValue( "Personnel Number" );				
					string email = getStringValue( "Email Address" ); 
					string firstName = getStringValue( "First Name" ); 
					string lastName = getStringValue( "Last Name" ); 
					string courseVersionString = getStringValue( "Course Version" ); 
					string completionDateString = getStringValue( "Completion Date" );
					string status =  getStringValue( "Status" );

					// validate status
					if( String.IsNullOrEmpty( status ) )
					{
						missingStatus++;
					}
					else if ( !statusIsValid( status ) )
					{
						invalidStatus++;
					}

					// validate endDate
					if( String.IsNullOrEmpty( completionDateString ) )
					{
						missingEndDate++;
					}
					else if ( !dateIsValid( completionDateString ) )
					{
						invalidEndDate++;
					}

					// check personnel
					int personnelID = findPersonnelIDInDatabase( personnelNumber, email, firstName, lastName );
					// A missing person is an error only when the row cannot supply both names, the
					// same condition getPersonnelID needs to create one. Nothing is inserted
					// during this scan, so a person on several rows is counted each time but
					// listed once.
					if( personnelID == -1 )
					{
						// check if fields will allow adding new personnel
						if( !isColumnMapped( "First Name" ) || !isColumnMapped( "Last Name" ) )
						{
							SourceFileErrors = "The first name and last name must be mapped since there are source records which do not have a matching personnel number or email address in the database.";
							return( false );
						}

						// check for non-null first and last name
						if( String.IsNullOrEmpty( firstName ) || String.IsNullOrEmpty( lastName ) )
						{
							SourceFileErrors = "The first name and last name values must not be left empty in the source file for records which do not have a matching personnel number or email address in the database.";
							return ( false );
						}

						// log the numbers
						missingPerson++;

						// log name
						if( !missingPersonnel.ContainsValue( lastName + ", " + firstName + " ( " + personnelNumber + ")" ) )
							missingPersonnel.Add( missingPersonnel.Count, lastName + ", " + firstName + " ( " + personnelNumber + ")" );
					}

					// check course
					int courseID = findCourseInDatabase( courseNumber, courseTitle );
					// Mirrors getCourseID: an unmatched course needs a non-empty title so that it
					// can be created.
					if( courseID == -1 )
					{
						// check if fields will allow adding new course
						if ( !isColumnMapped( "Course Title" ) )
						{
							SourceFileErrors = "The course title must be mapped since there are source records which do not have a matching course number.";
							return( false );
						}

						// check for non-null course title
						if( String.IsNullOrEmpty( courseTitle ) )
						{
							SourceFileErrors = "The course title must not be left empty in the source file for records which do not have a matching course number in the database.";
							return ( false );
						}

						// log the numbers
						missingCourse++;

						// log title
						if( !missingCourses.ContainsValue( courseTitle + " (" + courseNumber + ")" ) ) 
							missingCourses.Add( missingCourses.Count, courseTitle + " (" + courseNumber + ")" );
					}
				}
				
				// create warnings
				updateWarnings();

				// return true
				return( true );
            }
            catch( Exception ex )
            {
                string caption = "Cannot begin import.";
                string message = "Cannot begin importing due to field mapping or data issues." + Environment.NewLine + "Additional information: " + ex.Message;

                Common.Forms.MessageBoxInformation.Show(message, caption);
                return( false );
            }
		}

		/// <summary>
		/// Builds the summary keyed by insertion index, and appends a detail section for the
		/// courses and the personnel that will be created. The unmatched counts come from the
		/// de-duplicated lists, not from the per-row counters.
		/// </summary>
		private void updateWarnings()
		{
			if( invalidStatus > 0 ) 
			{
				SourceFileWarnings.Add( SourceFileWarnings.Count, "Invalid Status :" + invalidStatus.ToString() );
			}
			if( invalidEndDate > 0 ) 
			{
				SourceFileWarnings.Add( SourceFileWarnings.Count, "Invalid End Date: " + invalidEndDate.ToString() );
			}
			
			// if missingCourses > 0
			if( missingCourses.Count > 0 )
			{
				SourceFileWarnings.Add( SourceFileWarnings.Count, "Unmatched Courses: " + missingCourses.Count.ToString() );
				
				SourceFileWarningsDetail += "The following courses are listed in the source file but are not currently in the database. These courses will be added automatically prior to importing the class sessions:";
				SourceFileWarningsDetail += Environment.NewLine;
				SourceFileWarningsDetail += Environment.NewLine;

				// Hashtable enumeration order is not guaranteed, so the detail lines may not
				// follow the source file's order.
				foreach( DictionaryEntry entry in missingCourses )
				{
					SourceFileWarningsDetail += " - " + entry.Value;
					SourceFileWarningsDetail += Environment.NewLine;
				}

				SourceFileWarningsDetail += Environment.NewLine;
				SourceFileWarningsDetail += Environment.NewLine;
			}

			// if missingPersonnel > 0
			if( missingPersonnel.Count > 0 )
			{
				SourceFileWarnings.Add( SourceFileWarnings.Count, "Unmatched Personnel: " + missingPersonnel.Count.ToString() );
				
				SourceFileWarningsDetail += "The following personnel are listed in the source file but are not currently in the database. These personnel records will be added automatically prior to importing the class sessions:";
				SourceFileWarningsDetail += Environment.NewLine;
				SourceFileWarningsDetail += Environment.NewLine;

				foreach( DictionaryEntry entry in missingPersonnel )
				{
					SourceFileWarningsDetail += " - " + entry.Value;
					SourceFileWarningsDetail += Environment.NewLine;
				}

				SourceFileWarningsDetail += Environment.NewLine;
				SourceFileWarningsDetail += Environment.NewLine;
			}
		}

		/// <summary>
		/// Unlike getStatusValue, exactly one match is required, so a display text shared by two
		/// status entries counts as invalid here but still resolves during import.
		/// </summary>
		private static bool statusIsValid( string StatusValue )
		{
			StatusValues.Filter = "DisplayText = '" + Common.Utilities.EscapeApostrophes( StatusValue ) + "'";
			return( StatusValues.RowCount == 1 );
		}

		private static bool dateIsValid( string DateValue )
		{
			DateTime value = new DateTime();
			return( DateTime.TryParse( DateValue, out value ) );
		}

		private static bool decimalIsValid( string DecimalValue )
		{
			decimal value;
			return( decimal.TryParse( DecimalValue, out value ) );
		}

		/// <summary>
		/// -1 doubles as the failure value, so a literal -1 in the source cannot be told apart from
		/// a missing value.
		/// </summary>
		private static decimal getDecimal( string DecimalValue )
		{
			decimal value;

			if( decimal.TryParse( DecimalValue, out value ) ) return value;
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// Checks the cached personnel table, which includes people added earlier in this import
		/// because the cache is reloaded after each insert.
		/// </summary>
		private static bool LoginExists( string LoginName )
		{
			PersonnelList.Filter = "LOGINNAME = '" + TelreRo.Common.Utilities.EscapeApostrophes( LoginName ) + "'";
			return PersonnelList.RowCount > 0;
		}

		/// <summary>
		/// Marks every person referenced as a session trainer. The statement only sets the flag, so
		/// it never clears IsTrainer for anyone.
		/// </summary>
		private void updateTrainerStatus()
		{
			string sqlText = "UPDATE \"Personnel\" SET \"Personnel\".\"IsTrainer\" = 1 WHERE ((SELECT COUNT(\"ClassSessionID\") FROM \"ClassSessions\" WHERE \"ClassSessions\".\"Trainer_ID\" = \"Personnel\".\"PersonnelID\") >0);";
		
			// execute non-query
			SchemaVersion.RunSqlCommand( sqlText );
		}

		/// <summary>
		/// The two statements cover both directions, so every session, imported or not, ends with
		/// Locked matching whether it has at least one transcript with Status_ID 2.
		/// </summary>
		private void updateLockStatus()
		{
			string sqlText1 = "UPDATE \"ClassSessions\" set \"ClassSessions\".\"Locked\" = 1 where (SELECT COUNT(\"TranscriptID\") FROM \"Transcript\" WHERE \"Transcript\".\"ClassSession_ID\" = \"ClassSessions\".\"ClassSessionID\" AND \"Transcript\".\"Status_ID\" = 2) > 0;";
			string sqlText2 = "UPDATE \"ClassSessions\" set \"ClassSessions\".\"Locked\" = 0 where (SELECT COUNT(\"TranscriptID\") FROM \"Transcript\" WHERE \"Transcript\".\"ClassSession_ID\" = \"ClassSessions\".\"ClassSessionID\" AND \"Transcript\".\"Status_ID\" = 2) = 0;";

			// execute their non-queries
			SchemaVersion.RunSqlCommand( sqlText1 );
			SchemaVersion.RunSqlCommand( sqlText2 );
		}

		/// <summary>
		/// Recounts, for every session, the transcripts whose Status_ID is neither 1 nor 4. This
		/// replaces the per-save counting turned off in the constructor.
		/// </summary>
		private void updateEnrolledStudentsCount()
		{
			string sqlText = "update \"ClassSessions\" set \"EnrolledStudents\" = (select count( \"Transcript\".\"TranscriptID\" ) from \"Transcript\" where \"Transcript\".\"ClassSession_ID\" = \"ClassSessions\".\"ClassSessionID\" AND \"Transcript\".\"Status_ID\" != 1 AND \"Transcript\".\"Status_ID\" != 4);";

			// execute non-query
			SchemaVersion.RunSqlCommand( sqlText );
		}

		/// <summary>
		/// Sums StudentCost across each session's transcripts. Under SQL SUM semantics, a session
		/// with no transcripts gets NULL, not 0.
		/// </summary>
		private void updateTotalStudentCost()
		{
			string sqlText = "update \"ClassSessions\" set \"TotalStudentCost\" = (select sum(\"Transcript\".\"StudentCost\" ) from \"Transcript\" where \"Transcript\".\"ClassSession_ID\" = \"ClassSessions\".\"ClassSessionID\");";

			// execute non-query
			SchemaVersion.RunSqlCommand( sqlText );
		}

		/// <summary>
		/// Loads only the entries of the status pick list. Unlike the other caches, it is not
		/// reloaded by CheckSourceFile; it is loaded once, on first use through StatusValues.
		/// </summary>
		private static void initializeStatusValues()
		{
			statusValues = new PickListValues();
			statusValues.Where.PickList_ID.Value = (int)PickList.PickListGUIDs.Status;
			statusValues.Where.PickList_ID.Operator = WhereParameter.Operand.Equal;
			statusValues.Query.Load();
		}

		private static void initializeCourseList()
		{
			courseList = new Courses();
			courseList.LoadAll();
		}
		
		private static void initializePersonnelList()
		{
			personnelList = new Personnel();
			personnelList.LoadAll();
		}

		private static void initializeCourseVersions()
		{
			courseVersions = new CourseVersionHistory();
			courseVersions.LoadAll();
		}

		/// <summary>
		/// Returns trimmed text for a mapped column and empty text otherwise, so callers can test
		/// for empty text without null checks and unmapped fields behave like blank ones.
		/// </summary>
		private string getStringValue( string ColumnName )
		{
			if( isColumnMapped( ColumnName ) ) return CsvFile[ getSourceColumnNumber( ColumnName) ].ToString().Trim();
			else return String.Empty;
		}

		private bool isColumnMapped( string ColumnName )
		{
			return ( getSourceColumnNumber(ColumnName) != -1);
		}

		private void addDefaultLookupValues()
		{
		}

		public string SourceFileErrors
		{
			get{ return sourceFileErrors; }
			set{ sourceFileErrors = value; }
		}

		/// <summary>
		/// Created on first read if null, so callers get a table; CheckSourceFile replaces it with
		/// a new one on each run.
		/// </summary>
		public Hashtable SourceFileWarnings
		{
			get
			{ 
				if( sourceFileWarnings == null ) sourceFileWarnings = new Hashtable();
				return sourceFileWarnings; 
			}

			set{ sourceFileWarnings = value; }
		}

		public string SourceFileWarningsDetail
		{
			get{ return sourceFileWarningsDetail; }
			set{ sourceFileWarningsDetail = value; }
		}

		/// <summary>
		/// The static accessors load their table on first use. The course, version and personnel
		/// tables are also replaced wholesale by CheckSourceFile and after each insert, so
		/// references held elsewhere may point to an older table.
		/// </summary>
		public static PickListValues StatusValues
		{
			get
			{ 
				if( statusValues == null )
					initializeStatusValues();

				return ClassSessionImporter.statusValues; 
			}
		}

		public static Courses CourseList
		{
			get 
			{ 
				if( courseList == null )
					initializeCourseList();

				return ClassSessionImporter.courseList;
			}
		}

		public static Personnel PersonnelList
		{
			get 
			{ 
				if( personnelList == null )
					initializePersonnelList();

				return ClassSessionImporter.personnelList;
			}
		}

		public static CourseVersionHistory CourseVersions
		{
			get 
			{ 
				if( courseVersions == null )
					initializeCourseVersions();

				return ClassSessionImporter.courseVersions;
			}
		}
	}
}
