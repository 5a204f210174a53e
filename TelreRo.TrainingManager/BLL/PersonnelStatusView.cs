/*
 * Binds the generated personnel-status data class to the shared TelreRo database connection
 * string.
 */
using TelreRo.Common.DAL;
using TelreRo.Common.BLL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for PersonnelStatusView.
	/// </summary>
	public class PersonnelStatusView : TelreRo.TrainingManager.DAL._PERSONNELSTATUS
	{
		public PersonnelStatusView()
		{
			base.ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
