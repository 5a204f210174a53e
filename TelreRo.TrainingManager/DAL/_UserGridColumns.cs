/*
 * Maps an entity to the UserGridColumns table with Firebird dialect 3; LoadAll selects every row
 * by its quoted name.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _UserGridColumns : FirebirdSqlEntity
	{
		public _UserGridColumns()
		{
			this.QuerySource = "UserGridColumns";
			this.MappingName = "UserGridColumns";
			this.Dialect = 3;
		}

		public virtual bool LoadAll()
		{
			return base.LoadFromRawSql("SELECT * FROM \"UserGridColumns\"");
		}
	}
}
