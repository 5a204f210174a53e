/*
 * Runs the personnel, course and class-session CSV importers against a new test database, then
 * checks the stored rows, the importer events and the error log. Each test first calls Open, which
 * sets the importer base's static CSV reader, source and destination column lists and error log
 * file, so Open must come before the importer runs. Watch adds one letter per importer event to
 * the events field, which gives one string to assert on. The last test saves, replaces and reads
 * back field-mapping templates directly.
 */
using System;
using System.Collections;
using System.IO;
using TelreRo.Common.Csv;
using TelreRo.TrainingManager.BLL;
using Xunit;

namespace TelreRo.TrainingManager.Tests
{
    // J16-J19: CSV imports through BusinessEntityImporterBase's settings, and saved field mappings.
    public class ImportTests
    {
        /// <summary>
        /// Collects the letters written by Watch. xUnit creates a new class instance for each test,
        /// so every test starts with an empty string.
        /// </summary>
        string events = "";

        // A destination field: importers find columns by label; the name is the column set.
        static DestinationFieldInfo D(string label, string name = null, string type = "System.String", string foreignKey = null)
        {
            // FieldName falls back to the label, so D("Course Number") gives both the label and
            // the column name "Course Number". FieldType defaults to System.String, and the tests
            // pass strings such as "Supervisor" or "Trainer" for columns whose values name other
            // records.
            return new DestinationFieldInfo { FieldLabel = label, FieldName = name ?? label, FieldType = type, ForeignKey = foreignKey };
        }

        static DestinationFieldInfo Lookup(string name, string table, string key, string foreignKey)
        {
            // The lookup names its source table, uses the field name as the display field and the
            // key as the value field, and stores into the foreign key. The personnel test reads
            // group names back through the PersonnelGroup_ID values set this way.
            DestinationFieldInfo d = D(name, name, "Lookup", foreignKey);
            d.SourceTable = table; d.SourceDisplayField = name; d.SourceValueField = key;
            return d;
        }

        static DestinationFieldInfo PickList(string name, int pickListID, string foreignKey)
        {
            // The pick list ID says which list the values belong to. The course test expects "Room
            // 1" to be stored as a value of list 2.
            DestinationFieldInfo d = D(name, name, "PickList", foreignKey);
            d.PickListID = pickListID;
            return d;
        }

        static ArrayList Sources(int count)
        {
            ArrayList list = new ArrayList();
            // FieldNumber is the column position. Because Open makes one source per destination,
            // CSV column i pairs with destination i.
            for (int i = 0; i < count; i++) list.Add(new SourceFieldInfo { FieldName = "Column " + i, FieldNumber = i });
            return list;
        }

        // Opens the CSV (header row first) and maps its columns, in order, to the destination fields.
        static void Open(string csv, params DestinationFieldInfo[] destinations)
        {
            // The true argument matches the header-row layout of every CSV in these tests, so the
            // first line is not imported as a record.
            BusinessEntityImporterBase.CsvFile = new CachedCsvReader(new StringReader(csv), true);
            BusinessEntityImporterBase.SourceColumns = Sources(destinations.Length);
            BusinessEntityImporterBase.DestinationColumns = new ArrayList(destinations);
            // The same temp-folder path is used for every import.
            BusinessEntityImporterBase.ImportErrorLog = new FileInfo(Path.Combine(Path.GetTempPath(), "tm-import-errors.log"));
        }

        static string ErrorLog()
        {
            string log = BusinessEntityImporterBase.ImportErrorLog.FullName;
            // A missing file gives an empty string. The file can also hold text from earlier
            // imports, so callers check it with Contains rather than Equal.
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        void Watch(IBusinessEntityImporter importer)
        {
            importer.ImportStarted += (s, e) => events += "S";
            importer.RecordImported += (s, e) => events += "I";
            importer.FieldSkipped += (s, e) => events += "F";
            importer.RecordSkipped += (s, e) => events += "K";
            importer.ImportCompleted += (s, e) => events += "C";
        }

        static Personnel Person(string number)
        {
            Personnel p = new Personnel();
            // Matches on personnel number. With no match, the object holds no row.
            p.Where.PersonnelBarcode.Value = number; p.Query.Load();
            return p;
        }

        static Personnel SavedPerson(string first, string last, string number)
        {
            // The person has no login name, and AutoBarcode is turned off so the given number is
            // kept.
            Personnel p = TestDatabase.NewPerson(first, last, null);
            p.AutoBarcode = false; p.PersonnelBarcode = number; p.Save();
            return p;
        }

        static Courses Course(string title)
        {
            Courses c = new Courses();
            c.Where.CourseTitle.Value = title; c.Query.Load();
            // Fails the test unless exactly one course has this title.
            Assert.Equal(1, c.RowCount);
            return c;
        }

        static CourseVersionHistory Versions(int courseID)
        {
            CourseVersionHistory v = new CourseVersionHistory();
            // Loads every version row of the course. Callers read the first row or filter by
            // version.
            v.Where.Course_ID.Value = courseID; v.Query.Load();
            return v;
        }

        [Fact]
        public void PersonnelImportAddsPeopleWithGroupsSupervisorsJobRolesAndPickListValues()
        {
            // The new database already holds one person, so the count asserted below includes that
            // person.
            new TestDatabase();
            int bossID = SavedPerson("Bea", "Boss", "B1").PersonnelID;
            // The ten columns map in order to the ten destinations below. Quoted values keep their
            // commas, the supervisor column holds both a number (B1) and a "last, first" name, and
            // the Exclude column mixes no, yes, blank and 0.
            Open("Number,First,Last,Login,Group,Class,Status,Supervisor,Roles,Exclude\r\n" +
                 "E1,Ann,Able,aable,Plant A,Contractor,Active,B1,\"Welder, Fitter\",no\r\n" +
                 "E2,Ben,Baker,bbaker,Plant B,Employee,Retired,\"Boss, Bea\",Fitter,yes\r\n" +
                 "E3,Cy,Cole,aable,Plant A,,,,,\r\n" +
                 "E4,Di,Dunn,,Plant A,,,Nobody Here,,\r\n" +
                 "E5,Ed,Eve,,Plant A,,,,,0\r\n",
                 D("Personnel Number", "PersonnelBarcode"), D("First Name", "FirstName"), D("Last Name", "LastName"),
                 D("Login", "LOGINNAME"), Lookup("PersonnelGroupName", "PersonnelGroups", "PersonnelGroupID", "PersonnelGroup_ID"),
                 PickList("Classification", 5, "Classification_ID"), PickList("Status", 4, "Status_ID"),
                 D("Supervisor", "Supervisor", "Supervisor", "SUPERVISOR_ID"), D("Job Role", "JOBROLESUMMARY", "JobRoleSummary"),
                 D("Exclude", "ExcludeFromAssignments", "System.Boolean"));
            PersonnelImporter importer = new PersonnelImporter(false);
            Watch(importer);

            // CheckSourceFile must pass before BeginImporting runs.
            Assert.True(importer.CheckSourceFile());
            importer.BeginImporting();

            // Ben's status "Retired" (personnel status values are never added) and Di's unknown supervisor are
            // skipped fields; E3 reuses a login and is skipped.
            Assert.Equal("SIFIKFIIC", events);
            // One existing person, Bea, and E1, E2, E4 and E5 make 6. E3 is not saved.
            Assert.Equal(6, Personnel.TotalRecordCount);
            Personnel ann = Person("E1"), ben = Person("E2"), di = Person("E4");
            Assert.Equal("Plant A|Plant B|Plant A", PersonnelGroups.GetPersonnelGroupNameByID(ann.PersonnelGroup_ID) + "|" +
                PersonnelGroups.GetPersonnelGroupNameByID(ben.PersonnelGroup_ID) + "|" + PersonnelGroups.GetPersonnelGroupNameByID(di.PersonnelGroup_ID));
            PickListValues contractor = new PickListValues();
            // Ann's "Contractor" is stored as a value of pick list 5, the list mapped for
            // Classification.
            Assert.True(contractor.LoadByPrimaryKey(ann.Classification_ID) && contractor.DisplayText == "Contractor" && contractor.PickList_ID == 5);
            // Ben's "Employee" resolves to the existing value with ID 7.
            Assert.Equal(7, ben.Classification_ID);
            // B1 matches Bea by personnel number, and "Boss, Bea" matches her by last and first
            // name.
            Assert.Equal(new[] { bossID, bossID }, new[] { ann.SUPERVISOR_ID, ben.SUPERVISOR_ID });
            // Di's unmatched supervisor leaves the column null. Bea, who is named as a supervisor,
            // is flagged IsSupervisor.
            Assert.True(di.IsColumnNull("SUPERVISOR_ID") && Person("B1").IsSupervisor);
            // "no" and "0" read as false, and "yes" reads as true.
            Assert.True(!ann.ExcludeFromAssignments && ben.ExcludeFromAssignments && !Person("E5").ExcludeFromAssignments);
            Assert.Null(ann.PASSWORDHASH); // no shared password for imported people
            // The quoted "Welder, Fitter" stays one cell, so Ann's summary keeps both roles.
            Assert.Equal("Welder, Fitter|Fitter", ann.JOBROLESUMMARY + "|" + ben.JOBROLESUMMARY);
            string log = ErrorLog();
            Assert.Contains("The pick list value 'Retired' was not found in the [Status] field.", log);
            Assert.Contains("The login name 'aable' is already in use.", log);
            Assert.Contains("Could not find 'Nobody Here' in the personnel records.", log);
        }

        [Fact]
        public void PersonnelImportUpdatesPeopleMatchedByNumberLoginOrElseByName()
        {
            new TestDatabase();
            SavedPerson("Ann", "Able", "E1");
            DestinationFieldInfo first = D("First Name", "FirstName"), last = D("Last Name", "LastName"), email = D("Email", "EmailAddress");
            // E1 already exists and has its last name and email updated. E9 is new and is added
            // under that number.
            Open("Number,First,Last,Email\nE1,Ann,Able-Smith,ann@x\nE9,Dee,Dunn,dee@x\n", D("Personnel Number", "PersonnelBarcode"), first, last, email);
            new PersonnelImporter(true).BeginImporting();
            // Without number and login columns a person is matched by first and last name.
            Open("First,Last,Email\nDee,Dunn,dee2@x\nEd,Eve,ed@x\n", first, last, email);
            // Dee matches the E9 record added above, so only her email changes. Ed matches nobody
            // and is added.
            new PersonnelImporter(true).BeginImporting();

            // The existing person, Ann, Dee and Ed make 4.
            Assert.Equal(4, Personnel.TotalRecordCount);
            Assert.Equal("Able-Smith", Person("E1").LastName);
            Assert.Equal("dee2@x", Person("E9").EmailAddress);
            // Ed came from a file without a number column, so he gets the automatic number from
            // his ID 4: "PSN" plus 4 padded to seven digits.
            Assert.Equal("Ed", Person("PSN0000004").FirstName);

            // With a number column, a row without a number is matched by its login.
            TestDatabase.NewPerson("Flo", "Fox", "fford").Save();
            // Flo Fox becomes record 5. The row's blank number falls back to the login fford, so
            // her last name becomes Ford and no record is added.
            Open("Number,First,Last,Login\n,Flo,Ford,fford\n", D("Personnel Number", "PersonnelBarcode"), first, last, D("Login", "LOGINNAME"));
            new PersonnelImporter(true).BeginImporting();
            Assert.Equal(5, Personnel.TotalRecordCount);
            Assert.Equal("Ford", Person("PSN0000005").LastName);
        }

        [Fact]
        public void CourseImportAddsCoursesWithCategoriesLocationsTrainersAndVersionsAndUpdatesMatches()
        {
            new TestDatabase();
            int trainerID = SavedPerson("Tom", "Trainer", "T1").PersonnelID;
            BusinessEntityImporterBase.LoadPersonnel(); // the importers' person list is static: refreshed after adding people
            DestinationFieldInfo number = D("Course Number", "CourseNumber"), title = D("Course Title", "CourseTitle");
            DestinationFieldInfo version = D("Course Version", "CourseVersion", "System.Int32"), credits = D("Credits", "Credits", "System.Decimal");
            // C1 is complete. C2 has a quoted trainer name that matches nobody and a version "x".
            // Fire Drill has no number and names its trainer by first and last name.
            Open("Number,Title,Category,Location,Trainer,Version,Effective,DocTitle,DocVersion,DocNumber,Credits\n" +
                 "C1,Welding,Safety,Room 1,T1,2,2024-03-01,Weld SOP,B,SOP-1,1.5\n" +
                 "C2,Lifting,Safety,Room 2,\"Nobody, Here\",x,,,,,\n" +
                 ",Fire Drill,Emergency,Room 1,Tom Trainer,1,2024-01-01,,,,\n",
                 number, title, Lookup("CourseCategoryName", "CourseCategory", "CourseCategoryID", "CourseCategory_ID"),
                 PickList("Location", 2, "DefaultLocation_ID"), D("Default Trainer", "DefaultTrainer", "Trainer"), version,
                 D("Effective Date", "EffectiveDate", "System.DateTime"), D("Document Title", "DocumentTitle"),
                 D("Document Version", "DocumentVersion"), D("Document Number", "DocumentNumber"), credits);
            CourseImporter importer = new CourseImporter(false);
            Watch(importer);

            Assert.True(importer.CheckSourceFile());
            importer.BeginImporting();

            // Trace: C1 gives I; C2 gives F for its trainer, then I; Fire Drill gives I. C2's bad
            // version is logged but raises no event.
            Assert.Equal("SIFIIC", events);
            Courses welding = Course("Welding"), lifting = Course("Lifting"), drill = Course("Fire Drill");
            Assert.Equal("Safety|Emergency", CourseCategory.GetCourseCategoryNameByID(welding.CourseCategory_ID) + "|" +
                CourseCategory.GetCourseCategoryNameByID(drill.CourseCategory_ID));
            PickListValues room = new PickListValues();
            Assert.True(room.LoadByPrimaryKey(welding.DefaultLocation_ID) && room.DisplayText == "Room 1" && room.PickList_ID == 2);
            // T1 matches by personnel number and "Tom Trainer" matches by name, both to the same
            // person.
            Assert.Equal(new[] { trainerID, trainerID }, new[] { welding.DefaultTrainer_ID, drill.DefaultTrainer_ID });
            // Lifting's unmatched trainer leaves the column null. Tom, who is named as a trainer,
            // is flagged IsTrainer.
            Assert.True(lifting.IsColumnNull("DefaultTrainer_ID") && Person("T1").IsTrainer);
            Assert.Equal(1.5m, Convert.ToDecimal(welding.Credits));
            // Fire Drill came without a number, so a generated one starting with "CRS" is
            // assigned.
            Assert.StartsWith("CRS", drill.CourseNumber);
            CourseVersionHistory weldingVersion = Versions(welding.CourseID);
            Assert.Equal(new object[] { 2, new DateTime(2024, 3, 1), "Weld SOP", "B", "SOP-1" }, new object[] { weldingVersion.CourseVersion,
                weldingVersion.EffectiveDate, weldingVersion.DocumentTitle, weldingVersion.DocumentVersion, weldingVersion.DocumentNumber });
            Assert.Equal(1, Versions(lifting.CourseID).CourseVersion); // a version that is not a number gives version 1
            // The logged name drops the space after the comma, so "Nobody, Here" appears as
            // 'Nobody,Here'.
            Assert.Contains("Could not find 'Nobody,Here' in the personnel records.", ErrorLog());
            Assert.Contains("Error adding course version. Input string", ErrorLog());

            // Updating: a course is matched by number, or else by title.
            Open("Number,Title,Version\nC1,Welding Basics,3\n,Fire Drill,2\n", number, title, version);
            new CourseImporter(true).BeginImporting();
            // A file with only title and credits finds Lifting by title and changes only its
            // credits.
            Open("Title,Credits\nLifting,2\n", title, credits);
            new CourseImporter(true).BeginImporting();
            // Neither update added a course, so the count is still 3.
            Assert.Equal(3, Courses.TotalRecordCount);
            CourseVersionHistory versions = Versions(Course("Welding Basics").CourseID);
            // The filter narrows the loaded version rows, so RowCount 1 means exactly one
            // version-3 row was added.
            versions.Filter = "CourseVersion = 3";
            Assert.Equal(1, versions.RowCount);
            versions = Versions(drill.CourseID);
            versions.Filter = "CourseVersion = 2";
            Assert.Equal(1, versions.RowCount);
            Assert.Equal(2m, Convert.ToDecimal(Course("Lifting").Credits));
        }

        [Fact]
        public void ClassSessionImportAddsSessionsTranscriptsAndMissingCoursesAndPeople()
        {
            new TestDatabase();
            Courses course = new Courses();
            // C1 already exists, so the importer uses it. C9 in the file is unknown.
            course.AddNew(); course.CourseTitle = "Welding"; course.AutoBarcode = false; course.CourseNumber = "C1"; course.Save();
            int annID = SavedPerson("Ann", "Able", "E1").PersonnelID;
            int trainerID = SavedPerson("Tom", "Trainer", "T1").PersonnelID;
            BusinessEntityImporterBase.LoadPersonnel();
            // Rows 1 and 2 share one C1 class at 09:00, and Ben has no personnel number. Row 3
            // names an unknown course, an unknown status "Bogus" and an unknown trainer.
            Open("CourseNo,Title,PersNo,First,Last,Version,Completed,Begin,Status,Score,Hours,Trainer,Cost\n" +
                 "C1,Welding,E1,Ann,Able,1,2024-03-01 12:00,2024-03-01 09:00,Completed,95,3,T1,10\n" +
                 "C1,Welding,,Ben,Baker,1,2024-03-01 12:00,2024-03-01 09:00,Failed,40,3,T1,12.5\n" +
                 "C9,Forklift,E1,Ann,Able,2,2024-04-02,,Bogus,,,Nobody,\n",
                 D("Course Number"), D("Course Title"), D("Personnel Number"), D("First Name"), D("Last Name"), D("Course Version"),
                 D("Completion Date"), D("Begin Date"), D("Status"), D("Score"), D("Hours"), D("Trainer"), D("Student Cost"));
            ClassSessionImporter importer = new ClassSessionImporter(true);
            Watch(importer);

            Assert.True(importer.CheckSourceFile());
            Assert.Equal("", importer.SourceFileErrors);
            // The warnings count one row each: Bogus is the only invalid status, C9 the only
            // unknown course, and Ben the only person who cannot be matched.
            Assert.Equal("Invalid Status :1|Unmatched Courses: 1|Unmatched Personnel: 1",
                         importer.SourceFileWarnings[0] + "|" + importer.SourceFileWarnings[1] + "|" + importer.SourceFileWarnings[2]);
            Assert.Contains(" - Forklift (C9)", importer.SourceFileWarningsDetail);
            importer.BeginImporting();

            // Trace: row 1 gives I; row 2 gives I; row 3 gives F for trainer "Nobody", then I.
            Assert.Equal("SIIFIC", events);
            Assert.Contains("Could not find 'Nobody' in the personnel records.", ErrorLog());
            Courses forklift = Course("Forklift");
            // The missing course was added from row 3 with its number, title and version 2.
            Assert.Equal("C9", forklift.CourseNumber);
            Assert.Equal(2, Versions(forklift.CourseID).CourseVersion);
            Personnel ben = new Personnel();
            // Ben was added with a login built from his first initial and last name: Ben Baker
            // gives bbaker.
            ben.Where.LOGINNAME.Value = "bbaker"; ben.Query.Load();
            Assert.Equal("Ben", ben.FirstName);
            Assert.Null(ben.PASSWORDHASH);
            Assert.True(Person("T1").IsTrainer);

            ClassSessions sessions = new ClassSessions();
            sessions.LoadAll();
            // There are two sessions, one for C1 and one for C9. The C1 session starts at the
            // row's begin date, enrolls Ann and Ben, and totals their costs: 10 + 12.5 = 22.5.
            Assert.Equal(2, sessions.RowCount);
            sessions.Filter = "Course_ID = " + course.CourseID;
            Assert.Equal(new object[] { new DateTime(2024, 3, 1, 9, 0, 0), 3m, trainerID, 2, true, 22.5m }, new object[] { sessions.StartDateTime, Convert.ToDecimal(sessions.Hours), sessions.Trainer_ID,
                sessions.EnrolledStudents, sessions.Locked, Convert.ToDecimal(sessions.DefaultView[0]["TotalStudentCost"]) });

            Transcript transcripts = new Transcript();
            transcripts.LoadAll();
            Assert.Equal(3, transcripts.RowCount);
            transcripts.Filter = "Personnel_ID = " + annID + " AND Course_ID = " + course.CourseID;
            Assert.Equal(new object[] { new DateTime(2024, 3, 1, 12, 0, 0), 95m }, new object[] { transcripts.CompletionDate, Convert.ToDecimal(transcripts.Score) });
            transcripts.Filter = "Personnel_ID = " + ben.PersonnelID;
            // "Failed" gives status 3 and leaves the completion date null, even though the row has
            // a date.
            Assert.True(transcripts.Status_ID == 3 && transcripts.IsColumnNull("CompletionDate"));
            transcripts.Filter = "Course_ID = " + forklift.CourseID;
            Assert.Equal(2, transcripts.Status_ID); // an unknown status imports as Completed

            // Importing the same file again updates the matching transcripts.
            importer = new ClassSessionImporter(true);
            // The same CSV reader is used again without calling Open. The three transcripts are
            // updated in place, so the count stays at 3.
            Assert.True(importer.CheckSourceFile());
            importer.BeginImporting();
            transcripts.LoadAll();
            Assert.Equal(3, transcripts.RowCount);
        }

        [Fact]
        public void ClassSessionImportCheckRejectsFilesThatCannotBeImported()
        {
            new TestDatabase();
            DestinationFieldInfo number = D("Course Number"), title = D("Course Title"), person = D("Personnel Number");
            DestinationFieldInfo first = D("First Name"), last = D("Last Name");
            // Each expected message pairs with the CSV and mapping at the same index. Examples are
            // no course field, no personnel field, a title with a number but no names, a blank
            // last name, and a course number with names but no title.
            string[] expected = {
                "At least one course field must be mapped.", "At least one personnel field must be mapped.",
                "The first name and last name must be mapped since", "The first name and last name values must not be left empty",
                "The course title must be mapped since" };
            string[] csv = { "P\nE1\n", "T\nWelding\n", "T,P\nWelding,E1\n", "T,F,L\nWelding,Ann,\n", "N,F,L\nC1,Ann,Able\n" };
            DestinationFieldInfo[][] maps = {
                new[] { person }, new[] { title }, new[] { title, person }, new[] { title, first, last }, new[] { number, first, last } };
            for (int i = 0; i < expected.Length; i++)
            {
                Open(csv[i], maps[i]);
                ClassSessionImporter importer = new ClassSessionImporter(false);
                Assert.False(importer.CheckSourceFile());
                Assert.StartsWith(expected[i], importer.SourceFileErrors);
            }
        }

        [Fact]
        public void FieldMappingIsSavedReplacedAndReadBack()
        {
            new TestDatabase();
            // Three source columns ("Column 0" to "Column 2") map to three personnel fields in
            // template 1.
            ArrayList source = Sources(3);
            ImportTemplateItems.SaveFieldMapping(source, new ArrayList { D("", "PersonnelBarcode"), D("", "FirstName"), D("", "LastName") }, 1);
            ImportTemplateItems.SaveFieldMapping(Sources(1), new ArrayList { D("", "CourseNumber") }, 2);
            // The mapping is saved again for template 1 with columns 1 and 2 only, which replaces
            // the first three items.
            ImportTemplateItems.SaveFieldMapping(source.GetRange(1, 2), new ArrayList { D("", "EmailAddress"), D("", "LastName") }, 1);
            // Three source columns against an empty destination list throw before anything is
            // written.
            Exception error = Assert.Throws<Exception>(() => ImportTemplateItems.SaveFieldMapping(source, new ArrayList(), 2));
            Assert.Equal("Source and destination column counts are not equal.", error.Message);

            ImportTemplateItems items = new ImportTemplateItems();
            items.Where.ImportTemplate_ID.Value = 1; items.Query.Load();
            // Template 1 now holds only the two replacement items, read back in column order.
            Assert.Equal(2, items.RowCount);
            Assert.Equal("Column 1 EmailAddress", items.ImportFieldName + " " + items.SystemFieldName);
            items.MoveNext();
            Assert.Equal("Column 2 LastName", items.ImportFieldName + " " + items.SystemFieldName);
            items.LoadAll();
            // The two items of template 1 plus the one of template 2.
            Assert.Equal(3, items.RowCount); // template 2 is kept
        }
    }
}
