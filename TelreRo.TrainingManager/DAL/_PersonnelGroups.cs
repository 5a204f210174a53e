/*
 * Maps one row type of the Firebird "PersonnelGroups" table onto a dOOdads entity, which is
 * abstract and meant to be subclassed. Typed properties read and write the entity's current row
 * through the base column accessors, keyed by the ColumnNames constants. Loading runs raw SELECT
 * text. Filtering goes through a lazily built WhereClause that registers WhereParameter objects
 * with the entity's Query. Saving uses the insert, update and delete commands built here, whose
 * parameters carry SourceColumn and SourceVersion so the base class can bind them to each changed
 * row.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _PersonnelGroups : FirebirdSqlEntity
	{
		public _PersonnelGroups()
		{
			this.QuerySource = "PersonnelGroups";
			this.MappingName = "PersonnelGroups";
			// Dialect 3 is the Firebird SQL dialect in which double-quoted names are
			// case-sensitive identifiers, matching the quoting used in every statement below.
			this.Dialect = 3;
		}

		public override void FlushData()
		{
			// Dropping the cached clause makes the next Where access build a new WhereClause bound
			// to the reset query state.
			this._whereClause = null;
			base.FlushData();
		}

		public virtual bool LoadAll()
		{
			return base.LoadFromRawSql("SELECT * FROM \"PersonnelGroups\"");
		}

		public virtual bool LoadByPrimaryKey(int PersonnelGroupID)
		{
			// The key is passed as an argument for the {0} placeholder rather than as an
			// FbParameter.
			return base.LoadFromRawSql("SELECT * FROM \"PersonnelGroups\" WHERE \"PersonnelGroupID\" = {0}", PersonnelGroupID);
		}

		#region Parameters

		/// <summary>
		/// Each getter builds a new FbParameter on every access, so every command gets its own
		/// parameter objects. The size is 50 only for the VarChar name column; the integer and
		/// timestamp columns use 0.
		/// </summary>
		protected class Parameters
		{
			public static FbParameter PersonnelGroupID
			{
				get
				{
					return new FbParameter("@PersonnelGroupID", FbDbType.Integer, 0);
				}
			}

			public static FbParameter PersonnelGroupName
			{
				get
				{
					return new FbParameter("@PersonnelGroupName", FbDbType.VarChar, 50);
				}
			}

			public static FbParameter ParentPersonnelGroup_ID
			{
				get
				{
					return new FbParameter("@ParentPersonnelGroup_ID", FbDbType.Integer, 0);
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

		public virtual int PersonnelGroupID
		{
			get
			{
				return base.Getint(ColumnNames.PersonnelGroupID);
			}

			set
			{
				base.Setint(ColumnNames.PersonnelGroupID, value);
			}
		}

		public virtual string PersonnelGroupName
		{
			get
			{
				return base.Getstring(ColumnNames.PersonnelGroupName);
			}

			set
			{
				base.Setstring(ColumnNames.PersonnelGroupName, value);
			}
		}

		public virtual int ParentPersonnelGroup_ID
		{
			get
			{
				return base.Getint(ColumnNames.ParentPersonnelGroup_ID);
			}

			set
			{
				base.Setint(ColumnNames.ParentPersonnelGroup_ID, value);
			}
		}

		public virtual DateTime DateCreated
		{
			get
			{
				return base.GetDateTime(ColumnNames.DateCreated);
			}

			set
			{
				base.SetDateTime(ColumnNames.DateCreated, value);
			}
		}

		public virtual DateTime DateUpdated
		{
			get
			{
				return base.GetDateTime(ColumnNames.DateUpdated);
			}

			set
			{
				base.SetDateTime(ColumnNames.DateUpdated, value);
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
			/// Created once per WhereClause and reused.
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

				/// <summary>
				/// Each read creates a new condition on ParentPersonnelGroup_ID and adds it to the
				/// query, so reading it twice adds two conditions on the same column.
				/// </summary>
				public WhereParameter ParentPersonnelGroup_ID
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.ParentPersonnelGroup_ID, _PersonnelGroups.Parameters.ParentPersonnelGroup_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}

				private WhereClause _clause;
			}
			#endregion

			/// <summary>
			/// Unlike TearOff, this caches the first condition, so repeated reads modify one filter
			/// instead of adding more.
			/// </summary>
			public WhereParameter ParentPersonnelGroup_ID
			{
				get
				{
					if(_ParentPersonnelGroup_ID_W == null)
					{
						_ParentPersonnelGroup_ID_W = TearOff.ParentPersonnelGroup_ID;
					}

					return _ParentPersonnelGroup_ID_W;
				}
			}

			/// <summary>
			/// Clears the cached condition as well as the query's parameters, so the next read
			/// registers a fresh one rather than returning a parameter the query no longer holds.
			/// </summary>
			public void WhereClauseReset()
			{
				_ParentPersonnelGroup_ID_W = null;

				this._entity.Query.FlushWhereParameters();
			}

			private WhereParameter _ParentPersonnelGroup_ID_W = null;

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

		protected override IDbCommand GetInsertCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			// PersonnelGroupID is left out of the column list so the database supplies it.
			// RETURNING hands the new key back.
			cmd.CommandText = "INSERT INTO \"PersonnelGroups\" (\"PersonnelGroupName\", \"ParentPersonnelGroup_ID\", \"DateCreated\", \"DateUpdated\", " +
				"\"TransactionID\")" +
				" VALUES (@PersonnelGroupName, @ParentPersonnelGroup_ID, @DateCreated, @DateUpdated, " +
				"@TransactionID) RETURNING \"PersonnelGroupID\"";
			CreateParameters(cmd);

			// Get the key parameter
			FbParameter p;
			// The output parameter's SourceColumn writes the returned key into the row's
			// PersonnelGroupID column.
			p = cmd.Parameters.Add(_PersonnelGroups.Parameters.PersonnelGroupID);
			p.SourceColumn = ColumnNames.PersonnelGroupID;
			p.SourceVersion = DataRowVersion.Current;
			p.Direction = ParameterDirection.Output;

			return cmd;
		}

		protected override IDbCommand GetUpdateCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "UPDATE \"PersonnelGroups\" SET \"PersonnelGroupName\" = @PersonnelGroupName, \"ParentPersonnelGroup_ID\" = @ParentPersonnelGroup_ID, \"DateCreated\" = @DateCreated, " +
				"\"DateUpdated\" = @DateUpdated, \"TransactionID\" = @TransactionID" +
				" WHERE \"PersonnelGroupID\" = @PersonnelGroupID";
			CreateParameters(cmd);

			FbParameter p;
			p = cmd.Parameters.Add(_PersonnelGroups.Parameters.PersonnelGroupID);
			p.SourceColumn = ColumnNames.PersonnelGroupID;
			// Current is used for the key because the key is matched, not changed, in the SET
			// list.
			p.SourceVersion = DataRowVersion.Current;

			return cmd;
		}

		protected override IDbCommand GetDeleteCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "DELETE FROM \"PersonnelGroups\" WHERE \"PersonnelGroupID\" = @PersonnelGroupID";

			FbParameter p;
			p = cmd.Parameters.Add(_PersonnelGroups.Parameters.PersonnelGroupID);
			p.SourceColumn = ColumnNames.PersonnelGroupID;
			// Original is used because a row marked deleted has no readable Current values in a
			// DataTable. Only the key is bound, since CreateParameters' value columns are not
			// referenced.
			p.SourceVersion = DataRowVersion.Original;

			return cmd;
		}

		/// <summary>
		/// Adds the five non-key value parameters shared by insert and update, each bound to the
		/// Current version of its column. Returns the same command it was given.
		/// </summary>
		private IDbCommand CreateParameters(FbCommand cmd)
		{
			FbParameter param;

			param = cmd.Parameters.Add(_PersonnelGroups.Parameters.PersonnelGroupName);
			param.SourceColumn = ColumnNames.PersonnelGroupName;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_PersonnelGroups.Parameters.ParentPersonnelGroup_ID);
			param.SourceColumn = ColumnNames.ParentPersonnelGroup_ID;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_PersonnelGroups.Parameters.DateCreated);
			param.SourceColumn = ColumnNames.DateCreated;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_PersonnelGroups.Parameters.DateUpdated);
			param.SourceColumn = ColumnNames.DateUpdated;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_PersonnelGroups.Parameters.TransactionID);
			param.SourceColumn = ColumnNames.TransactionID;
			param.SourceVersion = DataRowVersion.Current;

			return cmd;
		}

		#endregion

		private WhereClause _whereClause = null;

		#region ColumnNames
		/// <summary>
		/// These strings must match the database column names exactly, since they feed both the
		/// property accessors and each parameter's SourceColumn.
		/// </summary>
		public class ColumnNames
		{
			public const string PersonnelGroupID = "PersonnelGroupID";
			public const string PersonnelGroupName = "PersonnelGroupName";
			public const string ParentPersonnelGroup_ID = "ParentPersonnelGroup_ID";
			public const string DateCreated = "DateCreated";
			public const string DateUpdated = "DateUpdated";
			public const string TransactionID = "TransactionID";
		}
		#endregion
	}
}
