/*
 * Reads COMPLETEDTRAINING through the FirebirdSqlEntity base, giving typed access only to its
 * COURSEVERSION column.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _COMPLETEDTRAINING : FirebirdSqlEntity
	{
		public _COMPLETEDTRAINING()
		{
			this.QuerySource = "COMPLETEDTRAINING";
			this.MappingName = "COMPLETEDTRAINING";
		}

		public bool LoadAll()
		{
			return base.Query.Load();
		}

		#region ColumnProperties

		/// <summary>
		/// Reads and writes COURSEVERSION as an int through the base Getint and Setint, keyed by
		/// its ColumnNames constant.
		/// </summary>
		public virtual System.Int32 COURSEVERSION
		{
			get
			{
				return base.Getint(ColumnNames.COURSEVERSION);
			}
			set
			{
				base.Setint(ColumnNames.COURSEVERSION, value);
			}
		}

		#endregion

		#region ColumnNames

		public class ColumnNames
		{
			public const string COURSEVERSION = "COURSEVERSION";
		}

		#endregion
	}
}
