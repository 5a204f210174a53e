/*
 * Abstract Firebird entity mapped to TRANSCRIPTTRAINERVIEW, which reads rows through the inherited
 * dynamic Query and has no write logic of its own.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _TRANSCRIPTTRAINERVIEW : FirebirdSqlEntity
	{
		public _TRANSCRIPTTRAINERVIEW()
		{
			// QuerySource names the view that Query.Load selects from, and MappingName names the
			// mapping that loaded rows are held under.
			this.QuerySource = "TRANSCRIPTTRAINERVIEW";
			this.MappingName = "TRANSCRIPTTRAINERVIEW";
		}

		public bool LoadAll()
		{
			// Loads every row of the view, because no where parameters are added first, and
			// returns the bool that Query.Load gives back.
			return base.Query.Load();
		}
	}
}
