namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for LocationsView.
	/// </summary>
	public class LocationsView : TelreRo.TrainingManager.DAL._LOCATIONSVIEW
	{
		public LocationsView():base()
		{
			// Every instance reads from the shared TelreRo database connection string.
			ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}
	}
}
