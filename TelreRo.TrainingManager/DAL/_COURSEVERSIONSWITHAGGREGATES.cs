/*
 * Loads COURSEVERSIONSWITHAGGREGATES through the FirebirdSqlEntity base, with no typed column
 * properties, where clause or save commands.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _COURSEVERSIONSWITHAGGREGATES : FirebirdSqlEntity
	{
		public _COURSEVERSIONSWITHAGGREGATES()
		{
			this.QuerySource = "COURSEVERSIONSWITHAGGREGATES";
			this.MappingName = "COURSEVERSIONSWITHAGGREGATES";
		}

		public bool LoadAll()
		{
			return base.Query.Load();
		}
	}
}
