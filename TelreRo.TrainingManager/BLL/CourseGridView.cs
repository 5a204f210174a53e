/*
 * Binds the generated course grid data to the shared connection string and shifts each loaded
 * row's created and updated timestamps from UTC to local time.
 */
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class CourseGridView : _COURSEGRIDVIEW
	{
		#region Constructors
		public CourseGridView()
		{
			this.ConnectionString = Common.DAL.TelreRoDatabase.ConnectionString;
		}
		#endregion

		#region Public Methods
		public void ConvertUTCToLocalTime()
		{
			if(RowCount == 0)
			{
				return;
			}
			
			Rewind();
			do
			{
                DATECREATED = DATECREATED.ToLocalTime();
                DATEUPDATED = DATEUPDATED.ToLocalTime();
			}while(MoveNext());
		}
		#endregion
	}
}
