/*
 * Connects to the Firebird database named on the command line and runs one training scenario
 * through the library. It signs in as a bootstrapped administrator, then creates a course with a
 * version, a person assigned to that course and a past class session. It prints the person's
 * required-course status, enrolls the person, marks the resulting transcript completed and prints
 * the status again. The run ends by listing the person's transcript.
 */
using System;
using System.Data;
using System.IO;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.BLL;

// Plays the library's caller: usage `mono Example.exe /path/to/database.fdb` on a database built by
// scripts/create-database.sh.
class Program
{
    static void Main(string[] args)
    {
        TelreRoDatabase.dbType = DatabaseType.FirebirdServer;
        // args[0] is split into folder and file, e.g. "/data/tm.fdb" gives "/data" and "tm.fdb";
        // with no argument this throws IndexOutOfRangeException.
        TelreRoDatabase.DatabasePath = Path.GetDirectoryName(args[0]);
        TelreRoDatabase.DatabaseName = Path.GetFileName(args[0]);
        TelreRoDatabase.UserName = "SYSDBA";
        // The 13 characters of "ISC_PASSWORD=" are skipped and surrounding double quotes trimmed;
        // the last matching line wins, and without one Password is never set.
        foreach (string line in File.ReadAllLines("/etc/firebird/3.0/SYSDBA.password"))
            if (line.StartsWith("ISC_PASSWORD=")) TelreRoDatabase.Password = line.Substring(13).Trim('"');

        // Bootstrap an administrator and log in as that person.
        Personnel admin = new Personnel();
        admin.AddNew();
        admin.FirstName = "Ada";
        admin.LastName = "Admin";
        admin.LOGINNAME = "admin";
        admin.SaveWithoutAuthorizationCheck();
        // The role is built after admin.Save so that admin.PersonnelID is read from the saved row.
        PersonnelSystemRoles role = new PersonnelSystemRoles();
        role.AddNew();
        role.Personnel_ID = admin.PersonnelID;
        role.SystemRole_ID = 19;
        role.Save();
        // CurrentUser is set only after the admin and the role are saved, and it stays set for
        // every later Save.
        Personnel.CurrentUser = new TrainingManagerUser("admin");

        Courses course = new Courses();
        course.AddNew();
        course.CourseTitle = "Forklift Safety";
        course.Save();
        CourseVersionHistory version = new CourseVersionHistory();
        version.AddNew();
        version.Course_ID = course.CourseID;
        version.SetDefaultValues(course.CourseID);
        // EffectiveDate is set after SetDefaultValues so that the default cannot overwrite it; one
        // month back puts the session, two days back, after it.
        version.EffectiveDate = DateTime.Today.AddMonths(-1);
        version.Save();

        Personnel person = new Personnel();
        person.AddNew();
        person.FirstName = "Bob";
        person.LastName = "Builder";
        person.Save();

        TrainingTemplateItems assignment = new TrainingTemplateItems();
        assignment.AddNew();
        assignment.TemplateType_ID = (int)TemplateType.Individual;
        assignment.Record_ID = person.PersonnelID;
        assignment.Course_ID = course.CourseID;
        assignment.Save();

        ClassSessions session = new ClassSessions();
        session.AddNew();
        session.Course_ID = course.CourseID;
        session.CourseVersion = version.CourseVersion;
        // The session runs from 09:00 to 12:00 two days before today.
        session.StartDateTime = DateTime.Today.AddDays(-2).AddHours(9);
        session.EndDateTime = DateTime.Today.AddDays(-2).AddHours(12);
        session.Save();

        // CourseNumber and PersonnelBarcode are never assigned here; they are printed as they
        // stand after Save.
        Console.WriteLine("Course {0} {1}, person {2}", course.CourseNumber, course.CourseTitle, person.PersonnelBarcode);
        PrintStatus(person.PersonnelID, "Before training");

        DataTable students = new DataTable();
        students.Columns.Add("PersonnelID", typeof(int));
        // EnrollStudents takes the students as a table with one PersonnelID column, here holding
        // one row.
        students.Rows.Add(person.PersonnelID);
        ClassSessions.EnrollStudents(students, session.ClassSessionID, -1);

        Transcript transcript = new Transcript();
        transcript.Where.TearOff.Personnel_ID.Value = person.PersonnelID;
        // Load makes the first matching row current, and that row is the one updated and saved.
        transcript.Query.Load();
        transcript.Status_ID = (int)Transcript.Status.Completed;
        transcript.CompletionDate = DateTime.Today.AddDays(-2);
        transcript.Save();

        PrintStatus(person.PersonnelID, "After training");

        Console.WriteLine("Transcript:");
        TranscriptView view = new TranscriptView();
        view.Where.PERSONNELID.Value = person.PersonnelID;
        view.Query.Load();
        foreach (DataRowView row in view.DefaultView)
            Console.WriteLine("  {0}  {1}  {2:yyyy-MM-dd}", row["COURSETITLE"], row["STATUSDISPLAY"], row["COMPLETIONDATE"]);
    }

    static void PrintStatus(int personnelID, string heading)
    {
        RequiredCoursesAllWithRequiredVersion report = new RequiredCoursesAllWithRequiredVersion(personnelID);
        // UpdateForStatusReport runs before the STATUS and EXPIRATIONDISPLAYVALUE columns are
        // read.
        report.UpdateForStatusReport();
        Console.WriteLine(heading + ":");
        foreach (DataRowView row in report.DefaultView)
            Console.WriteLine("  {0}  {1}  expires {2}", row["COURSETITLE"], row["STATUS"], row["EXPIRATIONDISPLAYVALUE"]);
    }
}
