/*
 * Import template rows, read and written through the generated base class on the shared
 * application database.
 */
using TelreRo.Common.BLL;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.BLL
{
    public class ImportTemplates:TelreRo.TrainingManager.DAL._ImportTemplates
    {
        public ImportTemplates()
        {
            this.ConnectionString=TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }
   }
}
