/*
 * Reads COURSEDOCUMENTVERSIONS through the FirebirdSqlEntity base and maps five columns to typed
 * properties: COURSE_ID and COURSEVERSION as int, EFFECTIVEDATE and EXPIRATIONDATE as DateTime,
 * and COURSEDOCVERSION as string. Each property passes its ColumnNames constant to the base getter
 * or setter, so a renamed column needs its constant changed here.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _COURSEDOCUMENTVERSIONS : FirebirdSqlEntity
	{
		public _COURSEDOCUMENTVERSIONS()
		{
			this.QuerySource = "COURSEDOCUMENTVERSIONS";
			this.MappingName = "COURSEDOCUMENTVERSIONS";
		}

		/// <summary>
		/// Loads through the base Query; this class defines no where clause, so nothing here
		/// narrows the load.
		/// </summary>
		public bool LoadAll()
		{
			return base.Query.Load();
		}

		#region ColumnProperties

		public virtual System.Int32 COURSE_ID
		{
			get
			{
				return base.Getint(ColumnNames.COURSE_ID);
			}
			set
			{
				base.Setint(ColumnNames.COURSE_ID, value);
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

		public virtual System.DateTime EFFECTIVEDATE
		{
			get
			{
				return base.GetDateTime(ColumnNames.EFFECTIVEDATE);
			}
			set
			{
				base.SetDateTime(ColumnNames.EFFECTIVEDATE, value);
			}
		}

		public virtual System.DateTime EXPIRATIONDATE
		{
			get
			{
				return base.GetDateTime(ColumnNames.EXPIRATIONDATE);
			}
			set
			{
				base.SetDateTime(ColumnNames.EXPIRATIONDATE, value);
			}
		}

		/// <summary>
		/// COURSEDOCVERSION is held as a string, unlike the int COURSEVERSION beside it.
		/// </summary>
		public virtual System.String COURSEDOCVERSION
		{
			get
			{
				return base.Getstring(ColumnNames.COURSEDOCVERSION);
			}
			set
			{
				base.Setstring(ColumnNames.COURSEDOCVERSION, value);
			}
		}

		#endregion

		#region ColumnNames

		public class ColumnNames
		{
			public const string COURSE_ID = "COURSE_ID";
			public const string COURSEVERSION = "COURSEVERSION";
			public const string EFFECTIVEDATE = "EFFECTIVEDATE";
			public const string EXPIRATIONDATE = "EXPIRATIONDATE";
			public const string COURSEDOCVERSION = "COURSEDOCVERSION";
		}

		#endregion
	}
}
