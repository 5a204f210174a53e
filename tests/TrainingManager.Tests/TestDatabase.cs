/*
 * Creates a throwaway Firebird database for each instance by running a shell script, points the
 * static TelreRoDatabase settings at it, then stores one person with a system role and makes that
 * person the current user. The connection settings and Personnel.CurrentUser are static and
 * shared, which is why the assembly turns off test parallelization. Tests also use NewPerson and
 * Run directly, and a failing script makes the constructor throw.
 */
using System;
using System.Diagnostics;
using System.IO;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.BLL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelreRo.TrainingManager.Tests
{
    /// <summary>
    /// A fresh database built from the shipped schema by scripts/create-database.sh, reached through
    /// TelreRoDatabase's settings, with an administrator logged in (shared/JOBS.md, top).
    /// </summary>
    public class TestDatabase
    {
        public static readonly string RepoRoot = FindRepoRoot();
        public string Folder { get; private set; }
        public string Name { get; private set; }
        public string FilePath { get { return Path.Combine(Folder, Name); } }
        public int AdminID { get; private set; }

        public TestDatabase()
        {
            Folder = "/tmp/tm-tests";
            // The "N" format gives 32 hex digits with no hyphens, so each instance gets its own
            // file in the shared folder.
            Name = Guid.NewGuid().ToString("N") + ".fdb";
            Run("bash", Path.Combine(RepoRoot, "scripts", "create-database.sh") + " " + FilePath);
            TelreRoDatabase.dbType = DatabaseType.FirebirdServer;
            TelreRoDatabase.DatabasePath = Folder;
            TelreRoDatabase.DatabaseName = Name;
            TelreRoDatabase.UserName = "SYSDBA";
            TelreRoDatabase.Password = SysdbaPassword();
            // Clears any user left by an earlier test; the admin is then saved without an
            // authorization check because nobody is logged in yet.
            Personnel.CurrentUser = null;

            Personnel admin = NewPerson("Ada", "Admin", "admin");
            admin.SaveWithoutAuthorizationCheck();
            AdminID = admin.PersonnelID;
            PersonnelSystemRoles role = new PersonnelSystemRoles();
            role.AddNew();
            // Valid only after the save above, which supplies PersonnelID.
            role.Personnel_ID = AdminID;
            role.SystemRole_ID = 19;
            role.Save();
            Personnel.CurrentUser = new TrainingManagerUser("admin");
        }

        public static Personnel NewPerson(string first, string last, string login)
        {
            Personnel p = new Personnel();
            p.AddNew();
            p.FirstName = first;
            p.LastName = last;
            // A null login leaves LOGINNAME untouched.
            if (login != null) p.LOGINNAME = login;
            return p;
        }

        public static string Run(string file, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                // Standard output is read to the end before standard error, and the two are joined
                // into one text used for both the return value and the failure message.
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(file + " " + args + " failed: " + output);
                return output;
            }
        }

        static string SysdbaPassword()
        {
            // The first line starting with ISC_PASSWORD= is used, with surrounding quotes trimmed.
            foreach (string line in File.ReadAllLines("/etc/firebird/3.0/SYSDBA.password"))
                if (line.StartsWith("ISC_PASSWORD="))
                    return line.Substring("ISC_PASSWORD=".Length).Trim('"');
            throw new Exception("no SYSDBA password");
        }

        static string FindRepoRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one directory per pass; trimming '/' makes "/a/b/" become "/a", not "/a/b".
            while (!File.Exists(Path.Combine(dir, "TrainingManager.csproj")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }
}
