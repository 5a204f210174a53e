/*
 * Maps the ImportTemplates table under Firebird dialect 3, and LoadAll reads every row through a
 * raw quoted SELECT.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _ImportTemplates : FirebirdSqlEntity
	{
		public _ImportTemplates()
		{
			this.QuerySource = "ImportTemplates";
			this.MappingName = "ImportTemplates";
			this.Dialect = 3;
		}

		public virtual bool LoadAll()
		{
			return base.LoadFromRawSql("SELECT * FROM \"ImportTemplates\"");
		}
	}
}
