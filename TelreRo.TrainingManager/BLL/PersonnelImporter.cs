#region

using System;
using System.Collections;
using TelreRo.Common;
using TelreRo.Common.Csv;
using MyGeneration.dOOdads;

#endregion

namespace TelreRo.TrainingManager.BLL
{
    /// <summary>
    /// Represents a personnel importer object.
    /// </summary>
    public class PersonnelImporter : BusinessEntityImporterBase, IBusinessEntityImporter
    {
        #region Event Handling

        /// <summary>
        /// Occurs after a record has been imported.
        /// </summary>
        public event EventHandler RecordImported;

        /// <summary>
        /// Occurs after a field has been skipped.
        /// </summary>
        public new event EventHandler FieldSkipped;

        /// <summary>
        /// Occurs after a record has been skipped.
        /// </summary>
        public event EventHandler RecordSkipped;

        /// <summary>
        /// Occurs once the import process has started.
        /// </summary>
        public event EventHandler ImportStarted;

        /// <summary>
        /// Occurs once the import process has completed.
        /// </summary>
        public event EventHandler ImportCompleted;

        #endregion

        #region Data Members

        /// <summary>
        /// DisplayText -&gt; PickListValueID for job roles. Loaded at the start of an import and
        /// extended by addJobRole. Keys are exact strings, so lookups are case-sensitive.
        /// </summary>
        private Hashtable jobRolesList;
        private bool updateMatchingRecords;

        #endregion

        /// <summary>
        /// Creates a new instance of the <see cref="PersonnelImporter"/> class.
        /// </summary>
        /// <param name="UpdateMatchingRecords">If set to <c>true</c> matching records will be updated instead of creating new ones.</param>
        public PersonnelImporter(bool UpdateMatchingRecords)
        {
            BusinessEntity = new Personnel();
            this.updateMatchingRecords = UpdateMatchingRecords;
        }

        #region IBusinessEntityImporter Members

        /// <summary>
        /// Starts the import.
        /// </summary>
        public void BeginImporting()
        {
            // Raised before the try, so if a handler throws here the finally block never runs and
            // ImportCompleted is not raised.
            if (ImportStarted != null)
                ImportStarted(null, null);

            try
            {
                // The base event is static. Removing the handler in finally keeps repeated imports
                // from stacking handlers.
                BusinessEntityImporterBase.FieldSkipped += BusinessEntityImporterBase_FieldSkipped;

                // Must precede addDependentFieldValues, because addJobRole writes into
                // jobRolesList.
                loadJobRolesHashTable();

                BusinessEntityImporterBase.LoadPersonnel();
                // Cleared in finally and followed by one list-changed notification, so a failing
                // step cannot leave the flag set.
                Personnel.BatchUpdateInProgress = true;
                ClearImportErrorLog();

                // Lookup values and job roles are created before any record is copied, so the
                // records can refer to them. A lookup failure here propagates and no records are
                // imported.
                addDependentFieldValues(CsvFile);
                fillFromCsv(CsvFile);
                // Runs after every record is saved, so supervisors named in this file are
                // included.
                updateSupervisorCheckBox();
            }
            finally
            {
                if (ImportCompleted != null)
                    ImportCompleted(null, null);

                Personnel.BatchUpdateInProgress = false;
                Personnel.RaisePersonnelListChangedEvent();
                BusinessEntityImporterBase.FieldSkipped -= BusinessEntityImporterBase_FieldSkipped;
            }
        }

        /// <summary>
        /// Checks the content of the source file to make sure it contains data that can be mapped to the destination file.
        /// </summary>
        public bool CheckSourceFile()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Checks the data in the import file to see if any values are missing in the lookup tables.
        /// If there are any missing lookup values, the routine adds them to the table.
        /// </summary>
        private void addMissingLookUpValues()
        {
            // DestinationColumns and SourceColumns are taken to be parallel by index.
            for (int i = 0; i < DestinationColumns.Count; i++)
            {
                DestinationFieldInfo fi = (DestinationFieldInfo) DestinationColumns[i];
                SourceFieldInfo sourceColumn = (SourceFieldInfo) SourceColumns[i];

                if (fi.FieldType == "Lookup")
                {
                    // Each distinct value is trimmed, then cut to MaxFieldLength. Example: with a
                    // limit of 50, a 60-character value keeps its first 50 characters. Values
                    // differing only in case or surrounding spaces resolve to one lookup once the
                    // first is added, because the lookup is case-insensitive.
                    ArrayList fieldValues = CsvFile.GetDistinctValues(sourceColumn.FieldNumber);
                    foreach (object fieldValue in fieldValues)
                    {
                        string trimmedFieldValue = fieldValue.ToString().Trim();
                        if (trimmedFieldValue.Length > fi.MaxFieldLength)
                        {
                            //trim short text fields to the appropriate length
                            trimmedFieldValue = trimmedFieldValue.Remove(fi.MaxFieldLength);
                        }

                        try
                        {
                            //Look up the field value.  If no exception occurs, it already exists.
                            SchemaVersion.CaseInsensitiveLookupValue(fi.SourceTable, fi.SourceDisplayField, trimmedFieldValue, fi.SourceValueField);
                        }
                        catch (MissingLookUpException)
                        {
                            //field not found
                            addLookupValue(fi, trimmedFieldValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the data in the import file to see if any job roles are missing in the lookup tables.
        /// If there are any missing lookup values, the routine adds them to the table.
        /// </summary>
        private void addMissingJobRoles()
        {
            // -1 means no source column is mapped to job roles.
            int sourceColumnNumber = getSourceColumnNumber("Job Role");
            if (sourceColumnNumber == -1)
                return;

            ArrayList fieldValues = CsvFile.GetDistinctValues(sourceColumnNumber);

            foreach (object fieldValue in fieldValues)
            {
                // A cell may hold several roles. Example: "Nurse, Driver" gives "Nurse" and "
                // Driver". The cut to 50 happens before Trim, here and in getJobRoleID alike, so
                // both produce the same key.
                string[] roles = fieldValue.ToString().Split(',');

                foreach (string job in roles)
                {
                    string trimmedRoleValue = job;

                    //Job roles longer than the short string limit are truncated.
                    if (trimmedRoleValue.Length > 50)
                    {
                        trimmedRoleValue = job.Remove(50);
                    }

                    PickListValues job_pl = new PickListValues();
                    job_pl.Where.PickList_ID.Value = PickList.JobRoles;
                    job_pl.Where.PickList_ID.Operator = WhereParameter.Operand.Equal;
                    job_pl.Where.PickList_ID.Conjuction = WhereParameter.Conj.And;
                    job_pl.Where.DisplayText.Value = trimmedRoleValue.Trim();
                    job_pl.Where.DisplayText.Operator = WhereParameter.Operand.Equal;
                    job_pl.Query.Load();
                    // Existence is checked in the database, not in jobRolesList.
                    if (job_pl.RowCount < 1)
                    {
                        //field not found
                        addJobRole(trimmedRoleValue.Trim());
                    }
                }
            }
        }

        /// <summary>
        /// Adds a new job role if one doesn't exist.
        /// </summary>
        /// <param name="JobRole">The job role.</param>
        private void addJobRole(string JobRole)
        {
            // Empty pieces, as from "a,,b" or a trailing comma, are skipped.
            if (string.IsNullOrEmpty(JobRole))
                return;

            PickListValues newRole = new PickListValues();
            newRole.AuditSource = "Import";
            newRole.AddNew();
            newRole.PickList_ID = PickList.JobRoles;
            newRole.DisplayText = JobRole;
            newRole.SaveAsAdministrator();
            // Newly created roles enter the cache, so getJobRoleID resolves them for records later
            // in this import.
            if (!jobRolesList.ContainsKey(newRole.DisplayText))
                jobRolesList.Add(newRole.DisplayText, newRole.PickListValueID);
        }

        /// <summary>
        /// Adds the lookup value.
        /// </summary>
        /// <param name="fi">The fi.</param>
        /// <param name="fieldValue">The field value.</param>
        private void addLookupValue(DestinationFieldInfo fi, object fieldValue)
        {
            // Only missing group names can be created. Any other lookup field with a missing value
            // throws and ends the import before any record is copied.
            switch (fi.FieldName)
            {
                case "PersonnelGroupName":
                    if (!string.IsNullOrEmpty(fieldValue.ToString()))
                    {
                        PersonnelGroups pGroup = new PersonnelGroups();
                        pGroup.AuditSource = "Import";
                        pGroup.AddNew();

                        if (fieldValue.ToString().Length > 50)
                        {
                            // The same 50-character limit the PersonnelGroupName setter applies.
                            fieldValue = fieldValue.ToString().Remove(50);
                        }

                        pGroup.PersonnelGroupName = fieldValue.ToString().Trim();
                        // New groups are placed directly under the top-level group.
                        pGroup.ParentPersonnelGroup_ID = -1;
                        pGroup.DateCreated = DateTime.Now;
                        pGroup.DateUpdated = DateTime.Now;
                        // Save() runs the authorization check, and for an added row it overwrites
                        // both dates set above with UTC values.
                        pGroup.Save();
                    }
                    return;

                default:
                    throw new Exception("The field name '" + fi.FieldName + "' for the specified lookup value was not found.");
            }
        }

        /// <summary>
        /// Sets the default values in the entity when creating a new record.
        /// </summary>
        private void setDefaultValues()
        {
            ((Personnel)BusinessEntity).AutoBarcode = BusinessEntity.IsColumnNull("PersonnelBarcode");
            ((Personnel)BusinessEntity).Status_ID = (int)Personnel.Status.Active;
            ((Personnel)BusinessEntity).Classification_ID = 7;
            ((Personnel)BusinessEntity).PersonnelGroup_ID = -1;
            ((Personnel)BusinessEntity).HireDate = DateTime.Today;
            ((Personnel)BusinessEntity).IsTrainer = false;
            ((Personnel)BusinessEntity).IsSupervisor = false;
            ((Personnel)BusinessEntity).ExcludeFromAssignments = false;
            ((Personnel)BusinessEntity).PASSWORDHASH = null;
        }

        /// <summary>
        /// Adds the values from the source file that are dependencies for the import if they don't already exist in the database.
        /// </summary>
        /// <param name="CsvFile"></param>
        private void addDependentFieldValues(CachedCsvReader CsvFile)
        {
            //some database fields are referenced to lookup lists that need to have records created based on what is found in the import source
            addMissingLookUpValues();
            addMissingJobRoles(); //create new job roles on personnel import based on source column data 
            AddMissingPickListValues(CsvFile); //create new PickList values of selected types
        }

        /// <summary>
        /// Matching order: barcode first, then login if the barcode found nothing. A first and last
        /// name match is tried only when neither a barcode nor a login column is mapped. Any
        /// barcode or login hit updates the first row found. A name match must hit exactly one row;
        /// zero or several rows create a new record.
        /// </summary>
        private void fillFromCsv(CachedCsvReader CsvFile)
        {
            int jobRoleColumn = getSourceColumnNumber("Job Role");
            int personnelNumberColumn = getSourceColumnNumber("Personnel Number");
            int loginIdColumn = getSourceColumnNumber("Login");
            int firstNameColumn = getSourceColumnNumber("First Name");
            int lastNameColumn = getSourceColumnNumber("Last Name");

            CsvFile.MoveToStart();

            while (CsvFile.ReadNextRecord())
            {
                bool createNewRecord;
                try
                {
                    // A fresh entity per record, so rows loaded or edited for a failed record do
                    // not carry into the next one.
                    BusinessEntity = new Personnel();
                    createNewRecord = true;

                    if (updateMatchingRecords)
                    {
                        if (personnelNumberColumn != -1)
                        {
                            ((Personnel)BusinessEntity).Where.PersonnelBarcode.Value = CsvFile[personnelNumberColumn].ToString().Trim();
                            ((Personnel)BusinessEntity).Where.PersonnelBarcode.Operator = WhereParameter.Operand.Equal;
                            BusinessEntity.Query.Load();
                            createNewRecord = (BusinessEntity.RowCount == 0);
                        }

                        if (loginIdColumn != -1 && createNewRecord)
                        {
                            string tempLoginName = CsvFile[loginIdColumn].ToString().Trim();

                            if (!string.IsNullOrEmpty(tempLoginName))
                            {
                                BusinessEntity.FlushData();
                                ((Personnel)BusinessEntity).Where.LOGINNAME.Value = tempLoginName;
                                ((Personnel)BusinessEntity).Where.LOGINNAME.Operator = WhereParameter.Operand.Equal;
                                BusinessEntity.Query.Load();
                            }

                            // With an empty login no query runs, and RowCount is still 0 from the
                            // failed barcode search or the fresh entity, so a new record is
                            // created.
                            createNewRecord = (BusinessEntity.RowCount == 0);
                        }

                        if ((firstNameColumn != -1 && lastNameColumn != -1) && personnelNumberColumn == -1 && loginIdColumn == -1 && createNewRecord)
                        {
                            string tempFirstName = CsvFile[firstNameColumn].ToString().Trim();
                            string tempLastName = CsvFile[lastNameColumn].ToString().Trim();

                            if (!string.IsNullOrEmpty(tempFirstName) && !string.IsNullOrEmpty(tempLastName))
                            {
                                BusinessEntity.FlushData();
                                ((Personnel)BusinessEntity).Where.FirstName.Value = tempFirstName;
                                ((Personnel)BusinessEntity).Where.FirstName.Operator = WhereParameter.Operand.Equal;
                                ((Personnel)BusinessEntity).Where.FirstName.Conjuction = WhereParameter.Conj.And;
                                ((Personnel)BusinessEntity).Where.LastName.Value = tempLastName;
                                ((Personnel)BusinessEntity).Where.LastName.Operator = WhereParameter.Operand.Equal;
                                ((Personnel)BusinessEntity).Where.LastName.Conjuction = WhereParameter.Conj.And;
                                BusinessEntity.Query.Load();
                            }

                            createNewRecord = (BusinessEntity.RowCount != 1);
                        }
                    }
                    if (createNewRecord)
                    {
                        BusinessEntity.AddNew();
                        setDefaultValues();
                    }

                    CopyCsvRowToBusinessEntity(BusinessEntity);

                    // An empty login is stored as null rather than as an empty string.
                    if (string.IsNullOrEmpty(((Personnel)BusinessEntity).s_LOGINNAME))
                        BusinessEntity.SetColumnNull("LOGINNAME");

                    // A new row starts with AutoBarcode true (its barcode is null when defaults
                    // are set); a number supplied by the file turns it off.
                    if (!string.IsNullOrEmpty(((Personnel)BusinessEntity).s_PersonnelBarcode) && createNewRecord)
                    {
                        ((Personnel)BusinessEntity).AutoBarcode = false;
                    }

                    ((Personnel)BusinessEntity).AuditSource = "Import";

                    // Job roles are set only after the row has been saved.
                    BusinessEntity.Save();

                    if (jobRoleColumn != -1) //we don't clear roles if there is no job role column
                    {
                        // Roles not in jobRolesList are dropped; an empty cell gives an empty
                        // list, which is passed to SetJobRoles.
                        string[] roles = CsvFile[jobRoleColumn].ToString().Split(',');
                        ArrayList jobRoles = getJobRoleIDs(roles);
                        ((Personnel)BusinessEntity).SetJobRoles(jobRoles);
                    }
                    if (RecordImported != null)
                        RecordImported(null, null);
                }
                catch (Exception exc)
                {
                    string message = exc.Message;

                    try
                    {
                        // Rewrites the message only for these constraint names. The inner catch
                        // keeps the original message if building the new one fails.
                        if (message.Contains("INTEG_38") || message.Contains("INTEG_42"))
                        {
                            //try to make this error message somewhat meaningful for the user
                            message = "Cannot import a new record with a duplicate Login Name. Confirm that there is only one login name assigned per personnel number.";
                            message += " Login: " + ((Personnel)BusinessEntity).LOGINNAME + ", Number: " + ((Personnel)BusinessEntity).PersonnelBarcode;
                        }
                    }
                    catch
                    {
                    }

                    // Discards the failed record's edits. The error is logged and the loop
                    // continues with the next record.
                    BusinessEntity.RejectChanges();
                    ExceptionLogger.Log(message, ImportErrorLog);

                    if (RecordSkipped != null)
                        RecordSkipped(null, null);
                }
            }
        }
 
        #region add options

        /// <summary>
        /// Adds the default lookup values.
        /// </summary>
        private void addDefaultLookupValues()
        {
        }

        #endregion

        /// <summary>
        /// Gets the job role IDs for cross table management.
        /// </summary>
        /// <param name="roles">The roles.</param>
        private ArrayList getJobRoleIDs(string[] roles)
        {
            ArrayList jobRoles = new ArrayList();

            foreach (string role in roles)
            {
                if (!string.IsNullOrEmpty(role))
                {
                    int roleID = getJobRoleID(role);
                    if (roleID > -1)
                    {
                        jobRoles.Add(roleID);
                    }
                }
            }

            return jobRoles;
        }

        /// <summary>
        /// Gets the job role ID.
        /// </summary>
        /// <param name="jobRoleValue">The job role value.</param>
        private int getJobRoleID(string jobRoleValue)
        {
            //Job roles longer than the short string limit were added truncated.
            if (jobRoleValue.Length > 50)
                jobRoleValue = jobRoleValue.Remove(50);

            // The key must match the stored DisplayText exactly, including case.
            if (jobRolesList.Contains(jobRoleValue.Trim()))
            {
                return Convert.ToInt32(jobRolesList[jobRoleValue.Trim()]);
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Loads the job roles hash table.
        /// </summary>
        private void loadJobRolesHashTable()
        {
            jobRolesList = new Hashtable();
            PickListValues jobRoles = new PickListValues();
            jobRoles.Where.PickList_ID.Value = PickList.JobRoles;
            jobRoles.Where.PickList_ID.Operator = WhereParameter.Operand.Equal;
            jobRoles.Query.Load();

            if (jobRoles.RowCount > 0)
                do
                {
                    // If two job roles share a DisplayText, the first ID loaded is kept.
                    if (!jobRolesList.ContainsKey(jobRoles.DisplayText))
                    {
                        jobRolesList.Add(jobRoles.DisplayText, jobRoles.PickListValueID);
                    }
                } while (jobRoles.MoveNext());
        }


        /// <summary>
        /// Flags every person who is the supervisor of another person as a supervisor.
        /// </summary>
        private void updateSupervisorCheckBox()
        {
            // Applies to every person named as a supervisor_id, not just imported rows. It only
            // ever sets the flag to 1 and never clears it.
            string Sql = "UPDATE \"Personnel\" personnel1 SET personnel1.\"IsSupervisor\"  = 1 WHERE ((SELECT COUNT(\"PersonnelID\") FROM \"Personnel\" personnel2 WHERE personnel2.supervisor_id = personnel1.\"PersonnelID\") >0);";
            SchemaVersion.RunSqlCommand(Sql);
        }


        #region Properties

        /// <summary>
        /// Gets or sets a string of source file errors.
        /// </summary>
        public string SourceFileErrors { get; set; }

        /// <summary>
        /// Gets or sets the source file warnings.
        /// </summary>
        public Hashtable SourceFileWarnings
        {
            get
            {
                // Created on first read, so the getter never returns null.
                if (sourceFileWarnings == null)
                    sourceFileWarnings = new Hashtable();
                return sourceFileWarnings;
            }
            set
            {
                sourceFileWarnings = value;
            }
        }

        /// <summary>
        /// Gets and sets a string containing the warning details for source file issues.
        /// </summary>
        public string SourceFileWarningsDetail { get; set; }

        #endregion

        #region Field Members

        private Hashtable sourceFileWarnings;

        #endregion

        /// <summary>
        /// Passes the base class's static event on as this instance's event, with a null sender and
        /// args.
        /// </summary>
        void BusinessEntityImporterBase_FieldSkipped(object sender, EventArgs e)
        {
            if (FieldSkipped != null)
                FieldSkipped(null, null);
        }
    }
}
