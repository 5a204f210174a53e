/*
 * Reads ALLENROLLEDSTUDENTSCOUNT through the dOOdads FirebirdSqlEntity base and exposes its
 * CLASSSESSION_ID and ENROLLEDSTUDENTSCOUNT columns as int properties; it adds no where clause or
 * save commands of its own.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _ALLENROLLEDSTUDENTSCOUNT : FirebirdSqlEntity
	{
		public _ALLENROLLEDSTUDENTSCOUNT()
		{
			this.QuerySource = "ALLENROLLEDSTUDENTSCOUNT";
			this.MappingName = "ALLENROLLEDSTUDENTSCOUNT";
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

		public virtual System.Int32 EnrolledStudentsCount
		{
			get
			{
				return base.Getint(ColumnNames.EnrolledStudentsCount);
			}
			set
			{
				base.Setint(ColumnNames.EnrolledStudentsCount, value);
			}
		}

		#endregion

		#region ColumnNames

		public class ColumnNames
		{
			public const string ClassSession_ID = "CLASSSESSION_ID";
			public const string EnrolledStudentsCount = "ENROLLEDSTUDENTSCOUNT";
		}

		#endregion
	}
}
