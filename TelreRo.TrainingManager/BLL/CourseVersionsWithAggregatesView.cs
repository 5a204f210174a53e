/*
 * Data access for the course versions aggregates view on the shared application database; all
 * behaviour comes from the generated base class.
 */
using TelreRo.TrainingManager.DAL;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.BLL
{
    public class CourseVersionsWithAggregatesView:TelreRo.TrainingManager.DAL._COURSEVERSIONSWITHAGGREGATES
    {
        public CourseVersionsWithAggregatesView()
        {
            this.ConnectionString=TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }

      }//class

}//namespace
