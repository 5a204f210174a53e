/*
 * Gives query access to the ENROLLEDSTUDENTSVIEW source through a dOOdads entity, with filters on
 * CLASSSESSIONID and COURSEID. Where hands out WhereParameter objects that are registered on the
 * entity's Query, and LoadAll runs that Query.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _ENROLLEDSTUDENTSVIEW : FirebirdSqlEntity
	{
		private WhereClause _whereClause = null;

		public _ENROLLEDSTUDENTSVIEW()
		{
			this.QuerySource = "ENROLLEDSTUDENTSVIEW";
			this.MappingName = "ENROLLEDSTUDENTSVIEW";
		}

		public bool LoadAll()
		{
			// Query.Load builds its SELECT from QuerySource and any where parameters registered
			// through Where, so LoadAll returns every row only when none have been added.
			return base.Query.Load();
		}

		#region IDataEntityMembers

		public override void FlushData()
		{
			// Clearing the cached WhereClause makes the next Where access start with fresh
			// parameter objects.
			_whereClause = null;
			base.FlushData();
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

		protected class Parameters
		{
			public static FirebirdSql.Data.FirebirdClient.FbParameter CLASSSESSIONID
			{
				get
				{
					return new FirebirdSql.Data.FirebirdClient.FbParameter("@CLASSSESSIONID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}

			public static FirebirdSql.Data.FirebirdClient.FbParameter COURSEID
			{
				get
				{
					return new FirebirdSql.Data.FirebirdClient.FbParameter("@COURSEID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}
		}

		#endregion

		#region ColumnNames

		public class ColumnNames
		{
			public const string CLASSSESSIONID = "CLASSSESSIONID";
			public const string COURSEID = "COURSEID";
		}

		#endregion

		#region WhereClause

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

				public WhereParameter CLASSSESSIONID
				{
					get
					{
						// Each read creates and registers a new condition; use the cached
						// CLASSSESSIONID property below to set a single filter value.
						WhereParameter where = new WhereParameter(ColumnNames.CLASSSESSIONID, Parameters.CLASSSESSIONID);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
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

				private WhereClause _clause;
			}

			#endregion

			#region WhereParameter Properties

			public WhereParameter CLASSSESSIONID
			{
				get
				{
					// Created through TearOff on first access and then reused, so setting the
					// value twice changes one condition.
					if(_CLASSSESSIONID_W == null)
					{
						_CLASSSESSIONID_W = TearOff.CLASSSESSIONID;
					}
					return _CLASSSESSIONID_W;
				}
			}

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

			private WhereParameter _CLASSSESSIONID_W = null;
			private WhereParameter _COURSEID_W = null;

			#endregion

			public void WhereClauseReset()
			{
				// The fields and the Query's where parameters are cleared together, so no cached
				// parameter outlives its registration.
				_CLASSSESSIONID_W = null;
				_COURSEID_W = null;
				this._entity.Query.FlushWhereParameters();
			}

			private BusinessEntity _entity;
			private TearOffWhereParameter _tearOff;
		}

		#endregion
	}
}
