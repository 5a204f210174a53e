/*
 * Reads LOCATIONSVIEW and filters it by LOCATIONID, though only LOCATIONNAME has a typed property.
 * Where builds one WhereClause for the entity the first time it is read. Reading a column on that
 * clause adds a WhereParameter to the entity's Query, which is the same Query that LoadAll calls
 * Load on. FlushData drops the cached clause, and WhereClauseReset clears the clause's cache and
 * the Query's where list.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _LOCATIONSVIEW : FirebirdSqlEntity
	{
		private WhereClause _whereClause = null;

		public _LOCATIONSVIEW()
		{
			this.QuerySource = "LOCATIONSVIEW";
			this.MappingName = "LOCATIONSVIEW";
		}

		public bool LoadAll()
		{
			return base.Query.Load();
		}

		#region IDataEntityMembers

		/// <summary>
		/// Nulls the cached clause before the base flush, so the next Where read starts with empty
		/// cached fields. This method does not remove parameters already added to the Query.
		/// </summary>
		public override void FlushData()
		{
			_whereClause = null;
			base.FlushData();
		}

		#endregion

		#region ColumnProperties

		public virtual System.String LOCATIONNAME
		{
			get
			{
				return base.Getstring(ColumnNames.LOCATIONNAME);
			}
			set
			{
				base.Setstring(ColumnNames.LOCATIONNAME, value);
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

		protected class Parameters
		{
			/// <summary>
			/// Builds a new FbParameter on every read, so no two filters share one object.
			/// </summary>
			public static FirebirdSql.Data.FirebirdClient.FbParameter LOCATIONID
			{
				get
				{
					return new FirebirdSql.Data.FirebirdClient.FbParameter("@LOCATIONID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}
		}

		#endregion

		#region ColumnNames

		public class ColumnNames
		{
			public const string LOCATIONNAME = "LOCATIONNAME";
			public const string LOCATIONID = "LOCATIONID";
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

				/// <summary>
				/// Each read adds another WhereParameter, so reading it twice puts two LOCATIONID
				/// conditions on the Query.
				/// </summary>
				public WhereParameter LOCATIONID
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.LOCATIONID, Parameters.LOCATIONID);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}

				private WhereClause _clause;
			}

			#endregion

			#region WhereParameter Properties

			/// <summary>
			/// The first read adds the parameter through TearOff and keeps it, and later reads
			/// return that same object without adding more.
			/// </summary>
			public WhereParameter LOCATIONID
			{
				get
				{
					if(_LOCATIONID_W == null)
					{
						_LOCATIONID_W = TearOff.LOCATIONID;
					}
					return _LOCATIONID_W;
				}
			}

			private WhereParameter _LOCATIONID_W = null;

			#endregion

			/// <summary>
			/// Both steps are needed. Clearing only the field leaves the old condition in the
			/// Query, and flushing only leaves a cached parameter that is no longer attached to it.
			/// </summary>
			public void WhereClauseReset()
			{
				_LOCATIONID_W = null;
				this._entity.Query.FlushWhereParameters();
			}

			private BusinessEntity _entity;
			private TearOffWhereParameter _tearOff;
		}

		#endregion
	}
}
