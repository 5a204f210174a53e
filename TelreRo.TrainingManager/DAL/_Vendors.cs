/*
 * Maps an entity to the Vendors table with Firebird dialect 3; LoadAll selects every row by its
 * quoted name.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _Vendors : FirebirdSqlEntity
	{
		public _Vendors()
		{
			this.QuerySource = "Vendors";
			this.MappingName = "Vendors";
			this.Dialect = 3;
		}

		public virtual bool LoadAll()
		{
			return base.LoadFromRawSql("SELECT * FROM \"Vendors\"");
		}
	}
}
