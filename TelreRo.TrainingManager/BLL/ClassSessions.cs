/*
 * Business layer for class session rows and the students enrolled in them, built on the generated
 * _ClassSessions data class. Save stamps each added or modified row with UTC times and one audit
 * transaction ID, and requires a course and a course version. It then writes through the base
 * class, completes the audit log entry and raises ClassSessionSaved. EnrollStudents turns the
 * added and deleted rows of a student table into new or deleted Transcript rows. It then calls
 * UpdateAggregateFields once, so stored procedures recompute the session's count, lock status and
 * total cost. Static events tell listeners when aggregates or the session list change.
 */
using System;
using System.Data;
using TelreRo.TrainingManager.DAL;
using TelreRo.Common.BLL;
using System.Collections.Specialized;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.BLL
{
    //Summary: This routine processes the biz logic for the ClassSessions template.
    public class ClassSessions:TelreRo.TrainingManager.DAL._ClassSessions
    {
        /// <summary>
        /// Raised only after Save of this instance finishes without an exception, with null event
        /// args.
        /// </summary>
        public event EventHandler ClassSessionSaved;
        /// <summary>
        /// Raised by UpdateAggregateFields with the boxed class session ID as sender; being static,
        /// one subscription hears every session.
        /// </summary>
        public static event EventHandler AggregateFieldsUpdated;
        /// <summary>
        /// Raised only through RaiseClassSessionListChangedEvent, with a null sender and null args.
        /// </summary>
        public static event EventHandler ClassSessionListChanged;
        /// <summary>
        /// Process-wide flag shared by every instance through BatchUpdateInProgress.
        /// </summary>
        private static bool batchUpdateInProgress = false;
        /// <summary>
        /// Defaults to true; CopyToNew turns it off on the copy it saves.
        /// </summary>
        private bool updateEnrolledStudentsCountWhenSaving = true;
        /// <summary>
        /// Label passed to the audit log after each save; callers change it through AuditSource.
        /// </summary>
        private string auditSource = "Data Entry";
        
        public ClassSessions()
        {
            // Every instance connects to the one shared application database.
            this.ConnectionString=TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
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

        
        public static bool BatchUpdateInProgress
        {
            get
            {
                return batchUpdateInProgress;
            }
            set
            {
                batchUpdateInProgress = value;
            }
        }

        /// <summary>
        /// The column stores 1 for locked and 0 otherwise; a null column reads as unlocked, and
        /// assigning false writes 0 rather than null.
        /// </summary>
        public bool Locked
        {
            get
            {
                if (!this.IsColumnNull("Locked"))
                {
                    return base.Locked == 1;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                {
                    base.Locked = 1;
                }
                else
                {
                    base.Locked = 0;
                }
            }
        }
        public bool UpdateEnrolledStudentsCountWhenSaving
        {
            get { return updateEnrolledStudentsCountWhenSaving; }
            set { updateEnrolledStudentsCountWhenSaving = value; }
        }


        /// <summary>
        /// Builds SELECT COUNT("ClassSessionID") FROM "ClassSessions" with quoted identifiers,
        /// since Firebird matches quoted names case-sensitively, and reads the single cell of the
        /// result; each read runs a new query.
        /// </summary>
        public static int TotalRecordCount
        {
            get
            {
                //count with aggregates
                ClassSessions dataSource = new ClassSessions();

                string tableName = "ClassSessions";
                string keyField = "ClassSessionID";
                string sql = @"SELECT COUNT(" + "\"" + keyField + "\"" + ") FROM " + "\"" + tableName + "\"";

                dataSource.LoadFromRawSql(sql);
                return Convert.ToInt32(dataSource.DefaultView.Table.Rows[0][0]);
            }
        }

        /// <summary>
        /// Lets bound controls clear the column: null or an empty string sets the column to null,
        /// and anything else goes through Convert.ToInt32, so "3" stores 3. The getter returns null
        /// when the column's string form is empty, which is how a null column reads.
        /// </summary>
        public object NullableCourseVersion
        {
            get
            {
                if (s_CourseVersion.Length == 0)
                {
                    return null;
                }
                else
                {
                    return CourseVersion;
                }
            }
            set
            {
                if (value == null || value.ToString() == String.Empty)
                {
                    this.SetColumnNull("CourseVersion");
                }
                else
                {
                    CourseVersion = Convert.ToInt32(value);
                }
            }
        }

        /// <summary>
        /// Same null and empty-string handling as NullableCourseVersion, for Location_ID.
        /// </summary>
        public object NullableLocationID
        {
            get
            {
                if (s_Location_ID.Length == 0)
                {
                    return null;
                }
                else
                {
                    return Location_ID;
                }
            }
            set
            {
                if (value == null || value.ToString() == String.Empty)
                {
                    this.SetColumnNull("Location_ID");
                }
                else
                {
                    Location_ID = Convert.ToInt32(value);
                }
            }
        }


        /// <summary>
        /// Same null and empty-string handling as NullableCourseVersion, for Trainer_ID.
        /// </summary>
        public object NullableTrainerID
        {
            get
            {
                if (s_Trainer_ID.Length == 0)
                {
                    return null;
                }
                else
                {
                    return Trainer_ID;
                }
            }
            set
            {
                if (value == null || value.ToString() == String.Empty)
                {
                    this.SetColumnNull("Trainer_ID");
                }
                else
                {
                    Trainer_ID = Convert.ToInt32(value);
                }
            }
        }

        /// <summary>
        /// Same null and empty-string handling as NullableCourseVersion, for Course_ID.
        /// </summary>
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
                if (value == null || value.ToString() == String.Empty)
                {
                    this.SetColumnNull("Course_ID");
                }
                else
                {
                    Course_ID = Convert.ToInt32(value);
                }
            }
        }

        //Summary: the following properties supply a default value (DateTime.Now, or a 
        //placeholder caption) when no value is assigned, to avoid format errors that 
        //may otherwise occur when the base properties are accessed.        
        public override string s_ClassSessionID
        {
            get
            {
                if (string.IsNullOrEmpty(base.s_ClassSessionID))
                {
                    return "[New Session]";
                }
                return base.s_ClassSessionID;
            }
            set
            {
                base.s_ClassSessionID = value;
            }
        }


        public override DateTime StartDateTime
        {
            get
            {
                // The fallback is only returned; the row keeps its null value until something is
                // assigned.
                if(string.IsNullOrEmpty(s_StartDateTime))
                {
                    return DateTime.Now;
                }
                return base.StartDateTime;
            }
            set
            {
                base.StartDateTime = value;
            }
        }        
        
        public override DateTime EndDateTime
        {
            get
            {
                if (string.IsNullOrEmpty(s_EndDateTime))
                {
                    return DateTime.Now;
                }
                return base.EndDateTime;
            }
            set
            {
                base.EndDateTime = value;
            }
        }

        /// <summary>
        /// Unlike the Nullable properties, a null column reads as an empty string rather than null.
        /// The setter treats that same empty string as null, so copying Hours from one row to
        /// another, as CopyToNew does, keeps a null as null.
        /// </summary>
        public object Hours
        {
            get
            {
                if(this.IsColumnNull("Hours"))
                {
                    return string.Empty;
                }
                else
                {
                    return base.Hours;
                }
            }
            set
            {
                if(value == null || value.ToString() == string.Empty)
                {
                    this.SetColumnNull("Hours");
                }
                else
                {
                    base.Hours = Convert.ToDecimal(value);
                }
            }
        }

             
        /// <summary>
        /// State of the row under the cursor only, not of the whole table.
        /// </summary>
        public DataRowState RowState
        {
            get
            {
                return DataRow.RowState;
            }
        }

        #endregion

        /// <summary>
        /// Skips only the modify-privilege check; stamping, validation, auditing and the event
        /// still run.
        /// </summary>
        public void SaveWithoutAuthorizationCheck()
        {
            this.Save(false);
        }

        /// <summary>
        /// The parameterless Save, which other code calls, always checks modify privileges first.
        /// </summary>
        public override void Save()
        {
            this.Save(true);
        }

        public void Save(bool checkAuthorization)
        {
            if (checkAuthorization)
                Authorization.CheckModifyPriviliges();

            // One audit transaction ID is taken per save and stamped on every added or modified
            // row, so the whole batch shares one log entry.
            int uniqueID = AuditTrailLog.UniqueID;
            // A deleted row only exposes its original values, so the transaction ID comes from the
            // original version and the stamping loop is skipped.
            if(this.DataRow.RowState == DataRowState.Deleted)
            {
                uniqueID = Convert.ToInt32(DataRow["TransactionID",DataRowVersion.Original]);
            }
            else
            {
                // Rewind and walk every row, because the base Save writes all pending rows, not
                // just the current one.
                this.Rewind();
                do
                {
                    switch (this.DataRow.RowState)
                    {
                        case DataRowState.Added:
                            this.DateCreated = DateTime.UtcNow;
                            this.DateUpdated = DateTime.UtcNow;
                            this.TransactionID = uniqueID;
                            // Validation runs before base.Save, so a missing course or course
                            // version throws before anything is written.
                            checkRecordRequirements();
                            break;

                        case DataRowState.Modified:
                            this.DateUpdated = DateTime.UtcNow;
                            this.TransactionID = uniqueID;
                            checkRecordRequirements();
                            break;

                        // checkRecordRequirements returns at once for deleted rows, so this case
                        // does nothing.
                        case DataRowState.Deleted:
                            checkRecordRequirements();
                            break;

                        case DataRowState.Unchanged:
                            break;

                        default:
                            checkRecordRequirements();
                            break;
                    }

                }
                while (this.MoveNext());
            }

            // Firebird foreign key errors that name one of the three listed constraints become
            // MissingTrainerException; any other database error is rethrown unchanged.
            try
            {
                base.Save();
                // The audit entry gets the user details only after the write succeeds.
                AuditTrailLog.UpdateLogEntryWithUserDetails(uniqueID, AuditSource);
            }
            catch (FbException fb)
            {
                if (fb.Message.ToLower().Contains("violation of foreign key constraint") 
                    && (fb.Message.ToLower().Contains("integ_61") 
                    || fb.Message.ToLower().Contains("integ_65")
                    || fb.Message.ToLower().Contains("integ_71")))
                {
                    throw new MissingTrainerException("The related Trainer ID could not be found.");
                }
                else
                {
                    throw;
                }
            }
            // Reached only when no exception escaped above, so listeners never hear of a failed
            // save.
            if (ClassSessionSaved != null)
            {
                ClassSessionSaved(this, null);
            }
        }

        /// <summary>
        /// New sessions start with zero costs instead of null.
        /// </summary>
        public override void AddNew()
        {
            base.AddNew();
            this.DefaultStudentCost = 0;
            this.FixedCost = 0;
        }

        /// <summary>
        /// Validates the current row only, and deleted rows pass without checks. For added rows
        /// Save has already set DateCreated, so the local-time fill-in only applies to modified
        /// rows that lack one.
        /// </summary>
        private void checkRecordRequirements()
        {
            if (!(this.DataRow.RowState == DataRowState.Deleted))
            {
                if (string.IsNullOrEmpty(s_DateCreated))
                {
                    this.DateCreated = DateTime.Now;
                }
                
                if (this.IsColumnNull("CourseVersion"))
                {
                    throw new MissingCourseVersionException("The Course Version must not be null.");
                }

                if (this.IsColumnNull("Course_ID"))
                {
                    throw new MissingCourseIDException("The Course ID must not be null.");
                }
            }  
        }

        /// <summary>
        /// Runs the ENROLLEDSTUDENTSCOUNT stored procedure for one session and converts its scalar
        /// result to an int.
        /// </summary>
        public static int GetAttendingStudentsCount(int ClassSessionID)
        {
            ClassSessions c = new ClassSessions();
            ListDictionary proc = new ListDictionary();
            proc.Clear();
            proc.Add("@ClassSessionID",ClassSessionID);
            return Convert.ToInt32(c.LoadFromSqlScalar("ENROLLEDSTUDENTSCOUNT",proc));
        }
        
        /// <summary>
        /// Runs the COMPLETEDSTUDENTSCOUNT stored procedure for one session and converts its scalar
        /// result to an int.
        /// </summary>
        public static int GetCompletedStudentsCount(int ClassSessionID)
        {
            ClassSessions c = new ClassSessions();
            ListDictionary proc = new ListDictionary();
            proc.Clear();
            proc.Add("@ClassSessionID",ClassSessionID);
            return Convert.ToInt32(c.LoadFromSqlScalar("COMPLETEDSTUDENTSCOUNT",proc));
        }

        //Summary: This method enrolls the added students in, and removes the deleted students from, a class session. 
        public static void EnrollStudents(DataTable studentsDataTable, int classSessionID, decimal defaultCostPerStudent)
        {
            Transcript trans = new Transcript();
            // Turning off the transcript's own refresh stops each batch save from recomputing the
            // session; UpdateAggregateFields runs once at the end instead.
            trans.UpdateEnrolledStudentsCountWhenSaving = false;
            
            // -1 means use the session's stored DefaultStudentCost; if the session is missing,
            // that becomes 0.
            if(defaultCostPerStudent == -1)
            {
                defaultCostPerStudent = getDefaultStudentCost(classSessionID);
            }

                       
            // Additions are saved before removals, and aggregates are refreshed only if both
            // succeed.
            try
            {
                addStudents(studentsDataTable, classSessionID, trans, defaultCostPerStudent);

                removeStudents(studentsDataTable, trans, classSessionID);

                UpdateAggregateFields(classSessionID);
            }
            catch(FbException)
            {
                // A database error counts as a vanished session when the session can no longer be
                // loaded. In that case the user gets an information box and the method returns
                // without rethrowing; if the session still exists, the original exception
                // propagates.
                ClassSessions c = new ClassSessions();
                if(!c.LoadByPrimaryKey(classSessionID))
                {
                    string caption = "Cannot enroll students in this class session";
                    string msg = "This class session is unavailable. " +
                        "It may have been deleted by another user.";
                    TelreRo.Common.Forms.MessageBoxInformation.Show(msg, caption);
                    return;
                }
                else
                    throw;
            }
        }
        /// <summary>
        /// Reads only rows in the Added state, such as the rows CopyToNew marks with SetAdded. Each
        /// becomes one Enrolled transcript with the given cost and the row's PersonnelID. The
        /// session is loaded only to copy its Course_ID, so a missing session still yields
        /// transcripts, just without a course. All new rows are saved together.
        /// </summary>
        private static void addStudents(DataTable studentsDataTable, int classSessionID, Transcript studentTranscript, 
            decimal defaultCostPerStudent)
        {
            DataRow[] studentRows = studentsDataTable.Select(
                string.Empty, string.Empty, DataViewRowState.Added);
            ClassSessions session = new ClassSessions();
            session.LoadByPrimaryKey(classSessionID);

            foreach (DataRow row in studentRows)
            {
                studentTranscript.AddNew();
                studentTranscript.Status_ID = (int)Transcript.Status.Enrolled;
                if (session.RowCount > 0)
                    studentTranscript.Course_ID = session.Course_ID;
                studentTranscript.ClassSession_ID = classSessionID;
                studentTranscript.Personnel_ID = Convert.ToInt32(row["PersonnelID"]);
                studentTranscript.StudentCost = defaultCostPerStudent;
            }

            if (studentTranscript.RowCount > 0)
                studentTranscript.Save();
        }
        /// <summary>
        /// Deleted rows only expose their original values, hence TRANSCRIPTID is read from
        /// DataRowVersion.Original. Each ID becomes an equality parameter joined with OR, flushed
        /// whenever the counter is 1000 at the start of a row. With 2500 deleted rows the first
        /// flush covers rows 1 to 1001, the next 1002 to 2001, and the call after the loop the last
        /// 499.
        /// </summary>
        private static void removeStudents(DataTable studentsDataTable, Transcript studentTranscript, int ClassSessionID)
        {
            int batchCount = 0;
            
            DataRow[] rows = studentsDataTable.Select(
                string.Empty, string.Empty, DataViewRowState.Deleted);
            if(rows.Length == 0)
                return;

            foreach (DataRow row in rows)
            {
                WhereParameter param = studentTranscript.Where.TearOff.TranscriptID;
                param.Value = Convert.ToInt32(row["TRANSCRIPTID",DataRowVersion.Original]);
                param.Operator = WhereParameter.Operand.Equal;
                param.Conjuction = WhereParameter.Conj.Or;

                if(batchCount == 1000)
                {
                    removeStudentBatch(studentTranscript, ClassSessionID);
                    // A fresh Transcript keeps the next batch's parameters apart from those just
                    // loaded; its aggregate refresh is switched off like the caller's.
                    studentTranscript = new Transcript();
                    studentTranscript.UpdateEnrolledStudentsCountWhenSaving = false;
                    batchCount=0;
                }
                batchCount++;
            }
            removeStudentBatch(studentTranscript, ClassSessionID);
        }

        /// <summary>
        /// Loads the transcripts matching the collected IDs and deletes only those still belonging
        /// to this session, so an ID that points at another session is left alone. Nothing is saved
        /// when no parameter was added or no row matched.
        /// </summary>
        private static void removeStudentBatch(Transcript studentTranscript, int ClassSessionID)
        {
            if (studentTranscript.Query.ParameterCount == 0)
                return;
                
            studentTranscript.Query.Load();
            
            if(studentTranscript.RowCount > 0)
            {
                do
                {
                    if(studentTranscript.ClassSession_ID == ClassSessionID)
                    {   
                        studentTranscript.MarkAsDeleted();
                    }
                }
                while (studentTranscript.MoveNext());
                studentTranscript.Save();
            }
            
        }

        /// <summary>
        /// Returns 0 when the session cannot be loaded.
        /// </summary>
        private static decimal getDefaultStudentCost(int ClassSessionID)
        {
            decimal defaultValue = 0;
            ClassSessions cSession = new ClassSessions();
            if(cSession.LoadByPrimaryKey(ClassSessionID))
            {
                defaultValue = cSession.DefaultStudentCost;
            }
            return defaultValue;
        }

        /// <summary>
        /// CopyToNew passes this table to EnrollStudents, so it must carry the PersonnelID column
        /// that addStudents reads.
        /// </summary>
        public static DataTable EnrolledStudentsTable(int classSessionID)
        {
            EnrolledStudentsView ev = new EnrolledStudentsView();
            ev.Where.CLASSSESSIONID.Value = classSessionID;
            ev.Where.CLASSSESSIONID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
            ev.Query.Load();
            return ev.DefaultView.Table;
        }

        //Summary: This routine updates the class session's aggregate fields when students are enrolled or removed (cancelled).
        public static void UpdateAggregateFields(int ClassSessionID)
        {
            // -1 is the no-session marker that Transcript.Save passes when it changed no added or
            // modified rows, so nothing runs.
            if(ClassSessionID == -1)
                return;
                
            ListDictionary proc = new ListDictionary();
            proc.Clear();
            proc.Add("@ClassSessionID",ClassSessionID);
            // The three procedures run in this order with the same parameter: enrolled count, then
            // lock status, then total student cost.
            SchemaVersion.ExecuteStoredProc("UPDATEENROLLEDSTUDENTCOUNT",proc);
            SchemaVersion.ExecuteStoredProc("UPDATELOCKSTATUS",proc);
            SchemaVersion.ExecuteStoredProc("UPDATETOTALSTUDENTCOST",proc);

            if(AggregateFieldsUpdated != null)
                AggregateFieldsUpdated(ClassSessionID,null);
        }

        /// <summary>
        /// Creates and saves an unlocked copy of this session, re-enrolls this session's students
        /// in it at the copy's default student cost, and returns the new ID. Capacity is copied
        /// only when its string form is non-empty, so a null capacity stays null. Dates go through
        /// the overridden getters, so an empty start or end on the source becomes the current time
        /// on the copy.
        /// </summary>
        public int CopyToNew()
        {
            ClassSessions cs = new ClassSessions();
            cs.AddNew();
            if(this.s_Capacity.Length > 0)
                cs.Capacity = this.Capacity;
            cs.EndDateTime = this.EndDateTime;
            cs.Hours = this.Hours;
            cs.Locked = false; 
            cs.Notes = this.Notes;
            cs.NullableCourseID = this.NullableCourseID;
            cs.NullableCourseVersion = this.NullableCourseVersion;
            cs.NullableLocationID = this.NullableLocationID;
            cs.NullableTrainerID = this.NullableTrainerID;
            cs.StartDateTime = this.StartDateTime;
            cs.FixedCost = this.FixedCost;
            cs.DefaultStudentCost = this.DefaultStudentCost;
            cs.UpdateEnrolledStudentsCountWhenSaving = false;
            cs.Save();

            // Marking every loaded row as Added makes addStudents treat each as a new enrollment;
            // no row is Deleted, so removeStudents returns at once.
            DataTable students = EnrolledStudentsTable(this.ClassSessionID);
            foreach(DataRow row in students.Rows)
            {
                row.SetAdded();
            }
            ClassSessions.EnrollStudents(students,cs.ClassSessionID,cs.DefaultStudentCost);

            return cs.ClassSessionID;
        }

        /// <summary>
        /// Needs a loaded row. It copies the course's default fixed and per-student costs when the
        /// course exists and leaves both costs unchanged otherwise; nothing is saved here.
        /// </summary>
        public void SetDefaultCosts()
        {
            if(this.RowCount == 0)
                return;

            Courses c = new Courses();
            if(c.LoadByPrimaryKey(this.Course_ID))
            {
                this.FixedCost = c.DefaultFixedCost;
                this.DefaultStudentCost = c.DefaultStudentCost;
            }
        }

        public static void RaiseClassSessionListChangedEvent()
        {
            if(ClassSessionListChanged != null)
                ClassSessionListChanged(null,null);
        }
    }
    
    /// <summary>
    /// Thrown by checkRecordRequirements when a row to be saved has no course version.
    /// </summary>
    public class MissingCourseVersionException:System.ApplicationException
    {
        public MissingCourseVersionException()
        {
        }
        public MissingCourseVersionException(string s):base(s)
        {
        }
        public MissingCourseVersionException(string s,Exception ex):base(s,ex)
        {
        }
    }

    /// <summary>
    /// Thrown by checkRecordRequirements when a row to be saved has no course ID.
    /// </summary>
    public class MissingCourseIDException:System.ApplicationException
    {
        public MissingCourseIDException()
        {
        }
        public MissingCourseIDException(string s):base(s)
        {
        }
        public MissingCourseIDException(string s,Exception ex):base(s,ex)
        {
        }

    }

}
