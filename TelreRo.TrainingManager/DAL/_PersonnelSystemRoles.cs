/*
 * Maps the PersonnelSystemRoles table, whose rows pair a Personnel_ID with a SystemRole_ID, onto a
 * dOOdads Firebird entity. Rows are read with LoadAll or filtered through the Where builder. The
 * builder's conditions build up on the entity's Query until WhereClauseReset or FlushData clears
 * them. On save, the base class asks for the insert, update and delete commands built here. These
 * commands bind @-named parameters to row columns through the names in ColumnNames, and the insert
 * hands back the key the database generates.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _PersonnelSystemRoles : FirebirdSqlEntity
	{
		public _PersonnelSystemRoles()
		{
			this.QuerySource = "PersonnelSystemRoles";
			this.MappingName = "PersonnelSystemRoles";
			// Dialect 3 makes Firebird treat double-quoted identifiers as exact, case-sensitive
			// names, which the quoted mixed-case table and column names in this class depend on.
			this.Dialect = 3;
		}

		public override void FlushData()
		{
			// Dropping the cached WhereClause before the base flush makes the next Where access
			// build a fresh one, rather than reuse cached WhereParameter objects from the cleared
			// query.
			this._whereClause = null;
			base.FlushData();
		}

		public virtual bool LoadAll()
		{
			return base.LoadFromRawSql("SELECT * FROM \"PersonnelSystemRoles\"");
		}

		#region Parameters

		/// <summary>
		/// Each getter builds a new FbParameter on every call, so no two commands share a parameter
		/// object. The names match the @ placeholders in the SQL text, and size 0 is used for the
		/// fixed-width integer and timestamp types.
		/// </summary>
		protected class Parameters
		{
			public static FbParameter PersonnelSystemRoleID
			{
				get
				{
					return new FbParameter("@PersonnelSystemRoleID", FbDbType.Integer, 0);
				}
			}

			public static FbParameter Personnel_ID
			{
				get
				{
					return new FbParameter("@Personnel_ID", FbDbType.Integer, 0);
				}
			}

			public static FbParameter SystemRole_ID
			{
				get
				{
					return new FbParameter("@SystemRole_ID", FbDbType.Integer, 0);
				}
			}

			public static FbParameter DateCreated
			{
				get
				{
					return new FbParameter("@DateCreated", FbDbType.TimeStamp, 0);
				}
			}

			public static FbParameter DateUpdated
			{
				get
				{
					return new FbParameter("@DateUpdated", FbDbType.TimeStamp, 0);
				}
			}

			public static FbParameter TransactionID
			{
				get
				{
					return new FbParameter("@TransactionID", FbDbType.Integer, 0);
				}
			}
		}
		#endregion

		#region Properties

		public virtual int Personnel_ID
		{
			get
			{
				return base.Getint(ColumnNames.Personnel_ID);
			}

			set
			{
				base.Setint(ColumnNames.Personnel_ID, value);
			}
		}

		public virtual int SystemRole_ID
		{
			get
			{
				return base.Getint(ColumnNames.SystemRole_ID);
			}

			set
			{
				base.Setint(ColumnNames.SystemRole_ID, value);
			}
		}

		public virtual int TransactionID
		{
			get
			{
				return base.Getint(ColumnNames.TransactionID);
			}

			set
			{
				base.Setint(ColumnNames.TransactionID, value);
			}
		}

		#endregion

		#region Where Clause
		public class WhereClause
		{
			public WhereClause(BusinessEntity entity)
			{
				this._entity = entity;
			}

			/// <summary>
			/// Built once per WhereClause and reused. Unlike the cached properties below, every
			/// read of a tear-off property adds another WhereParameter to the query, so one column
			/// can carry two conditions.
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
			public class TearOffWhereParameter
			{
				public TearOffWhereParameter(WhereClause clause)
				{
					this._clause = clause;
				}

				public WhereParameter Personnel_ID
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.Personnel_ID, _PersonnelSystemRoles.Parameters.Personnel_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}

				public WhereParameter SystemRole_ID
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.SystemRole_ID, _PersonnelSystemRoles.Parameters.SystemRole_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}

				private WhereClause _clause;
			}
			#endregion

			/// <summary>
			/// Caches the first parameter, so repeated reads of Where.Personnel_ID configure one
			/// condition instead of adding a new one each time.
			/// </summary>
			public WhereParameter Personnel_ID
			{
				get
				{
					if(_Personnel_ID_W == null)
					{
						_Personnel_ID_W = TearOff.Personnel_ID;
					}

					return _Personnel_ID_W;
				}
			}

			public WhereParameter SystemRole_ID
			{
				get
				{
					if(_SystemRole_ID_W == null)
					{
						_SystemRole_ID_W = TearOff.SystemRole_ID;
					}

					return _SystemRole_ID_W;
				}
			}

			/// <summary>
			/// Clears the caches and the query's parameters together. Clearing only the caches
			/// would leave old conditions in the query, while flushing only the query would leave
			/// the caches pointing at parameters it no longer holds.
			/// </summary>
			public void WhereClauseReset()
			{
				_Personnel_ID_W = null;
				_SystemRole_ID_W = null;

				this._entity.Query.FlushWhereParameters();
			}

			private WhereParameter _Personnel_ID_W = null;
			private WhereParameter _SystemRole_ID_W = null;

			private TearOffWhereParameter _tearOff;
			private BusinessEntity _entity;
		}
		#endregion

		#region Where Clause Property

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

		#region Commands

		/// <summary>
		/// The key column is left out of the column list so the database assigns it. RETURNING
		/// passes the new value out through the output parameter, and its SourceColumn lets the
		/// adapter write it into the row's key column.
		/// </summary>
		protected override IDbCommand GetInsertCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "INSERT INTO \"PersonnelSystemRoles\" (\"Personnel_ID\", \"SystemRole_ID\", \"DateCreated\", \"DateUpdated\", " +
				"\"TransactionID\")" +
				" VALUES (@Personnel_ID, @SystemRole_ID, @DateCreated, @DateUpdated, " +
				"@TransactionID) RETURNING \"PersonnelSystemRoleID\"";
			CreateParameters(cmd);

			// Get the key parameter
			FbParameter p;
			p = cmd.Parameters.Add(_PersonnelSystemRoles.Parameters.PersonnelSystemRoleID);
			p.SourceColumn = ColumnNames.PersonnelSystemRoleID;
			p.SourceVersion = DataRowVersion.Current;
			p.Direction = ParameterDirection.Output;

			return cmd;
		}

		protected override IDbCommand GetUpdateCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "UPDATE \"PersonnelSystemRoles\" SET \"Personnel_ID\" = @Personnel_ID, \"SystemRole_ID\" = @SystemRole_ID, \"DateCreated\" = @DateCreated, " +
				"\"DateUpdated\" = @DateUpdated, \"TransactionID\" = @TransactionID" +
				" WHERE \"PersonnelSystemRoleID\" = @PersonnelSystemRoleID";
			// Reuses the five data-column parameters from the insert; the key is added afterwards
			// because it appears only in the WHERE clause.
			CreateParameters(cmd);

			FbParameter p;
			p = cmd.Parameters.Add(_PersonnelSystemRoles.Parameters.PersonnelSystemRoleID);
			p.SourceColumn = ColumnNames.PersonnelSystemRoleID;
			p.SourceVersion = DataRowVersion.Current;

			return cmd;
		}

		protected override IDbCommand GetDeleteCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "DELETE FROM \"PersonnelSystemRoles\" WHERE \"PersonnelSystemRoleID\" = @PersonnelSystemRoleID";

			FbParameter p;
			p = cmd.Parameters.Add(_PersonnelSystemRoles.Parameters.PersonnelSystemRoleID);
			p.SourceColumn = ColumnNames.PersonnelSystemRoleID;
			// A deleted DataRow has no Current version, so the key is read from the Original
			// version.
			p.SourceVersion = DataRowVersion.Original;

			return cmd;
		}

		/// <summary>
		/// Binds each data column's parameter to its DataRow column by name, using the current
		/// values; it returns the same command it was given.
		/// </summary>
		private IDbCommand CreateParameters(FbCommand cmd)
		{
			FbParameter param;

			param = cmd.Parameters.Add(_PersonnelSystemRoles.Parameters.Personnel_ID);
			param.SourceColumn = ColumnNames.Personnel_ID;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_PersonnelSystemRoles.Parameters.SystemRole_ID);
			param.SourceColumn = ColumnNames.SystemRole_ID;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_PersonnelSystemRoles.Parameters.DateCreated);
			param.SourceColumn = ColumnNames.DateCreated;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_PersonnelSystemRoles.Parameters.DateUpdated);
			param.SourceColumn = ColumnNames.DateUpdated;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_PersonnelSystemRoles.Parameters.TransactionID);
			param.SourceColumn = ColumnNames.TransactionID;
			param.SourceVersion = DataRowVersion.Current;

			return cmd;
		}

		#endregion

		private WhereClause _whereClause = null;

		#region ColumnNames
		/// <summary>
		/// These names serve both the typed property accessors and the SourceColumn mappings, so
		/// each must match the database and DataTable column exactly, case included.
		/// </summary>
		public class ColumnNames
		{
			public const string PersonnelSystemRoleID = "PersonnelSystemRoleID";
			public const string Personnel_ID = "Personnel_ID";
			public const string SystemRole_ID = "SystemRole_ID";
			public const string DateCreated = "DateCreated";
			public const string DateUpdated = "DateUpdated";
			public const string TransactionID = "TransactionID";
		}
		#endregion
	}
}
