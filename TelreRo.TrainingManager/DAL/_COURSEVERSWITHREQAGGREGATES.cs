/*
 * Loads COURSEVERSWITHREQAGGREGATES through the FirebirdSqlEntity base, with no typed column
 * properties, where clause or save commands.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _COURSEVERSWITHREQAGGREGATES : FirebirdSqlEntity
	{
		public _COURSEVERSWITHREQAGGREGATES()
		{
			this.QuerySource = "COURSEVERSWITHREQAGGREGATES";
			this.MappingName = "COURSEVERSWITHREQAGGREGATES";
		}

		public bool LoadAll()
		{
			return base.Query.Load();
		}
	}
}
