/*
 * Binds the generated course-status view class to the shared TelreRo database connection string.
 */
using TelreRo.Common.BLL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for CourseStatusView.
	/// </summary>
	public class CourseStatusView : TelreRo.TrainingManager.DAL._COURSESTATUSVIEW
	{
		public CourseStatusView()
		{
			base.ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
