using System;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.Common.DAL
{
    /// <summary>
    /// The database connection settings that the calling program sets, and the connection string built from them.
    /// The database file is Path.Combine(DatabasePath, DatabaseName) in both the server and the embedded form.
    /// </summary>
    public static class TelreRoDatabase
    {
        /// <summary>
        /// Until the program sets them, the settings name the server at localhost with an empty
        /// path and empty credentials.
        /// </summary>
        private static string databasePath = string.Empty;
        private static string databaseName = string.Empty;
        private static DatabaseType databaseType = DatabaseType.FirebirdServer;
        private static string userName = string.Empty;
        private static string password = string.Empty;
        private static string server = "localhost";

        /// <summary>
        /// Gets or sets the folder that holds the database file.
        /// </summary>
        public static string DatabasePath
        {
            get { return databasePath; }
            set { databasePath = value; }
        }

        /// <summary>
        /// Gets or sets the file name of the database.
        /// </summary>
        public static string DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; }
        }

        /// <summary>
        /// Gets or sets whether the database is opened embedded or through a server.
        /// </summary>
        public static DatabaseType dbType
        {
            get { return databaseType; }
            set { databaseType = value; }
        }

        /// <summary>
        /// Gets or sets the Firebird user name.
        /// </summary>
        public static string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// Gets or sets the Firebird password.
        /// </summary>
        public static string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Gets or sets the host of the Firebird server (server form only).
        /// </summary>
        public static string Server
        {
            get { return server; }
            set { server = value; }
        }

        /// <summary>
        /// Gets the FirebirdClient connection string built from the settings above.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                FbConnectionStringBuilder builder = new FbConnectionStringBuilder();
                // Null settings count as empty. The server and embedded forms use the same file
                // path.
                builder.Database = Path.Combine(DatabasePath ?? string.Empty, DatabaseName ?? string.Empty);
                builder.UserID = UserName ?? string.Empty;
                builder.Password = Password ?? string.Empty;
                // Dialect 3, as FileAttachments uses.
                builder.Dialect = 3;
                // Text is exchanged with the database as UTF-8.
                builder.Charset = "UTF8";

                if (dbType == DatabaseType.FirebirdEmbedded)
                {
                    builder.ServerType = FbServerType.Embedded;
                    // Firebird 3 runs embedded from its ordinary client library (by its file name on Unix).
                    builder.ClientLibrary = Environment.OSVersion.Platform == PlatformID.Unix ? "libfbclient.so.2" : "fbclient";
                }
                else
                {
                    // The host is given only in the server form. The embedded form opens the file
                    // in-process.
                    builder.DataSource = Server;
                }

                // Rebuilt on every read, so changed settings apply to connections opened
                // afterwards.
                return builder.ToString();
            }
        }
    }
}
