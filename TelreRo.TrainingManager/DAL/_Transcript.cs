/*
 * Abstract Firebird entity for the Transcript table, with typed column properties, raw-SQL loads
 * and the insert, update and delete commands the base entity uses when it saves changes. Dialect 3
 * keeps the quoted, mixed-case table and column names in the SQL case-sensitive. A load fills the
 * rows; the properties then read and edit the current row, and a save runs the command for each
 * row state. For inserts, the new TranscriptID comes back through a RETURNING clause into an
 * output parameter. Filtering goes through Where, whose tear-off parameters cover TranscriptID and
 * Personnel_ID.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _Transcript : FirebirdSqlEntity
	{
		public _Transcript()
		{
			this.QuerySource = "Transcript";
			this.MappingName = "Transcript";
			// Needed because every identifier in this class is double-quoted and mixed-case;
			// dialect 3 treats such names as case-sensitive.
			this.Dialect = 3;
		}
		
		public override void FlushData()
		{
			// Clears the cached clause first, so a later Where read builds a new one bound to the
			// reloaded data.
			this._whereClause = null;
			base.FlushData();
		}
		
		public virtual bool LoadAll()
		{
			return base.LoadFromRawSql("SELECT * FROM \"Transcript\"");
		}

		public virtual bool LoadByPrimaryKey(int TranscriptID)
		{
			// The key is substituted into the {0} placeholder of the SQL text; TranscriptID 7, for
			// example, yields WHERE "TranscriptID" = 7. The result is the bool from
			// LoadFromRawSql.
			return base.LoadFromRawSql("SELECT * FROM \"Transcript\" WHERE \"TranscriptID\" = {0}", TranscriptID);
		}

		#region Parameters

		/// <summary>
		/// Fresh FbParameter objects on every read, typed to match the columns: Integer for IDs,
		/// Numeric for money and score, VarChar for notes and TimeStamp for dates.
		/// </summary>
		protected class Parameters 
		{
			public static FbParameter TranscriptID
			{
				get
				{
					return new FbParameter("@TranscriptID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter Course_ID
			{
				get
				{
					return new FbParameter("@Course_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter ClassSession_ID
			{
				get
				{
					return new FbParameter("@ClassSession_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter Personnel_ID
			{
				get
				{
					return new FbParameter("@Personnel_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter Status_ID
			{
				get
				{
					return new FbParameter("@Status_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter StudentCost
			{
				get
				{
					// Numeric with size 0 leaves the size, precision and scale unset here for the
					// StudentCost value.
					return new FbParameter("@StudentCost", FbDbType.Numeric, 0);
				}
			}
			
			public static FbParameter Score
			{
				get
				{
					return new FbParameter("@Score", FbDbType.Numeric, 0);
				}
			}
			
			public static FbParameter Notes
			{
				get
				{
					// The size of 1024 limits Notes to 1024 characters as a parameter.
					return new FbParameter("@Notes", FbDbType.VarChar, 1024);
				}
			}
			
			public static FbParameter CompletionDate
			{
				get
				{
					return new FbParameter("@CompletionDate", FbDbType.TimeStamp, 0);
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
		/// The typed properties read and write the current row by ColumnNames constant; no typed
		/// property exists for the TranscriptID key.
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

		public virtual int ClassSession_ID
		{
			get
			{
				return base.Getint(ColumnNames.ClassSession_ID);
			}
			
			set
			{
				base.Setint(ColumnNames.ClassSession_ID, value);
			}
		}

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

		public virtual int Status_ID
		{
			get
			{
				return base.Getint(ColumnNames.Status_ID);
			}
			
			set
			{
				base.Setint(ColumnNames.Status_ID, value);
			}
		}

		/// <summary>
		/// StudentCost and Score are decimal so that Numeric column values are kept as decimals
		/// rather than floating point.
		/// </summary>
		public virtual decimal StudentCost
		{
			get
			{
				return base.Getdecimal(ColumnNames.StudentCost);
			}
			
			set
			{
				base.Setdecimal(ColumnNames.StudentCost, value);
			}
		}

		public virtual decimal Score
		{
			get
			{
				return base.Getdecimal(ColumnNames.Score);
			}
			
			set
			{
				base.Setdecimal(ColumnNames.Score, value);
			}
		}

		public virtual string Notes
		{
			get
			{
				return base.Getstring(ColumnNames.Notes);
			}
			
			set
			{
				base.Setstring(ColumnNames.Notes, value);
			}
		}

		public virtual DateTime CompletionDate
		{
			get
			{
				return base.GetDateTime(ColumnNames.CompletionDate);
			}
			
			set
			{
				base.SetDateTime(ColumnNames.CompletionDate, value);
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
		/// <summary>
		/// Only has tear-off parameters and no cached properties, so every condition a caller wants
		/// is added through TearOff.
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
			/// <summary>
			/// Each property read adds a new condition to the entity's Query; reading Personnel_ID
			/// twice gives two separate Personnel_ID conditions.
			/// </summary>
			public class TearOffWhereParameter
			{
				public TearOffWhereParameter(WhereClause clause)
				{
					this._clause = clause;
				}
				
				public WhereParameter TranscriptID
				{
					get
					{
						// Pairs the key column with a fresh TranscriptID parameter and registers
						// it before returning it, so the caller sets its value on an object the
						// query already holds.
						WhereParameter parameter = new WhereParameter(ColumnNames.TranscriptID, _Transcript.Parameters.TranscriptID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				public WhereParameter Personnel_ID
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.Personnel_ID, _Transcript.Parameters.Personnel_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				private WhereClause _clause;
			}
			#endregion

			public void WhereClauseReset()
			{
				// Because this clause keeps no cached parameters, flushing the query's where
				// parameters is the whole reset.
				this._entity.Query.FlushWhereParameters();
			}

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

		/// <summary>
		/// The insert leaves out TranscriptID, since the database generates it, and reads it back
		/// through RETURNING. The column and VALUES lists have to stay aligned.
		/// </summary>
		protected override IDbCommand GetInsertCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "INSERT INTO \"Transcript\" (" +
				"\"Course_ID\", " +
				"\"ClassSession_ID\", " +
				"\"Personnel_ID\", " +
				"\"Status_ID\", " +
				"\"StudentCost\", " +
				"\"Score\", " +
				"\"Notes\", " +
				"\"CompletionDate\", " +
				"\"DateCreated\", " +
				"\"DateUpdated\", " +
				"\"TransactionID\"" +
				") VALUES (" +
				"@Course_ID, " +
				"@ClassSession_ID, " +
				"@Personnel_ID, " +
				"@Status_ID, " +
				"@StudentCost, " +
				"@Score, " +
				"@Notes, " +
				"@CompletionDate, " +
				"@DateCreated, " +
				"@DateUpdated, " +
				"@TransactionID" +
				") RETURNING \"TranscriptID\"";
			// Adds the eleven shared value parameters before the key, the same set the update
			// uses.
			CreateParameters(cmd);

			FbParameter p;

			// Get the key parameter
			p = cmd.Parameters.Add(_Transcript.Parameters.TranscriptID);
			p.SourceColumn = ColumnNames.TranscriptID;
			p.SourceVersion = DataRowVersion.Current;
			// Marking the key as output with SourceColumn TranscriptID lets the value returned by
			// RETURNING be copied into the new row's TranscriptID once the insert runs.
			p.Direction = ParameterDirection.Output;

			return cmd;
		}
		
		/// <summary>
		/// Updates all eleven non-key columns for the row whose TranscriptID matches the key
		/// parameter.
		/// </summary>
		protected override IDbCommand GetUpdateCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "UPDATE \"Transcript\" SET " +
				"\"Course_ID\" = @Course_ID, " +
				"\"ClassSession_ID\" = @ClassSession_ID, " +
				"\"Personnel_ID\" = @Personnel_ID, " +
				"\"Status_ID\" = @Status_ID, " +
				"\"StudentCost\" = @StudentCost, " +
				"\"Score\" = @Score, " +
				"\"Notes\" = @Notes, " +
				"\"CompletionDate\" = @CompletionDate, " +
				"\"DateCreated\" = @DateCreated, " +
				"\"DateUpdated\" = @DateUpdated, " +
				"\"TransactionID\" = @TransactionID " +
				"WHERE \"TranscriptID\" = @TranscriptID";
			CreateParameters(cmd);

			FbParameter p;
			p = cmd.Parameters.Add(_Transcript.Parameters.TranscriptID);
			p.SourceColumn = ColumnNames.TranscriptID;
			// The Current key is used, so the WHERE clause matches the ID as the row holds it at
			// save time.
			p.SourceVersion = DataRowVersion.Current;

			return cmd;
		}
		
		/// <summary>
		/// Removes one transcript row by its key.
		/// </summary>
		protected override IDbCommand GetDeleteCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "DELETE FROM \"Transcript\" WHERE \"TranscriptID\" = @TranscriptID";
			FbParameter parm;
			parm = cmd.Parameters.Add(_Transcript.Parameters.TranscriptID);
			parm.SourceColumn = ColumnNames.TranscriptID;
			// Original is the only version a deleted row still has, so it supplies the ID the row
			// was loaded with.
			parm.SourceVersion = DataRowVersion.Original;
			return cmd;
		}
		
		/// <summary>
		/// Binds each value column to its Current row version. Changing a column name here or in
		/// the SQL without the other leaves a parameter with no placeholder or the reverse, and
		/// both insert and update then break.
		/// </summary>
		private IDbCommand CreateParameters(FbCommand cmd)
		{
			FbParameter param;
			
			param = cmd.Parameters.Add(_Transcript.Parameters.Course_ID);
			param.SourceColumn = ColumnNames.Course_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Transcript.Parameters.ClassSession_ID);
			param.SourceColumn = ColumnNames.ClassSession_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Transcript.Parameters.Personnel_ID);
			param.SourceColumn = ColumnNames.Personnel_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Transcript.Parameters.Status_ID);
			param.SourceColumn = ColumnNames.Status_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Transcript.Parameters.StudentCost);
			param.SourceColumn = ColumnNames.StudentCost;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Transcript.Parameters.Score);
			param.SourceColumn = ColumnNames.Score;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Transcript.Parameters.Notes);
			param.SourceColumn = ColumnNames.Notes;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Transcript.Parameters.CompletionDate);
			param.SourceColumn = ColumnNames.CompletionDate;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Transcript.Parameters.DateCreated);
			param.SourceColumn = ColumnNames.DateCreated;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Transcript.Parameters.DateUpdated);
			param.SourceColumn = ColumnNames.DateUpdated;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Transcript.Parameters.TransactionID);
			param.SourceColumn = ColumnNames.TransactionID;
			param.SourceVersion = DataRowVersion.Current;
			
			return cmd;
		}
		
		/// <summary>
		/// Holds the clause that Where builds on first use; FlushData sets it back to null.
		/// </summary>
		private WhereClause _whereClause = null;
		
		#region ColumnNames
		/// <summary>
		/// These constants serve as both the row's column names and the adapter's SourceColumn
		/// values, so they have to match the table's quoted column names exactly, including case.
		/// </summary>
		public class ColumnNames
		{
			public const string TranscriptID = "TranscriptID";
			public const string Course_ID = "Course_ID";
			public const string ClassSession_ID = "ClassSession_ID";
			public const string Personnel_ID = "Personnel_ID";
			public const string Status_ID = "Status_ID";
			public const string StudentCost = "StudentCost";
			public const string Score = "Score";
			public const string Notes = "Notes";
			public const string CompletionDate = "CompletionDate";
			public const string DateCreated = "DateCreated";
			public const string DateUpdated = "DateUpdated";
			public const string TransactionID = "TransactionID";
		}
		#endregion
	}
}
