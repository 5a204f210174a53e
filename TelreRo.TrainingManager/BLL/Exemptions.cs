/*
 * Exemptions entity that only adds the shared TelreRo connection string to its generated
 * data-access base class.
 */
using MyGeneration.dOOdads;
using TelreRo.Common.DAL;
using TelreRo.Common;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
    public class Exemptions : _EXEMPTIONS
    {
        public Exemptions()
        {
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }
    }
}
