/*
 * Binds the REQUIREDCOURSESBYJOBFUNCTION source to a dOOdads Firebird entity with typed access to
 * its DATECREATED and DATEUPDATED columns. LoadAll runs the entity's Query, and this class adds no
 * filters, so it loads what the source returns.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _REQUIREDCOURSESBYJOBFUNCTION : FirebirdSqlEntity
	{
		public _REQUIREDCOURSESBYJOBFUNCTION()
		{
			this.QuerySource = "REQUIREDCOURSESBYJOBFUNCTION";
			this.MappingName = "REQUIREDCOURSESBYJOBFUNCTION";
		}

		public bool LoadAll()
		{
			return base.Query.Load();
		}

		#region ColumnProperties

		public virtual System.DateTime DATECREATED
		{
			get
			{
				return base.GetDateTime(ColumnNames.DATECREATED);
			}
			set
			{
				base.SetDateTime(ColumnNames.DATECREATED, value);
			}
		}

		public virtual System.DateTime DATEUPDATED
		{
			get
			{
				return base.GetDateTime(ColumnNames.DATEUPDATED);
			}
			set
			{
				base.SetDateTime(ColumnNames.DATEUPDATED, value);
			}
		}

		#endregion

		#region ColumnNames

		/// <summary>
		/// These names are used by the typed accessors and must match the result columns exactly,
		/// case included.
		/// </summary>
		public class ColumnNames
		{
			public const string DATECREATED = "DATECREATED";
			public const string DATEUPDATED = "DATEUPDATED";
		}

		#endregion
	}
}
