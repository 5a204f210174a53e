/*
 * Builds the table to export for the record type selected in the base class. GetData picks one
 * entity by the type's display name, loads all its rows, converts dates to local time, renames the
 * table, turns date-time columns into text and hands the result to DataSource.
 */
using System.Data;

using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL
{
    public class ExportDataSource : TelreRo.Common.DAL.ExportDataSourceBase
    {
        public ExportDataSource(string ConnectionString)
            : base(ConnectionString)
        {
        }

        /// <summary>
        /// The loaded entity objects stay local; only the resulting DataTable outlives the call,
        /// through DataSource.
        /// </summary>
        public override void GetData()
        {
            // Names are matched exactly and case-sensitively; an unknown type matches no case and
            // leaves DataSource as it was.
            switch (base.SelectedRecordType)
            {
                case "Courses":
                    CourseCatalogWithNotes course = new CourseCatalogWithNotes();

                    course.LoadAll();
                    course.ConvertUTCToLocalTime();
                    course.ConvertNotesFromBlobsToStrings();

                    // Table names carry no spaces, so "Class Sessions" becomes ClassSessions and
                    // "Required Training" becomes RequiredTraining.
                    course.DefaultView.Table.TableName = "Courses";
                    // The NOTES column is removed from the loaded table after the notes
                    // conversion, so it is not part of the Courses export.
                    course.DefaultView.Table.Columns.Remove("NOTES");

                    DataTable dtC = course.DefaultView.Table;
                    // Passed by ref, so the method may hand back a different table; the local
                    // variable, not the entity's table, is what gets assigned.
                    Common.Utilities.ConvertDateTimeColumnsToTextFormat(ref dtC);
                    this.DataSource = dtC;
                    break;

                case "Personnel":
                    PersonnelDataViewWithSupv personnel = new PersonnelDataViewWithSupv();

                    personnel.LoadAll();
                    personnel.ConvertUTCToLocalTime();

                    personnel.DefaultView.Table.TableName = "Personnel";

                    DataTable dtP = personnel.DefaultView.Table;
                    Common.Utilities.ConvertDateTimeColumnsToTextFormat(ref dtP);
                    this.DataSource = dtP;
                    break;

                case "Class Sessions":
                    ClassSessionsDataView classSession = new ClassSessionsDataView();

                    classSession.LoadAll();
                    classSession.ConvertUTCToLocalTime();

                    classSession.DefaultView.Table.TableName = "ClassSessions";

                    DataTable dtCS = classSession.DefaultView.Table;
                    Common.Utilities.ConvertDateTimeColumnsToTextFormat(ref dtCS);
                    this.DataSource = dtCS;
                    break;

                case "Transcripts":
                    TranscriptView transcript = new TranscriptView();

                    transcript.LoadAll();
                    transcript.ConvertUTCToLocalTime();
                    transcript.DefaultView.Table.TableName = "Transcripts";

                    DataTable dtT = transcript.DefaultView.Table;
                    Common.Utilities.ConvertDateTimeColumnsToTextFormat(ref dtT);
                    this.DataSource = dtT;
                    break;

                case "Assignments":
                    RequiredCoursesAllDistinct requiredDistatinct = new RequiredCoursesAllDistinct();

                    requiredDistatinct.LoadAll();
                    requiredDistatinct.ConvertUTCToLocalTime();

                    requiredDistatinct.DefaultView.Table.TableName = "Assignments";

                    DataTable dtR0 = requiredDistatinct.DefaultView.Table;
                    Common.Utilities.ConvertDateTimeColumnsToTextFormat(ref dtR0);
                    this.DataSource = dtR0;
                    break;

                case "Required Training":
                    RequiredCoursesAllWithRequiredVersion required = new RequiredCoursesAllWithRequiredVersion();

                    required.LoadAll();
                    // Here UpdateForStatusReport stands in for the UTC-to-local conversion used in
                    // every other case.
                    required.UpdateForStatusReport();
                    
                    required.DefaultView.Table.TableName = "RequiredTraining";

                    DataTable dtR = required.DefaultView.Table;
                    Common.Utilities.ConvertDateTimeColumnsToTextFormat(ref dtR);
                    this.DataSource = dtR;
                    break;

                case "Audit Trail":
                    AuditTrailLog trail = new AuditTrailLog();

                    trail.LoadAll();
                    trail.ConvertUTCToLocalTime();

                    trail.DefaultView.Table.TableName = "AuditTrail";

                    DataTable dtA = trail.DefaultView.Table;
                    Common.Utilities.ConvertDateTimeColumnsToTextFormat(ref dtA);
                    this.DataSource = dtA;
                    break;
            }
        }

    }
}
