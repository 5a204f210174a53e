namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for UserGridColumns.
	/// </summary>
	public class UserGridColumns:TelreRo.TrainingManager.DAL._UserGridColumns
	{
		public UserGridColumns():base()
		{
			// Every instance reads from the shared TelreRo database connection string.
			ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}

	}
}
