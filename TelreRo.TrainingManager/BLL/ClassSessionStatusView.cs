/*
 * Binds the class session status view data class to the shared application database connection
 * string.
 */
namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for ClassSessionStatusView.
	/// </summary>
	public class ClassSessionStatusView : TelreRo.TrainingManager.DAL._CLASSSESSIONSTATUS
	{
		public ClassSessionStatusView():base()
		{
			ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}
	}
}
