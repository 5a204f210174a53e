/*
 * Business entity for a person record, layered over the generated _Personnel base. It trims the
 * name and login fields, turns the integer flag columns into bools, and gives defaults when
 * columns are null. Save is the central path: it walks every loaded row, validates added, modified
 * and deleted rows, and stamps their dates and one shared audit transaction ID. It fills in
 * barcodes, writes all rows in one base save, updates the audit log and then raises the save and
 * list events. Static helpers run related queries and batch inactivations or deletions, and all of
 * them share the static CurrentUser, which Save consults for its self-removal and login guards.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MyGeneration.dOOdads;

using TelreRo;
using TelreRo.Common;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL {
	/// <summary>
	/// Each instance can hold several loaded rows; most members act on the current row, while Save
	/// walks them all.
	/// </summary>
	public class Personnel : _Personnel {

        /// <summary>
        /// Every instance, including the throwaway ones the query helpers below create, points at
        /// the same shared database connection string.
        /// </summary>
        public Personnel()
            : base() {
            ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }

        public override string FirstName
        {
            get
            {
                return base.FirstName;
            }
            set
            {
                // A null value throws a NullReferenceException here, because Trim is called on it
                // before the base setter runs.
                base.FirstName = value.Trim();
            }
        }

        public override string LastName
        {
            get
            {
                return base.LastName;
            }
            set
            {
                base.LastName = value.Trim();
            }
        }

        public override string LOGINNAME
        {
            get
            {
                return base.LOGINNAME;
            }
            set
            {
                base.LOGINNAME = value.Trim();
            }
        }

        /// <summary>
        /// SetPersonnelInactive and DeletePersonnel set this flag at the start of their loops and
        /// clear it in their finally blocks.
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

        /// <summary>
        /// Returns -1 instead of failing when the ID column is empty, as on a new unsaved row;
        /// GetPersonnelNameAndNumberByID treats -1 as "no person".
        /// </summary>
        public override int PersonnelID
        {
            get
            {
                if (string.IsNullOrEmpty(s_PersonnelID))
                {
                    return -1;
                }
                return base.PersonnelID;
            }
            set
            {
                base.PersonnelID = value;
            }
        }

        /// <summary>
        /// A null group reads as -1; use NullablePersonnelGroupID when null must stay
        /// distinguishable.
        /// </summary>
        public override int PersonnelGroup_ID
        {
            get
            {
                if (this.IsColumnNull(_Personnel.ColumnNames.PersonnelGroup_ID))
                {
                    return -1;
                }
                return base.PersonnelGroup_ID;
            }
            set
            {
                base.PersonnelGroup_ID = value;
            }
        }

        /// <summary>
        /// When nobody has been assigned, each read returns a new empty TrainingManagerUser rather
        /// than a cached one, and Save only applies its login-removal guard when
        /// CurrentUser.RowCount &gt; 0.
        /// </summary>
        public static TrainingManagerUser CurrentUser
        {
            get
            {
                if (currentUser == null)
                {
                    return new TrainingManagerUser();
                }
                else
                {
                    return currentUser;
                }
            }
            set
            {
                currentUser = value;
            }
        }

		/// <summary>
		/// Each read runs a SELECT COUNT on the primary key with quoted identifiers and converts
		/// the single cell of the first result row.
		/// </summary>
		public static int TotalRecordCount
		{
			get
			{
                Personnel oPersonnel = new Personnel();

				string sTableName = "Personnel";
				string sPrimaryKey = Personnel.ColumnNames.PersonnelID;

                string sql = "SELECT COUNT(\"" + sPrimaryKey + "\") FROM \"" + sTableName + "\"";

				oPersonnel.LoadFromRawSql(sql);
				return Convert.ToInt32(oPersonnel.DefaultView.Table.Rows[0][0]);
			}
		}

        /// <summary>
        /// A null column reads as true, so new rows get a generated personnel number in
        /// handleAutoBarcode by default; the value is stored as 1 or 0.
        /// </summary>
        public bool AutoBarcode
        {
            get
            {
                if (string.IsNullOrEmpty(s_AutoBarcode))
                {
                    return true;
                }
                else
                {
                    return (base.AutoBarcode == 1);
                }
            }
            set
            {
                if (value)
                {
                    base.AutoBarcode = 1;
                }
                else
                {
                    base.AutoBarcode = 0;
                }
            }
        }

        /// <summary>
        /// Inverse of AutoBarcode; setting it writes the opposite flag through AutoBarcode.
        /// </summary>
        public bool NotAutoBarcode
        {
            get
            {
                return !AutoBarcode;
            }
            set
            {
                this.AutoBarcode = !value;
            }
        }

        /// <summary>
        /// The numeric values are the Status_ID codes stored in the table; Save's delete branch
        /// compares the original Status_ID text to "5", the Active code.
        /// </summary>
        public enum Status
        {
            Active = 5,
            Inactive = 6
        }

        /// <summary>
        /// Any Status_ID other than 5, including codes outside this enum, reads as not employed;
        /// setting false always writes 6.
        /// </summary>
        public bool IsEmployed
        {
            get
            {
                return (this.Status_ID == (int)Status.Active);
            }
            set
            {
                if (value)
                {
                    this.Status_ID = (int)Status.Active;
                }
                else
                {
                    this.Status_ID = (int)Status.Inactive;
                }
            }
        }

        public string DisplayName
        {
            get
            {
                return this.LastName + ", " + this.FirstName;
            }
        }

        /// <summary>
        /// Builds from the raw string columns, so null parts come out empty; for example "Smith,
        /// Ann (PSN0000042)". A row without an ID shows "[New Person]".
        /// </summary>
        public string DisplayNameAndNumber
        {
            get
            {
                if (s_PersonnelID.Length == 0)
                {
                    return "[New Person]";
                }
                else
                {
                    return s_LastName + ", " + s_FirstName + " (" + s_PersonnelBarcode + ")";
                }
            }
        }

        /// <summary>
        /// Null-aware wrapper: null or an empty string sets the column null, and anything else goes
        /// through Convert.ToInt32, so "12" works and non-numeric text throws a FormatException.
        /// </summary>
        public object NullablePersonnelGroupID
        {
            get
            {
                if (s_PersonnelGroup_ID.Length == 0)
                {
                    return null;
                }
                return PersonnelGroup_ID;
            }
            set
            {
                if (value == null || value.ToString() == string.Empty)
                {
                    SetColumnNull(ColumnNames.PersonnelGroup_ID);
                }
                else
                {
                    PersonnelGroup_ID = Convert.ToInt32(value);
                }
            }
        }

        public object NullableSupervisorID
        {
            get
            {
                if (string.IsNullOrEmpty(s_SUPERVISOR_ID))
                {
                    return null;
                }
                return SUPERVISOR_ID;
            }
            set
            {
                if (value == null || value.ToString() == string.Empty)
                {
                    SetColumnNull(ColumnNames.SUPERVISOR_ID);
                }
                else
                {
                    SUPERVISOR_ID = Convert.ToInt32(value);
                }
            }
        }

        /// <summary>
        /// Unlike the group and supervisor wrappers, this getter returns the ID's string form, not
        /// an int; the status wrapper below does the same.
        /// </summary>
        public object NullableClassification_ID
        {
            get
            {
                if (string.IsNullOrEmpty(s_Classification_ID))
                {
                    return null;
                }
                return s_Classification_ID;
            }
            set
            {
                if (value == null || value.ToString() == string.Empty)
                {
                    SetColumnNull(ColumnNames.Classification_ID);
                }
                else
                {
                    Classification_ID = Convert.ToInt32(value);
                }
            }
        }

        public object NullableStatus_ID
        {
            get
            {
                if (string.IsNullOrEmpty(s_Status_ID))
                {
                    return null;
                }
                return s_Status_ID;
            }
            set
            {
                if (value == null || value.ToString() == string.Empty)
                {
                    SetColumnNull(ColumnNames.Status_ID);
                }
                else
                {
                    Status_ID = Convert.ToInt32(value);
                }
            }
        }

        /// <summary>
        /// A null hire date reads as today's local date but is not written back to the row.
        /// </summary>
        public override DateTime HireDate
        {
            get
            {
                if (string.IsNullOrEmpty(s_HireDate))
                {
                    return DateTime.Today;
                }
                return base.HireDate;
            }
            set
            {
                base.HireDate = value;
            }
        }

        /// <summary>
        /// Exposes the binary Notes column as text, converting both ways through Utilities.
        /// </summary>
        public string Notes
        {
            get
            {
                return Utilities.ConvertByteArrayToString(base.Notes);
            }
            set
            {
                base.Notes = Utilities.ConvertStringToByteArray(value);
            }
        }

        /// <summary>
        /// IsTrainer, IsSupervisor and ExcludeFromAssignments all read a null column as false and
        /// store 1 or 0.
        /// </summary>
        public bool IsTrainer
        {
            get
            {
                if (this.IsColumnNull(Personnel.ColumnNames.IsTrainer))
                {
                    return false;
                }
                return (base.IsTrainer == 1);
            }
            set
            {
                if (value)
                {
                    base.IsTrainer = 1;
                }
                else
                {
                    base.IsTrainer = 0;
                }
            }
        }

        public bool IsSupervisor
        {
            get
            {
                if (this.IsColumnNull(Personnel.ColumnNames.IsSupervisor))
                {
                    return false;
                }
                return (base.IsSupervisor == 1);
            }
            set
            {
                if (value)
                {
                    base.IsSupervisor = 1;
                }
                else
                {
                    base.IsSupervisor = 0;
                }
            }
        }
        public bool ExcludeFromAssignments
        {
            get
            {
                if (this.IsColumnNull(Personnel.ColumnNames.ExcludeFromAssignments))
                {
                    return false;
                }
                return (base.ExcludeFromAssignments == 1);
            }
            set
            {
                if (value)
                {
                    base.ExcludeFromAssignments = 1;
                }
                else
                {
                    base.ExcludeFromAssignments = 0;
                }
            }
        }

        /// <summary>
        /// Defaults to "Data Entry". Save passes it to the audit log entries it updates, and
        /// SetJobRoles and SetJobRoleSummary copy it to the job-function rows they save.
        /// </summary>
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
        /// <summary>
        /// Loads every person whose SUPERVISOR_ID equals this row's ID and reports whether any came
        /// back.
        /// </summary>
        public bool HasDirectReports()
        {
            Personnel objPersonnel = new Personnel();
            objPersonnel.Where.SUPERVISOR_ID.Value = PersonnelID;
            objPersonnel.Where.SUPERVISOR_ID.Operator = WhereParameter.Operand.Equal;
            objPersonnel.Query.Load();
            return (objPersonnel.RowCount > 0);
        }

        /// <summary>
        /// Same query for an ID supplied by the caller, with no loaded instance needed.
        /// </summary>
        public static bool HasDirectReports(int PersonID)
        {
            Personnel objPersonnel = new Personnel();
            objPersonnel.Where.SUPERVISOR_ID.Value = PersonID;
            objPersonnel.Where.SUPERVISOR_ID.Operator = WhereParameter.Operand.Equal;
            objPersonnel.Query.Load();
            return (objPersonnel.RowCount > 0);
        }
        /// <summary>
        /// Repoints every report of FromSupervisorID to ToSupervisorID, or clears the supervisor
        /// when ToSupervisorID is negative. The changes are written in one Save, which goes through
        /// the checked Save(true), so each moved row is validated and audit-stamped. The new
        /// supervisor's IsSupervisor flag is then set if it is not set already.
        /// </summary>
        public static void ReassignDirectReports(int FromSupervisorID, int ToSupervisorID)
        {
            Personnel objPersonnel = new Personnel();

            objPersonnel.Where.SUPERVISOR_ID.Value = FromSupervisorID;
            objPersonnel.Where.SUPERVISOR_ID.Operator = WhereParameter.Operand.Equal;
            objPersonnel.Query.Load();
            if (objPersonnel.RowCount > 0)
            {
                // The do-while relies on the RowCount > 0 check above, so the cursor is on a real
                // row before the first iteration.
                do
                {
                    //  if my replacement is less than zero, set me to null
                    if (ToSupervisorID < 0)
                    {
                        objPersonnel.SetColumnNull(Personnel.ColumnNames.SUPERVISOR_ID);
                    }
                    else
                    {
                        //  if my replacement is a real person, then set me to that person
                        objPersonnel.SUPERVISOR_ID = ToSupervisorID;
                    }
                } while (objPersonnel.MoveNext());
                objPersonnel.Save();
            }

            Personnel sup = new Personnel();
            sup.LoadByPrimaryKey(ToSupervisorID);
            // If no row matches ToSupervisorID, for example after clearing to null, there is
            // nobody to promote.
            if (sup.RowCount == 0)
                return;
            if (!sup.IsSupervisor)
            {
                sup.IsSupervisor = true;
                sup.Save();
            }
        }

        /// <summary>
        /// Skips Authorization.CheckModifyPriviliges but still runs every validation and the audit
        /// and event steps in Save(bool).
        /// </summary>
        public void SaveWithoutAuthorizationCheck()
        {
            this.Save(false);
        }
        /// <summary>
        /// The parameterless override always checks modify privileges first; dOOdads callers that
        /// call Save() get this path.
        /// </summary>
        public override void Save()
        {
            this.Save(true);
        }

        /// <summary>
        /// Validates and stamps each loaded row, writes them all with one base.Save, then updates
        /// audit entries and raises events. Any exception thrown inside the loop aborts before
        /// anything is written. For example, deleting the only active system administrator throws
        /// CannotRemoveLastSystemAdministratorException, and no rows are saved.
        /// </summary>
        public void Save(bool CheckAuthorization)
        {
            if (CheckAuthorization)
            {
                Authorization.CheckModifyPriviliges();
            }
            bool isCurrentUser = false;
            // One transaction ID per call, shared by every added or modified row, so a single
            // audit log entry is updated after the save.
            int tid = AuditTrailLog.UniqueID;
            // Both Hashtables are used as sets: only the keys matter and the values stay null.
            Hashtable deletedPersonnel = new Hashtable();
            Hashtable deletedTransactionIDs = new Hashtable();
            // Captured before the loop and base.Save so the post-save refresh can tell whether the
            // row started out new.
            DataRowState initialState = this.DataRow.RowState;

            if (this.DataRow.RowState != DataRowState.Deleted)
            {
                this.Rewind();	// this is to ensure a position if the DataRow was newly loaded

            }

            // Visits the current row and every row after it through MoveNext.
            do
            {
                switch (this.DataRow.RowState)
                {
                    case DataRowState.Added:
                        // Timestamps are stored in UTC;
                        // RequiredCoursesIndividual.ConvertUTCToLocalTime converts its own copies
                        // for display.
                        DateCreated = DateTime.UtcNow;
                        DateUpdated = DateTime.UtcNow;
                        TransactionID = tid;
                        break;
                    case DataRowState.Modified:
                        DateUpdated = DateTime.UtcNow;
                        TransactionID = tid;
                        if (Utilities.DataColumnChanged(this.DataRow, _Personnel.ColumnNames.Status_ID))
                        {
                            try
                            {
                                // True when the new (Current) status is Inactive (6), meaning the
                                // person is being deactivated, whatever the variable name
                                // suggests.
                                bool changedFromInactive = (
                                    Convert.ToInt32(this.DataRow[_Personnel.ColumnNames.Status_ID, DataRowVersion.Current]) == Convert.ToInt32(Status.Inactive)
                                    );
                                if (changedFromInactive)
                                {
                                    // do not allow an active system admin to inactivate themselves
                                    if (this.DataRow[_Personnel.ColumnNames.LOGINNAME, DataRowVersion.Original].ToString() == CurrentUser.LOGINNAME)
                                    {
                                        throw new AttemptToRemoveLoggedInUserException();
                                    }
                                    // do not allow removal of the last system admin
                                    if (new TrainingManagerUser(this.DataRow[_Personnel.ColumnNames.LOGINNAME, DataRowVersion.Original].ToString()).IsSystemAdministrator)
                                    {
                                        // The stored count is checked before this save is written,
                                        // so a count of 1 means this administrator is the last
                                        // active one and the change is refused.
                                        if (Personnel.OnlyOneActiveSysAdminInDatabase())
                                        {
                                            throw new CannotRemoveLastSystemAdministratorException();
                                        }
                                    }
                                }
                            }
                            catch (InvalidLoginNameException)
                            {
                                // ignore it, this person won't be a system admin
                            }
                        }
                        break;
                    // A deleted DataRow has no Current version, so every read in this branch uses
                    // DataRowVersion.Original.
                    case DataRowState.Deleted:
                        // do not allow an active system admin to inactivate themselves
                        if (Personnel.CurrentUser.LOGINNAME == this.DataRow[_Personnel.ColumnNames.LOGINNAME, DataRowVersion.Original].ToString())
                        {
                            throw new AttemptToRemoveLoggedInUserException();
                        }
                        // do not allow removal of the last system admin
                        try
                        {
                            string StatusID = this.DataRow[_Personnel.ColumnNames.Status_ID, DataRowVersion.Original].ToString();
                            // "5" is the text form of Status.Active; the Original value is read as
                            // a string here, not converted.
                            if (StatusID == "5") //active
                            {
                                bool isSysAdmin = new TrainingManagerUser(this.DataRow[_Personnel.ColumnNames.LOGINNAME, DataRowVersion.Original].ToString()).IsSystemAdministrator;
                                if (Personnel.OnlyOneActiveSysAdminInDatabase() && isSysAdmin)
                                {
                                    throw new CannotRemoveLastSystemAdministratorException();
                                }
                            }
                        }
                        catch (InvalidLoginNameException)
                        {
                            // ignore it, this person won't be a system admin
                        }

                        // Assigning through the indexer tolerates several deleted rows that share
                        // one earlier TransactionID, while Add on the next line would throw
                        // ArgumentException if the same PersonnelID appeared twice.
                        deletedTransactionIDs[Convert.ToInt32(this.DataRow["TransactionID", DataRowVersion.Original])] = null;
                        deletedPersonnel.Add(Convert.ToInt32(this.DataRow[_Personnel.ColumnNames.PersonnelID, DataRowVersion.Original]), null);
                        break;
                }
                // The checks below apply only to rows being inserted or updated; deleted and
                // untouched rows skip them.
                if (this.DataRow.RowState != DataRowState.Deleted && this.DataRow.RowState != DataRowState.Unchanged)
                {
                    // v2.1.0 new  checks
                    if (string.IsNullOrEmpty(s_FirstName) && string.IsNullOrEmpty(s_LastName))
                    {
                        throw new MissingFirstAndLastNameException();
                    }
                    // Runs before the duplicate check so that the generated number, not an empty
                    // one, is what gets checked.
                    handleAutoBarcode();
                    if (this.DataRow.RowState == DataRowState.Added || Utilities.DataColumnChanged(this.DataRow, _Personnel.ColumnNames.PersonnelBarcode))
                    {
                        //  check for personnel number duplicates
                        if (PersonnelNumberExists(PersonnelBarcode))
                        {
                            throw new InvalidPersonnelNumberException("Cannot add duplicate personnel numbers.  Personnel Number '" + PersonnelBarcode + "' has already been added.");
                        }
                        if (string.IsNullOrEmpty(s_PersonnelBarcode))
                        {
                            throw new MissingPersonnelNumberException("The personnel number is a required field.");
                        }
                    }
                    if (Utilities.DataColumnChanged(this.DataRow, _Personnel.ColumnNames.LOGINNAME))
                    {
                        //  check for login name duplicates
                        if (LoginNameExists(s_LOGINNAME))
                        {
                            throw new DuplicateLoginNameException("The login name '" + s_LOGINNAME + "' is already in use.  Please enter a unique login name.");
                        }
                        // only need to protect the login name from being removed if someone is logged in.
                        //  ...setup
                        if (Personnel.CurrentUser.RowCount > 0 && this.DataRow.RowState != DataRowState.Added)
                        {
                            //  ...is the login name being removed or changed when it shouldn't be?  
                            if (string.IsNullOrEmpty(this.DataRow[_Personnel.ColumnNames.LOGINNAME, DataRowVersion.Current].ToString()))
                            {
                                throw new InvalidLoginNameException("The login name cannot be set to blank for the currently logged in user.");
                            }
                            //  ...is this the currently logged in user?
                            if (CurrentUser.LOGINNAME == this.DataRow[_Personnel.ColumnNames.LOGINNAME, DataRowVersion.Original].ToString())
                            {
                                // Recorded so CurrentUser can be rebuilt from the new login name
                                // after the write succeeds.
                                isCurrentUser = true;
                            }
                        }
                    }
                }
            } while (this.MoveNext());	// this is to save all the changes to the DataRow if it was newly loaded
            // A single write covers every inserted, updated and deleted row that the loop
            // validated.
            base.Save();	// this is to save any pending changes on the DataRow 

            // v2.1.0
            if (initialState == DataRowState.Added)
            {
                // A newly inserted row is reloaded so that values set in the database, such as a
                // trigger-assigned barcode, show in this object.
                this.RefreshTriggerChangeValues();
            }

            // The entry for this call's transaction ID is updated, and so is the original entry of
            // each deleted row.
            AuditTrailLog.UpdateLogEntryWithUserDetails(tid, AuditSource);
            foreach (int deletedTransactionID in deletedTransactionIDs.Keys)
            {
                AuditTrailLog.UpdateLogEntryWithUserDetails(deletedTransactionID, AuditSource);
            }

            // v2.1.0
            if (this.PersonnelSaved != null)
            {
                this.PersonnelSaved(this, null);
            }
            if (PersonnelListChanged != null)
            {
                PersonnelListChanged(null, null);
            }
            if (deletedPersonnel.Count > 0 && PersonnelDeleted != null)
            {
                PersonnelDeleted(deletedPersonnel, null);
            }

            // Keeps the shared CurrentUser in step when the logged-in user's own login name was
            // changed.
            if (isCurrentUser)
            {
                CurrentUser = new TrainingManagerUser(this.LOGINNAME);
            }
        }

        // to get the values of any row changed because of a trigger
        public void RefreshTriggerChangeValues()
        {
            // This only acts when exactly one row is loaded. It reloads that row by primary key
            // and copies back PersonnelBarcode and TransactionID, and AcceptChanges then keeps
            // those copied values from counting as pending edits.
            if (this.RowCount == 1)
            {
                Personnel p = new Personnel();
                p.LoadByPrimaryKey(this.PersonnelID);

                this.PersonnelBarcode = p.PersonnelBarcode;
                this.TransactionID = p.TransactionID;
                this.AcceptChanges();
            }
        }
        /// <summary>
        /// For a new row with AutoBarcode on, a random unused number is always assigned first, so
        /// the empty check below is then false. For example, a new person gets a number like
        /// "4821937", which RefreshTriggerChangeValues later replaces with the stored value.
        /// autoUniqueNumber is only reached for an existing row whose barcode is empty.
        /// </summary>
        private void handleAutoBarcode()
        {
            if (this.AutoBarcode)
            {
                if (this.DataRow.RowState == DataRowState.Added)
                {
                    PersonnelBarcode = tempUniqueNumber;     // just in case the Personnel Number field is shown by accident
                }
                //  build it at the end so if we made the PersonnelID up above, we'll have something to make the number with
                if (string.IsNullOrEmpty(PersonnelBarcode))
                {
                    PersonnelBarcode = this.autoUniqueNumber;
                }
            }
        }

        /// <summary>
        /// Lets batch callers raise the list-changed notification once, after many saves, with a
        /// null sender and null args.
        /// </summary>
        public static void RaisePersonnelListChangedEvent()
        {
            if (PersonnelListChanged != null)
            {
                PersonnelListChanged(null, null);
            }
        }

        /// <summary>
        /// Reports the state of the current row only, not of the whole loaded set.
        /// </summary>
        public DataRowState RowState
        {
            get
            {
                return this.DataRow.RowState;
            }
        }

        /// <summary>
        /// Each attempt builds a new Random and draws from 0 to 9999998 with no padding, so a
        /// result can be short, like "48213". It retries until PersonnelNumberExists finds no other
        /// row using it, which costs one query per attempt.
        /// </summary>
        private string tempUniqueNumber
        {
            get
            {
                string result;
                do
                {
                    result = new Random().Next(9999999).ToString();
                } while (PersonnelNumberExists(result));

                return result;
            }
        }
        /// <summary>
        /// For example, PersonnelID 42 gives "PSN0000042". If that is taken by another row, it
        /// falls back to "PSN" followed by a random number padded to 7 digits.
        /// </summary>
        private string autoUniqueNumber     // v2.1.0
        {
            get
            {
                string result = "PSN" + this.PersonnelID.ToString().PadLeft(7, '0');
                if (!PersonnelNumberExists(result))
                {
                    return result;
                }
                else
                {
                    return "PSN" + tempUniqueNumber.PadLeft(7, '0');
                }
            }
        }
        /// <summary>
        /// Loads only the ID and barcode of the rows with this number. For a row without an ID, any
        /// match counts. Otherwise a match counts unless the first matching row loaded is this row
        /// itself.
        /// </summary>
        private bool PersonnelNumberExists(string personnelNumber)	// v2.1.0
        {
            Personnel p = new Personnel();
            p.Query.AddResultColumn(_Personnel.ColumnNames.PersonnelID);
            p.Query.AddResultColumn(_Personnel.ColumnNames.PersonnelBarcode);
            p.Where.PersonnelBarcode.Value = personnelNumber;
            p.Where.PersonnelBarcode.Operator = WhereParameter.Operand.Equal;
            p.Query.Load();

            if (string.IsNullOrEmpty(s_PersonnelID))
            {
                return (p.RowCount > 0);
            }
            else
            {
                return (p.RowCount > 0) && !(p.PersonnelID == (this.PersonnelID));
            }
        }
        /// <summary>
        /// A static check with no self-exclusion: any row with this number counts, including the
        /// caller's own.
        /// </summary>
        public static bool PersonnelNumberAlreadyExists(string personnelNumber)	// v2.1.0
        {
            Personnel p = new Personnel();
            p.Query.AddResultColumn(_Personnel.ColumnNames.PersonnelID);
            p.Query.AddResultColumn(_Personnel.ColumnNames.PersonnelBarcode);
            p.Where.PersonnelBarcode.Value = personnelNumber;
            p.Where.PersonnelBarcode.Operator = WhereParameter.Operand.Equal;
            p.Query.Load();

            return (p.RowCount > 0);
        }
        /// <summary>
        /// Same pattern as PersonnelNumberExists, applied to the login name.
        /// </summary>
        private bool LoginNameExists(string loginName)	// v2.1.0
        {
            Personnel p = new Personnel();
            p.Query.AddResultColumn(_Personnel.ColumnNames.PersonnelID);
            p.Query.AddResultColumn(_Personnel.ColumnNames.LOGINNAME);
            p.Where.LOGINNAME.Value = loginName;
            p.Where.LOGINNAME.Operator = WhereParameter.Operand.Equal;
            p.Query.Load();

            if (string.IsNullOrEmpty(s_PersonnelID))
            {
                return (p.RowCount > 0);
            }
            else
            {
                return (p.RowCount > 0) && !(p.PersonnelID == (this.PersonnelID));
            }
        }
        /// <summary>
        /// Runs COUNTACTIVESYSADMINS through LoadFromSqlScalar; both zero and one count as "only
        /// one".
        /// </summary>
        public static bool OnlyOneActiveSysAdminInDatabase()
        {
            Personnel p = new Personnel();
            int count = Convert.ToInt32(p.LoadFromSqlScalar("COUNTACTIVESYSADMINS"));
            return count <= 1;
        }
        /// <summary>
        /// Adds the Active status filter to this instance's Where clause and loads the matching
        /// rows into it, returning the Load result.
        /// </summary>
        public bool LoadActive()
        {
            Where.Status_ID.Value = Status.Active;
            Where.Status_ID.Operator = WhereParameter.Operand.Equal;
            return Query.Load();
        }
        /// <summary>
        /// Reconciles the stored job functions with JobRoleIDs, then rebuilds the summary columns.
        /// For example, stored {3, 7} and requested {7, 9} gives: 3 is marked deleted, 7 is removed
        /// from the list as already present, and 9 is added. The caller's ArrayList is changed in
        /// place, and a role ID only matches an existing one if it is held as a boxed int.
        /// </summary>
        public void SetJobRoles(ArrayList JobRoleIDs)
        {
            PersonnelJobFunctions pjf = new PersonnelJobFunctions();
            pjf.AuditSource = AuditSource;
            pjf.Where.Personnel_ID.Value = PersonnelID;
            pjf.Where.Personnel_ID.Operator = WhereParameter.Operand.Equal;
            pjf.Where.Personnel_ID.Conjuction = WhereParameter.Conj.And;
            pjf.Query.Load();

            //  if any exist, remove them then add the new ones (v0.9.1 addition)
            if (pjf.RowCount > 0)
            {
                //  first, see if any job roles have been removed
                do
                {
                    if (JobRoleIDs.Contains(pjf.JobFunction_ID))
                    {
                        JobRoleIDs.Remove(pjf.JobFunction_ID);
                    }
                    else
                    {
                        pjf.MarkAsDeleted();
                    }
                } while (pjf.MoveNext());
            }
            //  and now for any JobRoles that need to be inserted into the DB
            foreach (int JobFunctionID in JobRoleIDs)
            {
                // New rows are appended to the same pjf object, so the single Save below writes
                // the deletions and insertions together.
                pjf.AddNew();
                pjf.Personnel_ID = this.PersonnelID;
                pjf.JobFunction_ID = JobFunctionID;
            }
            pjf.Save();
            // Runs after the job-function save so the summary reflects the stored rows.
            SetJobRoleSummary();
        }
        /// <summary>
        /// Rebuilds JOBROLEIDSUMMARY and JOBROLESUMMARY as comma-separated lists, skipping roles
        /// whose pick-list value no longer exists; for example, roles 3 and 9 give "3, 9". The
        /// result is written through base.Save, which bypasses this class's authorization,
        /// validation, audit stamping and events.
        /// </summary>
        public void SetJobRoleSummary()
        {
            JOBROLEIDSUMMARY = string.Empty;
            JOBROLESUMMARY = string.Empty;

            PersonnelJobFunctions pjf = new PersonnelJobFunctions();
            pjf.AuditSource = AuditSource;
            pjf.Where.Personnel_ID.Value = PersonnelID;
            pjf.Where.Personnel_ID.Operator = WhereParameter.Operand.Equal;
            pjf.Query.Load();
            if (pjf.RowCount > 0)
            {
                do
                {
                    //	only select the job role if it exists (this is to fix the problem where someone
                    //		removes the job role when dependant records exist, causing the personnel to have
                    //		an invalid job role in the PersonnelJobFunctions table)
                    if (jobExists(pjf.JobFunction_ID))
                    {
                        this.JOBROLEIDSUMMARY += pjf.JobFunction_ID + ", ";
                        this.JOBROLESUMMARY += jobRoleDescription(pjf.JobFunction_ID) + ", ";
                    }
                } while (pjf.MoveNext());
            }

            // Any non-empty summary ends in ", ", so the last two characters are cut; an empty
            // summary is left as it is.
            if (JOBROLESUMMARY.Length > 1)
            {
                JOBROLESUMMARY = JOBROLESUMMARY.Substring(0, JOBROLESUMMARY.Length - 2);
            }
            if (JOBROLEIDSUMMARY.Length > 1)
            {
                JOBROLEIDSUMMARY = JOBROLEIDSUMMARY.Substring(0, JOBROLEIDSUMMARY.Length - 2);
            }
            base.Save();
        }
        /// <summary>
        /// Loads every person and filters on the ID summary so jobRoleID matches only as a whole
        /// list element: alone, first, in the middle or last. For example, 3 matches "3", "3, 9",
        /// "1, 3, 9" and "1, 3", but not "13, 9". Each matching row then rebuilds and saves its
        /// summaries.
        /// </summary>
        public static void UpdateRelatedJobRoles(int jobRoleID)
        {
            Personnel p = new Personnel();
            p.LoadAll();
            p.Filter = Personnel.ColumnNames.JOBROLEIDSUMMARY +
                " = '" + jobRoleID + "'" +
                " OR " + Personnel.ColumnNames.JOBROLEIDSUMMARY +
                " LIKE '" + jobRoleID + ", %'" +
                " OR " + Personnel.ColumnNames.JOBROLEIDSUMMARY +
                " LIKE '%, " + jobRoleID + ", %'" +
                " OR " + Personnel.ColumnNames.JOBROLEIDSUMMARY +
                " LIKE '%, " + jobRoleID + "'";

            if (p.RowCount == 0)
                return;

            do
            {
                p.SetJobRoleSummary();
            } while (p.MoveNext());
        }
        /// <summary>
        /// Returns the display text of this ID in the JobRoles pick list, or an empty string when
        /// it is not there.
        /// </summary>
        private string jobRoleDescription(int jobRoleID)
        {
            PickListValues plv = new PickListValues();
            plv.Where.PickList_ID.Value = PickList.JobRoles;
            plv.Where.PickList_ID.Operator = WhereParameter.Operand.Equal;
            plv.Where.PickList_ID.Conjuction = WhereParameter.Conj.And;
            plv.Where.PickListValueID.Value = jobRoleID;
            plv.Where.PickListValueID.Operator = WhereParameter.Operand.Equal;
            plv.Where.PickListValueID.Conjuction = WhereParameter.Conj.And;
            plv.Query.Load();

            if (plv.RowCount == 0)
            {
                return string.Empty;
            }

            return plv.DisplayText;
        }
        /// <summary>
        /// Same pick-list query as jobRoleDescription, used only for presence, so SetJobRoleSummary
        /// never adds a blank description.
        /// </summary>
        private bool jobExists(int jobRoleID)
        {
            PickListValues plv = new PickListValues();
            plv.Where.PickList_ID.Value = PickList.JobRoles;
            plv.Where.PickList_ID.Operator = WhereParameter.Operand.Equal;
            plv.Where.PickList_ID.Conjuction = WhereParameter.Conj.And;
            plv.Where.PickListValueID.Value = jobRoleID;
            plv.Where.PickListValueID.Operator = WhereParameter.Operand.Equal;
            plv.Where.PickListValueID.Conjuction = WhereParameter.Conj.And;
            plv.Query.Load();

            return (plv.RowCount > 0);
		}
        /// <summary>
        /// Returns a Hashtable that maps PersonnelID to DisplayNameAndNumber for everyone in the
        /// group, plus everyone in its descendant groups when RecurseChildGroups is set. An unknown
        /// group is still queried, with an empty name. Each person has a single PersonnelGroup_ID,
        /// so no ID is added twice.
        /// </summary>
        public static Hashtable GetChildPersonnel(int PersonnelGroupID, bool RecurseChildGroups)
        {
            Hashtable p = new Hashtable();
            Hashtable groups = new Hashtable();

            string topGroupName = string.Empty;
            PersonnelGroups pg = new PersonnelGroups();
            pg.LoadByPrimaryKey(PersonnelGroupID);
            if (pg.RowCount > 0)
            {
                topGroupName = pg.PersonnelGroupName;
            }

            if (RecurseChildGroups)
            {
                groups = PersonnelGroups.GetChildGroups(PersonnelGroupID, true);
            }
            //  now add the PG that was selected
            groups.Add(PersonnelGroupID, topGroupName);

            //  and get the personnel for each group
            if (groups.Count > 0)
            {
                foreach (DictionaryEntry de in groups)
                {
                    Personnel ps = new Personnel();
                    int iPGID = Convert.ToInt32(de.Key);
                    ps.Where.PersonnelGroup_ID.Value = iPGID;
                    ps.Where.PersonnelGroup_ID.Operator = WhereParameter.Operand.Equal;
                    ps.Query.Load();
                    if (ps.RowCount > 0)
                    {
                        do
                        {
                            p.Add(ps.PersonnelID, ps.DisplayNameAndNumber);
                        } while (ps.MoveNext());
                    }
                }
            }
            return p;
        }
        /// <summary>
        /// Counts transcript rows for the given people by building Personnel_ID conditions joined
        /// with OR. The query is loaded in batches of roughly 1000 conditions and the row counts
        /// are summed. Because each condition is added before the batch check, the 1001st person's
        /// condition still goes into the first batch. An empty table returns 0 at once.
        /// </summary>
        public static int CountRelatedTranscriptEntries(Hashtable personnel)
        {
            if (personnel.Count == 0)
            {
                return 0;
            }
            int total = 0;
            int count = 0;
            Transcript t = new Transcript();
            t.Query.AddResultColumn(Transcript.ColumnNames.TranscriptID);
            foreach (DictionaryEntry pe in personnel)
            {
                int pid = Convert.ToInt32(pe.Key);
                WhereParameter wp = t.Where.TearOff.Personnel_ID;

                wp.Value = pid;
                wp.Conjuction = WhereParameter.Conj.Or;
                if (count == 1000)
                {
                    t.Query.Load();
                    total += t.RowCount;
                    t = new Transcript();
                    t.Query.AddResultColumn(Transcript.ColumnNames.TranscriptID);
                    count = 0;
                }
                count++;
            }
            // The leftover partial batch is loaded only if it has conditions.
            if (t.Query.ParameterCount > 0)
            {
                t.Query.Load();
            }
            total += t.RowCount;
            return total;
        }
        /// <summary>
        /// Reuses one Personnel object, reloading it by key for each entry. Each Save runs the full
        /// checks, so an exception such as the last-administrator rule stops the loop, and the
        /// people saved before it stay saved. The finally block always restores the cursor, clears
        /// the batch flag and raises one list-changed event.
        /// </summary>
        public static void SetPersonnelInactive(Hashtable personnel)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                BatchUpdateInProgress = true;

                Personnel p = new Personnel();
                foreach (DictionaryEntry de in personnel)
                {
                    p.LoadByPrimaryKey(Convert.ToInt32(de.Key));
                    if (p.RowCount > 0)
                    {
                        p.Status_ID = Convert.ToInt32(Status.Inactive);
                        p.Save();
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Personnel.BatchUpdateInProgress = false;
                RaisePersonnelListChangedEvent();
            }
        }
        /// <summary>
        /// Same batch pattern as SetPersonnelInactive, but each person is marked deleted and saved
        /// one at a time, so Save's delete-branch rules apply to each of them.
        /// </summary>
        public static void DeletePersonnel(Hashtable personnel)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                BatchUpdateInProgress = true;

                Personnel p = new Personnel();

                foreach (DictionaryEntry de in personnel)
                {
                    p.LoadByPrimaryKey(Convert.ToInt32(de.Key));
                    if (p.RowCount > 0)
                    {
                        p.MarkAsDeleted();
                        p.Save();
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Personnel.BatchUpdateInProgress = false;
                RaisePersonnelListChangedEvent();
            }
        }
        /// <summary>
        /// Uses the same format as DisplayNameAndNumber but returns an empty string for -1 or an ID
        /// with no row, instead of "[New Person]".
        /// </summary>
        public static string GetPersonnelNameAndNumberByID(int PersonnelID)
        {

            string result = string.Empty;
            if (PersonnelID == -1)
            {
                return result; 
            }
            Personnel p = new Personnel();
            p.LoadByPrimaryKey(PersonnelID);
            if (p.RowCount > 0)
            {
                result = p.s_LastName + ", " + p.s_FirstName + " (" + p.s_PersonnelBarcode + ")";
            }
            return result;
        }

        /// <summary>
        /// PersonnelSaved is per instance, while PersonnelDeleted and PersonnelListChanged are
        /// static, so their subscribers hear about saves from any instance.
        /// </summary>
        public event EventHandler PersonnelSaved;   // v2.1.0
        public static event EventHandler PersonnelDeleted;   // v2.1.0
        public static event EventHandler PersonnelListChanged;   // v2.1.0
        /// <summary>
        /// Shared by the whole application and read through CurrentUser, which substitutes an empty
        /// user while this is null.
        /// </summary>
        private static TrainingManagerUser currentUser;
        private static bool batchUpdateInProgress = false;
        private string auditSource = "Data Entry";       // v2.1.0
    }

	/// <summary>
	/// Thrown by Save when deactivating or deleting a system administrator while
	/// OnlyOneActiveSysAdminInDatabase reports one or none.
	/// </summary>
	public class CannotRemoveLastSystemAdministratorException : ApplicationException
	{
		//Constructors
		public CannotRemoveLastSystemAdministratorException() {}
		public CannotRemoveLastSystemAdministratorException(string s) : base(s) {}
		public CannotRemoveLastSystemAdministratorException(string s, Exception ex) : base(s, ex) {}
	}

	/// <summary>
	/// Thrown by Save when a new or changed personnel number is already used by another row.
	/// </summary>
	public class InvalidPersonnelNumberException : ApplicationException
	{
		public InvalidPersonnelNumberException() {}
		public InvalidPersonnelNumberException(string s) : base(s) {}
		public InvalidPersonnelNumberException(string s, Exception ex) : base(s, ex) {}
	}

	/// <summary>
	/// Thrown by Save when a changed login name is already used by another person.
	/// </summary>
	public class DuplicateLoginNameException : ApplicationException
	{
		public DuplicateLoginNameException() {}
		public DuplicateLoginNameException(string s) : base(s) {}
		public DuplicateLoginNameException(string s, Exception ex) : base(s, ex) {}
	}

	/// <summary>
	/// Save throws this when an existing row's login is blanked while someone is logged in, and
	/// swallows it around its administrator lookups.
	/// </summary>
	public class InvalidLoginNameException : ApplicationException
	{
		public InvalidLoginNameException() {}
		public InvalidLoginNameException(string s) : base(s) {}
		public InvalidLoginNameException(string s, Exception ex) : base(s, ex) {}
	}

	/// <summary>
	/// Thrown by Save when the logged-in user's own record is deactivated or deleted.
	/// </summary>
	public class AttemptToRemoveLoggedInUserException : ApplicationException
	{
		public AttemptToRemoveLoggedInUserException() {}
		public AttemptToRemoveLoggedInUserException(string s) : base( s ) {}
		public AttemptToRemoveLoggedInUserException(string s, Exception ex) : base(s, ex) {}
	}

	// v2.1.0
	public class MissingFirstAndLastNameException : ApplicationException
	{
		/// <summary>
		/// Thrown by Save when an added or modified row has neither a first nor a last name.
		/// </summary>
		public MissingFirstAndLastNameException() { }
		public MissingFirstAndLastNameException(string s) : base(s) { }
		public MissingFirstAndLastNameException(string s, Exception ex) : base(s, ex) { }
	}
	public class MissingPersonnelNumberException : ApplicationException
	{
		/// <summary>
		/// Thrown by Save when a new or changed row ends up with an empty personnel number.
		/// </summary>
		public MissingPersonnelNumberException() { }
		public MissingPersonnelNumberException(string s) : base(s) { }
		public MissingPersonnelNumberException(string s, Exception ex) : base(s, ex) { }
	}

	public class MissingPersonException : ApplicationException
	{
		public MissingPersonException() { }
		public MissingPersonException(string s) : base(s) { }
		public MissingPersonException(string s, Exception ex) : base(s, ex) { }
	}	
}
