/*
 * Reads the required-course view from the application database, with a row count over the whole
 * view and conversion of the created and updated dates from UTC to local time.
 */
namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for RequiredCoursesView 
	/// </summary>
	public class RequiredCoursesAllDistinct : TelreRo.TrainingManager.DAL._REQUIREDCOURSESALLDISTINCT
	{
		public RequiredCoursesAllDistinct():base()
		{
			ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}

		/// <summary>
		/// Loads every row into a fresh instance on each read, only to count them.
		/// </summary>
		public static int TotalRecordCount
		{
			get
			{
				RequiredCoursesAllDistinct req = new RequiredCoursesAllDistinct();
				req.LoadAll();
				return req.RowCount;
			}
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
