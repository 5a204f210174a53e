/*
 * Loads CLASSSESSIONSTATUS through the FirebirdSqlEntity base, with no typed column properties,
 * where clause or save commands.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _CLASSSESSIONSTATUS : FirebirdSqlEntity
	{
		public _CLASSSESSIONSTATUS()
		{
			this.QuerySource = "CLASSSESSIONSTATUS";
			this.MappingName = "CLASSSESSIONSTATUS";
		}

		public bool LoadAll()
		{
			return base.Query.Load();
		}
	}
}
