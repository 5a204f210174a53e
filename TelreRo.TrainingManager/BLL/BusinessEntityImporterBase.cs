/*
 * Copies each record of a shared CSV reader into a dOOdads business entity, using two parallel
 * column lists where entry i of SourceColumns names the CSV field for entry i of
 * DestinationColumns. CopyCsvRowToBusinessEntity turns pick list, lookup and supervisor cells into
 * foreign key IDs, converts string, byte and boolean cells, and writes each value with SetColumn.
 * A failed ID lookup logs to the error file, raises the static FieldSkipped event and drops only
 * that field. Every piece of state is static and shared by all importers, so CsvFile, both column
 * lists and ImportErrorLog must be set before copying. AddMissingPickListValues should run first
 * so that pick list lookups find the values the file brings in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TelreRo.Common;
using TelreRo.Common.Csv;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL
{
    /// <summary>
    /// Base class with common code for BLL based import objects.
    /// </summary>
    public abstract class BusinessEntityImporterBase
    {
        #region Event Handling

        /// <summary>
        /// Occurs when a field is skipped by the importer.
        /// </summary>
        public static event EventHandler FieldSkipped;
        #endregion

        #region Data Members

        /// <summary>
        /// Error log file that the catch blocks append to and ClearImportErrorLog deletes.
        /// </summary>
        private static FileInfo importErrorLog;
        /// <summary>
        /// Paired by index with destinationColumns; every loop here reads both lists at the same
        /// position i.
        /// </summary>
        private static ArrayList sourceColumns;
        private static ArrayList destinationColumns;
        private static CachedCsvReader csvFile;

        /// <summary>
        /// Cached copy of the whole pick list values table. Each lookup narrows it by resetting
        /// Filter. It stays null until AddMissingPickListValues or GetPickListValue loads it.
        /// </summary>
        private static PickListValues pickListValues;

        private BusinessEntity businessEntity;

        /// <summary>
        /// Cached personnel rows holding only ID, names and barcode. getPersonnelID re-filters it
        /// on each call instead of querying the database.
        /// </summary>
        private static Personnel personnelList;

        #endregion

        #region Methods

        /// <summary>
        /// Clears the import error log.
        /// </summary>
        public static void ClearImportErrorLog()
        {
            // Any exception is swallowed, including the NullReferenceException thrown when no log
            // file has been set.
            try
            {
                if (importErrorLog.Exists)
                {
                    importErrorLog.Delete();
                }
            }
            catch { }
        }

        /// <summary>
        /// Copies the CSV row to business entity.
        /// </summary>
        public static void CopyCsvRowToBusinessEntity(BusinessEntity businessEntity)
        {
            // The count comes from SourceColumns but DestinationColumns is indexed with the same
            // i, so it needs at least as many entries.
            for (int i = 0; i < SourceColumns.Count; i++)
            {
                DestinationFieldInfo fieldInfo = (DestinationFieldInfo) DestinationColumns[i];
                SourceFieldInfo sourceColumn = (SourceFieldInfo) SourceColumns[i];

                // Reads from the record the reader is positioned on, so the caller must already
                // have advanced it with ReadNextRecord.
                object value = CsvFile[sourceColumn.FieldNumber];

                string destinationFieldName = string.Empty;

                // Blank or whitespace-only cells are skipped, which leaves the entity's existing
                // or default value in place.
                if (string.IsNullOrEmpty(value.ToString().Trim()))
                    continue;

                // For entities whose ToString contains "Course", the version, effective date and
                // any document fields are never written from the file.
                if(businessEntity.ToString().Contains("Course") && 
                    (fieldInfo.FieldName == "CourseVersion" || fieldInfo.FieldName == "EffectiveDate" || fieldInfo.FieldName.Contains("Document")))
                        continue;
                
                try
                {
                    switch (fieldInfo.FieldType)
                    {
                        // Trims and truncates before the lookup. For example, "Warehouse Team"
                        // with MaxFieldLength 10 becomes "Warehouse " and then "Warehouse", and
                        // the matching pick list ID is stored under ForeignKey.
                        case "PickList":
                            {
                                value = value.ToString().Trim();
                                if (value.ToString().Length > fieldInfo.MaxFieldLength)
                                {
                                    //trim short text fields to the appropriate length
                                    value = value.ToString().Remove(fieldInfo.MaxFieldLength);
                                }

                                value = GetPickListValue(value.ToString().Trim(), fieldInfo);
                                destinationFieldName = fieldInfo.ForeignKey;
                            }
                            break;

                        // Same truncation as pick lists but with no trim afterwards. The resolved
                        // ID goes into ForeignKey, and a MissingLookUpException raised here is
                        // handled below.
                        case "Lookup":
                            {
                                value = value.ToString().Trim();
                                if (value.ToString().Length > fieldInfo.MaxFieldLength)
                                {
                                    //trim short text fields to the appropriate length
                                    value = value.ToString().Remove(fieldInfo.MaxFieldLength);
                                }

                                value = SchemaVersion.CaseInsensitiveLookupValue(fieldInfo.SourceTable, fieldInfo.SourceDisplayField, value.ToString(),
                                                                                 fieldInfo.SourceValueField);
                                destinationFieldName = fieldInfo.ForeignKey;
                            }
                            break;
                        // Resolves a name, barcode or "name (number)" text to a PersonnelID
                        // through the cached personnel list.
                        case "Supervisor":
                            {
                                value = getPersonnelID(value.ToString());
                                destinationFieldName = fieldInfo.ForeignKey;
                            }
                            break;
                        // Trainer and JobRoleSummary columns are never written by this method.
                        case "Trainer":
                            {
                                continue;
                            }
                        case "JobRoleSummary":
                            {
                                continue;
                            }
                        // Plain columns keep the raw cell value and are written under their own
                        // field name, after the type conversion below.
                        default:
                            destinationFieldName = fieldInfo.FieldName;
                            break;
                    }
                }
                catch (MissingLookUpException exc)
                {
                    // All three handlers act the same way: log the message, raise FieldSkipped
                    // with null sender and args, and move on to the next column. The rest of the
                    // row is still copied.
                    ExceptionLogger.Log(exc.Message, ImportErrorLog);

                    if (FieldSkipped != null)
                        FieldSkipped(null, null);
                    continue;
                }
                catch (MissingPickListException exc)
                {
                    ExceptionLogger.Log(exc.Message, ImportErrorLog);

                    if (FieldSkipped != null)
                        FieldSkipped(null, null);
                    continue;
                }
                catch (MissingPersonException exc)
                {
                    ExceptionLogger.Log(exc.Message, ImportErrorLog);

                    if (FieldSkipped != null)
                        FieldSkipped(null, null);
                    continue;
                }

                //massage inputs so that they have the correct type
                if (fieldInfo.FieldType == "System.String")
                {
                    // Only columns typed System.String are trimmed and cut to MaxFieldLength. Pick
                    // list and lookup values are already IDs at this point and are left as they
                    // are.
                    value = value.ToString().Trim();

                    if (value.ToString().Length > fieldInfo.MaxFieldLength)
                    {
                        //trim short text fields to the appropriate length
                        value = value.ToString().Remove(fieldInfo.MaxFieldLength);
                    }
                }

                if (fieldInfo.FieldType == "System.Byte")
                {
                    // Text in a System.Byte column is converted to a byte array by the shared
                    // utility.
                    value = Common.Utilities.ConvertStringToByteArray(value.ToString());
                }

                if (fieldInfo.FieldType == "System.Boolean")
                {
                    // Matching is case-insensitive because of ToLower. Only no, false, 0, n and
                    // off give 0, so "yes", "Y", "2" or any other non-blank text gives 1.
                    string booleanText = value.ToString().ToLower();
                    if (booleanText == "no" || booleanText == "false" || booleanText == "0" || booleanText == "n" || booleanText == "off")
                    {
                        value = 0;
                    }
                    else
                    {
                        value = 1;
                    }
                }

                // Every path that reaches this line has set destinationFieldName, because the
                // Trainer and JobRoleSummary branches and the lookup failures all continue before
                // it.
                businessEntity.SetColumn(destinationFieldName, value);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the business entity.
        /// </summary>
        public BusinessEntity BusinessEntity
        {
            // Per-instance entity, unlike the static state, so each importer instance keeps its
            // own record.
            get { return businessEntity; }
            set { businessEntity = value; }
        }

        /// <summary>
        /// Shared by every importer; CopyCsvRowToBusinessEntity and the dependent-value scans all
        /// read from it.
        /// </summary>
        public static CachedCsvReader CsvFile
        {
            get { return csvFile; }
            set { csvFile = value; }
        }

        public static FileInfo ImportErrorLog
        {
            get { return importErrorLog; }
            set { importErrorLog = value; }
        }

        /// <summary>
        /// Must stay index-aligned with DestinationColumns.
        /// </summary>
        public static ArrayList SourceColumns
        {
            get { return sourceColumns; }
            set { sourceColumns = value; }
        }

        public static ArrayList DestinationColumns
        {
            get { return destinationColumns; }
            set { destinationColumns = value; }
        }
        #endregion

        /// <summary>
        /// Gets the source column number based on the destination field label.
        /// </summary>
        /// <param name="DestinationFieldLabel">The destination field label.</param>
        protected int getSourceColumnNumber(string DestinationFieldLabel)
        {
            // Linear search that returns the CSV field number paired with the first destination
            // whose label matches exactly. For example, "Job Role" gives that column's
            // FieldNumber, or -1 when no column is mapped to it.
            for (int i = 0; i < DestinationColumns.Count; i++)
            {
                DestinationFieldInfo fieldInfo = (DestinationFieldInfo) DestinationColumns[i];
                SourceFieldInfo sourceColumn = (SourceFieldInfo) SourceColumns[i];

                if (fieldInfo.FieldLabel == DestinationFieldLabel)
                {
                    return (sourceColumn.FieldNumber);
                }
            }

            return -1;
        }

        /// <summary>
        /// Check to see if any values which are to be added to lookup lists are missing and adds them if they don't exist.
        /// </summary>
        /// <param name="CsvFile"></param>
        protected static void AddMissingPickListValues(CachedCsvReader CsvFile)
        {
            // Loads the full table so each distinct file value can be checked against the cache
            // through Filter instead of a query.
            pickListValues = new PickListValues();
            pickListValues.LoadAll();

            for (int i = 0; i < DestinationColumns.Count; i++)
            {
                DestinationFieldInfo fieldInfo = (DestinationFieldInfo) DestinationColumns[i];
                SourceFieldInfo sourceColumn = (SourceFieldInfo) SourceColumns[i];

                // Pick lists 1 and 4 are excluded, so values missing from them are not created
                // here and fail later in GetPickListValue.
                if (fieldInfo.FieldType == "PickList" && fieldInfo.PickListID != 1 && fieldInfo.PickListID != 4) // viewing type / personnel status
                {
                    ArrayList fieldValues = CsvFile.GetDistinctValues(sourceColumn.FieldNumber);

                    foreach (object fieldValue in fieldValues)
                    {
                        string trimmedFieldValue = fieldValue.ToString().Trim();

                        if (trimmedFieldValue.Length > fieldInfo.MaxFieldLength)
                        {
                            //trim short text fields to the appropriate length
                            trimmedFieldValue = trimmedFieldValue.Remove(fieldInfo.MaxFieldLength);
                        }

                        // Apostrophes are escaped because the value is embedded in a quoted filter
                        // expression, and matching is done on both pick list ID and display text.
                        pickListValues.Filter = "PickList_ID = " + fieldInfo.PickListID + " AND DisplayText = '" +
                                                Utilities.EscapeApostrophes(trimmedFieldValue) + "'";

                        // Blank values are never inserted. Each new value is saved at once so that
                        // later filters in the same loop see it.
                        if (pickListValues.RowCount < 1 && !string.IsNullOrEmpty(trimmedFieldValue))
                        {
                            //field not found
                            pickListValues.AddNew();
                            pickListValues.AuditSource = "Import";
                            pickListValues.PickList_ID = fieldInfo.PickListID;
                            pickListValues.DisplayText = trimmedFieldValue;
                            pickListValues.Save();
                        }
                    }
                }
            }

            // Reloads so the cache includes the new rows and their IDs for the GetPickListValue
            // calls during the copy.
            pickListValues = new PickListValues();
            pickListValues.LoadAll();
        }

        /// <summary>
        /// Gets the picklist value.
        /// </summary>
        /// <param name="sourceColumnValue">The field value.</param>
        /// <param name="fieldInfo">The field info.</param>
        public static int GetPickListValue(string sourceColumnValue, DestinationFieldInfo fieldInfo)
        {
            // Lazy load for when AddMissingPickListValues was not called first.
            if (pickListValues == null)
            {
                pickListValues = new PickListValues();
                pickListValues.LoadAll();
            }
            pickListValues.Filter = "PickList_ID = " + fieldInfo.PickListID + " AND DisplayText = '" +
                                    Utilities.EscapeApostrophes(sourceColumnValue) + "'";

            // A value missing from the table throws, and CopyCsvRowToBusinessEntity turns that
            // into a skipped field.
            if (pickListValues.RowCount == 0)
            {
                //field not found
                throw new MissingPickListException("The pick list value '" + sourceColumnValue + "' was not found in the [" + fieldInfo.FieldName + "] field.");
            }

            // Returns the ID from the current row of the filtered view, which is the first match.
            return pickListValues.PickListValueID;
        }

        /// <summary>
        /// Gets the personnelID
        /// </summary>
        public static int getPersonnelID(string PersonnelIdentifier)
        {
            // Stays empty for the barcode forms; only the two name forms fill it.
            string[] tokens = { };
            PersonnelIdentifier = PersonnelIdentifier.Trim();
            // Loaded once and reused for every later call unless LoadPersonnel is run again.
            if (personnelList == null)
            {
                LoadPersonnel();
            }
            PersonnelIdentifierType type = getIDType(PersonnelIdentifier);

            switch (type)
            {
                case PersonnelIdentifierType.UnknownType:
                    throw new MissingPersonException("Could not identify the format of personnel identifier: '" + PersonnelIdentifier + "'.");

                case PersonnelIdentifierType.PersonnelNumber:
                    {
                        personnelList.Filter = "PersonnelBarcode = '" + Utilities.EscapeApostrophes(PersonnelIdentifier) + "'";
                    } break;
                case PersonnelIdentifierType.NameCommaName:
                    {
                        //strip spaces
                        PersonnelIdentifier = PersonnelIdentifier.Replace(" ", string.Empty);
                        // "Smith, John" becomes "Smith,John" and splits into ["Smith", "John"].
                        tokens = PersonnelIdentifier.Split(',');
                    }
                    break;
                case PersonnelIdentifierType.NameSpaceName:
                    {
                        // "John Smith" splits into ["John", "Smith"]. For three or more words only
                        // the first two tokens are used below.
                        tokens = PersonnelIdentifier.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    break;
                case PersonnelIdentifierType.NameAndNumber:
                    {
                        PersonnelIdentifier = PersonnelIdentifier.Replace(" ", string.Empty);

                        int parenthesesPosition = PersonnelIdentifier.IndexOf("(");

                        // Assumes ")" is the final character. For example, "Smith, John (A1234)"
                        // becomes "Smith,John(A1234)"; "(" is at 10, so Substring(11, 17 - 10 - 2)
                        // yields "A1234", which is matched as a barcode.
                        string personnelNumber = PersonnelIdentifier.Substring(parenthesesPosition + 1, PersonnelIdentifier.Length - parenthesesPosition - 2);
                        personnelList.Filter = "PersonnelBarcode = '" + Utilities.EscapeApostrophes(personnelNumber) + "'";
                    } break;
            }
            if (type == PersonnelIdentifierType.NameCommaName || type == PersonnelIdentifierType.NameSpaceName)
            {
                // Tries the tokens as last name then first name, and if nothing matches, swaps
                // them. "John Smith" fails as LastName=John and then finds FirstName=John,
                // LastName=Smith.
                personnelList.Filter = "LastName = '" + Utilities.EscapeApostrophes(tokens[0]) + "' AND FirstName = '" + Utilities.EscapeApostrophes(tokens[1]) + "'";
                if (personnelList.RowCount == 0)
                {
                    personnelList.Filter = "FirstName = '" + Utilities.EscapeApostrophes(tokens[0]) + "' AND LastName = '" + Utilities.EscapeApostrophes(tokens[1]) + "'";
                }
            }

            // With several matches, the ID of the first filtered row is returned. The filter
            // remains on the cached list after the call.
            if (personnelList.RowCount == 0)
            {
                throw new MissingPersonException("Could not find '" + PersonnelIdentifier + "' in the personnel records.");
            }
            else
            {
                return personnelList.PersonnelID;
            }
        }

        /// <summary>
        /// Gets the type of the personnel identifier.
        /// </summary>
        private static PersonnelIdentifierType getIDType(string PersonnelIdentifier)
        {
            // A comma takes precedence over a space, and parentheses count only when a comma is
            // present, so "John Smith (A1234)" is treated as a space-separated name. A value with
            // neither a space nor a comma is taken as a barcode.
            PersonnelIdentifier = PersonnelIdentifier.Trim();

            if (string.IsNullOrEmpty(PersonnelIdentifier))
            {
                return PersonnelIdentifierType.UnknownType;
            }
            else if (!PersonnelIdentifier.Contains(" ") && !PersonnelIdentifier.Contains(","))
            {
                //presume no spaces means it's a personnel barcode
                return PersonnelIdentifierType.PersonnelNumber;
            }
            else
            {
                if (PersonnelIdentifier.Contains(","))
                {
                    if (PersonnelIdentifier.Contains("(") && PersonnelIdentifier.Contains(")"))
                    {
                        return PersonnelIdentifierType.NameAndNumber;
                    }
                    else return PersonnelIdentifierType.NameCommaName;
                }
                else if (PersonnelIdentifier.Contains(" "))
                {
                    return PersonnelIdentifierType.NameSpaceName;
                }
                else {
                    return PersonnelIdentifierType.UnknownType;
                }

            }
        }
        private enum PersonnelIdentifierType
        {
            PersonnelNumber,
            NameCommaName,
            NameSpaceName,
            NameAndNumber,
            UnknownType
        }
        /// <summary>
        /// Loads the personnel list used for looking up supervisors and person names.
        /// </summary>
        public static void LoadPersonnel()
        {
            // Replaces the cache with every personnel row, limited to the four columns that
            // getPersonnelID filters on. Calling it again refreshes the lookups with records saved
            // since the last load.
            personnelList = new Personnel();
            personnelList.Query.AddResultColumn("PersonnelID");
            personnelList.Query.AddResultColumn("FirstName");
            personnelList.Query.AddResultColumn("LastName");
            personnelList.Query.AddResultColumn("PersonnelBarcode");
         
            personnelList.Query.Load();
        } 
    }
}
