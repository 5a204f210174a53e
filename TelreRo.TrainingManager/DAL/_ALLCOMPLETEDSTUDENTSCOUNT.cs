/*
 * Reads ALLCOMPLETEDSTUDENTSCOUNT through the dOOdads FirebirdSqlEntity base and exposes its
 * CLASSSESSION_ID and COMPLETEDSTUDENTSCOUNT columns as int properties; it adds no where clause or
 * save commands of its own.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _ALLCOMPLETEDSTUDENTSCOUNT : FirebirdSqlEntity
	{
		public _ALLCOMPLETEDSTUDENTSCOUNT()
		{
			this.QuerySource = "ALLCOMPLETEDSTUDENTSCOUNT";
			this.MappingName = "ALLCOMPLETEDSTUDENTSCOUNT";
		}

		/// <summary>
		/// Loads through the base Query, to which this class adds nothing, and returns what that
		/// load returns.
		/// </summary>
		public bool LoadAll()
		{
			return base.Query.Load();
		}

		#region ColumnProperties

		public virtual System.Int32 ClassSession_ID
		{
			get
			{
				return base.Getint(ColumnNames.ClassSession_ID);
			}
			set
			{
				base.Setint(ColumnNames.ClassSession_ID, value);
			}
		}

		public virtual System.Int32 CompletedStudentsCount
		{
			get
			{
				return base.Getint(ColumnNames.CompletedStudentsCount);
			}
			set
			{
				base.Setint(ColumnNames.CompletedStudentsCount, value);
			}
		}

		#endregion

		#region ColumnNames

		public class ColumnNames
		{
			public const string ClassSession_ID = "CLASSSESSION_ID";
			public const string CompletedStudentsCount = "COMPLETEDSTUDENTSCOUNT";
		}

		#endregion
	}
}
