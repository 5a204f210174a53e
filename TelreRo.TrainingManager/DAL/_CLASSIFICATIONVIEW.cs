/*
 * Loads CLASSIFICATIONVIEW through the FirebirdSqlEntity base, with no typed column properties,
 * where clause or save commands.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _CLASSIFICATIONVIEW : FirebirdSqlEntity
	{
		public _CLASSIFICATIONVIEW()
		{
			this.QuerySource = "CLASSIFICATIONVIEW";
			this.MappingName = "CLASSIFICATIONVIEW";
		}

		public bool LoadAll()
		{
			return base.Query.Load();
		}
	}
}
