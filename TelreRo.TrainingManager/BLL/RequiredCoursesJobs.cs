/*
 * Binds the required-courses-by-job-function view to the application database.
 * ConvertUTCToLocalTime rewinds and shifts each row's created and updated dates to local time, and
 * returns early when nothing is loaded.
 */
namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for RequiredCoursesJobs
	/// </summary>
	public class RequiredCoursesJobs : TelreRo.TrainingManager.DAL._REQUIREDCOURSESBYJOBFUNCTION
	{
		public RequiredCoursesJobs()
		{
			ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}

		public void ConvertUTCToLocalTime()
		{			
			if (this.RowCount == 0) {return;}
			this.Rewind();
			do
			{
				DATECREATED = DATECREATED.ToLocalTime();
				DATEUPDATED = DATEUPDATED.ToLocalTime();
			}
			while (this.MoveNext());		
		}
	}
}
