/*
 * Reads CLASSSESSIONSVIEW through the FirebirdSqlEntity base, with typed and string properties
 * over upper-case columns and a where clause that can filter only on STARTDATETIME. Where is built
 * on first use and adds its parameters to the same base Query that LoadAll runs, so a condition
 * has to be set before loading. FlushData drops the clause. No insert, update or delete commands
 * are defined here.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _CLASSSESSIONSVIEW : FirebirdSqlEntity
	{
		/// <summary>
		/// Cache behind Where: null until the first access, and null again after FlushData.
		/// </summary>
		private WhereClause _whereClause = null;

		public _CLASSSESSIONSVIEW()
		{
			this.QuerySource = "CLASSSESSIONSVIEW";
			this.MappingName = "CLASSSESSIONSVIEW";
		}

		/// <summary>
		/// Loads through the Query that Where adds to, so a STARTDATETIME condition set beforehand
		/// is part of this load; with none added, nothing in this class narrows it.
		/// </summary>
		public bool LoadAll()
		{
			return base.Query.Load();
		}

		#region IDataEntityMembers

		/// <summary>
		/// Clears the cached clause before the base flush, so a later Where access builds a new
		/// clause instead of returning one whose cached STARTDATETIME parameter belonged to the
		/// flushed query.
		/// </summary>
		public override void FlushData()
		{
			_whereClause = null;
			base.FlushData();
		}

		#endregion

		#region ColumnProperties

		/// <summary>
		/// Each typed property reads or writes the current row through the base helper of its type,
		/// keyed by its ColumnNames constant.
		/// </summary>
		public virtual System.Int32 CLASSSESSIONID
		{
			get
			{
				return base.Getint(ColumnNames.CLASSSESSIONID);
			}
			set
			{
				base.Setint(ColumnNames.CLASSSESSIONID, value);
			}
		}

		public virtual System.DateTime STARTDATETIME
		{
			get
			{
				return base.GetDateTime(ColumnNames.STARTDATETIME);
			}
			set
			{
				base.SetDateTime(ColumnNames.STARTDATETIME, value);
			}
		}

		public virtual System.DateTime ENDDATETIME
		{
			get
			{
				return base.GetDateTime(ColumnNames.ENDDATETIME);
			}
			set
			{
				base.SetDateTime(ColumnNames.ENDDATETIME, value);
			}
		}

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

		public virtual System.Int32 LOCATION_ID
		{
			get
			{
				return base.Getint(ColumnNames.LOCATION_ID);
			}
			set
			{
				base.Setint(ColumnNames.LOCATION_ID, value);
			}
		}

		public virtual System.Int32 TRAINER_ID
		{
			get
			{
				return base.Getint(ColumnNames.TRAINER_ID);
			}
			set
			{
				base.Setint(ColumnNames.TRAINER_ID, value);
			}
		}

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

		#region ColumnPropertiesAsString

		/// <summary>
		/// The s_ forms return an empty string for a null column; on write the exact empty string
		/// sets the column null and any other text is converted by the base and assigned through
		/// the typed property, e.g. s_TRAINER_ID = "7" sets TRAINER_ID to 7 and s_TRAINER_ID = ""
		/// makes it null. DATECREATED and DATEUPDATED have no string form.
		/// </summary>
		public virtual System.String s_CLASSSESSIONID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.CLASSSESSIONID) ? string.Empty
					: base.GetintAsString(ColumnNames.CLASSSESSIONID);
			}
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.CLASSSESSIONID);
				else
					this.CLASSSESSIONID = base.SetintAsString(ColumnNames.CLASSSESSIONID, value);
			}
		}

		public virtual System.String s_STARTDATETIME
		{
			get
			{
				return this.IsColumnNull(ColumnNames.STARTDATETIME) ? string.Empty
					: base.GetDateTimeAsString(ColumnNames.STARTDATETIME);
			}
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.STARTDATETIME);
				else
					this.STARTDATETIME = base.SetDateTimeAsString(ColumnNames.STARTDATETIME, value);
			}
		}

		public virtual System.String s_ENDDATETIME
		{
			get
			{
				return this.IsColumnNull(ColumnNames.ENDDATETIME) ? string.Empty
					: base.GetDateTimeAsString(ColumnNames.ENDDATETIME);
			}
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.ENDDATETIME);
				else
					this.ENDDATETIME = base.SetDateTimeAsString(ColumnNames.ENDDATETIME, value);
			}
		}

		public virtual System.String s_COURSE_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.COURSE_ID) ? string.Empty
					: base.GetintAsString(ColumnNames.COURSE_ID);
			}
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.COURSE_ID);
				else
					this.COURSE_ID = base.SetintAsString(ColumnNames.COURSE_ID, value);
			}
		}

		public virtual System.String s_LOCATION_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.LOCATION_ID) ? string.Empty
					: base.GetintAsString(ColumnNames.LOCATION_ID);
			}
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.LOCATION_ID);
				else
					this.LOCATION_ID = base.SetintAsString(ColumnNames.LOCATION_ID, value);
			}
		}

		public virtual System.String s_TRAINER_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.TRAINER_ID) ? string.Empty
					: base.GetintAsString(ColumnNames.TRAINER_ID);
			}
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.TRAINER_ID);
				else
					this.TRAINER_ID = base.SetintAsString(ColumnNames.TRAINER_ID, value);
			}
		}

		#endregion

		#region BusinessEntity Methods

		/// <summary>
		/// Built on first access and kept until FlushData; all its parameters go to this entity's
		/// Query.
		/// </summary>
		public WhereClause Where
		{
			get
			{
				if(_whereClause == null)
				{
					_whereClause = new WhereClause(this);
				}

				return _whereClause;
			}
		}

		#endregion

		#region Parameters

		protected class Parameters
		{
			public static FirebirdSql.Data.FirebirdClient.FbParameter STARTDATETIME
			{
				get
				{
					return new FirebirdSql.Data.FirebirdClient.FbParameter("@STARTDATETIME", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp, 0);
				}
			}
		}

		#endregion

		#region ColumnNames

		/// <summary>
		/// Upper-case names, the spelling the properties and the where parameters use to find the
		/// view's columns.
		/// </summary>
		public class ColumnNames
		{
			public const string CLASSSESSIONID = "CLASSSESSIONID";
			public const string STARTDATETIME = "STARTDATETIME";
			public const string ENDDATETIME = "ENDDATETIME";
			public const string COURSE_ID = "COURSE_ID";
			public const string LOCATION_ID = "LOCATION_ID";
			public const string TRAINER_ID = "TRAINER_ID";
			public const string DATECREATED = "DATECREATED";
			public const string DATEUPDATED = "DATEUPDATED";
		}

		#endregion

		#region WhereClause

		/// <summary>
		/// Only STARTDATETIME can be filtered on here; the other columns have no where properties.
		/// </summary>
		public class WhereClause
		{
			public WhereClause(BusinessEntity entity)
			{
				this._entity = entity;
			}

			public TearOffWhereParameter TearOff
			{
				get
				{
					if(_tearOff == null)
					{
						_tearOff = new TearOffWhereParameter(this);
					}

					return _tearOff;
				}
			}

			#region WhereParameter TearOff's

			public class TearOffWhereParameter
			{
				public TearOffWhereParameter(WhereClause clause)
				{
					this._clause = clause;
				}

				/// <summary>
				/// Every access creates and adds a new condition, so reading it twice gives two
				/// STARTDATETIME conditions, e.g. a lower and an upper bound.
				/// </summary>
				public WhereParameter STARTDATETIME
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.STARTDATETIME, Parameters.STARTDATETIME);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}

				private WhereClause _clause;
			}

			#endregion

			#region WhereParameter Properties

			/// <summary>
			/// Adds its condition on the first access only and returns that same one afterwards, so
			/// repeated reads all address a single condition.
			/// </summary>
			public WhereParameter STARTDATETIME
			{
				get
				{
					if(_STARTDATETIME_W == null)
					{
						_STARTDATETIME_W = TearOff.STARTDATETIME;
					}
					return _STARTDATETIME_W;
				}
			}

			private WhereParameter _STARTDATETIME_W = null;

			#endregion

			/// <summary>
			/// Both steps are needed: without clearing the cache the next read would return a
			/// parameter no longer in the Query, and without the flush the old condition would stay
			/// in it.
			/// </summary>
			public void WhereClauseReset()
			{
				_STARTDATETIME_W = null;
				this._entity.Query.FlushWhereParameters();
			}

			private BusinessEntity _entity;
			private TearOffWhereParameter _tearOff;
		}

		#endregion
	}
}
