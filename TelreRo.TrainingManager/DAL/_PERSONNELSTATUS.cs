/*
 * Maps the PERSONNELSTATUS source, and LoadAll reads all its rows through the query object's Load
 * call.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _PERSONNELSTATUS : FirebirdSqlEntity
	{
		public _PERSONNELSTATUS()
		{
			this.QuerySource = "PERSONNELSTATUS";
			this.MappingName = "PERSONNELSTATUS";
		}

		public bool LoadAll()
		{
			return base.Query.Load();
		}
	}
}
