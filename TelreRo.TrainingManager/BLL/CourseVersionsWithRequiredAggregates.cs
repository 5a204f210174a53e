/*
 * Binds the generated course-versions-with-required-aggregates data class to the shared TelreRo
 * database connection string.
 */
using TelreRo.Common.DAL;
using TelreRo.Common.BLL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for CourseVersionsWithRequiredAggregates.
	/// </summary>
	public class CourseVersionsWithRequiredAggregates : TelreRo.TrainingManager.DAL._COURSEVERSWITHREQAGGREGATES
	{
		public CourseVersionsWithRequiredAggregates()
		{
			base.ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
