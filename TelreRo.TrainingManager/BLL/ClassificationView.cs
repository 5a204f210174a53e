namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for ClassificationView.
	/// </summary>
	public class ClassificationView: TelreRo.TrainingManager.DAL._CLASSIFICATIONVIEW
	{
		public ClassificationView():base()
		{
			// Every instance reads from the shared TelreRo database connection string.
			ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}
	}
}
