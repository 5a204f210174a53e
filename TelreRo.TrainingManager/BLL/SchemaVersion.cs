using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.BLL
{
    //Summary: The version of the database design, and plain SQL run against the database.
    public static class SchemaVersion
    {
        #region public properties
        //Summary: The version recorded in the database; 0 when there is no record.
        public static int DatabaseVersion
        {
            // A missing row and a NULL column both read as version 0, so an empty SchemaVersion
            // table looks like an unversioned database.
            get
            {
                // Each call opens its own connection, and the using block closes it, so no
                // connection is kept between calls.
                using (FbConnection connection = openConnection())
                using (FbCommand command = new FbCommand("SELECT \"DatabaseVersion\" FROM \"SchemaVersion\"", connection))
                {
                    object result = command.ExecuteScalar();
                    if (result == null || result == DBNull.Value)
                        return 0;

                    return Convert.ToInt32(result);
                }
            }
        }
        #endregion

        #region public methods
        //Summary: Runs a statement that returns no rows.
        public static void RunSqlCommand(string sql)
        {
            using (FbConnection connection = openConnection())
            using (FbCommand command = new FbCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        //Summary: Runs a procedure without output, e.g. EXECUTE PROCEDURE UPDATELOCKSTATUS(@ClassSessionID);
        //         the keys of the parameters are the parameter names.
        public static void ExecuteStoredProc(string procedureName, ListDictionary parameters)
        {
            // With no parameters the statement is sent as "EXECUTE PROCEDURE name" with no
            // parenthesised list.
            StringBuilder sql = new StringBuilder("EXECUTE PROCEDURE " + procedureName);
            using (FbConnection connection = openConnection())
            using (FbCommand command = new FbCommand())
            {
                command.Connection = connection;
                if (parameters != null && parameters.Count > 0)
                {
                    string separator = "(";
                    foreach (DictionaryEntry de in parameters)
                    {
                        string name = de.Key.ToString();
                        // A leading @ is added when missing so the placeholder in the text and the
                        // parameter name match; "ClassSessionID" and "@ClassSessionID" both become
                        // "@ClassSessionID".
                        if (!name.StartsWith("@"))
                            name = "@" + name;

                        sql.Append(separator + name);
                        separator = ", ";
                        // A null value is passed as DBNull so the procedure receives SQL NULL.
                        command.Parameters.AddWithValue(name, de.Value ?? DBNull.Value);
                    }
                    sql.Append(")");
                }
                command.CommandText = sql.ToString();
                command.ExecuteNonQuery();
            }
        }

        //Summary: Returns the valueField of the row of the table whose displayField matches the value, ignoring case.
        //         Throws MissingLookUpException when there is no such row.
        public static int CaseInsensitiveLookupValue(string table, string displayField, string value, string valueField)
        {
            string sql = "SELECT " + quote(valueField) + " FROM " + quote(table) +
                         " WHERE UPPER(" + quote(displayField) + ") = @Value";

            using (FbConnection connection = openConnection())
            using (FbCommand command = new FbCommand(sql, connection))
            {
                // The column is upper-cased by UPPER in SQL and the value here, so case is ignored
                // on both sides. A null value compares as NULL, matches no row and so throws.
                command.Parameters.AddWithValue("@Value", (value == null) ? (object)DBNull.Value : value.ToUpperInvariant());
                // When several rows match, ExecuteScalar returns the first column of the first
                // row.
                object result = command.ExecuteScalar();
                if (result == null || result == DBNull.Value)
                {
                    throw new MissingLookUpException("The value '" + value + "' was not found in the [" + displayField + "] field of " + table + ".");
                }

                return Convert.ToInt32(result);
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// The caller owns the opened connection and must dispose it.
        /// </summary>
        private static FbConnection openConnection()
        {
            FbConnection connection = new FbConnection(TelreRo.Common.DAL.TelreRoDatabase.ConnectionString);
            connection.Open();
            return connection;
        }

        private static string quote(string identifier)
        {
            // Double quotes keep the identifier's exact case in Firebird, and an embedded quote is
            // doubled, so a"b becomes "a""b".
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }
        #endregion
    }
}
