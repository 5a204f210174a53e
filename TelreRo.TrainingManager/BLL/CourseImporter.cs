using System;
using System.Collections;
using MyGeneration.dOOdads;
using TelreRo.Common;
using TelreRo.Common.Csv;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Imports course records from CsvFile into Courses, one entity per record. A failing record is
	/// logged and skipped, and the rest of the file still imports.
	/// </summary>
	public class CourseImporter : BusinessEntityImporterBase, IBusinessEntityImporter
	{
		public event System.EventHandler RecordImported;
		public event System.EventHandler RecordSkipped;
		public event System.EventHandler FieldSkipped;
		public event EventHandler ImportStarted;
		public event EventHandler ImportCompleted;
		private bool updateMatchingRecords;
		private string sourceFileErrors;
		private System.Collections.Hashtable sourceFileWarnings;
		private string sourceFileWarningsDetail;

		#region Properties
		/// <summary>
		/// The kind of errors which would keep the entire source file from being imported.
		/// </summary>
		public string SourceFileErrors 
		{
			get{return sourceFileErrors;}
			set{sourceFileErrors = value;}
		}
	
		/// <summary>
		/// The kind of errors that would mean that only a portion of a source document could be imported.
		/// </summary>
		public System.Collections.Hashtable SourceFileWarnings 
		{
			get
			{
				if (sourceFileWarnings == null)
				{
					sourceFileWarnings = new Hashtable();
				}
				return sourceFileWarnings;
			}
			set{sourceFileWarnings = value;}
		}
		public string SourceFileWarningsDetail 
		{
			get{return sourceFileWarningsDetail;}
			set{sourceFileWarningsDetail = value;}
		}
		#endregion

		/// <summary>
		/// With UpdateMatchingRecords true, each record is first matched to an existing course by
		/// number, then by title, and updates it instead of adding a row.
		/// </summary>
		public CourseImporter(bool UpdateMatchingRecords):base()
		{
			base.BusinessEntity = new Courses();
			this.updateMatchingRecords = UpdateMatchingRecords;
		}

		/// <summary>
		/// Lookup and pick-list values are added before any record is read, so every record can
		/// resolve them. The finally block runs even if a step throws. It raises ImportCompleted,
		/// clears the batch flag, raises one CourseSaved event for the whole run and detaches the
		/// FieldSkipped forwarder.
		/// </summary>
		public void BeginImporting()
		{
			if(ImportStarted != null)
			{
				ImportStarted(null,null);
			}

			try
			{
				// The base event is static, so this subscription must be removed in the finally
				// block. Otherwise the importer stays referenced and a later import would forward
				// each skipped field twice. Removing with a new delegate works because delegates
				// compare by target and method.
				BusinessEntityImporterBase.FieldSkipped += new System.EventHandler(BusinessEntityImporterBase_FieldSkipped);
				// This static flag is shared with every Courses instance and stays true for the
				// whole run.
				Courses.BatchUpdateInProgress = true;
                ClearImportErrorLog();
				// Must run before fillFromCsv. A category added here is then found when the
				// records are copied.
				addDependentFieldValues(CsvFile);
				fillFromCsv(CsvFile);
                // Runs after all records are saved, so every imported DefaultTrainer_ID is taken
                // into account.
                updateTrainerCheckBox();
			}
			finally
			{
				if(ImportCompleted != null)
				{
					ImportCompleted(null,null);
				}
				Courses.BatchUpdateInProgress = false;
				// Raised once, after the flag is cleared, no matter how many records were saved or
				// skipped.
				Courses.RaiseCourseSavedEvent();
				BusinessEntityImporterBase.FieldSkipped -= new EventHandler(BusinessEntityImporterBase_FieldSkipped);
			}
		}

		public bool CheckSourceFile()
		{
			return true;
		}

		/// <summary>
		/// Assumes DestinationColumns and SourceColumns are parallel, so the same index describes
		/// one mapped column in both lists. Only "Lookup" fields are handled. Each distinct value
		/// is trimmed and cut to the field length before the lookup, the same form in which it
		/// would be added.
		/// </summary>
		private void addMissingLookUpValues()
		{
			// loop thru all the lookup fields
			for(int x=0; x<DestinationColumns.Count;x++)
			{
				DestinationFieldInfo destinationField = (DestinationFieldInfo)DestinationColumns[x];
				SourceFieldInfo sourceField = (SourceFieldInfo)SourceColumns[x];
				if(destinationField.FieldType == "Lookup")
				{
					ArrayList distinctValues = CsvFile.GetDistinctValues(sourceField.FieldNumber);
					foreach(object fieldValue in distinctValues)
					{
						string sFieldValue = fieldValue.ToString().Trim();
						// If a value is too long, shorten it
						if (sFieldValue.Length>destinationField.MaxFieldLength)
						{
							// Keeps the first MaxFieldLength characters. For example, a limit of 5
							// turns "Safety Basics" into "Safet".
							sFieldValue = sFieldValue.Remove(destinationField.MaxFieldLength);
						}
						try
						{
							// The match ignores case, so "safety" finds an existing "Safety" and
							// no duplicate is added. A missing value is signalled only by
							// MissingLookUpException.
							SchemaVersion.CaseInsensitiveLookupValue
								(destinationField.SourceTable,destinationField.SourceDisplayField,sFieldValue ,destinationField.SourceValueField);
						}
						catch (MissingLookUpException)
						{
							// Any lookup field other than CourseCategoryName makes addLookupValue
							// throw. That ends BeginImporting before any record is read.
							addLookupValue(destinationField,sFieldValue);
						}
					}
				}
			}
		}

		/// <summary>
		/// After a new row has been added, we need to be able to set the default value since none will be supplied 
		/// during import.
		/// </summary>
		private void setDefaultValues()
		{
			((Courses)BusinessEntity).AutoBarcode = ((Courses)BusinessEntity).IsColumnNull("CourseNumber");
			((Courses)BusinessEntity).Status_ID = (int)Courses.Status.Active; // Default Status_ID
		}

		/// <summary>
		/// Called after the course is saved, because it needs the CourseID. The version must parse
		/// as an int. An empty or non-numeric version falls to the catch, which only guarantees
		/// that version 1 exists. A bad effective date is logged and today's date is used instead.
		/// </summary>
		private void addOrUpdateCourseVersion(string CourseVersion, string EffectiveDate, string DocumentTitle, string DocumentVersion, string DocumentNumber)
		{
            int courseID = ((Courses)BusinessEntity).CourseID;
            int version = 1;
            DateTime effectiveDate = DateTime.Today;

            try
            {
                version = int.Parse(CourseVersion);

                try
                {
                    effectiveDate = DateTime.Parse(EffectiveDate);
                }
                catch (Exception ex)
                {
                    ExceptionLogger.Log("Unable to parse Effective Date field. " + ex.Message, ImportErrorLog);
                }

                CourseVersionHistory cvh = new CourseVersionHistory();
                cvh.Where.Course_ID.Value = courseID;
                cvh.Where.Course_ID.Operator = WhereParameter.Operand.Equal;
                cvh.Where.Course_ID.Conjuction = WhereParameter.Conj.And;
                cvh.Where.CourseVersion.Value = version;
                cvh.Where.CourseVersion.Operator = WhereParameter.Operand.Equal;
                cvh.Query.Load();
                // A row for the same course and version is overwritten rather than duplicated.
                if (cvh.RowCount == 0)
                {
                    cvh.AddNew();
                }
                cvh.AuditSource = "Import";
                cvh.Course_ID = courseID;
                cvh.CourseVersion = version;
                cvh.EffectiveDate = effectiveDate;
                cvh.RetrainingRequired = true;
                cvh.DocumentTitle = DocumentTitle;
                cvh.DocumentNumber = DocumentNumber;
                cvh.DocumentVersion = DocumentVersion;
                cvh.Save();
            }
            catch (Exception ex)
            {
                // Adds version 1 only when the course has no version rows at all.
                addDefaultCourseVersion(courseID);
                ExceptionLogger.Log("Error adding course version. " + ex.Message, ImportErrorLog);
            }
		}

		/// <summary>
		/// Does nothing if the course already has any version row.
		/// </summary>
		private void addDefaultCourseVersion(int CourseID)
		{
            CourseVersionHistory cvh = new CourseVersionHistory();
            cvh.Where.Course_ID.Value = CourseID;
            cvh.Where.Course_ID.Operator = WhereParameter.Operand.Equal;
            cvh.Query.Load();
            if (cvh.RowCount == 0)
            {
                cvh.AddNew();
                cvh.Course_ID = CourseID;
                cvh.AuditSource = "Import";
                cvh.RetrainingRequired = true;
                cvh.CourseVersion = 1;
                cvh.EffectiveDate = DateTime.Today;
                cvh.Save();
            }

		}



		/// <summary>
		/// This method is deliberately kept as simple as possible until one of the class requiring this 
		/// behavior and adopt the needed behavior into a more appropriate class name. For example,
		/// new course categories could be created on import as a way to quickly add new data into
		/// an empty database.
		/// </summary>
		private void addLookupValue(DestinationFieldInfo fi, object fieldValue)
		{
			
			// Only CourseCategoryName can be created. An empty value adds nothing. The new
			// category gets -1 as its parent, the same value Courses.Save stores for an absent
			// category.
			switch(fi.FieldName)
			{
				case "CourseCategoryName":
					if(!String.IsNullOrEmpty(fieldValue.ToString()))
					{
						// first CourseCategory, no need to pass a primary key
						CourseCategory cg = new CourseCategory();
						cg.AuditSource = "Import";
						cg.AddNew();
						cg.CourseCategoryName = fieldValue.ToString().Trim();
						cg.ParentCourseCategory_ID = -1;
						cg.DateCreated = DateTime.Now;
						cg.DateUpdated = DateTime.Now;
						cg.Save();
					}
					break;
				default:
					throw new Exception("The field name for the specified lookup value was not found.");
			}
		}
		
		private void addDependentFieldValues(CachedCsvReader CsvFile)
		{
			addMissingLookUpValues();
			AddMissingPickListValues(CsvFile);
		}

		/// <summary>
		/// Each record is handled in its own try block. On failure the unsaved changes are
		/// rejected, the error is logged, RecordSkipped is raised and the loop moves to the next
		/// record.
		/// </summary>
		private void fillFromCsv(CachedCsvReader CsvFile)
		{
			int idxCourseNumber = getSourceColumnNumber("Course Number");
			int idxCourseTitle = getSourceColumnNumber("Course Title");
			CsvFile.MoveToStart();
			while (CsvFile.ReadNextRecord())
			{
                    try
                    {
                        string CourseVersion = getStringValue("Course Version");
                        string EffectiveDate = getStringValue("Effective Date");
                        string DocumentTitle = getStringValue("Document Title");
                        string DocumentVersion = getStringValue("Document Version");
                        string DocumentNumber = getStringValue("Document Number");

                        // Create a new instance of BusinessEntity so that we don't append on to the last one.
                        BusinessEntity = new Courses();
                        // Stays true when matching is off, so every record is added. A duplicate
                        // course number then makes Courses.Save throw and the record is skipped.
                        bool isNewRow = true;
                        if (updateMatchingRecords)
                        {
                            if (idxCourseNumber != -1)
                            {
                                ((Courses)BusinessEntity).Where.CourseNumber.Value = CsvFile[idxCourseNumber].ToString().Trim();
                                ((Courses)BusinessEntity).Where.CourseNumber.Operator = WhereParameter.Operand.Equal;
                                ((Courses)BusinessEntity).Where.CourseNumber.Conjuction = WhereParameter.Conj.And;
                                ((Courses)BusinessEntity).Query.Load();
                                // No course with this number means the title is tried next, if
                                // that column is mapped.
                                isNewRow = ((Courses)BusinessEntity).RowCount == 0;
                            }
                            if (idxCourseTitle != -1 && isNewRow)
                            {
                                // Clears the course-number query and its data before filtering by
                                // title alone.
                                BusinessEntity.FlushData();
                                ((Courses)BusinessEntity).Where.CourseTitle.Value = CsvFile[idxCourseTitle].ToString().Trim();
                                ((Courses)BusinessEntity).Where.CourseTitle.Operator = WhereParameter.Operand.Equal;
                                ((Courses)BusinessEntity).Query.Load();
                                isNewRow = ((Courses)BusinessEntity).RowCount == 0;
                            }
                        }

                        if (isNewRow)
                        {
                            BusinessEntity.AddNew();
                            // Runs before the CSV values are copied, while CourseNumber is still
                            // null, so AutoBarcode starts true. The check after the copy decides
                            // whether it stays on.
                            setDefaultValues();
                        }
                        CopyCsvRowToBusinessEntity(BusinessEntity);
                        // Should only turn off autobarcode if the user has provided a value for this column, and
                        // the insert is a new record.
                        if (!String.IsNullOrEmpty(((Courses)BusinessEntity).s_CourseNumber) && isNewRow)
                        {
                            ((Courses)BusinessEntity).AutoBarcode = false;
                        }
                        // -1 means "no trainer". An unmapped, empty or unknown trainer leaves
                        // DefaultTrainer_ID as it was. An unknown trainer counts as a skipped
                        // field, but the record is still saved.
                        int trainerID = -1;
                        string trainer = getStringValue("Default Trainer");
                        try
                        {
                            if (!String.IsNullOrEmpty(trainer))
                            {
                                trainerID = getPersonnelID(trainer);
                            }
                        }
                        catch (MissingPersonException ex)
                        {
                            ExceptionLogger.Log(ex.Message, ImportErrorLog);
                            if (FieldSkipped != null)
                            {
                                FieldSkipped(null, null);
                            }
                        }
                        if (trainerID > -1)
                        {
                            ((Courses)BusinessEntity).DefaultTrainer_ID = trainerID;
                        }
                        ((Courses)BusinessEntity).AuditSource = "Import";
                        // Checks privileges and validates the course number. Any exception here
                        // skips the record.
                        BusinessEntity.Save();

                        // Called after Save, so a new course already has its CourseID. Errors
                        // inside are handled there, so the record still counts as imported.
                        addOrUpdateCourseVersion(CourseVersion, EffectiveDate, DocumentTitle, DocumentVersion, DocumentNumber);

                        if (RecordImported != null)
                        {
                            RecordImported(null, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Discards the unsaved edits of the current entity so nothing carries into
                        // the next record.
                        BusinessEntity.RejectChanges();
                        ExceptionLogger.Log(ex.Message, ImportErrorLog);
                        if (RecordSkipped != null)
                        {
                            RecordSkipped(null, null);
                        }
                    }
			}
		}

		/// <summary>
		/// Returns an empty string, never null, for an unmapped column.
		/// </summary>
		private string getStringValue(string ColumnName)
		{
			if(isColumnMapped(ColumnName))
			{
				return CsvFile[getSourceColumnNumber(ColumnName)].ToString().Trim();
			}
			return string.Empty;
		}

		/// <summary>
		/// Introduced to remove rules against column names that are common to multiple tables.
		/// </summary>
		/// <param name="ColumnName">The Column Name in the meta data.</param>
		private bool isColumnMapped(string ColumnName)
		{
			return (getSourceColumnNumber(ColumnName) != -1);
		}
        
        /// <summary>
        /// Marks every person who is the default trainer of any course in the whole table, not only
        /// of the imported rows. It only sets IsTrainer to 1 and never clears it.
        /// </summary>
        private void updateTrainerCheckBox()
        {
            string sql =
                  "UPDATE \"Personnel\" personnel1 SET personnel1.\"IsTrainer\"  = 1 "
                + "WHERE ((SELECT COUNT(\"CourseID\") FROM \"Courses\" WHERE \"Courses\".\"DefaultTrainer_ID\" = personnel1.\"PersonnelID\") >0);";
            SchemaVersion.RunSqlCommand(sql);
        }
		/// <summary>
		/// Forwards the base class's static event to this instance's event, with a null sender and
		/// null args.
		/// </summary>
		private void BusinessEntityImporterBase_FieldSkipped(object sender, EventArgs e)
		{
			if(this.FieldSkipped != null)
			{
				this.FieldSkipped(null,null);
			}
		}
	}
}
