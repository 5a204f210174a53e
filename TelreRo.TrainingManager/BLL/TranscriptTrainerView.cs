/*
 * Binds the transcript trainer view data class to the shared application database connection
 * string.
 */
namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for TranscriptTrainerView.
	/// </summary>
	public class TranscriptTrainerView : TelreRo.TrainingManager.DAL._TRANSCRIPTTRAINERVIEW
	{
		public TranscriptTrainerView()
		{
			ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}
	}
}
