using System;
using System.Diagnostics;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.Common.DAL
{
    /// <summary>
    /// Maintenance of the Firebird database file with Firebird's gbak tool (found on PATH).
    /// </summary>
    public static class FirebirdDatabase
    {
        /// <summary>
        /// Restores the embedded database from a gbak backup, replacing the database file.
        /// gbak opens the file directly (no server). The file is Path.Combine(dbPath, TelreRoDatabase.DatabaseName),
        /// the same file the embedded connection string names.
        /// </summary>
        /// <returns>true when gbak succeeded (exit code 0).</returns>
        public static bool RestoreViaGbak(string backupFilePath, string dbPath)
        {
            string backupFile = checkBackupFile(backupFilePath);
            if (string.IsNullOrEmpty(dbPath) || dbPath.Trim().Length == 0)
            {
                throw new ArgumentException("The database path is empty.", "dbPath");
            }

            string databaseFile = Path.GetFullPath(Path.Combine(dbPath, TelreRoDatabase.DatabaseName ?? string.Empty));
            // Only the folder must exist. -c creates the database file and -rep replaces an
            // existing one.
            checkDirectory(Path.GetDirectoryName(databaseFile));

            string arguments = "-c -rep " + quote(backupFile) + " " + quote(databaseFile);
            // The embedded restore passes no password. The user is given only when one is set.
            if (!string.IsNullOrEmpty(TelreRoDatabase.UserName))
            {
                arguments += " -user " + quote(TelreRoDatabase.UserName);
            }

            return runGbak(arguments, null, null);
        }

        /// <summary>
        /// Restores the database on the server (TelreRoDatabase.Server, with TelreRoDatabase.UserName and Password)
        /// from a gbak backup, replacing the database dbPath/dbName. gbak runs in tempDir.
        /// </summary>
        /// <returns>true when gbak succeeded (exit code 0).</returns>
        public static bool RestoreViaGbak(string backupFilePath, string dbPath, string dbName, string tempDir)
        {
            string backupFile = checkBackupFile(backupFilePath);
            if (string.IsNullOrEmpty(dbPath) || dbPath.Trim().Length == 0)
            {
                throw new ArgumentException("The database path is empty.", "dbPath");
            }
            if (string.IsNullOrEmpty(dbName) || dbName.Trim().Length == 0)
            {
                throw new ArgumentException("The database name is empty.", "dbName");
            }

            // An empty Server means localhost, as in the server connection string.
            string server = string.IsNullOrEmpty(TelreRoDatabase.Server) ? "localhost" : TelreRoDatabase.Server;
            // dbPath is a path on the server's machine, so it can be checked only when that
            // machine is this one.
            if (isLocalServer(server))
            {
                checkDirectory(dbPath);
            }
            if (!string.IsNullOrEmpty(tempDir))
            {
                checkDirectory(tempDir);
            }

            // The database is named as server:path. The user is always passed, even when empty.
            string arguments = "-c -rep " + quote(backupFile) + " " + quote(server + ":" + Path.Combine(dbPath, dbName))
                + " -user " + quote(TelreRoDatabase.UserName ?? string.Empty);

            // The password goes to gbak through its environment (ISC_PASSWORD), not its command line (seen by every user).
            return runGbak(arguments, string.IsNullOrEmpty(tempDir) ? null : tempDir, TelreRoDatabase.Password ?? string.Empty);
        }

        private static string checkBackupFile(string backupFilePath)
        {
            // Whitespace-only names are rejected. A relative path is resolved against the current
            // directory.
            if (backupFilePath == null || backupFilePath.Trim().Length == 0)
            {
                throw new ArgumentException("The backup file name is empty.", "backupFilePath");
            }

            string backupFile = Path.GetFullPath(backupFilePath);
            if (!File.Exists(backupFile))
            {
                throw new FileNotFoundException("The backup file was not found.", backupFile);
            }
            return backupFile;
        }

        private static void checkDirectory(string directory)
        {
            if (!Directory.Exists(directory))
            {
                throw new DirectoryNotFoundException("The directory '" + directory + "' was not found.");
            }
        }

        private static bool isLocalServer(string server)
        {
            // Only these two spellings count as local. Other names for this machine are treated as
            // remote.
            return string.Equals(server, "localhost", StringComparison.OrdinalIgnoreCase) || server == "127.0.0.1";
        }

        private static string quote(string argument)
        {
            // Wraps the argument in quotes and escapes inner quotes as \": a"b becomes "a\"b".
            return "\"" + argument.Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Runs gbak with the arguments and waits for it; false when gbak is not on PATH or fails.
        /// </summary>
        private static bool runGbak(string arguments, string workingDirectory, string password)
        {
            // gbak.exe on Windows, gbak elsewhere.
            string gbak = findOnPath(Path.DirectorySeparatorChar == '\\' ? "gbak.exe" : "gbak");
            if (gbak == null)
            {
                Trace.WriteLine("gbak was not found on PATH.");
                return false;
            }

            // Pooled connections of this program would keep the database in use and block the replace.
            FbConnection.ClearAllPools();

            ProcessStartInfo startInfo = new ProcessStartInfo(gbak, arguments);
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            // Both streams are redirected and read asynchronously below, so gbak cannot stall on a
            // full output pipe.
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            if (workingDirectory != null)
            {
                startInfo.WorkingDirectory = workingDirectory;
            }
            if (password != null)
            {
                // Set only for the server restore. The embedded call passes null.
                startInfo.EnvironmentVariables["ISC_PASSWORD"] = password;
            }

            using (Process process = Process.Start(startInfo))
            {
                DataReceivedEventHandler traceOutput = delegate(object sender, DataReceivedEventArgs e)
                {
                    if (e.Data != null)
                        Trace.WriteLine("gbak: " + e.Data);
                };
                process.OutputDataReceived += traceOutput;
                process.ErrorDataReceived += traceOutput;
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                // With no timeout, this waits until gbak exits and its redirected output has been
                // read to the end.
                process.WaitForExit();
                return process.ExitCode == 0;
            }
        }

        private static string findOnPath(string fileName)
        {
            string path = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
            foreach (string directory in path.Split(Path.PathSeparator))
            {
                // Skipped, because Path.Combine with an empty directory would resolve fileName
                // against the current directory.
                if (directory.Length == 0)
                    continue;
                try
                {
                    string candidate = Path.Combine(directory, fileName);
                    if (File.Exists(candidate))
                        return candidate;
                }
                catch (ArgumentException) { }
            }
            return null;
        }
    }
}
