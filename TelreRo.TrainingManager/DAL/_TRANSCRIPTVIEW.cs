/*
 * Abstract read-side Firebird entity over TRANSCRIPTVIEW that exposes seven typed column
 * properties and a lazily built WhereClause for filtering on COURSEID, PERSONNELID and
 * STATUSVALUE. A caller gets Where, reads its parameters (each read registers a condition on the
 * entity's Query), sets their values, then loads through the inherited Query. WhereClause caches
 * one parameter per column, TearOffWhereParameter makes a fresh parameter on every read, and the
 * Parameters class supplies a new FbParameter each time. FlushData and WhereClauseReset clear the
 * cached state so the next query starts clean.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _TRANSCRIPTVIEW : FirebirdSqlEntity
	{
		/// <summary>
		/// Built on the first Where read and dropped by FlushData, so it lives only as long as the
		/// currently loaded data.
		/// </summary>
		private WhereClause _whereClause = null;

		public _TRANSCRIPTVIEW()
		{
			this.QuerySource = "TRANSCRIPTVIEW";
			this.MappingName = "TRANSCRIPTVIEW";
		}

		public bool LoadAll()
		{
			return base.Query.Load();
		}

		#region IDataEntityMembers

		public override void FlushData()
		{
			// Clearing the clause before the base flush means the next Where read builds a fresh
			// clause with an empty cache, rather than handing back parameter objects registered
			// before the flush.
			_whereClause = null;
			base.FlushData();
		}

		#endregion

		#region ColumnProperties

		/// <summary>
		/// Each property reads and writes the current row by its ColumnNames constant, so the
		/// constant has to match the column name the view returns.
		/// </summary>
		public virtual System.Int32 TRANSCRIPTID
		{
			get
			{
				return base.Getint(ColumnNames.TRANSCRIPTID);
			}
			set
			{
				base.Setint(ColumnNames.TRANSCRIPTID, value);
			}
		}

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

		public virtual System.String STATUSDISPLAY
		{
			get
			{
				return base.Getstring(ColumnNames.STATUSDISPLAY);
			}
			set
			{
				base.Setstring(ColumnNames.STATUSDISPLAY, value);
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

		#region BusinessEntity Methods

		/// <summary>
		/// Lazily creates the clause bound to this entity, so repeated Where reads share one cache
		/// of parameters.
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

		/// <summary>
		/// Each getter returns a new integer FbParameter, so two where conditions never share one
		/// parameter object; a size of 0 leaves the size unset for integer values.
		/// </summary>
		protected class Parameters
		{
			public static FirebirdSql.Data.FirebirdClient.FbParameter COURSEID
			{
				get
				{
					return new FirebirdSql.Data.FirebirdClient.FbParameter("@COURSEID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}

			public static FirebirdSql.Data.FirebirdClient.FbParameter PERSONNELID
			{
				get
				{
					return new FirebirdSql.Data.FirebirdClient.FbParameter("@PERSONNELID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}

			public static FirebirdSql.Data.FirebirdClient.FbParameter STATUSVALUE
			{
				get
				{
					return new FirebirdSql.Data.FirebirdClient.FbParameter("@STATUSVALUE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}
		}

		#endregion

		#region ColumnNames

		/// <summary>
		/// COURSEID, PERSONNELID and STATUSVALUE have no matching column property here and are used
		/// only as filter columns in the where clause.
		/// </summary>
		public class ColumnNames
		{
			public const string TRANSCRIPTID = "TRANSCRIPTID";
			public const string CLASSSESSIONID = "CLASSSESSIONID";
			public const string STATUSDISPLAY = "STATUSDISPLAY";
			public const string STARTDATETIME = "STARTDATETIME";
			public const string COMPLETIONDATE = "COMPLETIONDATE";
			public const string DATECREATED = "DATECREATED";
			public const string DATEUPDATED = "DATEUPDATED";
			public const string COURSEID = "COURSEID";
			public const string PERSONNELID = "PERSONNELID";
			public const string STATUSVALUE = "STATUSVALUE";
		}

		#endregion

		#region WhereClause

		/// <summary>
		/// Holds the entity whose Query gets the conditions, plus one cached parameter per
		/// filterable column.
		/// </summary>
		public class WhereClause
		{
			public WhereClause(BusinessEntity entity)
			{
				this._entity = entity;
			}

			/// <summary>
			/// Created once per clause and reused for the lifetime of that clause.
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
			/// Every property read builds a new WhereParameter and adds it to the query. Reading
			/// COURSEID twice here therefore adds two COURSEID conditions, which lets a caller put
			/// two separate tests on one column.
			/// </summary>
			public class TearOffWhereParameter
			{
				public TearOffWhereParameter(WhereClause clause)
				{
					this._clause = clause;
				}

				public WhereParameter COURSEID
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.COURSEID, Parameters.COURSEID);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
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

				public WhereParameter STATUSVALUE
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.STATUSVALUE, Parameters.STATUSVALUE);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}

				private WhereClause _clause;
			}

			#endregion

			#region WhereParameter Properties

			/// <summary>
			/// The first read registers a COURSEID condition through TearOff; later reads return
			/// that same object, so reading it twice still adds only one condition.
			/// </summary>
			public WhereParameter COURSEID
			{
				get
				{
					if(_COURSEID_W == null)
					{
						_COURSEID_W = TearOff.COURSEID;
					}
					return _COURSEID_W;
				}
			}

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

			public WhereParameter STATUSVALUE
			{
				get
				{
					if(_STATUSVALUE_W == null)
					{
						_STATUSVALUE_W = TearOff.STATUSVALUE;
					}
					return _STATUSVALUE_W;
				}
			}

			private WhereParameter _COURSEID_W = null;
			private WhereParameter _PERSONNELID_W = null;
			private WhereParameter _STATUSVALUE_W = null;

			#endregion

			/// <summary>
			/// The cache fields have to be nulled along with the flush; otherwise a later read
			/// would return parameters that are no longer on the query and the condition would be
			/// lost.
			/// </summary>
			public void WhereClauseReset()
			{
				_COURSEID_W = null;
				_PERSONNELID_W = null;
				_STATUSVALUE_W = null;
				this._entity.Query.FlushWhereParameters();
			}

			private BusinessEntity _entity;
			private TearOffWhereParameter _tearOff;
		}

		#endregion
	}
}
