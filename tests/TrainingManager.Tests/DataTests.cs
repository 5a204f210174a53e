/*
 * Covers the export of record types, the audit trail and system log, the versioned data updates
 * run by DataUpdateManager, and loading lookup views and plain tables, with each test first
 * constructing TestDatabase. Sql and Scalar run raw SQL on their own Firebird connection, which
 * lets tests seed old-style rows and check columns without going through the business objects.
 * Training builds one complete chain through the business objects: a course with notes, a version,
 * a person with an individual assignment, a session enrolling that person, and the transcript
 * marked completed. Tests compare exported tables, audit rows or view row counts with what those
 * saves must produce.
 */
using System;
using System.Data;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using MyGeneration.dOOdads;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.BLL;
using TelreRo.TrainingManager.BLL.DataUpdates;
using Xunit;

namespace TelreRo.TrainingManager.Tests
{
    // J20 export, J21 audit trail and system log, J22 data updates, J23 lookup views and plain tables.
    public class DataTests
    {
        /// <summary>
        /// Runs a statement and discards any result.
        /// </summary>
        static void Sql(string sql) { Scalar(sql); }

        /// <summary>
        /// Opens a new connection for each call and returns ExecuteScalar's value, the first column
        /// of the first row. COUNT(*) comes back as a long, hence the 1L values and casts in the
        /// assertions.
        /// </summary>
        static object Scalar(string sql)
        {
            using (FbConnection c = new FbConnection(TelreRoDatabase.ConnectionString))
            {
                c.Open();
                return new FbCommand(sql, c).ExecuteScalar();
            }
        }

        // A course with a version, a person assigned to it, a session the person completed; returns the session.
        static ClassSessions Training(string title, string person)
        {
            // NOTES is set so the export test can find the notes text under NotesString.
            Courses course = new Courses();
            course.AddNew();
            course.CourseTitle = title;
            course.NOTES = title + " notes";
            course.Save();
            CourseVersionHistory version = new CourseVersionHistory();
            version.AddNew();
            // SetDefaultValues fills in the version number; this course is new, so it becomes
            // version 1.
            version.SetDefaultValues(course.CourseID);
            version.Course_ID = course.CourseID;
            version.EffectiveDate = DateTime.Today.AddMonths(-1);
            version.Save();
            Personnel p = TestDatabase.NewPerson(person, "Builder", null);
            p.Save();
            TrainingTemplateItems a = new TrainingTemplateItems();
            a.AddNew();
            a.TemplateType_ID = (int)TemplateType.Individual;
            a.Record_ID = p.PersonnelID;
            a.Course_ID = course.CourseID;
            a.Save();
            ClassSessions s = new ClassSessions();
            s.AddNew();
            s.Course_ID = course.CourseID;
            // The session uses the number assigned to the version just saved.
            s.CourseVersion = version.CourseVersion;
            s.StartDateTime = DateTime.Today.AddDays(-2).AddHours(9);
            s.EndDateTime = DateTime.Today.AddDays(-2).AddHours(12);
            s.Save();
            DataTable students = new DataTable();
            students.Columns.Add("PersonnelID", typeof(int));
            students.Rows.Add(p.PersonnelID);
            // Enrolling creates the person's transcript row, which is loaded next by person ID.
            ClassSessions.EnrollStudents(students, s.ClassSessionID, -1);
            Transcript t = new Transcript();
            // Loads this person's transcript through a TearOff condition on Personnel_ID.
            t.Where.TearOff.Personnel_ID.Value = p.PersonnelID;
            t.Query.Load();
            // Marked completed on the session's day, two days ago.
            t.Status_ID = (int)Transcript.Status.Completed;
            t.CompletionDate = DateTime.Today.AddDays(-2);
            t.Save();
            return s;
        }

        [Fact]
        public void ExportGivesEachRecordTypeAsNamedTableWithDatesAsText()
        {
            new TestDatabase();
            Training("Welding", "Bob");
            Training("Painting", "Pat");

            // Each entry holds the record type chosen for export, the expected DataTable name, and
            // a date column that must arrive as non-empty text.
            string[][] expected = {
                new[] { "Courses", "Courses", "DATECREATED" }, new[] { "Personnel", "Personnel", "DATECREATED" },
                new[] { "Class Sessions", "ClassSessions", "STARTDATETIME" }, new[] { "Transcripts", "Transcripts", "COMPLETIONDATE" },
                new[] { "Assignments", "Assignments", "DATECREATED" }, new[] { "Required Training", "RequiredTraining", "MAXCOMPLETIONDATE" },
                new[] { "Audit Trail", "AuditTrail", "AUDITTIMESTAMP" } };
            foreach (string[] e in expected)
            {
                // A new source for each record type; SelectedRecordType is set before GetData
                // fills DataSource.
                ExportDataSource export = new ExportDataSource(TelreRoDatabase.ConnectionString);
                export.SelectedRecordType = e[0];
                export.GetData();
                DataTable table = (DataTable)export.DataSource;
                Assert.Equal(e[1], table.TableName);
                // Two trainings give at least two rows for every record type.
                Assert.True(table.Rows.Count >= 2, e[0]);
                Assert.Equal(typeof(string), table.Columns[e[2]].DataType);
                Assert.False(string.IsNullOrEmpty((string)table.Rows[0][e[2]]), e[0]);
                if (e[0] == "Courses")
                {
                    // The raw NOTES column is left out, and NotesString carries the note text
                    // instead.
                    Assert.False(table.Columns.Contains("NOTES"));
                    Assert.Equal("Painting notes", table.Select("COURSETITLE = 'Painting'")[0]["NotesString"]);
                }
            }

            // A record type outside the handled list leaves DataSource null instead of throwing.
            ExportDataSource unknown = new ExportDataSource(TelreRoDatabase.ConnectionString);
            unknown.SelectedRecordType = "Vendors";
            unknown.GetData();
            Assert.Null(unknown.DataSource);
        }

        [Fact]
        public void AuditedSavesAreCompletedWithUserMachineAndUtcTime()
        {
            TestDatabase db = new TestDatabase();
            // Two seconds of slack on each side of the UTC window that every audit timestamp must
            // fall in.
            DateTime before = DateTime.UtcNow.AddSeconds(-2);
            ClassSessions session = Training("Welding", "Bob");
            // Each read of UniqueID gives a different value.
            Assert.NotEqual(AuditTrailLog.UniqueID, AuditTrailLog.UniqueID);

            // Training created the only transcript, so the scalar query returns its ID.
            int transcriptID = (int)Scalar("SELECT \"TranscriptID\" FROM \"Transcript\"");
            Transcript t = new Transcript();
            t.LoadByPrimaryKey(transcriptID);
            // This delete is the audit row that is filed under the class session below.
            t.MarkAsDeleted();
            t.Save();

            AuditTrailLog log = new AuditTrailLog();
            log.LoadAll();
            // Select with no filter returns every row of the loaded table.
            DataRow[] rows = log.DefaultView.Table.Select();
            Assert.All(rows, r =>
            {
                Assert.Equal("Data Entry", r["SOURCE"]);
                Assert.Equal(Environment.MachineName, r["COMPUTERNAME"]);
                Assert.Equal(Environment.UserName, r["OSACCOUNT"]);
                DateTime stamp = (DateTime)r["AUDITTIMESTAMP"];
                // Timestamps are stored in UTC, so they are compared with UtcNow.
                Assert.InRange(stamp, before, DateTime.UtcNow.AddSeconds(2));
            });
            // The single Courses row is the insert, and its user fields match the admin whose ID
            // TestDatabase exposes.
            DataRow course = rows.Single(r => (string)r["RECORDTYPE"] == "Courses");
            Assert.Equal("Insert", course["ACTION"]);
            Assert.Equal("admin", course["APPUSERLOGIN"]);
            Assert.Equal(db.AdminID, course["APPUSERSYSTEMID"]);
            // The display form is last name, first name, and the person number in parentheses.
            Assert.Equal("Admin, Ada (PSN0000001)", course["APPUSERDISPLAYNAMEANDNUMBER"]);
            // The four-argument form files the entry under the given record: a version under its course,
            // a deleted transcript under its class session while its earlier entry keeps its own.
            DataRow version = rows.Single(r => (string)r["RECORDDESCRIPTION"] == "Welding (CRS0000001) version 1");
            // The version entry carries record type Course and the course's ID rather than its
            // own.
            Assert.Equal("Course", version["RECORDTYPE"]);
            Assert.Equal(course["RECORDSYSTEMID"], version["RECORDSYSTEMID"]);
            DataRow deleted = rows.Single(r => (string)r["ACTION"] == "Delete");
            Assert.Equal("Class Session", deleted["RECORDTYPE"]);
            Assert.Equal(session.ClassSessionID, deleted["RECORDSYSTEMID"]);
            // Matched by the delete's TRANSACTIONID, it is the only Update entry with that ID.
            DataRow earlier = rows.Single(r => (string)r["ACTION"] == "Update" && r["TRANSACTIONID"].Equals(deleted["TRANSACTIONID"]));
            Assert.Equal("Transcript", earlier["RECORDTYPE"]);
            Assert.Equal(transcriptID, earlier["RECORDSYSTEMID"]);

            DateTime utc = log.AUDITTIMESTAMP;
            // Converts the current row's timestamp, read as UTC, to local time.
            log.ConvertUTCToLocalTime();
            Assert.Equal(DateTime.SpecifyKind(utc, DateTimeKind.Utc).ToLocalTime(), log.AUDITTIMESTAMP);
        }

        [Fact]
        public void ASaveThatDeletesOneRowAndChangesAnotherAuditsTheChangeUnderANewTransaction()
        {
            new TestDatabase();
            // For each table, the tuple holds a raw INSERT with {0} replaced by the row index, a
            // factory for its business object, and the column and value that the change writes.
            // Every inserted row gets TransactionID 900.
            var tables = new (string table, string insert, Func<BusinessEntity> entity, string column, object value)[] {
                ("PersonnelGroups", "(\"PersonnelGroupName\", \"ParentPersonnelGroup_ID\", \"TransactionID\") VALUES ('G{0}', -1, 900)", () => new PersonnelGroups(), "PersonnelGroupName", "Renamed"),
                ("PersonnelSystemRoles", "(\"Personnel_ID\", \"SystemRole_ID\", \"TransactionID\") VALUES (1, 20, 900)", () => new PersonnelSystemRoles(), "SystemRole_ID", 19),
                ("Courses", "(\"CourseTitle\", \"CourseNumber\", \"AutoBarcode\", \"TransactionID\") VALUES ('T{0}', 'N{0}', 0, 900)", () => new Courses(), "CourseTitle", "Renamed"),
                ("Personnel", "(\"LastName\", \"PersonnelBarcode\", \"AutoBarcode\", \"Status_ID\", \"TransactionID\") VALUES ('L{0}', 'N{0}', 0, 5, 900)", () => new Personnel(), "LastName", "Renamed") };
            foreach (var t in tables)
            {
                // Two rows saved in one transaction; the second is changed, then the first deleted, and both saved at once.
                for (int i = 0; i < 2; i++) Sql("INSERT INTO \"" + t.table + "\" " + string.Format(t.insert, i));
                BusinessEntity rows = t.entity();
                // LoadAll is called through reflection because the tuple types the object only as
                // BusinessEntity.
                rows.GetType().GetMethod("LoadAll").Invoke(rows, null);
                // Keeps just the two rows inserted above.
                rows.Filter = "TransactionID = 900";
                // MoveNext steps to the second row, which gets the change; Rewind returns to the
                // first row, which is marked deleted.
                rows.MoveNext();
                rows.SetColumn(t.column, t.value);
                rows.Rewind();
                rows.MarkAsDeleted();
                // A single Save writes both the update and the delete.
                rows.Save();
                // The update is audited under a new transaction ID, not the 900 the row was
                // inserted with.
                Assert.True(1L == (long)Scalar("SELECT COUNT(*) FROM AUDITTRAILLOG WHERE ACTION = 'Update' AND RECORDTYPE = '" + t.table + "' AND TRANSACTIONID <> 900"), t.table);
                // The delete's audit entry keeps transaction 900.
                Assert.True(1L == (long)Scalar("SELECT COUNT(*) FROM AUDITTRAILLOG WHERE ACTION = 'Delete' AND RECORDTYPE = '" + t.table + "' AND TRANSACTIONID = 900"), t.table);
            }
            // Every audit row written in this test carries a computer name.
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM AUDITTRAILLOG WHERE COMPUTERNAME IS NULL"));
        }

        [Fact]
        public void SystemLogRowsGetTheirDefaultsAndMessage()
        {
            new TestDatabase();
            // Local time, because the created time is compared with DateTime.Now, unlike the audit
            // trail's UTC stamps.
            DateTime before = DateTime.Now.AddSeconds(-2);
            SystemLog.LogMessage("Restore", "Database restored");
            SystemLog.LogMessage("Backup", "Database saved");

            SystemLog log = new SystemLog();
            log.LoadAll();
            Assert.Equal(2, log.RowCount);
            // Sorting by ID puts the first logged message, Restore, in the current row.
            log.Sort = "SystemLogID";
            Assert.Equal("Restore", log.Category);
            Assert.Equal("Database restored", log.Message);
            Assert.Equal(Environment.MachineName, log.MachineName);
            Assert.Equal(Environment.UserName, log.MachineUser);
            Assert.InRange(log.CreatedDateTime, before, DateTime.Now.AddSeconds(2));
        }

        [Fact]
        public void DataUpdatesRepairOldStyleDataByVersion()
        {
            new TestDatabase();
            // Seeds old-style rows by raw SQL: a group whose parent 99 does not exist, a course
            // with two versions, two pick list values used as JobFunction_ID, and three people.
            // Their role summaries are stale, empty, or point at a missing value. A session with
            // no totals and three transcripts costing 25, 25 and 0 complete the seed.
            Sql("INSERT INTO \"PersonnelGroups\" (\"PersonnelGroupID\", \"PersonnelGroupName\", \"ParentPersonnelGroup_ID\") VALUES (2, 'Orphans', 99)");
            Sql("INSERT INTO \"Courses\" (\"CourseID\", \"CourseTitle\", \"CourseNumber\") VALUES (1, 'Welding', 'W1')");
            Sql("INSERT INTO \"CourseVersionHistory\" (\"Course_ID\", \"CourseVersion\", \"EffectiveDate\") VALUES (1, 1, '2020-01-01')");
            Sql("INSERT INTO \"CourseVersionHistory\" (\"Course_ID\", \"CourseVersion\", \"EffectiveDate\") VALUES (1, 2, '2021-01-01')");
            Sql("INSERT INTO \"PickListValues\" (\"PickListValueID\", \"PickList_ID\", \"DisplayText\") VALUES (1000, 3, 'Welder')");
            Sql("INSERT INTO \"PickListValues\" (\"PickListValueID\", \"PickList_ID\", \"DisplayText\") VALUES (1001, 3, 'Painter')");
            Sql("INSERT INTO \"Personnel\" (\"PersonnelID\", \"LastName\", \"JOBROLEIDSUMMARY\", \"JOBROLESUMMARY\") VALUES (10, 'Stale', '1000', 'Old name')");
            Sql("INSERT INTO \"Personnel\" (\"PersonnelID\", \"LastName\") VALUES (11, 'Empty')");
            Sql("INSERT INTO \"Personnel\" (\"PersonnelID\", \"LastName\", \"JOBROLEIDSUMMARY\", \"JOBROLESUMMARY\") VALUES (12, 'Gone', '900', 'Rigger')");
            Sql("INSERT INTO \"PersonnelJobFunctions\" (\"Personnel_ID\", \"JobFunction_ID\") VALUES (10, 1000)");
            Sql("INSERT INTO \"PersonnelJobFunctions\" (\"Personnel_ID\", \"JobFunction_ID\") VALUES (11, 1001)");
            Sql("INSERT INTO \"PersonnelJobFunctions\" (\"Personnel_ID\", \"JobFunction_ID\") VALUES (11, 999)");
            Sql("INSERT INTO \"PersonnelJobFunctions\" (\"Personnel_ID\", \"JobFunction_ID\") VALUES (12, 900)");
            // Gives pick list 4's rows sort values that fall as the ID rises: 20 minus twice the
            // ID.
            Sql("UPDATE \"PickListValues\" SET \"SortValue\" = 20 - 2 * \"PickListValueID\" WHERE \"PickList_ID\" = 4");
            Sql("INSERT INTO \"ClassSessions\" (\"ClassSessionID\", \"Course_ID\", \"CourseVersion\", \"Locked\") VALUES (1, 1, 2, 0)");
            Sql("INSERT INTO \"Transcript\" (\"Course_ID\", \"ClassSession_ID\", \"Personnel_ID\", \"Status_ID\", \"StudentCost\") VALUES (1, 1, 10, 2, 25)");
            Sql("INSERT INTO \"Transcript\" (\"Course_ID\", \"ClassSession_ID\", \"Personnel_ID\", \"Status_ID\", \"StudentCost\") VALUES (1, 1, 11, 0, 25)");
            Sql("INSERT INTO \"Transcript\" (\"Course_ID\", \"ClassSession_ID\", \"Personnel_ID\", \"Status_ID\", \"StudentCost\") VALUES (1, 1, 1, 1, 0)");
            // Joins the enrolled count, lock flag and total cost with slashes. Firebird's ||
            // yields NULL when any part is NULL, so a session without totals reads as DBNull.
            string session = "SELECT \"EnrolledStudents\" || '/' || \"Locked\" || '/' || \"TotalStudentCost\" FROM \"ClassSessions\"";

            // A new database (version 80, no original version) needs nothing; from 59 only DataUpdate6 and 7 run.
            DataUpdateManager.ApplyRequiredPreDDLUpdates();
            DataUpdateManager.ApplyRequiredPostDDLUpdates(0);
            // Starting from 0, no post-DDL update runs, so the session totals are still NULL.
            Assert.Equal(DBNull.Value, Scalar(session));
            DataUpdateManager.ApplyRequiredPostDDLUpdates(59);
            // Person 10's summary is rebuilt from value 1000, replacing 'Old name'.
            Assert.Equal("Welder", Scalar("SELECT \"JOBROLESUMMARY\" FROM \"Personnel\" WHERE \"PersonnelID\" = 10"));
            // Person 11's summary stays NULL when only DataUpdate6 and DataUpdate7 run.
            Assert.Equal(DBNull.Value, Scalar("SELECT \"JOBROLESUMMARY\" FROM \"Personnel\" WHERE \"PersonnelID\" = 11"));
            // '/' rather than DBNull shows both columns were set to empty strings, not NULL.
            Assert.Equal("/", Scalar("SELECT \"JOBROLEIDSUMMARY\" || '/' || \"JOBROLESUMMARY\" FROM \"Personnel\" WHERE \"PersonnelID\" = 12")); // role 900 is gone
            // Two enrolled, locked, and costs 25 + 25 + 0 = 50.00.
            Assert.Equal("2/1/50.00", Scalar(session));
            // The orphaned group is left alone when starting from 59.
            Assert.Equal("Orphans", Scalar("SELECT \"PersonnelGroupName\" FROM \"PersonnelGroups\" WHERE \"PersonnelGroupID\" = 2"));
            // RetrainingRequired stays NULL on both versions when starting from 59.
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM \"CourseVersionHistory\" WHERE \"RetrainingRequired\" IS NOT NULL"));

            // From version 7 every update runs.
            Sql("UPDATE \"ClassSessions\" SET \"EnrolledStudents\" = NULL, \"Locked\" = 0, \"TotalStudentCost\" = NULL");
            // Session totals were reset on the previous line, so the checks below see them filled
            // again.
            Sql("UPDATE \"SchemaVersion\" SET \"DatabaseVersion\" = 7");
            // Reads 7 before any update raises the stored version.
            int original = SchemaVersion.DatabaseVersion;
            DataUpdateManager.ApplyRequiredPreDDLUpdates();
            // The pre-DDL update renames the group whose parent is missing and moves it to -1.
            Assert.Equal("Orphans_deleted/-1", Scalar("SELECT \"PersonnelGroupName\" || '/' || \"ParentPersonnelGroup_ID\" FROM \"PersonnelGroups\" WHERE \"PersonnelGroupID\" = 2"));
            DataUpdateManager.ApplyRequiredPostDDLUpdates(original); // 7, before the design's version is raised
            // Version 1 now expires 2020-12-31, the day before version 2's 2021-01-01, and version
            // 2 gets no expiration. Both now have RetrainingRequired = 1, shown by the ';' after
            // each.
            Assert.Equal("1/2020-12-31 00:00:00.0000;2/;", Scalar("SELECT LIST(\"CourseVersion\" || '/' || COALESCE(\"ExpirationDate\", '') || IIF(\"RetrainingRequired\" = 1, ';', 'x'), '') FROM (SELECT * FROM \"CourseVersionHistory\" ORDER BY \"CourseVersion\")"));
            // Person 11's summary now lists only 1001, the one existing value among 1001 and 999.
            Assert.Equal("1001/Painter", Scalar("SELECT \"JOBROLEIDSUMMARY\" || '/' || \"JOBROLESUMMARY\" FROM \"Personnel\" WHERE \"PersonnelID\" = 11"));
            // After the update, the rows with sort values 0 and 1 are IDs 6 and then 5.
            Assert.Equal("6,5", Scalar("SELECT LIST(\"PickListValueID\") FROM (SELECT * FROM \"PickListValues\" WHERE \"PickList_ID\" = 4 AND \"SortValue\" IN (0, 1) ORDER BY \"SortValue\")"));
            Assert.Equal("2/1/50.00", Scalar(session));
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM AUDITTRAILLOG WHERE ACTION = 'Update' AND RECORDTYPE = 'ClassSessions'")); // DataUpdate5's save

            // From version 25 DataUpdate4 runs even after the design has raised the version.
            Sql("UPDATE \"PickListValues\" SET \"SortValue\" = 20 - 2 * \"PickListValueID\" WHERE \"PickList_ID\" = 4");
            Sql("UPDATE \"SchemaVersion\" SET \"DatabaseVersion\" = 80");
            DataUpdateManager.ApplyRequiredPostDDLUpdates(25);
            // Same order as in the run from 7, so DataUpdate4 ran again.
            Assert.Equal("6,5", Scalar("SELECT LIST(\"PickListValueID\") FROM (SELECT * FROM \"PickListValues\" WHERE \"PickList_ID\" = 4 AND \"SortValue\" IN (0, 1) ORDER BY \"SortValue\")"));

            // No version record reads as 0 (a new database); an update that cannot reach the data names itself.
            Sql("DELETE FROM \"SchemaVersion\"");
            Assert.Equal(0, SchemaVersion.DatabaseVersion);
            // Points the connection at a file that is not there, so the next data update cannot
            // reach its data.
            TelreRoDatabase.DatabaseName = "missing.fdb";
            // Starting from 8, DataUpdate2 is the update reported as failing.
            ApplicationException ex = Assert.Throws<ApplicationException>(() => DataUpdateManager.ApplyRequiredPostDDLUpdates(8));
            Assert.StartsWith("DataUpdate2 failed.", ex.Message);
        }

        [Fact]
        public void LookupViewsAndPlainTablesLoadTheirRows()
        {
            new TestDatabase();
            // Training supplies one course, version, person, assignment, session and completed
            // transcript.
            ClassSessions session = Training("Welding", "Bob");
            // An extra transcript without a class session, for person 1.
            Sql("INSERT INTO \"Transcript\" (\"Course_ID\", \"ClassSession_ID\", \"Personnel_ID\", \"Status_ID\", \"CompletionDate\") VALUES (" + session.Course_ID + ", NULL, 1, 17, '2024-05-01')");
            // One row each for the pick list and the plain tables checked below.
            Sql("INSERT INTO \"PickListValues\" (\"PickList_ID\", \"DisplayText\", \"SortValue\") VALUES (2, 'Main hall', 0)");
            Sql("INSERT INTO \"Vendors\" (\"VendorName\") VALUES ('Acme')");
            Sql("INSERT INTO \"SystemGrids\" (\"GridName\") VALUES ('Personnel')");
            Sql("INSERT INTO \"UserGridColumns\" (\"SystemGrid_ID\", \"Personnel_ID\", \"ColumnName\") VALUES (1, 1, 'LastName')");
            Sql("INSERT INTO \"ImportTemplates\" (\"TemplateName\", \"ImportType\") VALUES ('HR', 'Personnel')");

            // Each entry pairs a view or table with the row count LoadAll must give.
            var expected = new (BusinessEntity, int)[] {
                (new ClassificationView(), 1), (new ClassSessionStatusView(), 6), (new CourseStatusView(), 2),
                (new CourseGridView(), 1), (new CourseCatalogWithNotes(), 1), (new CourseDocumentVersions(), 1),
                (new CourseVersionsWithAggregatesView(), 1), (new CourseVersionsWithRequiredAggregates(), 1),
                (new CompletedTraining(), 1), (new Exemptions(), 1), (new LocationsView(), 1), (new PersonnelStatusView(), 2),
                (new TranscriptTrainerView(), 1), (new TrainingCost(), 1), (new AllEnrolledStudentsCountView(), 1),
                (new AllCompletedStudentsCountView(), 1), (new Vendors(), 1), (new SystemGrids(), 1), (new UserGridColumns(), 1),
                (new ImportTemplates(), 1), (new PickList(), 8), (new EmailTemplates(), 1) };
            // The assertion message names the type whose count is off.
            foreach (var (view, rows) in expected)
            {
                // Reached through reflection for the same reason as in the other test: each entry
                // is typed BusinessEntity.
                view.GetType().GetMethod("LoadAll").Invoke(view, null);
                Assert.True(rows == view.RowCount, view.GetType().Name);
            }
            // The aggregate views count the one completed student and the one requirement.
            Assert.Equal(1, expected[6].Item1.DefaultView[0]["TRAINEDCOUNT"]);
            Assert.Equal(1, expected[7].Item1.DefaultView[0]["REQUIREDTRAINEDCOUNT"]);
            // Index 15 is AllCompletedStudentsCountView.
            Assert.Equal(1, ((AllCompletedStudentsCountView)expected[15].Item1).CompletedStudentsCount);

            // A table without an insert command refuses to save rather than drop the row.
            BusinessEntity template = expected[19].Item1;
            // Index 19 is the ImportTemplates object, reused after its LoadAll; AddNew appends a
            // row to it.
            template.AddNew();
            template.SetColumn("TemplateName", "Payroll");
            Assert.Throws<InvalidOperationException>(() => template.Save());
            // Still only the row inserted by raw SQL above.
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM \"ImportTemplates\""));
        }
    }
}
