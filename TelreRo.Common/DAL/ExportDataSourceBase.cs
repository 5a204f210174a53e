namespace TelreRo.Common.DAL
{
    /// <summary>
    /// Base of the export data sources: a derived class fills DataSource with the records of the
    /// selected record type when GetData is called.
    /// </summary>
    public class ExportDataSourceBase
    {
        private string connectionString;
        private string selectedRecordType;
        /// <summary>
        /// Null until GetData or the setter assigns it.
        /// </summary>
        private object dataSource;

        public ExportDataSourceBase(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Loads the records of SelectedRecordType into DataSource.
        /// </summary>
        public virtual void GetData()
        {
        }

        /// <summary>
        /// Gets or sets the name of the record type to export (e.g. "Courses", "Personnel").
        /// </summary>
        public string SelectedRecordType
        {
            get { return selectedRecordType; }
            set { selectedRecordType = value; }
        }

        /// <summary>
        /// Gets or sets the exported records (a DataTable after GetData).
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }
    }
}
