/*
 * Maps the EXEMPTIONS source to a dOOdads entity whose four typed properties read and write the
 * current row's columns by the names in ColumnNames.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _EXEMPTIONS : FirebirdSqlEntity
	{
		public _EXEMPTIONS()
		{
			this.QuerySource = "EXEMPTIONS";
			this.MappingName = "EXEMPTIONS";
		}

		public bool LoadAll()
		{
			// Loads through the Query object built from QuerySource.
			return base.Query.Load();
		}

		#region ColumnProperties

		public virtual System.Int32 COURSEID
		{
			get
			{
				return base.Getint(ColumnNames.COURSEID);
			}
			set
			{
				base.Setint(ColumnNames.COURSEID, value);
			}
		}

		public virtual System.Int32 PERSONNELID
		{
			get
			{
				return base.Getint(ColumnNames.PERSONNELID);
			}
			set
			{
				base.Setint(ColumnNames.PERSONNELID, value);
			}
		}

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

		/// <summary>
		/// COMPLETIONDATE goes through the DateTime accessors; the other three columns are
		/// integers.
		/// </summary>
		public virtual System.DateTime COMPLETIONDATE
		{
			get
			{
				return base.GetDateTime(ColumnNames.COMPLETIONDATE);
			}
			set
			{
				base.SetDateTime(ColumnNames.COMPLETIONDATE, value);
			}
		}

		#endregion

		#region ColumnNames

		/// <summary>
		/// The constants must match the upper-case column names of the source, since the Get/Set
		/// calls look columns up by them.
		/// </summary>
		public class ColumnNames
		{
			public const string COURSEID = "COURSEID";
			public const string PERSONNELID = "PERSONNELID";
			public const string COURSEVERSION = "COURSEVERSION";
			public const string COMPLETIONDATE = "COMPLETIONDATE";
		}

		#endregion
	}
}
