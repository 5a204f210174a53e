using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
    //Summary: The audit trail.  The table's triggers write one row for each insert, update or delete of an
    //         audited table, carrying the TransactionID that the saving business object stamped on its rows;
    //         the saving business object then adds who did it and from where.
    public class AuditTrailLog : _AUDITTRAILLOG
    {
        public AuditTrailLog()
        {
            this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }

        #region public properties
        //Summary: A new transaction id, to be written into the TransactionID column of the rows about to be saved.
        public static int UniqueID
        {
            get
            {
                // A connection of its own draws the number outside any transaction the caller
                // holds. Generator values are not rolled back, so a failed save leaves an unused
                // id.
                using (FbConnection connection = new FbConnection(TelreRo.Common.DAL.TelreRoDatabase.ConnectionString))
                {
                    connection.Open();
                    using (FbCommand command = new FbCommand("SELECT NEXT VALUE FOR GEN_TRANSACTIONID FROM RDB$DATABASE", connection))
                    {
                        // NEXT VALUE FOR yields a 64-bit value; Convert.ToInt32 throws
                        // OverflowException once it passes int.MaxValue.
                        return Convert.ToInt32(command.ExecuteScalar());
                    }
                }
            }
        }
        #endregion

        #region public methods
        //Summary: Fills in the source and the user details of the log entries written for this transaction.
        public static void UpdateLogEntryWithUserDetails(int transactionID, string auditSource)
        {
            // With recordType null the RECORDTYPE columns are left out of the UPDATE, so -1 is
            // never written.
            updateLogEntry(transactionID, auditSource, null, -1);
        }

        //Summary: As above, and files the log entries under the given record (e.g. the course of a course version).
        public static void UpdateLogEntryWithUserDetails(int transactionID, string recordType, int recordID, string auditSource)
        {
            updateLogEntry(transactionID, auditSource, recordType, recordID);
        }

        //Summary: The audit timestamps are stored in UTC; show them in local time.
        public void ConvertUTCToLocalTime()
        {
            // Guards the do/while below, which would otherwise touch a current row on an empty
            // set.
            if (this.RowCount == 0)
                return;

            this.Rewind();
            do
            {
                if (!this.IsColumnNull(ColumnNames.AUDITTIMESTAMP))
                {
                    // ToLocalTime treats a value of Unspecified kind as UTC, which is how values
                    // read back from the database arrive.
                    this.AUDITTIMESTAMP = this.AUDITTIMESTAMP.ToLocalTime();
                }
            }
            while (this.MoveNext());
            // Leaves the caller positioned on the first row again.
            this.Rewind();
        }
        #endregion

        #region private methods
        //Summary: Only the entries not filled in yet (COMPUTERNAME is always filled in here) are updated, so that the
        //         earlier entries of a TransactionID that a delete carries over keep their own details.
        //         The triggers can only write the server's local CURRENT_TIMESTAMP (Firebird 3 knows no UTC), so the
        //         timestamp is set here in UTC, as the BLL stores DateCreated/DateUpdated and ConvertUTCToLocalTime expects.
        private static void updateLogEntry(int transactionID, string auditSource, string recordType, int recordID)
        {
            string sql = "UPDATE AUDITTRAILLOG SET SOURCE = @SOURCE, APPUSERSYSTEMID = @APPUSERSYSTEMID, " +
                         "APPUSERLOGIN = @APPUSERLOGIN, APPUSERDISPLAYNAMEANDNUMBER = @APPUSERDISPLAYNAMEANDNUMBER, " +
                         "COMPUTERNAME = @COMPUTERNAME, OSACCOUNT = @OSACCOUNT, AUDITTIMESTAMP = @AUDITTIMESTAMP";
            // Only the record overload overwrites the record columns; the plain overload leaves
            // what is stored there.
            if (recordType != null)
            {
                sql += ", RECORDTYPE = @RECORDTYPE, RECORDSYSTEMID = @RECORDSYSTEMID";
            }
            sql += " WHERE TRANSACTIONID = @TRANSACTIONID AND COMPUTERNAME IS NULL";

            object userID = DBNull.Value;
            object userLogin = DBNull.Value;
            object userDisplayNameAndNumber = DBNull.Value;
            TrainingManagerUser user = Personnel.CurrentUser;
            // With no logged-on user (RowCount 0) the three user columns are written as NULL.
            if (user.RowCount > 0)
            {
                userID = user.PersonnelID;
                userLogin = truncate(user.s_LOGINNAME, 50);
                // Stored as "LastName, FirstName (Barcode)", cut to the 160-character column.
                userDisplayNameAndNumber = truncate(user.s_LastName + ", " + user.s_FirstName + " (" + user.s_PersonnelBarcode + ")", 160);
            }

            using (FbConnection connection = new FbConnection(TelreRo.Common.DAL.TelreRoDatabase.ConnectionString))
            {
                connection.Open();
                using (FbCommand command = new FbCommand(sql, connection))
                {
                    // Each text value is cut to the size of its parameter; a null becomes DBNull,
                    // i.e. a NULL column.
                    command.Parameters.Add("@SOURCE", FbDbType.VarChar, 50).Value = truncate(auditSource, 50);
                    command.Parameters.Add("@APPUSERSYSTEMID", FbDbType.Integer).Value = userID;
                    command.Parameters.Add("@APPUSERLOGIN", FbDbType.VarChar, 50).Value = userLogin;
                    command.Parameters.Add("@APPUSERDISPLAYNAMEANDNUMBER", FbDbType.VarChar, 160).Value = userDisplayNameAndNumber;
                    command.Parameters.Add("@COMPUTERNAME", FbDbType.VarChar, 255).Value = truncate(environmentValue(true), 255);
                    command.Parameters.Add("@OSACCOUNT", FbDbType.VarChar, 255).Value = truncate(environmentValue(false), 255);
                    command.Parameters.Add("@AUDITTIMESTAMP", FbDbType.TimeStamp).Value = DateTime.UtcNow;
                    if (recordType != null)
                    {
                        command.Parameters.Add("@RECORDTYPE", FbDbType.VarChar, 20).Value = truncate(recordType, 20);
                        command.Parameters.Add("@RECORDSYSTEMID", FbDbType.Integer).Value = recordID;
                    }
                    command.Parameters.Add("@TRANSACTIONID", FbDbType.Integer).Value = transactionID;
                    command.ExecuteNonQuery();
                }
            }
        }

        private static string environmentValue(bool machineName)
        {
            try
            {
                // Reading either value can throw; "Unknown" is stored instead, so COMPUTERNAME is
                // never left NULL and the entry is marked as filled in.
                return machineName ? Environment.MachineName : Environment.UserName;
            }
            catch
            {
                return "Unknown";
            }
        }

        private static object truncate(string value, int maxLength)
        {
            if (value == null)
                return DBNull.Value;

            // Example: a 60-character source with maxLength 50 keeps its first 50 characters.
            return (value.Length > maxLength) ? value.Substring(0, maxLength) : value;
        }
        #endregion
    }
}
