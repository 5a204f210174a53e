namespace TelreRo.Common.DAL
{
    /// <summary>
    /// How the program reaches its Firebird database.
    /// </summary>
    public enum DatabaseType
    {
        /// <summary>The database file is opened in-process by the embedded engine.</summary>
        FirebirdEmbedded,

        /// <summary>The database is opened through a Firebird server.</summary>
        FirebirdServer
    }
}
