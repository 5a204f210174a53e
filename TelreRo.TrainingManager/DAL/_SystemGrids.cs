/*
 * Binds the SystemGrids table to a dOOdads Firebird entity whose LoadAll reads every row with
 * quoted raw SQL.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _SystemGrids : FirebirdSqlEntity
	{
		public _SystemGrids()
		{
			this.QuerySource = "SystemGrids";
			this.MappingName = "SystemGrids";
			this.Dialect = 3;
		}

		public virtual bool LoadAll()
		{
			return base.LoadFromRawSql("SELECT * FROM \"SystemGrids\"");
		}
	}
}
