/*
 * Carries the temp directory and the backup file path from the restore form to its background
 * worker.
 */
using System;

namespace TelreRo.Common.Forms
{
    public class RestoreDatabaseArgs
    {
        private string tempDirectory;
        private string backupFilePath;

        /// <summary>
        /// Stores both values as given, with no checks; null or empty values pass straight through
        /// to the restore.
        /// </summary>
        public RestoreDatabaseArgs(String TempPath, string BackupFile)
        {
            this.TempDirectory = TempPath;
            this.BackupFilePath = BackupFile;
        }

        public string TempDirectory
        {
            get { return tempDirectory; }
            set { tempDirectory = value; }
        }
        public string BackupFilePath
        {
            get { return backupFilePath; }
            set { backupFilePath = value; }
        }
    }
}
