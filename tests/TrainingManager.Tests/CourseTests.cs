/*
 * Exercises the course, course version and course category business objects, each test first
 * constructing TestDatabase. Four static helpers each create and save one row through AddNew,
 * property setters and Save, and Keys builds the Hashtable of IDs that the static bulk methods on
 * Courses take. Results are read back through fresh objects, static lookups, or the static events
 * CourseSaved, CourseDeleted and CourseVersionsDeleted. Handlers for these events are removed in a
 * finally block so that later tests do not trigger them. Expected counts assume no course or
 * category rows beyond those each test saves.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using TelreRo.TrainingManager.BLL;
using Xunit;

namespace TelreRo.TrainingManager.Tests
{
    // J7 courses, J8 course versions, J9 course categories.
    public class CourseTests
    {
        /// <summary>
        /// Saves an active course. A null number leaves automatic numbering on; any other value,
        /// even an empty string, turns AutoBarcode off and is stored as given, which is how the
        /// duplicate-number and missing-number cases are reached.
        /// </summary>
        static Courses NewCourse(string title, string number)
        {
            Courses c = new Courses();
            c.AddNew();
            c.CourseTitle = title;
            c.Status_ID = (int)Courses.Status.Active;
            if (number != null) { c.AutoBarcode = false; c.CourseNumber = number; }
            c.Save();
            return c;
        }

        /// <summary>
        /// Saves one version of a course. Course_ID is set before SetDefaultValues, which supplies
        /// the next CourseVersion number and copies document fields from the latest saved version.
        /// The effective date and retraining flag are then overwritten, and document fields are set
        /// here only when a document number is passed.
        /// </summary>
        static CourseVersionHistory NewVersion(int courseID, DateTime effective, bool retraining, string document)
        {
            CourseVersionHistory v = new CourseVersionHistory();
            v.AddNew();
            v.Course_ID = courseID;
            v.SetDefaultValues(courseID);
            v.EffectiveDate = effective;
            v.RetrainingRequired = retraining;
            if (document != null) { v.DocumentNumber = document; v.DocumentTitle = "Manual"; v.DocumentVersion = "B"; }
            v.Save();
            return v;
        }

        /// <summary>
        /// Saves a one-hour session, 9:00 to 10:00 today, for the given course and version number;
        /// the version number is stored as passed.
        /// </summary>
        static ClassSessions NewSession(int courseID, int version)
        {
            ClassSessions s = new ClassSessions();
            s.AddNew();
            s.Course_ID = courseID;
            s.CourseVersion = version;
            s.StartDateTime = DateTime.Today.AddHours(9);
            s.EndDateTime = DateTime.Today.AddHours(10);
            s.Save();
            return s;
        }

        /// <summary>
        /// Saves a category under parentID; the tests pass -1 for a top-level category.
        /// </summary>
        static CourseCategory NewCategory(string name, int parentID)
        {
            CourseCategory c = new CourseCategory();
            c.AddNew();
            c.CourseCategoryName = name;
            c.ParentCourseCategory_ID = parentID;
            c.Save();
            return c;
        }

        /// <summary>
        /// Builds the ID set the bulk Courses methods take: the IDs are the keys and every value is
        /// null. Hashtable.Add throws on a repeated key, so the IDs passed must be distinct.
        /// </summary>
        static Hashtable Keys(params int[] ids)
        {
            Hashtable h = new Hashtable();
            foreach (int id in ids) h.Add(id, null);
            return h;
        }

        [Fact]
        public void CourseIsSavedWithAutomaticNumberAndReadBack()
        {
            // Only the construction matters here; this test uses none of the object's members, so
            // it is not kept.
            new TestDatabase();
            int saved = 0;
            EventHandler onSaved = (s, e) => saved++;
            // CourseSaved is static, so this handler counts saves from every Courses object until
            // it is removed in finally.
            Courses.CourseSaved += onSaved;
            try
            {
                Courses c = new Courses();
                c.AddNew();
                // Leading and trailing spaces; the name-and-number string checked after reload has
                // none.
                c.CourseTitle = "  Forklift Safety ";
                c.IsCalendarBased = true;
                c.RecertificationValue = 2;
                c.RecertificationUnit = "Months";
                c.Credits = "2.5";
                c.NOTES = "Bring boots";
                // No number is set, so the save assigns the first automatic number, CRS0000001.
                c.Save();
                // Exactly one CourseSaved event for the one Save.
                Assert.Equal(1, saved);

                Courses loaded = new Courses();
                Assert.True(loaded.LoadByPrimaryKey(c.CourseID));
                Assert.Equal("CRS0000001", loaded.CourseNumber);
                // The combined string is the trimmed title followed by the course number in
                // parentheses.
                Assert.Equal("Forklift Safety (CRS0000001)", Courses.GetCourseNameAndNumberByID(c.CourseID));
                Assert.True(loaded.IsCalendarBased);
                Assert.False(loaded.IsOneTimeRequirement);
                Assert.Equal(2, loaded.RecertificationValue);
                Assert.Equal("Months", loaded.RecertificationUnit);
                Assert.Equal(2.5m, loaded.Credits);
                Assert.Equal("Bring boots", loaded.NOTES);
                // A course saved without a category reads back with -1 as its category ID.
                Assert.Equal(-1, loaded.CourseCategory_ID);
                // Checked before the second course is saved on the line after next, so the count
                // is still 1.
                Assert.Equal(1, Courses.TotalRecordCount);
                // An ID with no course gives an empty string rather than an exception.
                Assert.Equal(string.Empty, Courses.GetCourseNameAndNumberByID(99));
                Assert.True(loaded.LoadByPrimaryKey(NewCourse("No notes", null).CourseID));
                Assert.Equal(string.Empty, loaded.NOTES);   // saved without notes: a NULL column
            }
            finally { Courses.CourseSaved -= onSaved; }
        }

        [Fact]
        public void CourseNumbersMustBeUniqueAndPresent()
        {
            new TestDatabase();
            // first takes the explicit number C-1; second gets an automatic number.
            Courses first = NewCourse("Ladders", "C-1");
            Courses second = NewCourse("Scaffolds", null);

            // Saving a new course with a number that is already in use throws, so no row is added.
            Assert.Throws<InvalidCourseNumberException>(() => NewCourse("Copy", "C-1"));
            // An empty string turns automatic numbering off in NewCourse and leaves no number,
            // which raises a different exception from a duplicate number.
            Assert.Throws<MissingCourseNumberException>(() => NewCourse("No number", ""));

            Courses edit = new Courses();
            // Changing an already saved course's number to one used by another course is refused,
            // the same as for a new course.
            edit.LoadByPrimaryKey(second.CourseID);
            edit.CourseNumber = "C-1";
            Assert.Throws<InvalidCourseNumberException>(() => edit.Save());
            // ... also when the changed course is not the first one loaded.
            edit = new Courses();
            edit.LoadAll();
            // Filter narrows the current row to second while the object still holds every loaded
            // course.
            edit.Filter = "CourseID = " + second.CourseID;
            edit.CourseNumber = "C-1";
            Assert.Throws<InvalidCourseNumberException>(() => edit.Save());

            edit = new Courses();
            edit.LoadByPrimaryKey(first.CourseID);
            edit.CourseTitle = "Ladders II";
            // Clearing Credits with an empty string reads back as an empty string after the save.
            edit.Credits = "";
            // Checked before Save, while the title change is still pending.
            Assert.True(edit.CourseTitleChanged);
            // Renumbering to an unused number is accepted together with the title change.
            edit.CourseNumber = "C-9";
            edit.Save();
            Assert.Equal("Ladders II (C-9)", Courses.GetCourseNameAndNumberByID(first.CourseID));
            Assert.Equal(string.Empty, edit.Credits);
            // Only first and second exist; the three refused saves added no rows.
            Assert.Equal(2, Courses.TotalRecordCount);
        }

        [Fact]
        public void CoursesAreSetInactiveAndDeleted()
        {
            new TestDatabase();
            Courses a = NewCourse("A", null), b = NewCourse("B", null), c = NewCourse("C", null);
            Hashtable deleted = null;
            // The event's sender is the Hashtable passed to DeleteCourses, and the handler keeps
            // it for the check below.
            EventHandler onDeleted = (s, e) => deleted = (Hashtable)s;
            Courses.CourseDeleted += onDeleted;
            try
            {
                // Sets a and b inactive in one call; LoadActive then returns only c.
                Courses.SetCoursesInactive(Keys(a.CourseID, b.CourseID));
                Courses active = new Courses();
                active.LoadActive();
                Assert.Equal(1, active.RowCount);
                Assert.Equal(c.CourseID, active.CourseID);

                // Deletes c while the inactive a and b stay. The total drops from 3 to 2, so
                // inactive courses are still counted.
                Courses.DeleteCourses(Keys(c.CourseID));
                Assert.True(deleted.ContainsKey(c.CourseID));
                Assert.Equal(2, Courses.TotalRecordCount);
                // A deleted course gives an empty name, the same as an unknown ID.
                Assert.Equal(string.Empty, Courses.GetCourseNameAndNumberByID(c.CourseID));
            }
            finally { Courses.CourseDeleted -= onDeleted; }
        }

        [Fact]
        public void RelatedAssignmentAndTranscriptCountsFollowTheGivenCourses()
        {
            // Kept because db.AdminID is both assigned and enrolled alongside Bob.
            TestDatabase db = new TestDatabase();
            Courses a = NewCourse("A", null), b = NewCourse("B", null);
            Personnel bob = TestDatabase.NewPerson("Bob", "Builder", null);
            bob.Save();
            // Three individual assignments: course a to Bob and to the admin, and course b to Bob.
            // Each pair holds the course ID, then the person ID.
            foreach (int[] pair in new[] { new[] { a.CourseID, bob.PersonnelID }, new[] { a.CourseID, db.AdminID }, new[] { b.CourseID, bob.PersonnelID } })
            {
                TrainingTemplateItems item = new TrainingTemplateItems();
                item.AddNew();
                item.TemplateType_ID = (int)TemplateType.Individual;
                item.Course_ID = pair[0];
                item.Record_ID = pair[1];
                item.Save();
            }
            // Gives course a its version 1, the version number the session below uses.
            NewVersion(a.CourseID, DateTime.Today, true, null);
            ClassSessions session = NewSession(a.CourseID, 1);
            DataTable students = new DataTable();
            students.Columns.Add("PersonnelID", typeof(int));
            students.Rows.Add(bob.PersonnelID);
            students.Rows.Add(db.AdminID);
            // Enrolling Bob and the admin in a's session produces the two transcript entries
            // counted below.
            ClassSessions.EnrollStudents(students, session.ClassSessionID, -1);

            // a has two assignments and b has one, so both courses together give 3 and b alone
            // gives 1; an empty set gives 0.
            Assert.Equal(3, Courses.CountRelatedAssignmentEntries(Keys(a.CourseID, b.CourseID)));
            Assert.Equal(1, Courses.CountRelatedAssignmentEntries(Keys(b.CourseID)));
            Assert.Equal(0, Courses.CountRelatedAssignmentEntries(new Hashtable()));
            // Only a's session has students, so transcripts count 2 for both courses and 0 for b
            // alone.
            Assert.Equal(2, Courses.CountRelatedTranscriptEntries(Keys(a.CourseID, b.CourseID)));
            Assert.Equal(0, Courses.CountRelatedTranscriptEntries(Keys(b.CourseID)));
            // A second query for the 1001st course counts that course only.
            Hashtable many = Keys(Enumerable.Range(1000, 1000).ToArray());
            many.Add(b.CourseID, null);
            // Only b's single assignment, to Bob, is found, and b has no transcripts.
            Assert.Equal(1, Courses.CountRelatedAssignmentEntries(many));
            Assert.Equal(0, Courses.CountRelatedTranscriptEntries(many));
            // The instance count covers course a only: Bob and the admin.
            Assert.Equal(2, a.RelatedAssignmentsCount);
        }

        [Fact]
        public void NewVersionTakesDefaultsFromThePreviousOneAndExpiresIt()
        {
            new TestDatabase();
            Courses course = NewCourse("Forklift Safety", null);
            // v1 without document fields, as the example and both importers save it: v2's SetDefaultValues reads them.
            CourseVersionHistory v1 = NewVersion(course.CourseID, DateTime.Today.AddMonths(-2), true, null);
            CourseVersionHistory v2 = NewVersion(course.CourseID, DateTime.Today, true, "DOC-1");
            // SetDefaultValues numbers the versions of each course from 1.
            Assert.Equal(1, v1.CourseVersion);
            Assert.Equal(2, v2.CourseVersion);

            // Never saved; it only shows which defaults SetDefaultValues gives a third version.
            CourseVersionHistory v3 = new CourseVersionHistory();
            v3.AddNew();
            v3.SetDefaultValues(course.CourseID);
            Assert.Equal(3, v3.CourseVersion);
            // The document number and version come from v2, the latest version and the only one
            // saved with document fields.
            Assert.Equal("DOC-1", v3.DocumentNumber);
            Assert.Equal("B", v3.DocumentVersion);
            // The default effective date is today.
            Assert.Equal(DateTime.Today, v3.EffectiveDate);

            // Reads the course's versions back; sorting ascending puts v1 in the current row.
            CourseVersionHistory all = course.CourseVersionHistory;
            all.Sort = "CourseVersion ASC";
            // v1 ends the day before v2 takes effect, so its expiration date is today minus one
            // day.
            Assert.Equal(DateTime.Today.AddDays(-1), all.ExpirationDate);
            all.MoveNext();
            // The latest version has no expiration date.
            Assert.True(all.IsColumnNull("ExpirationDate"));
        }

        [Fact]
        public void DuplicateVersionIsRefusedExceptForAdministratorSave()
        {
            new TestDatabase();
            Courses course = NewCourse("Forklift Safety", null);
            NewVersion(course.CourseID, DateTime.Today.AddDays(-9), true, null);
            NewVersion(course.CourseID, DateTime.Today, true, null);

            CourseVersionHistory dup = new CourseVersionHistory();
            dup.AddNew();
            dup.Course_ID = course.CourseID;
            // Number 1 is already taken by this course's first version.
            dup.CourseVersion = 1;
            Assert.Throws<DuplicateVersionException>(() => dup.Save());

            CourseVersionHistory v2 = new CourseVersionHistory();
            // Loads version 2 through a Where query on course and version number.
            v2.Where.Course_ID.Value = course.CourseID;
            v2.Where.CourseVersion.Value = 2;
            v2.Query.Load();
            // Renumbering an existing version onto a number that is already taken is refused too.
            v2.CourseVersion = 1;
            Assert.Throws<DuplicateVersionException>(() => v2.Save());

            // The administrator save skips the duplicate check, leaving two rows numbered 1 and
            // three rows in all.
            dup.SaveAsAdministrator();
            Assert.Equal(3, course.CourseVersionHistory.RowCount);
        }

        [Fact]
        public void ExpirationDatesSkipVersionsWithoutRetrainingAndFollowDeletes()
        {
            new TestDatabase();
            Courses course = NewCourse("Forklift Safety", null);
            // The versions are ten days apart, and v2 at d2 is saved with RetrainingRequired
            // false.
            DateTime d1 = DateTime.Today.AddDays(-30), d2 = DateTime.Today.AddDays(-20), d3 = DateTime.Today.AddDays(-10);
            NewVersion(course.CourseID, d1, true, null);
            NewVersion(course.CourseID, d2, false, null);
            NewVersion(course.CourseID, d3, true, null);

            CourseVersionHistory all = course.CourseVersionHistory;
            all.Sort = "CourseVersion ASC";
            Assert.Equal(d3.AddDays(-1), all.ExpirationDate);  // v2 needs no retraining: v1 runs until v3
            all.MoveNext();
            // v2 also runs until the day before d3.
            Assert.Equal(d3.AddDays(-1), all.ExpirationDate);

            CourseVersionHistory v3 = new CourseVersionHistory();
            v3.Where.Course_ID.Value = course.CourseID;
            v3.Where.CourseVersion.Value = 3;
            v3.Query.Load();
            // MarkAsDeleted only marks the row; the following Save performs the delete.
            v3.MarkAsDeleted();
            v3.Save();
            all = course.CourseVersionHistory;
            all.Sort = "CourseVersion ASC";
            // Only v1 and v2 remain.
            Assert.Equal(2, all.RowCount);
            Assert.True(all.IsColumnNull("ExpirationDate"));  // nothing after v1 asks for retraining now
        }

        [Fact]
        public void DeleteRelatedRecordsRemovesTheSessionsOfThatVersionOnly()
        {
            new TestDatabase();
            Courses course = NewCourse("Forklift Safety", null);
            CourseVersionHistory v1 = NewVersion(course.CourseID, DateTime.Today.AddDays(-9), true, null);
            NewVersion(course.CourseID, DateTime.Today, true, null);
            // One session on each version; only the version-1 session is expected to go.
            ClassSessions gone = NewSession(course.CourseID, 1);
            ClassSessions kept = NewSession(course.CourseID, 2);
            Hashtable ids = null;
            EventHandler onDeleted = (s, e) => ids = (Hashtable)s;
            CourseVersionHistory.CourseVersionsDeleted += onDeleted;
            try
            {
                // Called on v1, it removes the sessions whose CourseVersion is 1. It raises
                // CourseVersionsDeleted with the removed session IDs as Hashtable keys.
                v1.DeleteRelatedRecords();
            }
            finally { CourseVersionHistory.CourseVersionsDeleted -= onDeleted; }

            // Exactly one key: the ID of the version-1 session.
            Assert.Equal(new object[] { gone.ClassSessionID }, new ArrayList(ids.Keys).ToArray());
            ClassSessions left = new ClassSessions();
            left.LoadAll();
            // The version-2 session survives.
            Assert.Equal(1, left.RowCount);
            Assert.Equal(kept.ClassSessionID, left.ClassSessionID);
        }

        [Fact]
        public void CategoryTreeListsChildCategoriesAndTheirCourses()
        {
            new TestDatabase();
            CourseCategory root = NewCategory("Safety", -1);
            // A 60-character name, ten characters longer than the 50 read back below.
            CourseCategory child = NewCategory(new string('x', 60), root.CourseCategoryID);
            CourseCategory grand = NewCategory("Lifting", child.CourseCategoryID);
            Courses a = NewCourse("A", null), b = NewCourse("B", null);
            foreach (Courses c in new[] { a, b })
            {
                // a goes directly under root, and b goes under the grandchild, two levels down.
                c.CourseCategory_ID = c == a ? root.CourseCategoryID : grand.CourseCategoryID;
                c.Save();
            }

            // The name comes back cut to its first 50 characters.
            Assert.Equal(new string('x', 50), CourseCategory.GetCourseCategoryNameByID(child.CourseCategoryID));
            // -1, the parent value used for top-level categories, names no category and gives an
            // empty string.
            Assert.Equal(string.Empty, CourseCategory.GetCourseCategoryNameByID(-1));
            // With true, the result maps each descendant's ID to its name, covering both the child
            // and the grandchild.
            Hashtable children = CourseCategory.GetChildCategories(root.CourseCategoryID, true);
            Assert.Equal(2, children.Count);
            Assert.Equal("Lifting", children[grand.CourseCategoryID]);
            // The one-argument form gives the descendant IDs in order, child before grandchild.
            Assert.Equal(new object[] { child.CourseCategoryID, grand.CourseCategoryID }, CourseCategory.GetChildCategories(root.CourseCategoryID).ToArray());
            CourseCategory.GetChildCategories(child.CourseCategoryID, true);
            Assert.Equal(2, children.Count); // a later call leaves the earlier result alone

            // With true, courses from all descendant categories are included: a under root and b
            // under the grandchild.
            Assert.Equal(2, Courses.GetChildCourses(root.CourseCategoryID, true).Count);
            // With false, only courses placed directly in root are returned, mapped from course ID
            // to title.
            Hashtable flat = Courses.GetChildCourses(root.CourseCategoryID, false);
            Assert.Equal("A", flat[a.CourseID]);
            Assert.Single(flat);
        }

        [Fact]
        public void CategoryCannotBecomeItsOwnDescendantAndSavesAreAudited()
        {
            new TestDatabase();
            CourseCategory root = NewCategory("Safety", -1);
            CourseCategory child = NewCategory("Lifting", root.CourseCategoryID);
            CourseCategory grand = NewCategory("Cranes", child.CourseCategoryID);

            CourseCategory edit = new CourseCategory();
            edit.LoadByPrimaryKey(root.CourseCategoryID);
            // A category cannot be its own parent.
            edit.ParentCourseCategory_ID = root.CourseCategoryID;
            Assert.Throws<RecursiveCourseCategoryException>(() => edit.Save());
            // Nor can it move under its own grandchild, which would close a cycle two levels deep.
            edit.ParentCourseCategory_ID = grand.CourseCategoryID;
            Assert.Throws<RecursiveCourseCategoryException>(() => edit.Save());

            edit = new CourseCategory();
            edit.LoadByPrimaryKey(grand.CourseCategoryID);
            // Moving grand up to root creates no cycle, so the save goes through.
            edit.ParentCourseCategory_ID = root.CourseCategoryID;
            edit.Save();
            // child and grand are now both direct children of root.
            Assert.Equal(2, CourseCategory.GetChildCategories(root.CourseCategoryID).Count);

            AuditTrailLog log = new AuditTrailLog();
            log.LoadAll();
            // The two entries for grand are its first save in NewCategory and this move; the
            // refused saves were on root.
            log.Filter = "RECORDTYPE = 'CourseCategory' AND RECORDSYSTEMID = " + grand.CourseCategoryID;
            Assert.Equal(2, log.RowCount);
            // Every entry carries the admin login. The do-while checks the first row before
            // MoveNext advances and stops after the last.
            do Assert.Equal("admin", log.APPUSERLOGIN); while (log.MoveNext());
        }
    }
}
