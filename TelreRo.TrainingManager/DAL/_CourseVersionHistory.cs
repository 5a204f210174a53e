/*
 * Maps the CourseVersionHistory table of a Firebird database onto a dOOdads entity. Each row ties
 * a course and a version number to effective and expiration dates, a retraining flag held as an
 * integer, and the fields of a referenced document. LoadAll fills the entity, and typed properties
 * plus a string-form property for the retraining flag read and write the current row. When the
 * base class saves, it calls the insert, update and delete builders here, which bind row columns
 * to @parameters through SourceColumn. Filters on Course_ID and CourseVersion go through the
 * lazily built Where object, which registers parameters in the entity's Query until
 * WhereClauseReset or FlushData clears them.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _CourseVersionHistory : FirebirdSqlEntity
	{
		public _CourseVersionHistory()
		{
			this.QuerySource = "CourseVersionHistory";
			this.MappingName = "CourseVersionHistory";
			// Dialect 3 makes Firebird read the double-quoted identifiers below as exact,
			// case-sensitive names.
			this.Dialect = 3;
		}
		
		public override void FlushData()
		{
			// Nulls the cached WhereClause first, so after a flush the next Where access starts a
			// new clause rather than returning parameters built for the old data.
			this._whereClause = null;
			base.FlushData();
		}
		
		public virtual bool LoadAll()
		{
			// Returns the base loader's result for an unfiltered SELECT over the whole table.
			return base.LoadFromRawSql("SELECT * FROM \"CourseVersionHistory\"");
		}

		#region Parameters

		/// <summary>
		/// Each getter returns a newly built FbParameter, so every command or WhereParameter
		/// receives its own instance. Text parameters declare a size (50 for number and version,
		/// 100 for title); the others pass 0.
		/// </summary>
		protected class Parameters 
		{
			public static FbParameter CourseVersionHistoryID
			{
				get
				{
					return new FbParameter("@CourseVersionHistoryID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter Course_ID
			{
				get
				{
					return new FbParameter("@Course_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter CourseVersion
			{
				get
				{
					return new FbParameter("@CourseVersion", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter EffectiveDate
			{
				get
				{
					return new FbParameter("@EffectiveDate", FbDbType.TimeStamp, 0);
				}
			}
			
			public static FbParameter ExpirationDate
			{
				get
				{
					return new FbParameter("@ExpirationDate", FbDbType.TimeStamp, 0);
				}
			}
			
			public static FbParameter RetrainingRequired
			{
				get
				{
					// The retraining flag travels as an Integer, matching the int property and the
					// s_RetrainingRequired text form.
					return new FbParameter("@RetrainingRequired", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter DocumentNumber
			{
				get
				{
					return new FbParameter("@DocumentNumber", FbDbType.VarChar, 50);
				}
			}
			
			public static FbParameter DocumentTitle
			{
				get
				{
					return new FbParameter("@DocumentTitle", FbDbType.VarChar, 100);
				}
			}
			
			public static FbParameter DocumentVersion
			{
				get
				{
					return new FbParameter("@DocumentVersion", FbDbType.VarChar, 50);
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
		/// Each property reads or writes one column of the current row through the base typed
		/// accessors, keyed by the ColumnNames constants.
		/// </summary>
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

		public virtual int CourseVersion
		{
			get
			{
				return base.Getint(ColumnNames.CourseVersion);
			}
			
			set
			{
				base.Setint(ColumnNames.CourseVersion, value);
			}
		}

		public virtual DateTime EffectiveDate
		{
			get
			{
				return base.GetDateTime(ColumnNames.EffectiveDate);
			}
			
			set
			{
				base.SetDateTime(ColumnNames.EffectiveDate, value);
			}
		}

		public virtual DateTime ExpirationDate
		{
			get
			{
				return base.GetDateTime(ColumnNames.ExpirationDate);
			}
			
			set
			{
				base.SetDateTime(ColumnNames.ExpirationDate, value);
			}
		}

		public virtual int RetrainingRequired
		{
			get
			{
				return base.Getint(ColumnNames.RetrainingRequired);
			}
			
			set
			{
				base.Setint(ColumnNames.RetrainingRequired, value);
			}
		}

		public virtual string DocumentNumber
		{
			get
			{
				return base.Getstring(ColumnNames.DocumentNumber);
			}
			
			set
			{
				base.Setstring(ColumnNames.DocumentNumber, value);
			}
		}

		public virtual string DocumentTitle
		{
			get
			{
				return base.Getstring(ColumnNames.DocumentTitle);
			}
			
			set
			{
				base.Setstring(ColumnNames.DocumentTitle, value);
			}
		}

		public virtual string DocumentVersion
		{
			get
			{
				return base.Getstring(ColumnNames.DocumentVersion);
			}
			
			set
			{
				base.Setstring(ColumnNames.DocumentVersion, value);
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
		/// Gives the integer flag as text for binding. A null column reads as an empty string
		/// rather than "0", and any stored number reads as its string form from GetintAsString.
		/// </summary>
		public virtual string s_RetrainingRequired
		{
			get
			{
				return this.IsColumnNull(ColumnNames.RetrainingRequired) ? string.Empty : base.GetintAsString(ColumnNames.RetrainingRequired);
			}
			
			set
			{
				// The empty string is the null marker: assigning "" sets the column to null. Any
				// other text goes through SetintAsString, and the result is stored through the
				// RetrainingRequired property. So s_RetrainingRequired = "" followed by a read
				// gives "", not "0".
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.RetrainingRequired);
				else
					this.RetrainingRequired = base.SetintAsString(ColumnNames.RetrainingRequired, value);
			}
		}

		#endregion
		
		#region Where Clause
		/// <summary>
		/// Holds one cached WhereParameter for each filterable column, Course_ID and CourseVersion,
		/// and registers it in the entity's Query on first read. Reading both properties therefore
		/// puts one condition on each column into the Query.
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
				
				public WhereParameter Course_ID
				{
					get
					{
						// No caching here: each read builds and registers another parameter, so
						// reading TearOff.Course_ID twice adds two conditions on Course_ID.
						WhereParameter parameter = new WhereParameter(ColumnNames.Course_ID, _CourseVersionHistory.Parameters.Course_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				public WhereParameter CourseVersion
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.CourseVersion, _CourseVersionHistory.Parameters.CourseVersion);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				private WhereClause _clause;
			}
			#endregion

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
			
			public WhereParameter CourseVersion
			{
				get
				{
					if(_CourseVersion_W == null)
					{
						_CourseVersion_W = TearOff.CourseVersion;
					}
					
					return _CourseVersion_W;
				}
			}
			
			public void WhereClauseReset()
			{
				// Both cached parameters are cleared together with the Query's list. Otherwise a
				// later read would hand back a parameter the Query no longer holds, and setting
				// its value would not affect the next load.
				_Course_ID_W = null;
				_CourseVersion_W = null;
				
				this._entity.Query.FlushWhereParameters();
			}

			private WhereParameter _Course_ID_W = null;
			private WhereParameter _CourseVersion_W = null;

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

		protected override IDbCommand GetInsertCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			// The key column is left out of the column list, and RETURNING hands back the value
			// the database assigns.
			cmd.CommandText = "INSERT INTO \"CourseVersionHistory\" (" +
				"\"Course_ID\", " +
				"\"CourseVersion\", " +
				"\"EffectiveDate\", " +
				"\"ExpirationDate\", " +
				"\"RetrainingRequired\", " +
				"\"DocumentNumber\", " +
				"\"DocumentTitle\", " +
				"\"DocumentVersion\", " +
				"\"DateCreated\", " +
				"\"DateUpdated\", " +
				"\"TransactionID\"" +
				") VALUES (" +
				"@Course_ID, " +
				"@CourseVersion, " +
				"@EffectiveDate, " +
				"@ExpirationDate, " +
				"@RetrainingRequired, " +
				"@DocumentNumber, " +
				"@DocumentTitle, " +
				"@DocumentVersion, " +
				"@DateCreated, " +
				"@DateUpdated, " +
				"@TransactionID" +
				") RETURNING \"CourseVersionHistoryID\"";
			// The eleven shared column parameters come from CreateParameters; only the key
			// parameter is added here.
			CreateParameters(cmd);

			FbParameter p;

			// Get the key parameter
			p = cmd.Parameters.Add(_CourseVersionHistory.Parameters.CourseVersionHistoryID);
			p.SourceColumn = ColumnNames.CourseVersionHistoryID;
			p.SourceVersion = DataRowVersion.Current;
			// Output direction with SourceColumn on the key lets the adapter copy the returned
			// CourseVersionHistoryID into the inserted row.
			p.Direction = ParameterDirection.Output;

			return cmd;
		}
		
		protected override IDbCommand GetUpdateCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "UPDATE \"CourseVersionHistory\" SET " +
				"\"Course_ID\" = @Course_ID, " +
				"\"CourseVersion\" = @CourseVersion, " +
				"\"EffectiveDate\" = @EffectiveDate, " +
				"\"ExpirationDate\" = @ExpirationDate, " +
				"\"RetrainingRequired\" = @RetrainingRequired, " +
				"\"DocumentNumber\" = @DocumentNumber, " +
				"\"DocumentTitle\" = @DocumentTitle, " +
				"\"DocumentVersion\" = @DocumentVersion, " +
				"\"DateCreated\" = @DateCreated, " +
				"\"DateUpdated\" = @DateUpdated, " +
				"\"TransactionID\" = @TransactionID " +
				"WHERE \"CourseVersionHistoryID\" = @CourseVersionHistoryID";
			CreateParameters(cmd);

			FbParameter p;
			p = cmd.Parameters.Add(_CourseVersionHistory.Parameters.CourseVersionHistoryID);
			p.SourceColumn = ColumnNames.CourseVersionHistoryID;
			// The WHERE key uses the row's Current value, so editing the key column in memory
			// before saving redirects the update to a different row.
			p.SourceVersion = DataRowVersion.Current;

			return cmd;
		}
		
		protected override IDbCommand GetDeleteCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "DELETE FROM \"CourseVersionHistory\" WHERE \"CourseVersionHistoryID\" = @CourseVersionHistoryID";
			FbParameter parm;
			parm = cmd.Parameters.Add(_CourseVersionHistory.Parameters.CourseVersionHistoryID);
			parm.SourceColumn = ColumnNames.CourseVersionHistoryID;
			// Only the Original version of a deleted DataRow can be read, so the key for the WHERE
			// comes from there.
			parm.SourceVersion = DataRowVersion.Original;
			return cmd;
		}
		
		/// <summary>
		/// Builds the parameters that insert and update share, one for each non-key column, each
		/// reading its column's Current value; it returns the command it was passed.
		/// </summary>
		private IDbCommand CreateParameters(FbCommand cmd)
		{
			FbParameter param;
			
			param = cmd.Parameters.Add(_CourseVersionHistory.Parameters.Course_ID);
			param.SourceColumn = ColumnNames.Course_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_CourseVersionHistory.Parameters.CourseVersion);
			param.SourceColumn = ColumnNames.CourseVersion;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_CourseVersionHistory.Parameters.EffectiveDate);
			param.SourceColumn = ColumnNames.EffectiveDate;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_CourseVersionHistory.Parameters.ExpirationDate);
			param.SourceColumn = ColumnNames.ExpirationDate;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_CourseVersionHistory.Parameters.RetrainingRequired);
			param.SourceColumn = ColumnNames.RetrainingRequired;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_CourseVersionHistory.Parameters.DocumentNumber);
			param.SourceColumn = ColumnNames.DocumentNumber;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_CourseVersionHistory.Parameters.DocumentTitle);
			param.SourceColumn = ColumnNames.DocumentTitle;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_CourseVersionHistory.Parameters.DocumentVersion);
			param.SourceColumn = ColumnNames.DocumentVersion;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_CourseVersionHistory.Parameters.DateCreated);
			param.SourceColumn = ColumnNames.DateCreated;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_CourseVersionHistory.Parameters.DateUpdated);
			param.SourceColumn = ColumnNames.DateUpdated;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_CourseVersionHistory.Parameters.TransactionID);
			param.SourceColumn = ColumnNames.TransactionID;
			param.SourceVersion = DataRowVersion.Current;
			
			return cmd;
		}
		
		private WhereClause _whereClause = null;
		
		#region ColumnNames
		/// <summary>
		/// The values match the quoted column names in the SQL text, and the properties, where
		/// parameters and SourceColumn mappings all key off these constants, so a rename must be
		/// made in both places.
		/// </summary>
		public class ColumnNames
		{
			public const string CourseVersionHistoryID = "CourseVersionHistoryID";
			public const string Course_ID = "Course_ID";
			public const string CourseVersion = "CourseVersion";
			public const string EffectiveDate = "EffectiveDate";
			public const string ExpirationDate = "ExpirationDate";
			public const string RetrainingRequired = "RetrainingRequired";
			public const string DocumentNumber = "DocumentNumber";
			public const string DocumentTitle = "DocumentTitle";
			public const string DocumentVersion = "DocumentVersion";
			public const string DateCreated = "DateCreated";
			public const string DateUpdated = "DateUpdated";
			public const string TransactionID = "TransactionID";
		}
		#endregion
	}
}
