using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using TelreRo.Common;
using MyGeneration.dOOdads;

using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
    /// <summary>
    /// Course business entity. Save stamps dates and a transaction ID, assigns or validates course
    /// numbers, updates the audit log and raises the static CourseSaved and CourseDeleted events.
    /// </summary>
    public class Courses : _Courses
    {
        public enum Status : int { Active=15, Inactive=16 }
        #region Events
        public static event System.EventHandler CourseSaved;
        public static event System.EventHandler CourseDeleted;
        #endregion
        /// <summary>
        /// Static, so one flag is shared by all instances and the importer. The batch methods below
        /// always reset it in a finally block.
        /// </summary>
        private static bool batchUpdateInProgress = false;
        private string auditSource = "Data Entry";

        #region Constructors
            /// <summary>
            /// Constructor
            /// </summary>
            public Courses()
            {
                this.ConnectionString = Common.DAL.TelreRoDatabase.ConnectionString;
            }

            #endregion Constructors

        #region Overrides
            /// <summary>
            /// Trims CourseTitle property
            /// </summary>
            public override string CourseTitle
            {
                get
                {
                    return base.CourseTitle;
                }
                set
                {
                    // Trim is called on the value, so assigning null throws
                    // NullReferenceException.
                    base.CourseTitle = value.Trim();
                }
            }
        #endregion Overrides

        #region Properties
            /// <summary>
            /// Gets/Sets whether or not a transaction is currently going on to update
            /// many courses at once.
            /// </summary>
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
            
            public static int TotalRecordCount
            {
                get
                {
                    Courses c = new Courses();
                    // COUNT always returns exactly one row, which is read at [0][0].
                    String sqlQuery = "SELECT COUNT(\"" + ColumnNames.CourseID + "\") FROM \"Courses\"";
                    c.LoadFromRawSql(sqlQuery);
                    return Convert.ToInt32(c.DefaultView.Table.Rows[0][0]);
                }
            }
            
            /// <summary>
            /// Gets and sets the AutoBarcode value for this course.
            /// </summary>
            public bool AutoBarcode
            {
                // A null column reads as true, so new courses get automatic numbering by default.
                // The flag is stored as 1 or 0.
                get
                {
                    // default AutoBarcode to true
                    if(string.IsNullOrEmpty(s_AutoBarcode))
                        return true;

                    return (base.AutoBarcode == 1);
                }
                set
                {
                    if(value)
                        base.AutoBarcode = 1;
                    else
                        base.AutoBarcode = 0;
                }
            }

            /// <summary>
            /// Gets and sets the course's not autobarcode property.
            /// </summary>
            public bool NotAutoBarcode 
            {
                get {return !AutoBarcode;}
                set {AutoBarcode = !value;}
            }
            /// <summary>
            /// Returns the display value for this course, based on it's ID.
            /// </summary>
            public string CourseDisplayValue 
            {
                get 
                {
                    // An empty CourseID means the course has not been saved yet.
                    if (this.s_CourseID.Length == 0)
                        return "[New Course]";
                    else
                        return this.CourseTitle + " (" + this.CourseNumber + ")";
                }
            }
            
            /// <summary>
            /// Gets/Sets the CourseCategory_ID property, returning null if not set
            /// </summary>
            public object NullableCourseCategoryID
            {
                get
                {
                    if(this.s_CourseCategory_ID.Length == 0)
                        return null;

                    return this.CourseCategory_ID;
                }

                set
                {
                    // Both null and an empty string store a database null. Any other value must
                    // convert to int, for example "12" becomes 12, or Convert.ToInt32 throws. The
                    // other Nullable properties follow the same rule.
                    if(value == null || value.ToString()==string.Empty)
                    {
                        SetColumnNull(ColumnNames.CourseCategory_ID);
                    }
                    else
                    {
                        this.CourseCategory_ID = Convert.ToInt32(value);
                    }
                }
            }

            /// <summary>
            /// Gets/Sets the Status_ID property, returning null if not set
            /// </summary>
            public object NullableStatus_ID
            {
                get
                {
                    if(this.s_Status_ID.Length == 0)
                        return null;

                    return this.Status_ID;
                }

                set
                {
                    if(value == null || value.ToString() == string.Empty)
                    {
                        SetColumnNull(ColumnNames.Status_ID);
                    }
                    else
                    {
                        this.Status_ID = Convert.ToInt32(value);
                    }
                }
            }

            /// <summary>
            /// Gets/Sets the DefaultLocationID property, returning null if not set
            /// </summary>
            public object NullableLocationID
            {
                get
                {
                    if(string.IsNullOrEmpty(s_DefaultLocation_ID))
                        return null;

                    return this.DefaultLocation_ID;
                }

                set
                {
                    if(value == null || value.ToString() == string.Empty)
                    {
                        SetColumnNull(ColumnNames.DefaultLocation_ID);
                    }
                    else
                    {
                        this.DefaultLocation_ID = Convert.ToInt32(value);
                    }
                }
            }
            
            /// <summary>
            /// Gets/Sets the course NOTES
            /// </summary>
            public string NOTES
            {
                get
                {
                    // NOTES is stored as bytes and converted to and from text on each access.
                    return Utilities.ConvertByteArrayToString(base.NOTES);
                }
                set
                {
                    base.NOTES = Utilities.ConvertStringToByteArray(value);
                }
            }

            /// <summary>
            /// Gets / sets the flags for the recert options.
            /// </summary>
            public bool IsOneTimeRequirement
            {
                get
                {
                    // A null requirement reads as one-time. IsCalendarBased and IsVersionBased
                    // read as false in that case.
                    if(string.IsNullOrEmpty(s_RecertificationRequirement_ID))
                        return true;

                    return (RecertificationRequirement_ID == (int)RecertificationRequirements.OneTime);
                }
                set
                {
                    // Assigning false changes nothing. To switch mode, set another flag to true.
                    if(value)
                        this.RecertificationRequirement_ID = (int)RecertificationRequirements.OneTime;
                }
            }

            /// <summary>
            /// Gets / sets the flags for the recert options.
            /// </summary>
            public bool IsCalendarBased
            {
                get
                {
                    if(string.IsNullOrEmpty(s_RecertificationRequirement_ID))
                        return false;

                    return (RecertificationRequirement_ID == (int)RecertificationRequirements.Calendar);
                }
                set
                {
                    if(value)
                        this.RecertificationRequirement_ID = (int)RecertificationRequirements.Calendar;
                }
            }

            /// <summary>
            /// Gets / sets the flags for the recert options.
            /// </summary>
            public bool IsVersionBased
            {
                get
                {
                    if(string.IsNullOrEmpty(s_RecertificationRequirement_ID))
                        return false;

                    return (RecertificationRequirement_ID == (int)RecertificationRequirements.Version);
                }
                set
                {
                    if(value)
                        this.RecertificationRequirement_ID = (int)RecertificationRequirements.Version;
                }
            }

            /// <summary>
            /// Gets /sets the recertification value
            /// </summary>
            public override int RecertificationValue
            {
                get
                {
                    // A null value reads as 1.
                    if(string.IsNullOrEmpty(s_RecertificationValue))
                        return 1;

                    return base.RecertificationValue;
                }
                set
                {
                    base.RecertificationValue = value;
                }
            }

            /// <summary>
            /// Gets/Sets the RecertificationUnit_ID property
            /// </summary>
            public string RecertificationUnit
            {
                get
                {
                    // Stored as 0 Days, 1 Weeks, 2 Months, 3 Years. A null or unknown ID reads as
                    // "Years".
                    if(IsColumnNull(ColumnNames.RecertificationUnit_ID))
                        return "Years";

                    switch(RecertificationUnit_ID)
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
                    // The match is case-sensitive, and unknown text stores 3. For example, "days"
                    // is stored as Years.
                    switch(value)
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

            /// <summary>
            /// Gets/sets the default trainer value
            /// </summary>
            public object NullableDefaultTrainerID
            {
                get
                {
                    if(string.IsNullOrEmpty(s_DefaultTrainer_ID))
                        return null;

                    return this.DefaultTrainer_ID;
                }

                set
                {
                    if(value == null || value.ToString() == string.Empty)
                    {
                        SetColumnNull(ColumnNames.DefaultTrainer_ID);
                    }
                    else
                    {
                        this.DefaultTrainer_ID = Convert.ToInt32(value);
                    }
                }
            }
            
            /// <summary>
            /// Gets and sets the credits value
            /// </summary>
            public object Credits
            {
                get
                {
                    if(IsColumnNull(ColumnNames.Credits))
                        return string.Empty;
                    else
                        return base.Credits;
                }

                set
                {
                    if(value == null || value.ToString()==string.Empty)
                    {
                        SetColumnNull(ColumnNames.Credits);
                    }
                    else
                    {
                        // A string value is parsed with the current culture.
                        base.Credits = Convert.ToDecimal(value);
                    }
                }
            }

            /// <summary>
            /// Gets/sets the version history items related to the course id in this Courses BLL object.
            /// </summary>
            public CourseVersionHistory CourseVersionHistory
            {
                get
                {
                    // Runs a new query on each access; the result is not cached.
                    CourseVersionHistory ver = new CourseVersionHistory();
                    ver.Where.Course_ID.Value = this.CourseID;
                    ver.Where.Course_ID.Operator = WhereParameter.Operand.Equal;
                    ver.Query.Load();
                    return ver;            
                }
            }

            /// <summary>
            /// Returns true if the course title has changed
            /// </summary>
            public bool CourseTitleChanged
            {
                get
                {
                    // Only Modified rows can report a change. Added rows have no Original version
                    // and always return false.
                    if(this.RowState == DataRowState.Modified)
                    {
                        string title_current = this.DataRow[ColumnNames.CourseTitle, DataRowVersion.Current].ToString();
                        string title_original = this.DataRow[ColumnNames.CourseTitle, DataRowVersion.Original].ToString();

                        return (!title_current.Equals(title_original));
                    }
                    return false;
                }
            }

        #endregion Properties

        #region Save

            /// <summary>
            /// Gets/sets the source recorded in the audit trail on save.
            /// </summary>
            public string AuditSource
            {
                get { return auditSource; }
                set { auditSource = value; }
            }

            /// <summary>
            /// Saves Course ensuring that triggers are accounted for.
            /// </summary>
            public override void Save()
            {
                // The parameterless Save always checks privileges.
                Save(true);
            }

            public void Save(bool CheckPriviliges)
            {
                if(CheckPriviliges)
                    Authorization.CheckModifyPriviliges();

                // One transaction ID is shared by every added or modified row in this save, so one
                // audit update covers them all.
                int transactionID = AuditTrailLog.UniqueID;
                Hashtable deletedCourseIDs = new Hashtable();
                Hashtable deletedTransactionIDs = new Hashtable();

                #region Save Current Row Added/Modified/Deleted
                // Captured before base.Save, so the refresh below depends on the state the row had
                // on entry.
                DataRowState originalRowState = DataRow.RowState;

                // Unless the current row is deleted, iteration restarts at the first row so every
                // loaded row is stamped.
                if(DataRow.RowState != DataRowState.Deleted)
                    this.Rewind();

                do
                {
                    switch(DataRow.RowState)
                    {
                        case DataRowState.Added:
                            DateCreated = DateTime.UtcNow;
                            DateUpdated = DateTime.UtcNow;
                            TransactionID = transactionID;
                            break;
                        case DataRowState.Modified:
                            DateUpdated = DateTime.UtcNow;
                            TransactionID = transactionID;
                            break;
                        case DataRowState.Deleted:
                            // Deleted rows can only be read through their Original version;
                            // reading Current throws in ADO.NET. Assigning through the indexer
                            // removes duplicate transaction IDs.
                            deletedTransactionIDs[Convert.ToInt32(DataRow[ColumnNames.TransactionID, DataRowVersion.Original])] = null;
                            deletedCourseIDs.Add(Convert.ToInt32(DataRow[ColumnNames.CourseID, DataRowVersion.Original]), null);
                            break;
                    }

                    if(DataRow.RowState != DataRowState.Deleted && DataRow.RowState != DataRowState.Unchanged)
                    {
                        // A null category is stored as -1.
                        if(IsColumnNull(ColumnNames.CourseCategory_ID))
                            CourseCategory_ID = -1;
                        // Must run before validation, so a generated number is checked too.
                        handleAutoBarcode();
                        validateCourseNumber();
                    }
                }
                while(MoveNext());

                base.Save();

                // RefreshTriggerChangeValues does nothing unless exactly one row is loaded.
                if(originalRowState == DataRowState.Added)
                    RefreshTriggerChangeValues();

                // Deleted rows are logged under their own earlier transaction IDs, not the new
                // one.
                AuditTrailLog.UpdateLogEntryWithUserDetails(transactionID, this.auditSource);
                foreach(int deletedTransactionID in deletedTransactionIDs.Keys)
                    AuditTrailLog.UpdateLogEntryWithUserDetails(deletedTransactionID, this.auditSource);
                #endregion

                // Raised on every save, including during batches. The sender is this entity. For
                // CourseDeleted the sender is the Hashtable of deleted IDs.
                if(CourseSaved != null)
                    CourseSaved(this, null);

                if(deletedCourseIDs.Count > 0 && CourseDeleted != null)
                    CourseDeleted(deletedCourseIDs, null);
            }
            #endregion

        #region AddNew
            
            /// <summary>
            /// Adds new course and sets defaults.
            /// </summary>
            public override void AddNew()
            {
                base.AddNew ();
                // New courses start with zero fixed and student costs.
                this.DefaultFixedCost = 0;
                this.DefaultStudentCost = 0;
            }
        #endregion

        #region Refresh/RowCount
            /// <summary>
            /// Gets the IDENTITY and TRIGGER assigned values back from the database
            /// </summary>
            public void RefreshTriggerChangeValues()
            {
                // Copies the values the database assigned on insert. AcceptChanges then keeps
                // those copies from marking the row modified.
                if(this.RowCount == 1)
                {
                    Courses course = new Courses();
                    course.LoadByPrimaryKey(this.CourseID);
                    this.CourseNumber = course.CourseNumber;
                    this.TransactionID = course.TransactionID;
                    this.AcceptChanges();
                }
            }
        #endregion

        #region Helper
            /// <summary>
            /// Checks the AutoBarcode property, and either sets a new temporary, unique
            /// course number (if it's a new course) or fills an empty number with a
            /// generated one.
            /// </summary>
            /// <remarks>
            /// This function should only be called prior to a Save operation.
            /// </remarks>
            private void handleAutoBarcode()
            {
                // An added course always gets a random temporary number, even if one was entered.
                // An existing course with an empty number gets a "CRS" number.
                if(this.AutoBarcode)
                {
                    if(DataRow.RowState == DataRowState.Added)
                        this.CourseNumber = tempUniqueNumber;

                    if(string.IsNullOrEmpty(this.CourseNumber))
                        this.CourseNumber = autoUniqueNumber;
                }
            }

            /// <summary>
            /// Checks the current course number to be sure it's okay to save.
            /// </summary>
            /// <remarks>
            /// This check should only be done for Added courses, and/or courses whose
            /// barcode property is changed.
            /// </remarks>
            private void validateCourseNumber()
            {
                // to see if we should check the course's number to make sure it's a valid number..
                if(DataRow.RowState == DataRowState.Added || CourseNumberChanged)
                {
                    // do not allow duplicate numbers
                    if(this.courseNumberExists(this.CourseNumber))
                        throw new InvalidCourseNumberException("Cannot add duplicate course numbers.  Course Number '" + CourseNumber.ToString() + "' has already been added.");

                    // CourseNumber is required.  Only way to reach this point is if user changes parameters in the
                    // saving process.  Default is that course number is generated automatically.
                    if (string.IsNullOrEmpty(this.s_CourseNumber))
                        throw new MissingCourseNumberException("The course number is a required field.");
                }
            }
        #endregion Helper

        #region Properties
        
            /// <summary>
            /// Current count of related assignment records (TrainingTemplateItems) that are using
            /// the current course through <b>TheCourseID</b>
            /// </summary>
            public int RelatedAssignmentsCount
            {
                get
                {
                    // Returns 0 without querying when Status_ID or CourseID is null.
                    if(this.IsColumnNull(ColumnNames.Status_ID))
                        return 0;

                    if(this.IsColumnNull(ColumnNames.CourseID))
                        return 0;

                    TrainingTemplateItems assigns = new TrainingTemplateItems();
                    assigns.Where.Course_ID.Value = this.CourseID;
                    assigns.Where.Course_ID.Operator = WhereParameter.Operand.Equal;
                    assigns.Query.Load();

                    return assigns.RowCount;
                }
            }

            /// <summary>
            /// Returns the current row state
            /// </summary>
            public DataRowState RowState
            {
                get { return DataRow.RowState; }
            }

        #endregion Properties

        #region private

        /// <summary>
        /// Returns true if the course number on this BLL has changed value against the database
        /// </summary>
        private bool CourseNumberChanged
        {
            get
            {
                // get the last retrieved data row
                this.DefaultView.RowFilter = ColumnNames.CourseID + " = " + this.CourseID;
                bool val = !Equals(this.DefaultView[0].Row[ColumnNames.CourseNumber, DataRowVersion.Current], this.DefaultView[0].Row[ColumnNames.CourseNumber, DataRowVersion.Original]);
                // The filter is reset so later readers of DefaultView see every row.
                this.DefaultView.RowFilter = string.Empty;
                return val;
            }
        }

        /// <summary>
        /// Generates a temporary unique number (guaranteed unique).
        /// </summary>
        private string tempUniqueNumber
        {
            get
            {
                string val = string.Empty;

                // Draws from 0 to 9999998 until no other course uses the number, for example
                // "483920". Each attempt runs one query.
                Random rnd = new Random();
                do
                {
                    val = rnd.Next(9999999).ToString();
                }
                while(courseNumberExists(val));

                return val;
            }
        }

        /// <summary>
        /// Generates a predictable unique number (guaranteed unique)
        /// </summary>
        private string autoUniqueNumber
        {
            get
            {
                // For example, CourseID 42 gives "CRS0000042". PadLeft never truncates, so ID
                // 12345678 gives "CRS12345678".
                string val = "CRS" + CourseID.ToString().PadLeft(7, '0');

                if(!courseNumberExists(val))
                {
                    return val;
                }
                else
                {
                    do
                    {
                        // The random part is checked bare inside tempUniqueNumber and again here
                        // in its "CRS" form, for example "CRS0483920".
                        val = "CRS" + tempUniqueNumber.PadLeft(7, '0');
                    }
                    while(courseNumberExists(val));

                    return val;
                }
            }
        }

        /// <summary>
        /// Returns true if the given course number already exists
        /// </summary>
        /// <param name="courseNumber">Course Number to check</param>
        /// <returns>true=exists</returns>
        private bool courseNumberExists(string courseNumber)
        {
            Courses c = new Courses();
            c.Query.AddResultColumn(ColumnNames.CourseID);
            c.Query.AddResultColumn(ColumnNames.CourseNumber);
            c.Where.CourseNumber.Value = courseNumber;
            c.Where.CourseNumber.Operator = WhereParameter.Operand.Equal;
            c.Query.Load();

            // An unsaved course treats any match as a clash. A saved course ignores itself,
            // comparing only the first returned row.
            if(string.IsNullOrEmpty(this.s_CourseID))
                return c.RowCount > 0;

            return (c.RowCount > 0 && c.CourseID != this.CourseID);
        }
        #endregion private

        #region Static
        /// <summary>
        /// Loads the active course types
        /// </summary>
        public bool LoadActive()
        {
            this.Where.Status_ID.Value = Courses.Status.Active;
            this.Where.Status_ID.Operator = WhereParameter.Operand.Equal;

            return this.Query.Load();
        }

        /// <summary>
        /// Forcibly Raises the Course Saved event
        /// </summary>
        public static void RaiseCourseSavedEvent()
        {
            if(CourseSaved != null)
                CourseSaved(null, null);
        }
        
        /// <summary>
        /// Gets the ID and Title of each Course that's a child of the given Course Category
        /// </summary>
        /// <param name="CourseCategoryID">The ID of the category whose courses to retrieve.</param>
        /// <param name="RecurseChildCategories">If True, includes the courses which are in
        /// the category's child categories.</param>
        /// <returns>A string/string KeyValue pair of <i> CourseID , CourseTitle </i></returns>

        public static Hashtable GetChildCourses(int CourseCategoryID, bool RecurseChildCategories)
        {
            Hashtable courses = new Hashtable();
            Hashtable catChildren = new Hashtable();
            string catTitle = string.Empty;

            CourseCategory cat = new CourseCategory();
            cat.LoadByPrimaryKey(CourseCategoryID);

            // A missing category leaves the title empty but still searches its ID.
            if(cat.RowCount > 0)
                catTitle = cat.CourseCategoryName;


            if(RecurseChildCategories)
                catChildren = CourseCategory.GetChildCategories(CourseCategoryID, true);

            // Hashtable.Add throws if the key is already present, so the child list must not
            // contain the category itself.
            catChildren.Add(CourseCategoryID, catTitle);

            if(catChildren.Count > 0)
            {
                foreach(DictionaryEntry de in catChildren)
                {
                    Courses c = new Courses();
                    int ccID = Convert.ToInt32(de.Key);
                    c.Where.CourseCategory_ID.Value = ccID;
                    c.Where.CourseCategory_ID.Operator = WhereParameter.Operand.Equal;
                    c.Query.Load();
                    
                    if(c.RowCount > 0)
                    {
                        do
                        {
                            // Keys are CourseIDs, so a course appearing under two scanned
                            // categories would make Add throw.
                            courses.Add(c.CourseID, c.CourseTitle);
                        }
                        while(c.MoveNext());
                    }
                }
            }

            return courses;
        }
        
        #region Misc
            /// <summary>
            /// Counts the number of related assignment entries for the given list of courses
            /// </summary>
            /// <param name="courses">Hashtable, where courses.Key = the courseID</param>
            /// <returns>Count of related assignments</returns>
            public static int CountRelatedAssignmentEntries(Hashtable courses)
            {
                if(courses.Count == 0)
                    return 0;

                // Conditions are OR-ed into one query. The query is run and replaced whenever the
                // counter reaches 1000, and the row counts are summed. For example, 2500 courses
                // take three queries.
                int val = 0;
        
                // give some grace to 1000 entries per query
                int count = 0;

                TrainingTemplateItems assigns = new TrainingTemplateItems();
                assigns.Query.AddResultColumn(TrainingTemplateItems.ColumnNames.TrainingTemplateItemID);
                foreach(DictionaryEntry de in courses)
                {
                    int courseID = Convert.ToInt32(de.Key);
                    WhereParameter param = assigns.Where.TearOff.Course_ID;
                    param.Value = courseID;
                    param.Conjuction = WhereParameter.Conj.Or;
                    
                    if(count == 1000)
                    {
                        assigns.Query.Load();
                        val += assigns.RowCount;
                        assigns = new TrainingTemplateItems();
                        assigns.Query.AddResultColumn(TrainingTemplateItems.ColumnNames.TrainingTemplateItemID);
                        count = 0;
                    }
                
                    count++;
                }

                // Skips the load when no condition remains, so an empty filter never runs.
                if(assigns.Query.ParameterCount > 0)
                    assigns.Query.Load();
                val += assigns.RowCount;

                return val;
            }

            /// <summary>
            /// Counts the number of related transcript entries for the given list of courses
            /// </summary>
            /// <param name="courses">Hashtable, where courses.Key = the courseID</param>
            /// <returns>Count of related transcript entries</returns>
            public static int CountRelatedTranscriptEntries(Hashtable courses)
            {
                if(courses.Count == 0)
                    return 0;

                int val = 0;
        
                // give some grace to 1000 entries per query
                int count = 0;

                // Same batching as CountRelatedAssignmentEntries, applied to the transcript view.
                EnrolledStudentsView enrolled = new EnrolledStudentsView();
                enrolled.Query.AddResultColumn("TranscriptID");
                foreach(DictionaryEntry de in courses)
                {
                    int courseID = Convert.ToInt32(de.Key);
                    WhereParameter param = enrolled.Where.TearOff.COURSEID;
                    param.Value = courseID;
                    param.Conjuction = WhereParameter.Conj.Or;
                    
                    if(count == 1000)
                    {
                        enrolled.Query.Load();
                        val += enrolled.RowCount;
                        enrolled = new EnrolledStudentsView();
                        enrolled.Query.AddResultColumn("TranscriptID");
                        count = 0;
                    }
                
                    count++;
                }

                if(enrolled.Query.ParameterCount > 0)
                    enrolled.Query.Load();
                val += enrolled.RowCount;

                return val;
            }
        #endregion Misc
            
        #region UserInterface-Tied functions
            /// <summary>
            /// Sets the given collection of Courses to inactive
            /// </summary>
            /// <param name="courses">Hashtable whose DictionaryEntry.Key value is the ID of the Course
            /// to set to inactive</param>
            public static void SetCoursesInactive(Hashtable courses)
            {
                // Set the wait object
                Cursor.Current = Cursors.WaitCursor;

                // set to indicate a batch transaction is going on
                BatchUpdateInProgress = true;

                // One entity is reused and reloaded for each key; IDs that are not found are
                // skipped. On access denied, a message is shown and the remaining courses are left
                // unchanged. The finally block still resets the cursor and flag and raises
                // CourseSaved once.
                Courses c = new Courses();

                try
                {
                    foreach(DictionaryEntry de in courses)
                    {
                        c.LoadByPrimaryKey(Convert.ToInt32(de.Key));
                        try
                        {
                            if (c.RowCount > 0)
                            {
                                c.Status_ID = Convert.ToInt32(Courses.Status.Inactive);
                                c.Save();
                            }
                        }
                        catch(TrainingRecordAccessDeniedException)
                        {
                            Authorization.DisplayAccessDeniedMessage();
                            return;
                        }
                    }
                }
                finally
                {
                    // set back to normal
                    Cursor.Current = Cursors.Default;

                    // transaction over
                    BatchUpdateInProgress = false;

                    Courses.RaiseCourseSavedEvent();
                }
            }

            /// <summary>
            /// Deletes the given courses
            /// </summary>
            /// <param name="courses">Hashtable whose DictionaryEntry.Key value is the ID of the Course
            /// to delete</param>
            public static void DeleteCourses(Hashtable courses)
            {
                // Set the wait object
                Cursor.Current = Cursors.WaitCursor;

                // set to indicate a batch transaction is going on
                BatchUpdateInProgress = true;

                // Same pattern as SetCoursesInactive, but any exception propagates after the
                // finally block runs.
                Courses c = new Courses();

                try
                {
                    foreach(DictionaryEntry de in courses)
                    {
                        c.LoadByPrimaryKey(Convert.ToInt32(de.Key));

                        if(c.RowCount > 0)
                        {
                            c.MarkAsDeleted();
                            c.Save();
                        }
                    }
                }
                finally
                {
                    // set back to normal
                    Cursor.Current = Cursors.Default;

                    // transaction over
                    BatchUpdateInProgress = false;

                    Courses.RaiseCourseSavedEvent();
                }
            }
    #endregion UserInterface-Tied functions
            
        public static string GetCourseNameAndNumberByID(int CourseID)
        {
            string courseName = string.Empty;
            // -1 means "no course". An unknown ID also returns an empty string.
            if (CourseID == -1)
                return courseName;
            
            Courses course = new Courses();
            course.LoadByPrimaryKey(CourseID);

            if (course.RowCount > 0)
            {
                courseName = course.s_CourseTitle + " (" + course.s_CourseNumber + ")";
            }

            return courseName;
        }
        #endregion
    }

    /// <summary>
    /// Summary of InvalidCourseNumberException
    /// </summary>
    public class InvalidCourseNumberException : System.ApplicationException
    {
	    /// <summary>
	    /// Thrown by Save when another course already uses the number.
	    /// </summary>
	    public InvalidCourseNumberException() : base() {}
	    public InvalidCourseNumberException( string s ) : base( s ) {}
	    public InvalidCourseNumberException( string s, Exception ex ) : base( s, ex ) {}
    }

    /// <summary>
    /// Summary of MissingCourseNumberException
    /// </summary>
    public class MissingCourseNumberException : System.ApplicationException
    {
	    /// <summary>
	    /// Thrown by Save when an added or renumbered course ends up without a number.
	    /// </summary>
	    public MissingCourseNumberException() : base() {}
	    public MissingCourseNumberException( string s ) : base( s ) {}
	    public MissingCourseNumberException( string s, Exception ex ) : base( s, ex ) {}
    }
}
