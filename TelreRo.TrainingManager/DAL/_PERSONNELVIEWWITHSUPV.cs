/*
 * Reads PERSONNELVIEWWITHSUPV, with group and supervisor ids plus creation and update timestamps
 * as typed properties, and allows filtering on PERSONNELID and PERSONNELSTATUSID. The int columns
 * also have string forms in which an empty string stands for null. Where creates one WhereClause
 * for the entity on first use. That clause adds WhereParameters to the entity's Query, which
 * LoadAll loads from. FlushData drops the clause, and WhereClauseReset clears the cached
 * parameters and the Query's list.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _PERSONNELVIEWWITHSUPV : FirebirdSqlEntity
	{
		private WhereClause _whereClause = null;

		public _PERSONNELVIEWWITHSUPV()
		{
			this.QuerySource = "PERSONNELVIEWWITHSUPV";
			this.MappingName = "PERSONNELVIEWWITHSUPV";
		}

		public bool LoadAll()
		{
			return base.Query.Load();
		}

		#region IDataEntityMembers

		/// <summary>
		/// Nulls the clause before the base flush so no cached WhereParameter survives into later
		/// use. Parameters already added to the Query are left to WhereClauseReset.
		/// </summary>
		public override void FlushData()
		{
			_whereClause = null;
			base.FlushData();
		}

		#endregion

		#region ColumnProperties

		public virtual System.Int32 PERSONNELGROUPID
		{
			get
			{
				return base.Getint(ColumnNames.PERSONNELGROUPID);
			}
			set
			{
				base.Setint(ColumnNames.PERSONNELGROUPID, value);
			}
		}

		public virtual System.Int32 SUPERVISOR_ID
		{
			get
			{
				return base.Getint(ColumnNames.SUPERVISOR_ID);
			}
			set
			{
				base.Setint(ColumnNames.SUPERVISOR_ID, value);
			}
		}

		/// <summary>
		/// Both timestamps are typed DateTime with no string form in this class, so a null value is
		/// not mapped to "" here.
		/// </summary>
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
		/// Returns "" for a null column, otherwise the int formatted by GetintAsString.
		/// </summary>
		public virtual System.String s_PERSONNELGROUPID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.PERSONNELGROUPID) ? string.Empty
					: base.GetintAsString(ColumnNames.PERSONNELGROUPID);
			}
			// Writing "" sets the column null. Any other string goes through SetintAsString, and
			// its result is stored via the typed property.
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.PERSONNELGROUPID);
				else
					this.PERSONNELGROUPID = base.SetintAsString(ColumnNames.PERSONNELGROUPID, value);
			}
		}

		public virtual System.String s_SUPERVISOR_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.SUPERVISOR_ID) ? string.Empty
					: base.GetintAsString(ColumnNames.SUPERVISOR_ID);
			}
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.SUPERVISOR_ID);
				else
					this.SUPERVISOR_ID = base.SetintAsString(ColumnNames.SUPERVISOR_ID, value);
			}
		}

		#endregion

		#region BusinessEntity Methods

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

		/// <summary>
		/// Used only for filters. Each read returns a new Integer parameter, so filters never share
		/// an object.
		/// </summary>
		protected class Parameters
		{
			public static FirebirdSql.Data.FirebirdClient.FbParameter PERSONNELID
			{
				get
				{
					return new FirebirdSql.Data.FirebirdClient.FbParameter("@PERSONNELID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}

			public static FirebirdSql.Data.FirebirdClient.FbParameter PERSONNELSTATUSID
			{
				get
				{
					return new FirebirdSql.Data.FirebirdClient.FbParameter("@PERSONNELSTATUSID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}
		}

		#endregion

		#region ColumnNames

		public class ColumnNames
		{
			public const string PERSONNELGROUPID = "PERSONNELGROUPID";
			public const string SUPERVISOR_ID = "SUPERVISOR_ID";
			public const string DATECREATED = "DATECREATED";
			public const string DATEUPDATED = "DATEUPDATED";
			public const string PERSONNELID = "PERSONNELID";
			public const string PERSONNELSTATUSID = "PERSONNELSTATUSID";
		}

		#endregion

		#region WhereClause

		public class WhereClause
		{
			public WhereClause(BusinessEntity entity)
			{
				this._entity = entity;
			}

			/// <summary>
			/// Lazily created and reused, because it holds nothing but the back-reference to this
			/// clause.
			/// </summary>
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

			/// <summary>
			/// Every getter read creates and adds a new WhereParameter, unlike the cached
			/// properties of WhereClause. Reading PERSONNELSTATUSID here twice adds two conditions.
			/// </summary>
			public class TearOffWhereParameter
			{
				public TearOffWhereParameter(WhereClause clause)
				{
					this._clause = clause;
				}

				public WhereParameter PERSONNELID
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.PERSONNELID, Parameters.PERSONNELID);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}

				public WhereParameter PERSONNELSTATUSID
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.PERSONNELSTATUSID, Parameters.PERSONNELSTATUSID);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}

				private WhereClause _clause;
			}

			#endregion

			#region WhereParameter Properties

			/// <summary>
			/// The first read adds one condition through TearOff, and later reads return that same
			/// parameter.
			/// </summary>
			public WhereParameter PERSONNELID
			{
				get
				{
					if(_PERSONNELID_W == null)
					{
						_PERSONNELID_W = TearOff.PERSONNELID;
					}
					return _PERSONNELID_W;
				}
			}

			public WhereParameter PERSONNELSTATUSID
			{
				get
				{
					if(_PERSONNELSTATUSID_W == null)
					{
						_PERSONNELSTATUSID_W = TearOff.PERSONNELSTATUSID;
					}
					return _PERSONNELSTATUSID_W;
				}
			}

			private WhereParameter _PERSONNELID_W = null;
			private WhereParameter _PERSONNELSTATUSID_W = null;

			#endregion

			/// <summary>
			/// Nulls the cached slots and flushes the Query's where parameters, so the next read
			/// adds a fresh condition instead of returning a detached one.
			/// </summary>
			public void WhereClauseReset()
			{
				_PERSONNELID_W = null;
				_PERSONNELSTATUSID_W = null;
				this._entity.Query.FlushWhereParameters();
			}

			private BusinessEntity _entity;
			private TearOffWhereParameter _tearOff;
		}

		#endregion
	}
}
