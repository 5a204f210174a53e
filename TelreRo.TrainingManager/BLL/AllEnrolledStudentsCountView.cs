/*
 * Binds the enrolled-students-count view data class to the shared application database connection
 * string when constructed.
 */
namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for AllEnrolledStudentsCountView.
	/// </summary>
	public class AllEnrolledStudentsCountView : TelreRo.TrainingManager.DAL._ALLENROLLEDSTUDENTSCOUNT
	{
		public AllEnrolledStudentsCountView():base()
		{
			ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}
	}
}
