namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for SystemGrids.
	/// </summary>
	public class SystemGrids : TelreRo.TrainingManager.DAL._SystemGrids
	{
		public SystemGrids()
		{
			// Every instance reads from the shared TelreRo database connection string.
			this.ConnectionString  = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;		
		}
	}
}
