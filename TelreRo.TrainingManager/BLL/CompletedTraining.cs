/*
 * Binds the generated completed-training data class to the shared TelreRo database connection
 * string.
 */
using TelreRo.Common.BLL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for CompletedTraining.
	/// </summary>
	public class CompletedTraining : TelreRo.TrainingManager.DAL._COMPLETEDTRAINING
	{
		public CompletedTraining()
		{
			base.ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
