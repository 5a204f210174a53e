/*
 * Maps the PickListValues table onto a dOOdads Firebird entity; each row carries a PickList_ID, a
 * DisplayText and a SortValue. Rows are read all at once, by primary key, or through the Where
 * builder, which can filter on the key, PickList_ID or DisplayText. The builder's conditions build
 * up on the entity's Query until WhereClauseReset or FlushData clears them. On save, the base
 * class takes the insert, update and delete commands built here. These bind parameters to row
 * columns by the names in ColumnNames, and inserts take back the generated PickListValueID.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _PickListValues : FirebirdSqlEntity
	{
		public _PickListValues()
		{
			this.QuerySource = "PickListValues";
			this.MappingName = "PickListValues";
			// Dialect 3 makes Firebird match the double-quoted mixed-case identifiers used in
			// every SQL string here exactly, including case.
			this.Dialect = 3;
		}

		public override void FlushData()
		{
			// Discarding the cached WhereClause before the base flush makes the next Where access
			// start with empty caches, matching the cleared query.
			this._whereClause = null;
			base.FlushData();
		}

		public virtual bool LoadAll()
		{
			return base.LoadFromRawSql("SELECT * FROM \"PickListValues\"");
		}

		public virtual bool LoadByPrimaryKey(int PickListValueID)
		{
			// The key is passed to LoadFromRawSql as the argument for the {0} placeholder. For
			// example, LoadByPrimaryKey(7) asks for the row whose PickListValueID is 7, and the
			// method returns the base call's result.
			return base.LoadFromRawSql("SELECT * FROM \"PickListValues\" WHERE \"PickListValueID\" = {0}", PickListValueID);
		}

		#region Parameters

		/// <summary>
		/// Every getter returns a new FbParameter, so commands never share parameter objects. The
		/// names match the @ placeholders in the SQL, and DisplayText is declared as VarChar of
		/// length 50, while the other parameters use size 0.
		/// </summary>
		protected class Parameters
		{
			public static FbParameter PickListValueID
			{
				get
				{
					return new FbParameter("@PickListValueID", FbDbType.Integer, 0);
				}
			}

			public static FbParameter PickList_ID
			{
				get
				{
					return new FbParameter("@PickList_ID", FbDbType.Integer, 0);
				}
			}

			public static FbParameter DisplayText
			{
				get
				{
					return new FbParameter("@DisplayText", FbDbType.VarChar, 50);
				}
			}

			public static FbParameter SortValue
			{
				get
				{
					return new FbParameter("@SortValue", FbDbType.Integer, 0);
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

		/// <summary>
		/// Setting this changes the key in the row's current version, which is the version the
		/// update command reads for its WHERE clause.
		/// </summary>
		public virtual int PickListValueID
		{
			get
			{
				return base.Getint(ColumnNames.PickListValueID);
			}

			set
			{
				base.Setint(ColumnNames.PickListValueID, value);
			}
		}

		public virtual int PickList_ID
		{
			get
			{
				return base.Getint(ColumnNames.PickList_ID);
			}

			set
			{
				base.Setint(ColumnNames.PickList_ID, value);
			}
		}

		public virtual string DisplayText
		{
			get
			{
				return base.Getstring(ColumnNames.DisplayText);
			}

			set
			{
				base.Setstring(ColumnNames.DisplayText, value);
			}
		}

		public virtual int SortValue
		{
			get
			{
				return base.Getint(ColumnNames.SortValue);
			}

			set
			{
				base.Setint(ColumnNames.SortValue, value);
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
			/// Built once and reused. Each read of a property on the tear-off adds a further
			/// WhereParameter to the query, so one column can be given two conditions.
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

				public WhereParameter PickListValueID
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.PickListValueID, _PickListValues.Parameters.PickListValueID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}

				public WhereParameter PickList_ID
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.PickList_ID, _PickListValues.Parameters.PickList_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}

				public WhereParameter DisplayText
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.DisplayText, _PickListValues.Parameters.DisplayText);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}

				private WhereClause _clause;
			}
			#endregion

			/// <summary>
			/// The first read creates and registers the condition; later reads return the same
			/// object, so setting its value twice does not add a second filter.
			/// </summary>
			public WhereParameter PickListValueID
			{
				get
				{
					if(_PickListValueID_W == null)
					{
						_PickListValueID_W = TearOff.PickListValueID;
					}

					return _PickListValueID_W;
				}
			}

			public WhereParameter PickList_ID
			{
				get
				{
					if(_PickList_ID_W == null)
					{
						_PickList_ID_W = TearOff.PickList_ID;
					}

					return _PickList_ID_W;
				}
			}

			public WhereParameter DisplayText
			{
				get
				{
					if(_DisplayText_W == null)
					{
						_DisplayText_W = TearOff.DisplayText;
					}

					return _DisplayText_W;
				}
			}

			/// <summary>
			/// Clears all three caches along with the query's parameters; dropping only one side
			/// would leave the caches and the query out of step.
			/// </summary>
			public void WhereClauseReset()
			{
				_PickListValueID_W = null;
				_PickList_ID_W = null;
				_DisplayText_W = null;

				this._entity.Query.FlushWhereParameters();
			}

			private WhereParameter _PickListValueID_W = null;
			private WhereParameter _PickList_ID_W = null;
			private WhereParameter _DisplayText_W = null;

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
		/// PickListValueID is left out of the inserted columns so the database supplies it.
		/// RETURNING fills the output parameter, and its SourceColumn mapping lets the adapter copy
		/// the new key into the row.
		/// </summary>
		protected override IDbCommand GetInsertCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "INSERT INTO \"PickListValues\" (\"PickList_ID\", \"DisplayText\", \"SortValue\", \"DateCreated\", " +
				"\"DateUpdated\", \"TransactionID\")" +
				" VALUES (@PickList_ID, @DisplayText, @SortValue, @DateCreated, " +
				"@DateUpdated, @TransactionID) RETURNING \"PickListValueID\"";
			CreateParameters(cmd);

			// Get the key parameter
			FbParameter p;
			p = cmd.Parameters.Add(_PickListValues.Parameters.PickListValueID);
			p.SourceColumn = ColumnNames.PickListValueID;
			p.SourceVersion = DataRowVersion.Current;
			p.Direction = ParameterDirection.Output;

			return cmd;
		}

		protected override IDbCommand GetUpdateCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "UPDATE \"PickListValues\" SET \"PickList_ID\" = @PickList_ID, \"DisplayText\" = @DisplayText, \"SortValue\" = @SortValue, " +
				"\"DateCreated\" = @DateCreated, \"DateUpdated\" = @DateUpdated, \"TransactionID\" = @TransactionID" +
				" WHERE \"PickListValueID\" = @PickListValueID";
			// Shares the six data-column parameters with the insert; only the key parameter, used
			// in WHERE, is added here.
			CreateParameters(cmd);

			FbParameter p;
			p = cmd.Parameters.Add(_PickListValues.Parameters.PickListValueID);
			p.SourceColumn = ColumnNames.PickListValueID;
			p.SourceVersion = DataRowVersion.Current;

			return cmd;
		}

		protected override IDbCommand GetDeleteCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "DELETE FROM \"PickListValues\" WHERE \"PickListValueID\" = @PickListValueID";

			FbParameter p;
			p = cmd.Parameters.Add(_PickListValues.Parameters.PickListValueID);
			p.SourceColumn = ColumnNames.PickListValueID;
			// A deleted DataRow keeps only its Original version, so the key must be read from
			// there.
			p.SourceVersion = DataRowVersion.Original;

			return cmd;
		}

		/// <summary>
		/// Adds one parameter per data column, each bound to its DataRow column by name and reading
		/// current values. It returns the command it was given.
		/// </summary>
		private IDbCommand CreateParameters(FbCommand cmd)
		{
			FbParameter param;

			param = cmd.Parameters.Add(_PickListValues.Parameters.PickList_ID);
			param.SourceColumn = ColumnNames.PickList_ID;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_PickListValues.Parameters.DisplayText);
			param.SourceColumn = ColumnNames.DisplayText;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_PickListValues.Parameters.SortValue);
			param.SourceColumn = ColumnNames.SortValue;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_PickListValues.Parameters.DateCreated);
			param.SourceColumn = ColumnNames.DateCreated;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_PickListValues.Parameters.DateUpdated);
			param.SourceColumn = ColumnNames.DateUpdated;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_PickListValues.Parameters.TransactionID);
			param.SourceColumn = ColumnNames.TransactionID;
			param.SourceVersion = DataRowVersion.Current;

			return cmd;
		}

		#endregion

		private WhereClause _whereClause = null;

		#region ColumnNames
		/// <summary>
		/// Used by the property accessors, the SourceColumn mappings and the where parameters
		/// alike, so a change here must match the database column name exactly.
		/// </summary>
		public class ColumnNames
		{
			public const string PickListValueID = "PickListValueID";
			public const string PickList_ID = "PickList_ID";
			public const string DisplayText = "DisplayText";
			public const string SortValue = "SortValue";
			public const string DateCreated = "DateCreated";
			public const string DateUpdated = "DateUpdated";
			public const string TransactionID = "TransactionID";
		}
		#endregion
	}
}
