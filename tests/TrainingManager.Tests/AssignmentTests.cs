/*
 * Integration tests that build courses, course versions, people, groups, job roles, assignments
 * and transcripts through the business classes, then read the required-course views and the status
 * report and check counts, statuses and dates. Each test constructs a TestDatabase first. The
 * private helpers each save one record, and the tests call them in dependency order: courses
 * before versions and assignments, people before transcripts. Report loads every required row and
 * then runs UpdateForStatusReport, which gives the STATUS and date columns that Row reads for one
 * person and course. Setting the static Personnel.CurrentUser to a user without rights comes last
 * in a test, so the earlier saves still succeed.
 */
using System;
using System.Collections;
using System.Data;
using TelreRo.TrainingManager.BLL;
using Xunit;

namespace TelreRo.TrainingManager.Tests
{
    // J13 assignments, J14 required-training status report, J15 pick lists.
    public class AssignmentTests
    {
        /// <summary>
        /// Read once when the class loads, and every date the tests build or expect is an offset
        /// from it, so all tests work from the same day.
        /// </summary>
        static readonly DateTime Today = DateTime.Today;

        /// <summary>
        /// Every course gets the same recertification value and unit, so only the requirement ID
        /// varies. In these tests 0 is used for the one-time course, 1 for the calendar-based
        /// course and 2 for the version-based course.
        /// </summary>
        static int NewCourse(string title, int recertification)
        {
            Courses c = new Courses();
            c.AddNew(); c.CourseTitle = title;
            c.RecertificationRequirement_ID = recertification; c.RecertificationValue = 1; c.RecertificationUnit_ID = 3;
            c.Save();
            return c.CourseID;
        }

        /// <summary>
        /// RetrainingRequired is always true here, and the document text is "Rev " plus the
        /// version. The status report expects that text back in COURSEDOCVERSION, for example "Rev
        /// 1".
        /// </summary>
        static void NewVersion(int courseID, int version, DateTime effective)
        {
            CourseVersionHistory v = new CourseVersionHistory();
            v.AddNew(); v.Course_ID = courseID; v.CourseVersion = version; v.EffectiveDate = effective;
            v.RetrainingRequired = true; v.DocumentVersion = "Rev " + version;
            v.Save();
        }

        /// <summary>
        /// A null hire date keeps whatever TestDatabase.NewPerson gave, and a group ID of 0 leaves
        /// the person outside any group.
        /// </summary>
        static int NewPerson(string last, DateTime? hired, int groupID)
        {
            Personnel p = TestDatabase.NewPerson("Pat", last, null);
            if (hired.HasValue) p.HireDate = hired.Value;
            if (groupID != 0) p.PersonnelGroup_ID = groupID;
            p.Save();
            return p.PersonnelID;
        }

        /// <summary>
        /// Record_ID holds a person, a group or a job-role pick-list value, depending on the
        /// template type. A null initialType keeps the default, which the settings test shows to be
        /// "By Hire Date" with a 30-day grace period.
        /// </summary>
        static void Assign(TemplateType type, int recordID, int courseID, string initialType)
        {
            TrainingTemplateItems a = new TrainingTemplateItems();
            a.AddNew(); a.TemplateType_ID = (int)type; a.Record_ID = recordID; a.Course_ID = courseID;
            if (initialType != null) a.InitialType = initialType;
            a.Save();
        }

        // A transcript in a class session of the course version: status 2 completed, 0 enrolled, 17 exempt.
        static void Record(int personID, int courseID, int version, int status, DateTime when)
        {
            // Each transcript gets its own new class session for the given course version, two
            // hours long and starting at the given time.
            ClassSessions s = new ClassSessions();
            s.AddNew(); s.Course_ID = courseID; s.CourseVersion = version; s.StartDateTime = when; s.EndDateTime = when.AddHours(2);
            s.Save();
            Transcript t = new Transcript();
            t.AddNew(); t.ClassSession_ID = s.ClassSessionID; t.Course_ID = courseID; t.Personnel_ID = personID; t.Status_ID = status;
            // An enrolled transcript (status 0) gets no completion date. This lets the newcomer's
            // future enrollment show only as an enrollment date.
            if (status != 0) t.CompletionDate = when;
            t.Save();
        }

        static DataRow Row(RequiredCoursesAllWithRequiredVersion report, int personID, int courseID)
        {
            // Selects on the underlying table rather than the view, so the report's filter does
            // not apply. It throws if no row matches the person and course.
            return report.DefaultView.Table.Select("PERSONNELID = " + personID + " AND COURSEID = " + courseID)[0];
        }

        static RequiredCoursesAllWithRequiredVersion Report()
        {
            // UpdateForStatusReport runs only after LoadAll has loaded the rows. The report built
            // for one person relies on its constructor to load instead.
            RequiredCoursesAllWithRequiredVersion report = new RequiredCoursesAllWithRequiredVersion();
            report.LoadAll();
            report.UpdateForStatusReport();
            return report;
        }

        [Fact]
        public void AssignmentsByIndividualGroupAndJobRoleListTheRequiredPeople()
        {
            // Constructed only for its effect on the database; the object itself is discarded.
            new TestDatabase();
            int forklift = NewCourse("Forklift", 0), ladder = NewCourse("Ladder", 0);
            PersonnelGroups warehouse = new PersonnelGroups(), night = new PersonnelGroups();
            warehouse.AddNew(); warehouse.PersonnelGroupName = "Warehouse"; warehouse.ParentPersonnelGroup_ID = -1; warehouse.Save();
            // Night is a sub-group of Warehouse, whose parent ID of -1 makes it a top-level group.
            // Cal therefore reaches the Warehouse assignment through Night.
            night.AddNew(); night.PersonnelGroupName = "Night"; night.ParentPersonnelGroup_ID = warehouse.PersonnelGroupID; night.Save();
            PickListValues driver = new PickListValues();
            driver.AddNew(); driver.PickList_ID = PickList.JobRoles; driver.DisplayText = "Driver"; driver.Save();

            int ann = NewPerson("Ann", null, 0), ben = NewPerson("Ben", null, warehouse.PersonnelGroupID);
            int cal = NewPerson("Cal", null, night.PersonnelGroupID), left = NewPerson("Left", null, warehouse.PersonnelGroupID);
            Personnel record = new Personnel();
            // The same object is reloaded for Left, and Save follows only Left's change. The
            // job-role assertion below therefore relies on SetJobRoles storing Ann's role without
            // a Save.
            record.LoadByPrimaryKey(ann);
            record.SetJobRoles(new ArrayList { driver.PickListValueID });
            record.LoadByPrimaryKey(left);
            record.ExcludeFromAssignments = true;
            record.Save();

            Assign(TemplateType.Individual, ann, forklift, null);
            Assign(TemplateType.Individual, ben, ladder, null);
            Assign(TemplateType.Group, warehouse.PersonnelGroupID, ladder, null);
            Assign(TemplateType.JobRole, driver.PickListValueID, ladder, null);

            RequiredCoursesIndividual individual = new RequiredCoursesIndividual();
            RequiredCoursesGroup group = new RequiredCoursesGroup();
            RequiredCoursesJobs jobs = new RequiredCoursesJobs();
            // Worked count for the distinct total of 4: Ann needs Forklift (individual) and Ladder
            // (via Driver), Ben needs Ladder (individual and group), and Cal needs Ladder (group).
            // Left has no row.
            individual.LoadAll(); group.LoadAll(); jobs.LoadAll();
            Assert.Equal(2, individual.RowCount);
            Assert.Equal(2, group.RowCount);  // Ben and Cal (sub-group); Left is excluded from assignments
            Assert.Single(group.DefaultView.Table.Select("PERSONNELID = " + cal));
            Assert.Equal(ann, Convert.ToInt32(jobs.DefaultView.Table.Rows[0]["PERSONNELID"]));
            Assert.Equal(4, RequiredCoursesAllDistinct.TotalRecordCount);  // Ben's two ladder assignments count once
        }

        [Fact]
        public void AssignmentSettingsDefaultAndDescribeTheRetrainingPeriodAndNeedRights()
        {
            TestDatabase db = new TestDatabase();
            int course = NewCourse("Forklift", 0);
            TrainingTemplateItems a = new TrainingTemplateItems();
            a.AddNew();
            // These defaults come from AddNew before any field is set.
            Assert.Equal(30, a.GracePeriodFromHireDate);
            Assert.Equal("By Hire Date", a.InitialType);
            Assert.Equal("Years", a.RecertificationUnit);
            a.TemplateType_ID = (int)TemplateType.Individual; a.Record_ID = db.AdminID; a.Course_ID = course;
            a.InitialType = "Immediately";
            a.IsCalendarBased = true; a.RecertificationValue = 6; a.RecertificationUnit = "Months";
            a.Save();

            a = new TrainingTemplateItems();
            a.LoadAll();
            // The saved assignment uses "Immediately", and after reloading, the grace period reads
            // 0 rather than the default 30.
            Assert.Equal(0, a.GracePeriodFromHireDate);
            Assert.Equal("Every 6 Months", a.RetrainingPeriod);
            // These flags are only set, never saved. Each later flag replaces the earlier text:
            // calendar 6 Months, then version-based, then one-time.
            a.IsVersionBased = true;
            Assert.Equal("When version changes", a.RetrainingPeriod);
            a.IsOneTimeRequirement = true;
            Assert.Equal("One time only", a.RetrainingPeriod);

            Personnel.CurrentUser = new TrainingManagerUser("nobody");
            // A user without rights is refused when the assignment is saved.
            Assert.Throws<TrainingRecordAccessDeniedException>(() => Assign(TemplateType.Individual, db.AdminID, course, null));
            // The count is still 1, so the refused Assign stored no row.
            Assert.Equal(1, TrainingTemplateItems.TotalRecordCount);
        }

        [Fact]
        public void StatusReportForOnePersonTurnsUpToDateAfterTraining()
        {
            new TestDatabase();
            int course = NewCourse("Forklift", 0);
            NewVersion(course, 1, Today.AddYears(-1));
            int person = NewPerson("Lee", Today.AddYears(-2), 0);
            Assign(TemplateType.Individual, person, course, null);

            RequiredCoursesAllWithRequiredVersion report = new RequiredCoursesAllWithRequiredVersion(person);
            report.UpdateForStatusReport();
            // Trace: the person was hired two years ago and has no transcript, so the default
            // 30-day due date is long past.
            Assert.Equal("Overdue", Row(report, person, course)["STATUS"]);

            Record(person, course, 1, 2, Today.AddDays(-1));
            // A new report object is built, because the earlier one still holds the rows from
            // before the transcript was saved.
            report = new RequiredCoursesAllWithRequiredVersion(person);
            report.UpdateForStatusReport();
            DataRow row = Row(report, person, course);
            Assert.Equal("Up to date", row["STATUS"]);
            Assert.Equal("Rev 1", row["COURSEDOCVERSION"]);
        }

        [Fact]
        public void StatusReportGivesEachStatusForOneTimeCalendarAndVersionCourses()
        {
            new TestDatabase();
            int once = NewCourse("Once", 0), yearly = NewCourse("Yearly", 1), versioned = NewCourse("Versioned", 2);
            foreach (int c in new[] { once, yearly, versioned }) NewVersion(c, 1, Today.AddYears(-3));
            NewVersion(versioned, 2, Today.AddMonths(-1));  // needs retraining: version 1 expires the day before
            int newcomer = NewPerson("New", Today, 0), late = NewPerson("Late", Today.AddYears(-5), 0);
            int current = NewPerson("Current", Today.AddYears(-5), 0), lapsed = NewPerson("Lapsed", Today.AddYears(-5), 0);
            int exempt = NewPerson("Exempt", Today.AddYears(-5), 0);
            foreach (int p in new[] { newcomer, late, current, lapsed, exempt })
                foreach (int c in new[] { once, yearly, versioned }) Assign(TemplateType.Individual, p, c, null);
            // Current completed Once two years ago, Yearly two months ago, and Versioned on
            // version 2, which is in effect. Each of these counts as current.
            Record(current, once, 1, 2, Today.AddYears(-2));
            Record(current, yearly, 1, 2, Today.AddMonths(-2));
            Record(current, versioned, 2, 2, Today.AddDays(-3));
            Record(lapsed, once, 1, 3, Today.AddYears(-2));  // failed
            Record(lapsed, yearly, 1, 2, Today.AddYears(-2));
            Record(lapsed, versioned, 1, 2, Today.AddYears(-2));
            // This status ID is the one the pick-list test expects to be 17.
            int x = PickListValues.TrainingStatusExempt;
            Record(exempt, once, 1, x, Today.AddYears(-2));
            Record(exempt, yearly, 1, x, Today.AddMonths(-2));
            Record(exempt, versioned, 2, x, Today.AddDays(-3));
            Record(newcomer, yearly, 1, 0, Today.AddDays(10));  // enrolled

            // Trace per person: Newcomer was hired today, so nothing is due yet. Late was hired
            // five years ago with no training. Lapsed failed Once, has Yearly expired and has only
            // version 1 of Versioned. Exempt has the exempt status in all three courses.
            RequiredCoursesAllWithRequiredVersion report = Report();
            // Each person has the same status in the one-time, the calendar-based and the version-based course.
            string[] expected = { "Untrained", "Overdue", "Up to date", "Overdue", "Exempt" };
            int[] people = { newcomer, late, current, lapsed, exempt }, courses = { once, yearly, versioned };
            for (int p = 0; p < 5; p++)
                foreach (int c in courses)
                    Assert.Equal(people[p] + "/" + c + expected[p], people[p] + "/" + c + (string)Row(report, people[p], c)["STATUS"]);

            DataRow newYearly = Row(report, newcomer, yearly);
            // Newcomer was hired today and has the default 30-day grace from the hire date, so the
            // course is due on Today+30.
            Assert.Equal(Today.AddDays(30), newYearly["INITIALDUEDATE"]);
            Assert.Equal(Today.AddDays(10).ToShortDateString(), newYearly["ENROLLEDDISPLAYVALUE"]);
            // Yearly was completed two months ago with a one-year period, so it expires ten months
            // from now.
            Assert.Equal(Today.AddMonths(-2).AddYears(1).ToShortDateString(), Row(report, current, yearly)["EXPIRATIONDISPLAYVALUE"]);
            Assert.Equal(Today.AddYears(-1).ToShortDateString(), Row(report, lapsed, yearly)["EXPIRATIONDISPLAYVALUE"]);
            // Version 2 took effect a month ago, so Lapsed's version 1 training expired on Today
            // minus one month minus one day.
            Assert.Equal(Today.AddMonths(-1).AddDays(-1).ToShortDateString(), Row(report, lapsed, versioned)["EXPIRATIONDISPLAYVALUE"]);
            // The counter is a string, "0", for a person with no completed training.
            Assert.Equal("0", Row(report, late, once)["UPTODATECOUNTER"]);
        }

        [Fact]
        public void StatusReportDueDatesFollowTheInitialTypeAndOnlyEffectiveVersionsCount()
        {
            new TestDatabase();
            int once = NewCourse("Once", 0), next = NewCourse("Next", 2);
            NewVersion(once, 1, Today.AddYears(-1));
            NewVersion(next, 1, Today.AddYears(-1));
            NewVersion(next, 2, Today.AddMonths(1));  // not yet in effect
            int now = NewPerson("Now", Today, 0), later = NewPerson("Later", Today.AddDays(5), 0);
            int early = NewPerson("Early", Today.AddYears(-5), 0), both = NewPerson("Both", Today.AddYears(-5), 0);
            Assign(TemplateType.Individual, now, once, "Immediately");
            Assign(TemplateType.Individual, later, once, "By Specific Date");
            Assign(TemplateType.Individual, early, next, null);
            Assign(TemplateType.Individual, both, next, null);
            Record(early, next, 2, 2, Today.AddDays(-1));
            Record(both, next, 1, 2, Today.AddDays(-9));
            Record(both, next, 2, 2, Today.AddDays(-1));

            RequiredCoursesAllWithRequiredVersion report = Report();
            Assert.Equal("Overdue", Row(report, now, once)["STATUS"]);
            // Now was hired today with "Immediately", and the due date is expected to be the day
            // before. Now is therefore already overdue on the hire day.
            Assert.Equal(Today.AddDays(-1), Row(report, now, once)["INITIALDUEDATE"]);
            Assert.Equal("Untrained", Row(report, later, once)["STATUS"]);
            // Later is hired five days from now, and the due date is Today+35, which is that hire
            // date plus 30 days. Because that date is still ahead, the status is Untrained.
            Assert.Equal(Today.AddDays(35), Row(report, later, once)["INITIALDUEDATE"]);
            // Trained only on the coming version 2: no version in effect is trained, so overdue by hire date.
            Assert.Equal("Overdue", Row(report, early, next)["STATUS"]);
            // Both completed version 1, which is in effect, nine days ago, so the later version 2
            // transcript is not needed for Up to date.
            Assert.Equal("Up to date", Row(report, both, next)["STATUS"]);
        }

        [Fact]
        public void PickListValuesSortRenameAndDeleteJobRolesAndNeedRights()
        {
            TestDatabase db = new TestDatabase();
            Assert.Equal(17, PickListValues.TrainingStatusExempt);
            int welder = 0, alpha = 0;
            foreach (string name in new[] { "Welder", "Alpha", "Mechanic" })
            {
                PickListValues v = new PickListValues();
                // All three roles share SortValue 9, so only SortAndSaveAlphabetically can put
                // them in a distinct order.
                v.AddNew(); v.PickList_ID = PickList.JobRoles; v.DisplayText = name; v.SortValue = 9; v.Save();
                if (name == "Welder") welder = v.PickListValueID;
                if (name == "Alpha") alpha = v.PickListValueID;
            }
            Personnel person = new Personnel();
            person.LoadByPrimaryKey(db.AdminID);
            person.SetJobRoles(new ArrayList { welder, alpha });

            PickListValues.SortAndSaveAlphabetically(PickList.JobRoles);
            PickListValues value = new PickListValues();
            value.Where.PickList_ID.Value = PickList.JobRoles;
            value.Query.Load();
            // Setting Sort rewinds to the first row in SortValue order. That row must be Alpha if
            // the sort saved alphabetical values.
            value.Sort = "SortValue";
            Assert.Equal("Alpha", value.DisplayText);

            value.LoadByPrimaryKey(welder);
            // The AuditSource set here is what the audit-log check further down looks for.
            value.DisplayText = "Welder II"; value.AuditSource = "Pick lists"; value.Save();
            person.LoadByPrimaryKey(db.AdminID);
            // The rename shows in the person's role summary without the roles being set again.
            Assert.Equal("Welder II, Alpha", person.JOBROLESUMMARY);

            Hashtable deleted = null;
            // The handler keeps the Hashtable that the event passes as sender, so the test can
            // check which IDs were deleted.
            EventHandler handler = delegate (object sender, EventArgs e) { deleted = (Hashtable)sender; };
            PickListValues.JobRoleDeleted += handler;
            // The event is reached through the type, so the finally block removes the handler to
            // keep it from firing in other tests.
            try
            {
                value = new PickListValues();
                value.AddNew(); value.PickList_ID = 2; value.DisplayText = "Room 1"; value.Save();
                // Deleting a location (pick list 2) or the shipped classification leaves deleted
                // null. Only the job-role delete fires the event.
                value.MarkAsDeleted(); value.Save();  // a location: no event
                Assert.True(value.LoadByPrimaryKey(7));   // the shipped classification "Employee"
                value.MarkAsDeleted(); value.Save();
                Assert.False(value.LoadByPrimaryKey(7));
                Assert.Null(deleted);
                value.LoadByPrimaryKey(alpha);
                value.MarkAsDeleted(); value.Save();
            }
            finally { PickListValues.JobRoleDeleted -= handler; }
            // The Hashtable passed to the handler has Alpha's ID as a key. The admin's summaries
            // then keep only Welder II.
            Assert.True(deleted.ContainsKey(alpha));
            person.LoadByPrimaryKey(db.AdminID);
            Assert.Equal("Welder II", person.JOBROLESUMMARY);
            Assert.Equal(welder.ToString(), person.JOBROLEIDSUMMARY);

            AuditTrailLog log = new AuditTrailLog();
            log.LoadAll();
            // Exactly one audit row has this record type and source: the rename. It is logged with
            // the admin's login.
            DataRow[] renames = log.DefaultView.Table.Select("RECORDTYPE = 'PickListValues' AND SOURCE = 'Pick lists'");
            Assert.Equal("admin", Assert.Single(renames)["APPUSERLOGIN"]);

            Personnel.CurrentUser = new TrainingManagerUser("nobody");
            value = new PickListValues();
            value.AddNew(); value.PickList_ID = 2; value.DisplayText = "Room 2";
            // Without rights a normal Save is refused, while SaveAsAdministrator stores the row
            // anyway.
            Assert.Throws<TrainingRecordAccessDeniedException>(() => value.Save());
            value.SaveAsAdministrator();
            // A value added this way is expected to get an ID of 1000 or more.
            Assert.True(value.PickListValueID >= 1000);
        }
    }
}
