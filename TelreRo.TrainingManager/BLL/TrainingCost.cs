using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for TrainingCost.
	/// </summary>
	public class TrainingCost : _TRAININGCOST
	{
		public TrainingCost()
		{
            // Each instance points at the shared TelreRo database before any query runs.
            this.ConnectionString = Common.DAL.TelreRoDatabase.ConnectionString;
		}
	}
}
