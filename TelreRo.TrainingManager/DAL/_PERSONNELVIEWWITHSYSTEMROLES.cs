/*
 * Reads PERSONNELVIEWWITHSYSTEMROLES and filters it by PERSONNELID. The class defines no typed
 * column properties of its own. Where lazily creates one clause whose PERSONNELID access adds a
 * WhereParameter to the entity's Query, and LoadAll calls Load on that Query. FlushData drops the
 * clause, and WhereClauseReset clears the cached parameter and the Query's where list.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _PERSONNELVIEWWITHSYSTEMROLES : FirebirdSqlEntity
	{
		private WhereClause _whereClause = null;

		public _PERSONNELVIEWWITHSYSTEMROLES()
		{
			this.QuerySource = "PERSONNELVIEWWITHSYSTEMROLES";
			this.MappingName = "PERSONNELVIEWWITHSYSTEMROLES";
		}

		public bool LoadAll()
		{
			return base.Query.Load();
		}

		#region IDataEntityMembers

		/// <summary>
		/// Drops the clause so the next Where read starts with no cached parameter. Parameters
		/// already added to the Query are not touched here.
		/// </summary>
		public override void FlushData()
		{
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
			public static FirebirdSql.Data.FirebirdClient.FbParameter PERSONNELID
			{
				get
				{
					return new FirebirdSql.Data.FirebirdClient.FbParameter("@PERSONNELID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}
		}

		#endregion

		#region ColumnNames

		public class ColumnNames
		{
			public const string PERSONNELID = "PERSONNELID";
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
				/// Each read adds another PERSONNELID condition to the Query.
				/// </summary>
				public WhereParameter PERSONNELID
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.PERSONNELID, Parameters.PERSONNELID);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}

				private WhereClause _clause;
			}

			#endregion

			#region WhereParameter Properties

			/// <summary>
			/// Adds a condition only on the first read, then keeps returning it.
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

			private WhereParameter _PERSONNELID_W = null;

			#endregion

			/// <summary>
			/// Clears the cache and the Query together, so neither keeps a condition the other has
			/// lost.
			/// </summary>
			public void WhereClauseReset()
			{
				_PERSONNELID_W = null;
				this._entity.Query.FlushWhereParameters();
			}

			private BusinessEntity _entity;
			private TearOffWhereParameter _tearOff;
		}

		#endregion
	}
}
