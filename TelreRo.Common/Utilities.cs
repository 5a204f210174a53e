using System;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace TelreRo.Common
{
    /// <summary>
    /// Small helpers shared by the business classes and the forms.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// The caption the licence key is appended to when the dialog is shown.
        /// </summary>
        private static string defaultFormCaption = "Non Genuine License Key Detected: ";
        private static string defaultFormText = "The license key of this copy is not genuine. Please enter a valid license key or contact your vendor to purchase one.";
        private static string defaultFormExtraInfo = string.Empty;
        private static string softwareVersion = string.Empty;

        /// <summary>
        /// Gets or sets the caption of the non-genuine licence dialog (the licence key is appended to it).
        /// </summary>
        public static string DefaultFormCaption
        {
            get { return defaultFormCaption; }
            set { defaultFormCaption = value; }
        }

        /// <summary>
        /// Gets or sets the text of the non-genuine licence dialog.
        /// </summary>
        public static string DefaultFormText
        {
            get { return defaultFormText; }
            set { defaultFormText = value; }
        }

        /// <summary>
        /// Gets or sets the licence web page opened from the non-genuine licence dialog ("?License=key" is appended).
        /// No page is known to the library: the calling program sets it.
        /// </summary>
        public static string DefaultFormExtraInfo
        {
            get { return defaultFormExtraInfo; }
            set { defaultFormExtraInfo = value; }
        }

        /// <summary>
        /// Gets or sets the software version (LicenseManager sets it to the product id).
        /// </summary>
        public static string SoftwareVersion
        {
            get { return softwareVersion; }
            set { softwareVersion = value; }
        }

        /// <summary>
        /// Doubles the apostrophes of a value so that it can be quoted in a DataView filter expression.
        /// </summary>
        public static string EscapeApostrophes(string value)
        {
            // Null comes back as null. Every apostrophe is doubled, so O'Neil becomes O''Neil,
            // which the filter parser reads back as one apostrophe inside a quoted literal.
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Converts the bytes of a text BLOB (UTF-8) to a string.
        /// </summary>
        public static string ConvertByteArrayToString(byte[] bytes)
        {
            // A null BLOB gives an empty string, never null.
            if (bytes == null)
                return string.Empty;
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Converts a string to the bytes (UTF-8) stored in a text BLOB.
        /// </summary>
        public static byte[] ConvertStringToByteArray(string value)
        {
            // Null gives an empty array, so an empty BLOB is stored rather than a null one.
            if (value == null)
                return new byte[0];
            return Encoding.UTF8.GetBytes(value);
        }

        /// <summary>
        /// Tells whether a column of a row has been changed: the row is new, or it is modified and the
        /// column's current value differs from its original value.
        /// </summary>
        public static bool DataColumnChanged(DataRow row, string column)
        {
            if (row == null)
                throw new ArgumentNullException("row");

            // Added rows count as changed for every column. Unchanged, Deleted and Detached rows
            // never do, so this switch reads both versions only on Modified rows, which always
            // have both.
            switch (row.RowState)
            {
                case DataRowState.Added:
                    return true;
                case DataRowState.Modified:
                    // object.Equals compares boxed values by value and treats two DBNull.Value as
                    // equal, so null to null is unchanged.
                    return !object.Equals(row[column, DataRowVersion.Original], row[column, DataRowVersion.Current]);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Replaces every DateTime column of the table by a text column with the same name and position that holds
        /// the dates as text (the short date alone for dates without a time of day). The table is replaced by a copy.
        /// </summary>
        public static void ConvertDateTimeColumnsToTextFormat(ref DataTable table)
        {
            if (table == null)
                throw new ArgumentNullException("table");

            // Clone copies the schema without rows. A column's DataType can only be changed while
            // the column holds no data.
            DataTable converted = table.Clone();
            bool[] isDate = new bool[table.Columns.Count];
            for (int i = 0; i < table.Columns.Count; i++)
            {
                if (table.Columns[i].DataType == typeof(DateTime))
                {
                    isDate[i] = true;
                    converted.Columns[i].DataType = typeof(string);
                }
            }

            converted.BeginLoadData();
            foreach (DataRow row in table.Rows)
            {
                // A deleted row's ItemArray throws on access, so deleted rows are left out of the
                // copy.
                if (row.RowState == DataRowState.Deleted)
                    continue;

                object[] values = row.ItemArray;
                for (int i = 0; i < values.Length; i++)
                {
                    // DBNull in a date column is not a DateTime and stays DBNull in the text
                    // column.
                    if (isDate[i] && values[i] is DateTime)
                    {
                        DateTime date = (DateTime)values[i];
                        // Midnight values show the current culture's short date alone; any other
                        // time of day shows the general date and long time.
                        values[i] = date.TimeOfDay == TimeSpan.Zero
                            ? date.ToString("d", CultureInfo.CurrentCulture)
                            : date.ToString("G", CultureInfo.CurrentCulture);
                    }
                }
                // acceptChanges true leaves every copied row Unchanged, so the copy carries no
                // pending Added or Modified state.
                converted.LoadDataRow(values, true);
            }
            converted.EndLoadData();

            // The caller's variable now points to the copy; the source table and anything bound to
            // it are not altered.
            table = converted;
        }

        /// <summary>
        /// Closes the application.
        /// </summary>
        public static void ExitApplication()
        {
            Application.Exit();
        }
    }
}
