/*
 * Loads COURSESTATUSVIEW through the FirebirdSqlEntity base, with no typed column properties,
 * where clause or save commands.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _COURSESTATUSVIEW : FirebirdSqlEntity
	{
		public _COURSESTATUSVIEW()
		{
			this.QuerySource = "COURSESTATUSVIEW";
			this.MappingName = "COURSESTATUSVIEW";
		}

		public bool LoadAll()
		{
			return base.Query.Load();
		}
	}
}
