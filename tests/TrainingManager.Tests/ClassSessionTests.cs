/*
 * Runs class sessions, enrollment, transcripts and session reminders against a fresh test database
 * that each test creates. Small helpers build courses, people and sessions, enroll students
 * through a one-column table, and reload sessions and transcripts so each assertion reads stored
 * values. The tests check how transcript statuses drive session counts, cost totals and the Locked
 * flag, and how copies and data views behave. The reminder tests run Send with a stub opener
 * placed first on PATH. They then parse the mailto: URL the stub logged to check recipients and
 * body.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using TelreRo.TrainingManager.BLL;
using Xunit;

namespace TelreRo.TrainingManager.Tests
{
    // J10 class sessions, J11 transcripts, J12 class session reminder.
    public class ClassSessionTests
    {
        /// <summary>
        /// Saves a course and returns its generated ID; the fixed and per-student defaults are what
        /// SetDefaultCosts and enrollment at cost -1 later pick up.
        /// </summary>
        static int Course(string title, decimal fixedCost, decimal studentCost)
        {
            Courses c = new Courses();
            c.AddNew();
            c.CourseTitle = title;
            c.DefaultFixedCost = fixedCost;
            c.DefaultStudentCost = studentCost;
            c.Save();
            return c.CourseID;
        }

        /// <summary>
        /// A null email or a supervisorID of 0 or below leaves that field as NewPerson set it; the
        /// supervisor link is what the reminder tests expect in the cc list.
        /// </summary>
        static int Person(string first, string last, string email, int supervisorID)
        {
            Personnel p = TestDatabase.NewPerson(first, last, null);
            if (email != null) p.EmailAddress = email;
            if (supervisorID > 0) p.SUPERVISOR_ID = supervisorID;
            p.Save();
            return p.PersonnelID;
        }

        /// <summary>
        /// Builds the smallest session that passes Save's checks: a course, version 1 and a
        /// three-hour span. It returns the saved object so callers can read ClassSessionID.
        /// </summary>
        static ClassSessions Session(int courseID, DateTime start)
        {
            ClassSessions s = new ClassSessions();
            s.AddNew();
            s.Course_ID = courseID;
            s.CourseVersion = 1;
            s.StartDateTime = start;
            s.EndDateTime = start.AddHours(3);
            s.Save();
            return s;
        }

        static void Enroll(int sessionID, decimal cost, params int[] personnelIDs)
        {
            // EnrollStudents takes a table with a single PersonnelID column, one row per person.
            DataTable students = new DataTable();
            students.Columns.Add("PersonnelID", typeof(int));
            foreach (int id in personnelIDs) students.Rows.Add(id);
            ClassSessions.EnrollStudents(students, sessionID, cost);
        }

        static ClassSessions Load(int sessionID)
        {
            ClassSessions s = new ClassSessions();
            // Asserting the load keeps a missing row from surfacing later as a confusing property
            // failure.
            Assert.True(s.LoadByPrimaryKey(sessionID));
            return s;
        }

        static decimal TotalStudentCost(int sessionID)
        {
            // The total is read from the first row of the loaded view, not from a typed property.
            return Convert.ToDecimal(Load(sessionID).DefaultView[0]["TotalStudentCost"]);
        }

        static Transcript TranscriptOf(int personnelID)
        {
            Transcript t = new Transcript();
            // The filter matches every transcript of one person; these tests enroll each person
            // once, so the first row is that person's only one.
            t.Where.TearOff.Personnel_ID.Value = personnelID;
            t.Query.Load();
            return t;
        }

        [Fact]
        public void SessionTakesCourseCostsAndEnrollsStudents()
        {
            new TestDatabase();
            // A first course with zero costs means a session that took costs from the wrong course
            // would fail the 100 check below.
            Course("Welding", 0m, 0m);
            int course = Course("Forklift Safety", 100m, 25m);
            ClassSessions s = new ClassSessions();
            s.AddNew();
            // Before Course_ID is set, a new session starts with a zero fixed cost.
            Assert.Equal(0m, s.FixedCost);
            s.Course_ID = course;
            // SetDefaultCosts must come after Course_ID, because it copies the costs of the course
            // the session points at.
            s.SetDefaultCosts();
            s.CourseVersion = 1;
            s.StartDateTime = DateTime.Today.AddDays(2);
            s.EndDateTime = DateTime.Today.AddDays(2).AddHours(2);
            s.Capacity = 12;
            s.Save();
            Assert.Equal(100m, Load(s.ClassSessionID).FixedCost);

            int bob = Person("Bob", "Builder", null, 0);
            // A cost of -1 leaves the default in force: the expected total of 50 below is 2
            // students × the course's 25 per student.
            Enroll(s.ClassSessionID, -1, bob, Person("Cy", "Cook", null, 0));
            // Enrolling creates a transcript for each person, carrying the session's course.
            Assert.Equal(course, TranscriptOf(bob).Course_ID);

            ClassSessions loaded = Load(s.ClassSessionID);
            Assert.Equal(2, loaded.EnrolledStudents);
            // No transcript is completed yet, so the session stays unlocked.
            Assert.False(loaded.Locked);
            Assert.Equal(50m, TotalStudentCost(s.ClassSessionID));
            Assert.Equal(2, ClassSessions.GetAttendingStudentsCount(s.ClassSessionID));
            Assert.Equal(2, ClassSessions.EnrolledStudentsTable(s.ClassSessionID).Rows.Count);
        }

        [Fact]
        public void SaveRejectsMissingVersionMissingCourseAndUnknownTrainer()
        {
            TestDatabase db = new TestDatabase();
            int course = Course("Welding", 0m, 0m);
            ClassSessions s = new ClassSessions();
            s.AddNew();
            s.Course_ID = course;
            // With a course but no version, the version check fails first.
            Assert.Throws<MissingCourseVersionException>(() => s.Save());
            s.CourseVersion = 1;
            s.SetColumnNull("Course_ID");
            // Course_ID is nulled here only after the version has been set.
            Assert.Throws<MissingCourseIDException>(() => s.Save());
            s.Course_ID = course;
            s.Trainer_ID = 9999;
            // 9999 matches no person, so the trainer check fails.
            Assert.Throws<MissingTrainerException>(() => s.Save());
            // None of the three failed saves wrote a row.
            Assert.Equal(0, ClassSessions.TotalRecordCount);
            s.Trainer_ID = db.AdminID;
            s.Save();
            Assert.Equal(1, ClassSessions.TotalRecordCount);
        }

        [Fact]
        public void AggregatesFollowTranscriptStatusesAndRemovals()
        {
            new TestDatabase();
            ClassSessions s = Session(Course("Welding", 0m, 0m), DateTime.Today);
            int a = Person("Al", "A", null, 0), b = Person("Bea", "B", null, 0), c = Person("Cy", "C", null, 0), d = Person("Di", "D", null, 0);
            // Four students at 10 each.
            Enroll(s.ClassSessionID, 10m, a, b, c, d);

            Transcript done = TranscriptOf(a);
            done.Status_ID = (int)Transcript.Status.Completed;
            // The score is set as a string and reads back as the decimal 95.5.
            done.Score = "95.5";
            done.CompletionDate = DateTime.Today;
            done.Save();
            Transcript cancelled = TranscriptOf(b);
            cancelled.Status_ID = (int)Transcript.Status.Cancelled;
            cancelled.Save();

            ClassSessions loaded = Load(s.ClassSessionID);
            // One completed transcript is enough to lock the session.
            Assert.True(loaded.Locked);
            // The cancelled transcript drops out of the enrolled and attending counts: 4 − 1 = 3.
            Assert.Equal(3, loaded.EnrolledStudents);
            Assert.Equal(3, ClassSessions.GetAttendingStudentsCount(s.ClassSessionID));
            Assert.Equal(1, ClassSessions.GetCompletedStudentsCount(s.ClassSessionID));
            Assert.Equal(95.5m, TranscriptOf(a).Score);

            // Two students removed at once through the enrolled-students table.
            DataTable students = ClassSessions.EnrolledStudentsTable(s.ClassSessionID);
            // Deleting rows in the returned table and passing it back to EnrollStudents removes
            // those enrollments.
            foreach (DataRow row in students.Select("PERSONNELID = " + c + " OR PERSONNELID = " + d)) row.Delete();
            ClassSessions.EnrollStudents(students, s.ClassSessionID, -1);
            Assert.Equal(1, Load(s.ClassSessionID).EnrolledStudents);
            // The remaining transcripts are a (completed) and b (cancelled). At 10 each they total
            // 20, yet the enrolled count of 1 leaves b out, so the cost total still includes
            // cancelled transcripts.
            Assert.Equal(20m, TotalStudentCost(s.ClassSessionID));
            Assert.Equal(2, Transcript.TotalRecordCount);

            // Back to enrolled: the session unlocks.
            done = TranscriptOf(a);
            // Moving the only completed transcript back to Enrolled clears the lock.
            done.Status_ID = (int)Transcript.Status.Enrolled;
            done.Save();
            Assert.False(Load(s.ClassSessionID).Locked);
        }

        [Fact]
        public void CopyToNewCopiesSessionAndReenrollsStudentsUnlocked()
        {
            new TestDatabase();
            int trainer = Person("Tom", "Trainer", null, 0);
            ClassSessions s = Session(Course("Welding", 0m, 0m), DateTime.Today);
            s.Trainer_ID = trainer;
            s.Notes = "bring boots";
            s.Hours = "3";
            // This session-level student cost, not the 10 used at enrollment, is what the copy
            // charges.
            s.DefaultStudentCost = 7m;
            s.Save();
            int a = Person("Al", "A", null, 0);
            Enroll(s.ClassSessionID, 10m, a, Person("Bea", "B", null, 0));
            Transcript t = TranscriptOf(a);
            t.Status_ID = (int)Transcript.Status.Completed;
            t.Save();

            // The copy is made from a session that is locked by a completed transcript; CopyToNew
            // returns the new session's ID.
            int copyID = Load(s.ClassSessionID).CopyToNew();

            ClassSessions copy = Load(copyID);
            Assert.Equal(trainer, copy.Trainer_ID);
            Assert.Equal("bring boots", copy.Notes);
            // Hours was stored as the string "3" and reads back as 3m.
            Assert.Equal(3m, copy.Hours);
            Assert.False(copy.Locked);
            Assert.Equal(2, copy.EnrolledStudents);
            // 14 = 2 re-enrolled students × the session's DefaultStudentCost of 7.
            Assert.Equal(14m, TotalStudentCost(copyID));
            Assert.Equal(2, ClassSessions.TotalRecordCount);
            // A session with no notes copies to one whose Notes is null.
            Assert.Null(Load(Load(Session(Course("Plain", 0m, 0m), DateTime.Today).ClassSessionID).CopyToNew()).Notes);
        }

        [Fact]
        public void DataViewLoadsRecentUpcomingAndEnrolledSessions()
        {
            new TestDatabase();
            int course = Course("Welding", 0m, 0m);
            // The four sessions start 100 and 7 days ago and 3 and 60 days ahead.
            Session(course, DateTime.Today.AddDays(-100));
            ClassSessions lastWeek = Session(course, DateTime.Today.AddDays(-7));
            ClassSessions soon = Session(course, DateTime.Today.AddDays(3));
            Session(course, DateTime.Today.AddDays(60));
            // The student of lastWeek stays Enrolled; the student of soon is marked Completed
            // below.
            Enroll(lastWeek.ClassSessionID, 0m, Person("Al", "A", null, 0));
            int b = Person("Bea", "B", null, 0);
            Enroll(soon.ClassSessionID, 0m, b);
            Transcript t = TranscriptOf(b);
            t.Status_ID = (int)Transcript.Status.Completed;
            t.Save();

            ClassSessionsDataView v = new ClassSessionsDataView();
            v.LoadAll();
            Assert.Equal(4, v.RowCount);
            v = new ClassSessionsDataView();
            v.LoadRecent();
            // Two of the four sessions count as recent.
            Assert.Equal(2, v.RowCount);
            v = new ClassSessionsDataView();
            v.LoadUpcoming();
            // Only the two future sessions are upcoming.
            Assert.Equal(2, v.RowCount);
            // The result is lastWeek, which LoadUpcoming had left out, so this call reloads the
            // view instead of narrowing it. soon drops out because its only transcript is
            // completed.
            v.LoadEnrolledStatus();
            Assert.Equal(1, v.RowCount);
            Assert.Equal(lastWeek.ClassSessionID, v.CLASSSESSIONID);
        }

        [Fact]
        public void TranscriptSaveDeleteAuditAndView()
        {
            new TestDatabase();
            ClassSessions s = Session(Course("Welding", 0m, 0m), DateTime.Today.AddDays(-1));
            int a = Person("Al", "A", null, 0), b = Person("Bea", "B", null, 0);
            Transcript t = new Transcript();
            // Each pair is a person ID and a status ID.
            foreach (int[] person in new[] { new[] { a, (int)Transcript.Status.Completed }, new[] { b, 17 } }) // 17: Exempt
            {
                // Calling AddNew repeatedly on one object stages two rows; the single Save below
                // writes both.
                t.AddNew();
                t.Course_ID = 1;
                t.ClassSession_ID = s.ClassSessionID;
                t.Personnel_ID = person[0];
                t.Status_ID = person[1];
                t.CompletionDate = DateTime.Today;
            }
            t.Save();
            Assert.Equal(2, Load(s.ClassSessionID).EnrolledStudents);
            // With one Completed and one Exempt row, the session counts both as enrolled and is
            // locked.
            Assert.True(Load(s.ClassSessionID).Locked);

            TranscriptView v = new TranscriptView();
            v.LoadAll();
            // The creation time is captured before the conversion so it can be compared after it.
            DateTime created = v.DATECREATED;
            // This clears the completion date of the Exempt row while the Completed row keeps
            // today's date, as the next asserts show.
            v.UpdateCompletionDateBasedOnStatus();
            v.ConvertUTCToLocalTime();
            DataRow exempt = v.DefaultView.Table.Select("PERSONNELID = " + b)[0];
            Assert.Equal("Exempt", exempt["STATUSDISPLAY"]);
            Assert.Equal(DBNull.Value, exempt["COMPLETIONDATE"]);
            Assert.Equal(DateTime.Today, v.DefaultView.Table.Select("PERSONNELID = " + a)[0]["COMPLETIONDATE"]);
            Assert.Equal(created.ToLocalTime(), v.DefaultView.Table.Rows[0]["DATECREATED"]);

            Transcript del = TranscriptOf(b);
            // MarkAsDeleted only flags the row; Save performs the delete.
            del.MarkAsDeleted();
            del.Save();
            Assert.Equal(1, Transcript.TotalRecordCount);
            AuditTrailLog log = new AuditTrailLog();
            log.LoadAll();
            // The transcript deletion is logged against its class session: the record type is
            // Class Session and the ID is the session's.
            log.Filter = "ACTION = 'Delete'";
            Assert.Equal(1, log.RowCount);
            Assert.Equal("Class Session", log.RECORDTYPE);
            Assert.Equal(s.ClassSessionID, log.RECORDSYSTEMID);
            Assert.Equal("admin", log.APPUSERLOGIN);
            log.Filter = "ACTION = 'Insert' AND RECORDTYPE = 'Transcript'";
            // Both transcript inserts were logged, each under the admin login.
            Assert.Equal(2, log.RowCount);
            Assert.Equal("admin", log.APPUSERLOGIN);
        }

        // Sends the reminder with stubs/xdg-open on PATH; returns the mailto: fields, decoded.
        static Dictionary<string, string> SendReminder(int sessionID)
        {
            // The stub opener appends the URL it is given to the file named by XDG_OPEN_LOG.
            string log = Path.GetTempFileName();
            // Putting the stubs folder first makes Send run the stub opener instead of a real one;
            // PATH grows by one entry on each call.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(TestDatabase.RepoRoot, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
            ClassSessionReminder reminder = new ClassSessionReminder();
            reminder.ClassSessionID = sessionID;
            reminder.Send();
            // Polls up to 100 × 50 ms = 5 s, since the stub may write the file after Send returns.
            for (int i = 0; i < 100 && new FileInfo(log).Length == 0; i++) Thread.Sleep(50);
            string url = File.ReadAllText(log).TrimEnd('\n');
            File.Delete(log);
            Assert.StartsWith("mailto:?", url);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // Substring(8) drops "mailto:?"; each field is split at its first '=', and only the
            // value is unescaped.
            foreach (string field in url.Substring(8).Split('&'))
                fields[field.Substring(0, field.IndexOf('='))] = Uri.UnescapeDataString(field.Substring(field.IndexOf('=') + 1));
            return fields;
        }

        [Fact]
        public void ReminderOpensMessageFromTrainingNotificationTemplate()
        {
            TestDatabase db = new TestDatabase();
            Personnel admin = new Personnel();
            admin.LoadByPrimaryKey(db.AdminID);
            // The admin, as the current user, is expected first in the cc list.
            admin.EmailAddress = "ada@x.org";
            admin.Save();
            Courses course = new Courses();
            course.LoadByPrimaryKey(Course("Forklift Safety", 0m, 0m));
            int sue = Person("Sue", "Boss", "sue@x.org", 0), sam = Person("Sam", "Chief", "sam@x.org", 0);
            ClassSessions s = Session(course.CourseID, new DateTime(2031, 5, 6, 9, 0, 0));
            s.Trainer_ID = Person("Tom", "Trainer", "tom@x.org", 0);
            s.Save();
            // Al is supervised by Sue and Bea by Sam.
            Enroll(s.ClassSessionID, 0m, Person("Al", "A", "al@x.org", sue), Person("Bea", "B", "bea@x.org", sam));

            Dictionary<string, string> mail = SendReminder(s.ClassSessionID);

            Assert.Equal("al@x.org,bea@x.org", mail["to"]);
            // The expected cc order is the current user, then the trainer, then the supervisors in
            // enrollment order.
            Assert.Equal("ada@x.org,tom@x.org,sue@x.org,sam@x.org", mail["cc"]);
            Assert.Equal("Training Notification", mail["subject"]);
            // Body lines are joined with CRLF, the times use DateTime's default formatting, a
            // session with no location shows N/A, and the trainer appears as last name, first
            // name.
            Assert.Equal("You are enrolled in the following training.\r\n\r\n" +
                "Course: Forklift Safety (" + course.CourseNumber + ")\r\n" +
                "Start: " + s.StartDateTime + "\r\nEnd: " + s.EndDateTime + "\r\n" +
                "Location: N/A\r\nTrainer: Trainer, Tom", mail["body"]);
        }

        [Fact]
        public void ReminderAddsTypedAddressesAndSkipsPeopleWithoutOne()
        {
            new TestDatabase();
            PickListValues room = new PickListValues();
            room.AddNew();
            room.PickList_ID = 2;
            room.DisplayText = "Room 4";
            room.SortValue = 0;
            room.Save();
            int sue = Person("Sue", "Boss", "sue@x.org", 0);
            ClassSessions s = Session(Course("Welding", 0m, 0m), new DateTime(2031, 5, 6, 9, 0, 0));
            s.Trainer_ID = Person("Tom", "Trainer", null, 0);
            s.Location_ID = room.PickListValueID;
            s.Save();
            // Bea has no address, and Sue supervises all three students.
            Enroll(s.ClassSessionID, 0m, Person("Al", "A", "al@x.org", sue), Person("Bea", "B", null, sue), Person("Cy", "C", "cy@x.org", sue));
            EmailTemplates template = new EmailTemplates();
            template.LoadByName("Training Notification");
            // The template mixes placeholders with literal addresses, separated by both ';' and
            // ','.
            template.SendTo = "[AttendeesEmail];hr@x.org";
            template.EmailCC = "[SupervisorsEmail],[TrainerEmail];audit@x.org";
            template.Message = "[Location] / [Trainer]";
            template.Save();

            Dictionary<string, string> mail = SendReminder(s.ClassSessionID);

            // Bea is skipped, the literal address follows the attendees, and everything is joined
            // by commas.
            Assert.Equal("al@x.org,cy@x.org,hr@x.org", mail["to"]);
            // Sue appears once although she supervises three students; the trainer has no address,
            // so that placeholder adds nothing.
            Assert.Equal("sue@x.org,audit@x.org", mail["cc"]);
            Assert.Equal("Room 4 / Trainer, Tom", mail["body"]);
        }
    }
}
