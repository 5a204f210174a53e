/*
 * Abstract Firebird entity for the TrainingTemplateItems table that holds typed column properties,
 * string-based wrappers and the commands the base entity uses to write changes back. Dialect 3 is
 * set so that the double-quoted, mixed-case identifiers in every SQL string here are taken as
 * written. Loads go through raw SQL or the Query with conditions from Where. On save, the insert,
 * update and delete builders each create an FbCommand and bind its parameters to DataRow columns
 * through SourceColumn and SourceVersion; CreateParameters supplies the eleven non-key parameters
 * that insert and update share. The generated key comes back through RETURNING into an output
 * parameter.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _TrainingTemplateItems : FirebirdSqlEntity
	{
		public _TrainingTemplateItems()
		{
			this.QuerySource = "TrainingTemplateItems";
			this.MappingName = "TrainingTemplateItems";
			// In Firebird dialect 3, double-quoted names are case-sensitive delimited identifiers,
			// which is what the quoted "TrainingTemplateItems" and column names in the SQL below
			// depend on.
			this.Dialect = 3;
		}
		
		public override void FlushData()
		{
			// Drops the cached where clause together with the data, so that the next Where read
			// starts with no cached parameters.
			this._whereClause = null;
			base.FlushData();
		}
		
		public virtual bool LoadAll()
		{
			// The table name is quoted because, under dialect 3, an unquoted name would be folded
			// to upper case and would not match this mixed-case table.
			return base.LoadFromRawSql("SELECT * FROM \"TrainingTemplateItems\"");
		}

		#region Parameters

		/// <summary>
		/// Every getter makes a new FbParameter, so each command built below owns its own
		/// instances. Each name matches an @ placeholder in the SQL text exactly.
		/// </summary>
		protected class Parameters 
		{
			public static FbParameter TrainingTemplateItemID
			{
				get
				{
					return new FbParameter("@TrainingTemplateItemID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter TemplateType_ID
			{
				get
				{
					return new FbParameter("@TemplateType_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter Record_ID
			{
				get
				{
					return new FbParameter("@Record_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter Course_ID
			{
				get
				{
					return new FbParameter("@Course_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter GracePeriodFromHireDate
			{
				get
				{
					return new FbParameter("@GracePeriodFromHireDate", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter InitialType
			{
				get
				{
					// The size of 50 limits the VarChar parameter to 50 characters; the other
					// parameters pass 0 and leave the size unset.
					return new FbParameter("@InitialType", FbDbType.VarChar, 50);
				}
			}
			
			public static FbParameter RecertificationRequirement_ID
			{
				get
				{
					return new FbParameter("@RecertificationRequirement_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter RecertificationValue
			{
				get
				{
					return new FbParameter("@RecertificationValue", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter RecertificationUnit_ID
			{
				get
				{
					return new FbParameter("@RecertificationUnit_ID", FbDbType.Integer, 0);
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
		/// The typed properties go straight to the current row through the ColumnNames constants;
		/// there is no typed property for the TrainingTemplateItemID key.
		/// </summary>
		public virtual int TemplateType_ID
		{
			get
			{
				return base.Getint(ColumnNames.TemplateType_ID);
			}
			
			set
			{
				base.Setint(ColumnNames.TemplateType_ID, value);
			}
		}

		public virtual int Record_ID
		{
			get
			{
				return base.Getint(ColumnNames.Record_ID);
			}
			
			set
			{
				base.Setint(ColumnNames.Record_ID, value);
			}
		}

		public virtual int Course_ID
		{
			get
			{
				return base.Getint(ColumnNames.Course_ID);
			}
			
			set
			{
				base.Setint(ColumnNames.Course_ID, value);
			}
		}

		public virtual int GracePeriodFromHireDate
		{
			get
			{
				return base.Getint(ColumnNames.GracePeriodFromHireDate);
			}
			
			set
			{
				base.Setint(ColumnNames.GracePeriodFromHireDate, value);
			}
		}

		public virtual string InitialType
		{
			get
			{
				return base.Getstring(ColumnNames.InitialType);
			}
			
			set
			{
				base.Setstring(ColumnNames.InitialType, value);
			}
		}

		public virtual int RecertificationRequirement_ID
		{
			get
			{
				return base.Getint(ColumnNames.RecertificationRequirement_ID);
			}
			
			set
			{
				base.Setint(ColumnNames.RecertificationRequirement_ID, value);
			}
		}

		public virtual int RecertificationValue
		{
			get
			{
				return base.Getint(ColumnNames.RecertificationValue);
			}
			
			set
			{
				base.Setint(ColumnNames.RecertificationValue, value);
			}
		}

		public virtual int RecertificationUnit_ID
		{
			get
			{
				return base.Getint(ColumnNames.RecertificationUnit_ID);
			}
			
			set
			{
				base.Setint(ColumnNames.RecertificationUnit_ID, value);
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
		
		#region String Properties

		/// <summary>
		/// The string wrappers turn a null column into an empty string and back, which suits
		/// text-bound input fields; they exist only for five of the integer columns.
		/// </summary>
		public virtual string s_TemplateType_ID
		{
			get
			{
				// A database null reads as string.Empty; any other value is formatted by
				// GetintAsString.
				return this.IsColumnNull(ColumnNames.TemplateType_ID) ? string.Empty : base.GetintAsString(ColumnNames.TemplateType_ID);
			}
			
			set
			{
				// Only an exact empty string clears the column. A null value does not equal
				// string.Empty, so it falls through to SetintAsString instead.
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.TemplateType_ID);
				else
					this.TemplateType_ID = base.SetintAsString(ColumnNames.TemplateType_ID, value);
			}
		}

		public virtual string s_Record_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.Record_ID) ? string.Empty : base.GetintAsString(ColumnNames.Record_ID);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.Record_ID);
				else
					this.Record_ID = base.SetintAsString(ColumnNames.Record_ID, value);
			}
		}

		public virtual string s_Course_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.Course_ID) ? string.Empty : base.GetintAsString(ColumnNames.Course_ID);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.Course_ID);
				else
					this.Course_ID = base.SetintAsString(ColumnNames.Course_ID, value);
			}
		}

		public virtual string s_RecertificationRequirement_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.RecertificationRequirement_ID) ? string.Empty : base.GetintAsString(ColumnNames.RecertificationRequirement_ID);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.RecertificationRequirement_ID);
				else
					this.RecertificationRequirement_ID = base.SetintAsString(ColumnNames.RecertificationRequirement_ID, value);
			}
		}

		public virtual string s_RecertificationValue
		{
			get
			{
				return this.IsColumnNull(ColumnNames.RecertificationValue) ? string.Empty : base.GetintAsString(ColumnNames.RecertificationValue);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.RecertificationValue);
				else
					this.RecertificationValue = base.SetintAsString(ColumnNames.RecertificationValue, value);
			}
		}

		#endregion
		
		#region Where Clause
		/// <summary>
		/// Unlike the properties, this clause offers only Course_ID as a filter column.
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
				/// Each read adds one more Course_ID condition to the query and returns it, so two
				/// reads produce two conditions.
				/// </summary>
				public WhereParameter Course_ID
				{
					get
					{
						// The column name and the matching parameter have to pair up, because the
						// query uses the column for the condition and the parameter for its value.
						WhereParameter parameter = new WhereParameter(ColumnNames.Course_ID, _TrainingTemplateItems.Parameters.Course_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				private WhereClause _clause;
			}
			#endregion

			/// <summary>
			/// Cached, so however often it is read, at most one Course_ID condition exists until
			/// WhereClauseReset or FlushData.
			/// </summary>
			public WhereParameter Course_ID
			{
				get
				{
					if(_Course_ID_W == null)
					{
						_Course_ID_W = TearOff.Course_ID;
					}
					
					return _Course_ID_W;
				}
			}
			
			public void WhereClauseReset()
			{
				// The cache field is nulled as well as the query being flushed, so the next
				// Course_ID read registers a new condition instead of returning one that was
				// removed.
				_Course_ID_W = null;
				
				this._entity.Query.FlushWhereParameters();
			}

			private WhereParameter _Course_ID_W = null;

			private TearOffWhereParameter _tearOff;
			private BusinessEntity _entity;
		}
		#endregion
		
		#region Where Clause Property
		
		/// <summary>
		/// Lazily created and kept in _whereClause until FlushData discards it.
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

		/// <summary>
		/// Builds the insert used when the base entity saves new rows. The column list and the
		/// VALUES list have to stay in the same order.
		/// </summary>
		protected override IDbCommand GetInsertCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "INSERT INTO \"TrainingTemplateItems\" (" +
				"\"TemplateType_ID\", " +
				"\"Record_ID\", " +
				"\"Course_ID\", " +
				"\"GracePeriodFromHireDate\", " +
				"\"InitialType\", " +
				"\"RecertificationRequirement_ID\", " +
				"\"RecertificationValue\", " +
				"\"RecertificationUnit_ID\", " +
				"\"DateCreated\", " +
				"\"DateUpdated\", " +
				"\"TransactionID\"" +
				") VALUES (" +
				"@TemplateType_ID, " +
				"@Record_ID, " +
				"@Course_ID, " +
				"@GracePeriodFromHireDate, " +
				"@InitialType, " +
				"@RecertificationRequirement_ID, " +
				"@RecertificationValue, " +
				"@RecertificationUnit_ID, " +
				"@DateCreated, " +
				"@DateUpdated, " +
				"@TransactionID" +
				") RETURNING \"TrainingTemplateItemID\"";
			// Adds the eleven value parameters, each bound to the Current version of its column.
			CreateParameters(cmd);

			FbParameter p;

			// Get the key parameter
			p = cmd.Parameters.Add(_TrainingTemplateItems.Parameters.TrainingTemplateItemID);
			// The key goes in after the shared parameters and is filled by RETURNING rather than
			// sent, since the database generates TrainingTemplateItemID.
			p.SourceColumn = ColumnNames.TrainingTemplateItemID;
			p.SourceVersion = DataRowVersion.Current;
			// As an output parameter bound to the key column, the value returned by RETURNING can
			// be copied back into the inserted row once the insert runs, so the row then carries
			// its new ID.
			p.Direction = ParameterDirection.Output;

			return cmd;
		}
		
		/// <summary>
		/// Writes every non-key column, so any column left unset in the row is written as whatever
		/// the row holds, not skipped.
		/// </summary>
		protected override IDbCommand GetUpdateCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "UPDATE \"TrainingTemplateItems\" SET " +
				"\"TemplateType_ID\" = @TemplateType_ID, " +
				"\"Record_ID\" = @Record_ID, " +
				"\"Course_ID\" = @Course_ID, " +
				"\"GracePeriodFromHireDate\" = @GracePeriodFromHireDate, " +
				"\"InitialType\" = @InitialType, " +
				"\"RecertificationRequirement_ID\" = @RecertificationRequirement_ID, " +
				"\"RecertificationValue\" = @RecertificationValue, " +
				"\"RecertificationUnit_ID\" = @RecertificationUnit_ID, " +
				"\"DateCreated\" = @DateCreated, " +
				"\"DateUpdated\" = @DateUpdated, " +
				"\"TransactionID\" = @TransactionID " +
				"WHERE \"TrainingTemplateItemID\" = @TrainingTemplateItemID";
			// Shares CreateParameters with insert, so a column added to one SQL string needs the
			// matching parameter there, which updates both commands.
			CreateParameters(cmd);

			FbParameter p;
			p = cmd.Parameters.Add(_TrainingTemplateItems.Parameters.TrainingTemplateItemID);
			p.SourceColumn = ColumnNames.TrainingTemplateItemID;
			// The key uses the Current version, so the row is located by the ID it holds now;
			// changing the key in memory before saving would point the update at a different row.
			p.SourceVersion = DataRowVersion.Current;

			return cmd;
		}
		
		/// <summary>
		/// Deletes one row by primary key and uses only the key parameter.
		/// </summary>
		protected override IDbCommand GetDeleteCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "DELETE FROM \"TrainingTemplateItems\" WHERE \"TrainingTemplateItemID\" = @TrainingTemplateItemID";
			FbParameter parm;
			parm = cmd.Parameters.Add(_TrainingTemplateItems.Parameters.TrainingTemplateItemID);
			parm.SourceColumn = ColumnNames.TrainingTemplateItemID;
			// A deleted DataRow holds only its Original version, so reading Current for the key
			// here would fail. Original gives the ID the row was loaded with.
			parm.SourceVersion = DataRowVersion.Original;
			return cmd;
		}
		
		/// <summary>
		/// Every value column is bound to DataRowVersion.Current, so the values sent are the row's
		/// latest edits. The command comes back to the caller, but both callers use it only for its
		/// side effect.
		/// </summary>
		private IDbCommand CreateParameters(FbCommand cmd)
		{
			FbParameter param;
			
			param = cmd.Parameters.Add(_TrainingTemplateItems.Parameters.TemplateType_ID);
			param.SourceColumn = ColumnNames.TemplateType_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_TrainingTemplateItems.Parameters.Record_ID);
			param.SourceColumn = ColumnNames.Record_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_TrainingTemplateItems.Parameters.Course_ID);
			param.SourceColumn = ColumnNames.Course_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_TrainingTemplateItems.Parameters.GracePeriodFromHireDate);
			param.SourceColumn = ColumnNames.GracePeriodFromHireDate;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_TrainingTemplateItems.Parameters.InitialType);
			param.SourceColumn = ColumnNames.InitialType;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_TrainingTemplateItems.Parameters.RecertificationRequirement_ID);
			param.SourceColumn = ColumnNames.RecertificationRequirement_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_TrainingTemplateItems.Parameters.RecertificationValue);
			param.SourceColumn = ColumnNames.RecertificationValue;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_TrainingTemplateItems.Parameters.RecertificationUnit_ID);
			param.SourceColumn = ColumnNames.RecertificationUnit_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_TrainingTemplateItems.Parameters.DateCreated);
			param.SourceColumn = ColumnNames.DateCreated;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_TrainingTemplateItems.Parameters.DateUpdated);
			param.SourceColumn = ColumnNames.DateUpdated;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_TrainingTemplateItems.Parameters.TransactionID);
			param.SourceColumn = ColumnNames.TransactionID;
			param.SourceVersion = DataRowVersion.Current;
			
			return cmd;
		}
		
		/// <summary>
		/// Backing field for Where, created lazily and reset by FlushData.
		/// </summary>
		private WhereClause _whereClause = null;
		
		#region ColumnNames
		/// <summary>
		/// These strings serve as both the row's column names and the SourceColumn bindings, so
		/// each one has to match the table's quoted column name exactly, including case.
		/// </summary>
		public class ColumnNames
		{
			public const string TrainingTemplateItemID = "TrainingTemplateItemID";
			public const string TemplateType_ID = "TemplateType_ID";
			public const string Record_ID = "Record_ID";
			public const string Course_ID = "Course_ID";
			public const string GracePeriodFromHireDate = "GracePeriodFromHireDate";
			public const string InitialType = "InitialType";
			public const string RecertificationRequirement_ID = "RecertificationRequirement_ID";
			public const string RecertificationValue = "RecertificationValue";
			public const string RecertificationUnit_ID = "RecertificationUnit_ID";
			public const string DateCreated = "DateCreated";
			public const string DateUpdated = "DateUpdated";
			public const string TransactionID = "TransactionID";
		}
		#endregion
	}
}
