/*
 * Maps the Firebird table "ImportTemplateItems" onto a dOOdads entity. Typed properties edit the
 * current row, Where registers ImportTemplate_ID filters on the Query, and the overridden command
 * builders write inserted, changed and deleted rows back. The key ImportTemplateItemID appears
 * only in ColumnNames and the command parameters, and the INSERT gets its value from the database
 * through RETURNING.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _ImportTemplateItems : FirebirdSqlEntity
	{
		public _ImportTemplateItems()
		{
			this.QuerySource = "ImportTemplateItems";
			this.MappingName = "ImportTemplateItems";
			// Dialect 3 keeps the double-quoted mixed-case table and column names in the SQL below
			// case-sensitive.
			this.Dialect = 3;
		}

		public override void FlushData()
		{
			// Dropping the cached WhereClause lets the next Where access build new where
			// parameters.
			this._whereClause = null;
			base.FlushData();
		}

		public virtual bool LoadAll()
		{
			// The SQL has no WHERE clause, so every row of the table is read.
			return base.LoadFromRawSql("SELECT * FROM \"ImportTemplateItems\"");
		}

		#region Parameters

		/// <summary>
		/// Every read returns a new FbParameter; the two text columns are sized at 100 characters.
		/// </summary>
		protected class Parameters
		{
			public static FbParameter ImportTemplateItemID
			{
				get
				{
					return new FbParameter("@ImportTemplateItemID", FbDbType.Integer, 0);
				}
			}

			public static FbParameter ImportTemplate_ID
			{
				get
				{
					return new FbParameter("@ImportTemplate_ID", FbDbType.Integer, 0);
				}
			}

			public static FbParameter ImportFieldName
			{
				get
				{
					return new FbParameter("@ImportFieldName", FbDbType.VarChar, 100);
				}
			}

			public static FbParameter SystemFieldName
			{
				get
				{
					return new FbParameter("@SystemFieldName", FbDbType.VarChar, 100);
				}
			}
		}
		#endregion

		#region Properties

		public virtual int ImportTemplate_ID
		{
			get
			{
				return base.Getint(ColumnNames.ImportTemplate_ID);
			}

			set
			{
				base.Setint(ColumnNames.ImportTemplate_ID, value);
			}
		}

		public virtual string ImportFieldName
		{
			get
			{
				return base.Getstring(ColumnNames.ImportFieldName);
			}

			set
			{
				base.Setstring(ColumnNames.ImportFieldName, value);
			}
		}

		public virtual string SystemFieldName
		{
			get
			{
				return base.Getstring(ColumnNames.SystemFieldName);
			}

			set
			{
				base.Setstring(ColumnNames.SystemFieldName, value);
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

				public WhereParameter ImportTemplate_ID
				{
					get
					{
						// Each read adds another ImportTemplate_ID condition to the Query; the
						// cached property below avoids that.
						WhereParameter parameter = new WhereParameter(ColumnNames.ImportTemplate_ID, _ImportTemplateItems.Parameters.ImportTemplate_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}

				private WhereClause _clause;
			}
			#endregion

			public WhereParameter ImportTemplate_ID
			{
				get
				{
					if(_ImportTemplate_ID_W == null)
					{
						_ImportTemplate_ID_W = TearOff.ImportTemplate_ID;
					}

					return _ImportTemplate_ID_W;
				}
			}

			public void WhereClauseReset()
			{
				// Clearing the field and flushing the Query together keep the cache and the
				// registered conditions in step.
				_ImportTemplate_ID_W = null;

				this._entity.Query.FlushWhereParameters();
			}

			private WhereParameter _ImportTemplate_ID_W = null;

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
			// The key column is left out of the column list and returned by RETURNING, so the
			// database assigns it.
			cmd.CommandText = "INSERT INTO \"ImportTemplateItems\" (\"ImportTemplate_ID\", \"ImportFieldName\", \"SystemFieldName\")" +
				" VALUES (@ImportTemplate_ID, @ImportFieldName, @SystemFieldName) RETURNING \"ImportTemplateItemID\"";
			CreateParameters(cmd);

			// Get the key parameter
			FbParameter p;
			p = cmd.Parameters.Add(_ImportTemplateItems.Parameters.ImportTemplateItemID);
			p.SourceColumn = ColumnNames.ImportTemplateItemID;
			p.SourceVersion = DataRowVersion.Current;
			// An Output parameter mapped to ImportTemplateItemID, so the returned key can be
			// written back into the inserted row.
			p.Direction = ParameterDirection.Output;

			return cmd;
		}

		protected override IDbCommand GetUpdateCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "UPDATE \"ImportTemplateItems\" SET \"ImportTemplate_ID\" = @ImportTemplate_ID, \"ImportFieldName\" = @ImportFieldName, \"SystemFieldName\" = @SystemFieldName" +
				" WHERE \"ImportTemplateItemID\" = @ImportTemplateItemID";
			// The three value parameters are the same ones the INSERT uses; the key follows, bound
			// to the Current version.
			CreateParameters(cmd);

			FbParameter p;
			p = cmd.Parameters.Add(_ImportTemplateItems.Parameters.ImportTemplateItemID);
			p.SourceColumn = ColumnNames.ImportTemplateItemID;
			p.SourceVersion = DataRowVersion.Current;

			return cmd;
		}

		protected override IDbCommand GetDeleteCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "DELETE FROM \"ImportTemplateItems\" WHERE \"ImportTemplateItemID\" = @ImportTemplateItemID";

			FbParameter p;
			p = cmd.Parameters.Add(_ImportTemplateItems.Parameters.ImportTemplateItemID);
			p.SourceColumn = ColumnNames.ImportTemplateItemID;
			// Original is used because a deleted row has no Current version, so the key comes from
			// the values as loaded.
			p.SourceVersion = DataRowVersion.Original;

			return cmd;
		}

		/// <summary>
		/// Binds the three non-key columns to their Current row values; a new column must be added
		/// here and to both the INSERT and UPDATE text.
		/// </summary>
		private IDbCommand CreateParameters(FbCommand cmd)
		{
			FbParameter param;

			param = cmd.Parameters.Add(_ImportTemplateItems.Parameters.ImportTemplate_ID);
			param.SourceColumn = ColumnNames.ImportTemplate_ID;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_ImportTemplateItems.Parameters.ImportFieldName);
			param.SourceColumn = ColumnNames.ImportFieldName;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_ImportTemplateItems.Parameters.SystemFieldName);
			param.SourceColumn = ColumnNames.SystemFieldName;
			param.SourceVersion = DataRowVersion.Current;

			return cmd;
		}

		#endregion

		private WhereClause _whereClause = null;

		#region ColumnNames
		/// <summary>
		/// Names must match the quoted identifiers in the SQL exactly, because they key the row
		/// values and every parameter's SourceColumn.
		/// </summary>
		public class ColumnNames
		{
			public const string ImportTemplateItemID = "ImportTemplateItemID";
			public const string ImportTemplate_ID = "ImportTemplate_ID";
			public const string ImportFieldName = "ImportFieldName";
			public const string SystemFieldName = "SystemFieldName";
		}
		#endregion
	}
}
