/*
 * Binds the PickList table to a dOOdads Firebird entity whose LoadAll reads every row with quoted
 * raw SQL.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _PickList : FirebirdSqlEntity
	{
		public _PickList()
		{
			this.QuerySource = "PickList";
			this.MappingName = "PickList";
			this.Dialect = 3;
		}

		public virtual bool LoadAll()
		{
			return base.LoadFromRawSql("SELECT * FROM \"PickList\"");
		}
	}
}
