/*
 * Binds pick-list data to the application database connection string and defines named integer
 * constants for callers.
 */
namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for PickList.
	/// </summary>
	public class PickList : TelreRo.TrainingManager.DAL._PickList
	{
		public PickList():base()
		{
			ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}
		public const int JobRoles = 3;
		public enum PickListGUIDs { Status = 0, Personnel_Status = 4 }
	}
}
