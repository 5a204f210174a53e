/*
 * Maps the ClassSessions table for the dOOdads FirebirdSqlEntity base: typed and string properties
 * read and write the current row by column name, a lazily built WhereClause adds conditions to the
 * base Query, and the insert, update and delete commands handed to the base turn row changes into
 * SQL. Each command takes its parameters from the Parameters class and binds each to a row column
 * through SourceColumn, so the values saved come from the rows themselves. Insert lets the
 * database create ClassSessionID and reads it back with RETURNING; update and delete find the row
 * by that key.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _ClassSessions : FirebirdSqlEntity
	{
		public _ClassSessions()
		{
			this.QuerySource = "ClassSessions";
			this.MappingName = "ClassSessions";
			// Dialect 3 is the Firebird dialect in which double-quoted names are case-sensitive
			// identifiers, which every statement here relies on, e.g. "ClassSessions" and
			// "ClassSessionID".
			this.Dialect = 3;
		}
		
		/// <summary>
		/// Clears the cached where clause before the base flush, so that after a flush Where builds
		/// a new clause instead of returning parameters cached on the old one.
		/// </summary>
		public override void FlushData()
		{
			this._whereClause = null;
			base.FlushData();
		}
		
		/// <summary>
		/// Reads by raw SQL with a fixed statement that has no WHERE, so conditions added through
		/// Where take no part in it; the table name is quoted to keep its mixed case.
		/// </summary>
		public virtual bool LoadAll()
		{
			return base.LoadFromRawSql("SELECT * FROM \"ClassSessions\"");
		}

		/// <summary>
		/// Loads the rows whose ClassSessionID equals the given id, the same key the update and
		/// delete commands match on; the id goes to the base for the {0} placeholder.
		/// </summary>
		public virtual bool LoadByPrimaryKey(int ClassSessionID)
		{
			return base.LoadFromRawSql("SELECT * FROM \"ClassSessions\" WHERE \"ClassSessionID\" = {0}", ClassSessionID);
		}

		#region Parameters

		/// <summary>
		/// Each property builds a new FbParameter on every access, so every command and every where
		/// condition gets its own instance; the names carry the @ used in the SQL text.
		/// </summary>
		protected class Parameters 
		{
			/// <summary>
			/// The key parameter: the insert's output, and the WHERE value of update and delete.
			/// </summary>
			public static FbParameter ClassSessionID
			{
				get
				{
					return new FbParameter("@ClassSessionID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter StartDateTime
			{
				get
				{
					return new FbParameter("@StartDateTime", FbDbType.TimeStamp, 0);
				}
			}
			
			public static FbParameter EndDateTime
			{
				get
				{
					return new FbParameter("@EndDateTime", FbDbType.TimeStamp, 0);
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
			
			public static FbParameter Location_ID
			{
				get
				{
					return new FbParameter("@Location_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter Trainer_ID
			{
				get
				{
					return new FbParameter("@Trainer_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter Hours
			{
				get
				{
					// Numeric, as are FixedCost, DefaultStudentCost and TotalStudentCost; their
					// properties read and write decimal.
					return new FbParameter("@Hours", FbDbType.Numeric, 0);
				}
			}
			
			public static FbParameter Locked
			{
				get
				{
					return new FbParameter("@Locked", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter FixedCost
			{
				get
				{
					return new FbParameter("@FixedCost", FbDbType.Numeric, 0);
				}
			}
			
			public static FbParameter DefaultStudentCost
			{
				get
				{
					return new FbParameter("@DefaultStudentCost", FbDbType.Numeric, 0);
				}
			}
			
			public static FbParameter EnrolledStudents
			{
				get
				{
					return new FbParameter("@EnrolledStudents", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter Capacity
			{
				get
				{
					return new FbParameter("@Capacity", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter Notes
			{
				get
				{
					// Notes is the only parameter given a nonzero size, 4096.
					return new FbParameter("@Notes", FbDbType.VarChar, 4096);
				}
			}
			
			/// <summary>
			/// TotalStudentCost has a parameter and a column name but no typed property in this
			/// class; the insert and update commands still write whatever value the row holds for
			/// it.
			/// </summary>
			public static FbParameter TotalStudentCost
			{
				get
				{
					return new FbParameter("@TotalStudentCost", FbDbType.Numeric, 0);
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
		/// Each typed property reads or writes the current row's column through the base helper of
		/// its type, keyed by its ColumnNames constant; to tell a null column apart, use
		/// IsColumnNull or the matching s_ property, which returns an empty string for null.
		/// </summary>
		public virtual int ClassSessionID
		{
			get
			{
				return base.Getint(ColumnNames.ClassSessionID);
			}
			
			set
			{
				base.Setint(ColumnNames.ClassSessionID, value);
			}
		}

		public virtual DateTime StartDateTime
		{
			get
			{
				return base.GetDateTime(ColumnNames.StartDateTime);
			}
			
			set
			{
				base.SetDateTime(ColumnNames.StartDateTime, value);
			}
		}

		public virtual DateTime EndDateTime
		{
			get
			{
				return base.GetDateTime(ColumnNames.EndDateTime);
			}
			
			set
			{
				base.SetDateTime(ColumnNames.EndDateTime, value);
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

		public virtual int Location_ID
		{
			get
			{
				return base.Getint(ColumnNames.Location_ID);
			}
			
			set
			{
				base.Setint(ColumnNames.Location_ID, value);
			}
		}

		public virtual int Trainer_ID
		{
			get
			{
				return base.Getint(ColumnNames.Trainer_ID);
			}
			
			set
			{
				base.Setint(ColumnNames.Trainer_ID, value);
			}
		}

		public virtual decimal Hours
		{
			get
			{
				return base.Getdecimal(ColumnNames.Hours);
			}
			
			set
			{
				base.Setdecimal(ColumnNames.Hours, value);
			}
		}

		public virtual int Locked
		{
			get
			{
				return base.Getint(ColumnNames.Locked);
			}
			
			set
			{
				base.Setint(ColumnNames.Locked, value);
			}
		}

		public virtual decimal FixedCost
		{
			get
			{
				return base.Getdecimal(ColumnNames.FixedCost);
			}
			
			set
			{
				base.Setdecimal(ColumnNames.FixedCost, value);
			}
		}

		public virtual decimal DefaultStudentCost
		{
			get
			{
				return base.Getdecimal(ColumnNames.DefaultStudentCost);
			}
			
			set
			{
				base.Setdecimal(ColumnNames.DefaultStudentCost, value);
			}
		}

		public virtual int EnrolledStudents
		{
			get
			{
				return base.Getint(ColumnNames.EnrolledStudents);
			}
			
			set
			{
				base.Setint(ColumnNames.EnrolledStudents, value);
			}
		}

		public virtual int Capacity
		{
			get
			{
				return base.Getint(ColumnNames.Capacity);
			}
			
			set
			{
				base.Setint(ColumnNames.Capacity, value);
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
		/// String forms exist only for ClassSessionID, StartDateTime, EndDateTime, Course_ID,
		/// CourseVersion, Location_ID, Trainer_ID, Capacity and DateCreated. The getter returns an
		/// empty string for a null column; the setter turns the empty string into null and passes
		/// any other text to the base conversion, assigning the result through the typed property,
		/// e.g. s_Capacity = "25" sets Capacity to 25 and s_Capacity = "" makes it null.
		/// </summary>
		public virtual string s_ClassSessionID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.ClassSessionID) ? string.Empty : base.GetintAsString(ColumnNames.ClassSessionID);
			}
			
			set
			{
				// Only the exact empty string means null; whitespace such as " " goes to the base
				// conversion instead.
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.ClassSessionID);
				else
					this.ClassSessionID = base.SetintAsString(ColumnNames.ClassSessionID, value);
			}
		}

		public virtual string s_StartDateTime
		{
			get
			{
				return this.IsColumnNull(ColumnNames.StartDateTime) ? string.Empty : base.GetDateTimeAsString(ColumnNames.StartDateTime);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.StartDateTime);
				else
					this.StartDateTime = base.SetDateTimeAsString(ColumnNames.StartDateTime, value);
			}
		}

		public virtual string s_EndDateTime
		{
			get
			{
				return this.IsColumnNull(ColumnNames.EndDateTime) ? string.Empty : base.GetDateTimeAsString(ColumnNames.EndDateTime);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.EndDateTime);
				else
					this.EndDateTime = base.SetDateTimeAsString(ColumnNames.EndDateTime, value);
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

		public virtual string s_CourseVersion
		{
			get
			{
				return this.IsColumnNull(ColumnNames.CourseVersion) ? string.Empty : base.GetintAsString(ColumnNames.CourseVersion);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.CourseVersion);
				else
					this.CourseVersion = base.SetintAsString(ColumnNames.CourseVersion, value);
			}
		}

		public virtual string s_Location_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.Location_ID) ? string.Empty : base.GetintAsString(ColumnNames.Location_ID);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.Location_ID);
				else
					this.Location_ID = base.SetintAsString(ColumnNames.Location_ID, value);
			}
		}

		public virtual string s_Trainer_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.Trainer_ID) ? string.Empty : base.GetintAsString(ColumnNames.Trainer_ID);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.Trainer_ID);
				else
					this.Trainer_ID = base.SetintAsString(ColumnNames.Trainer_ID, value);
			}
		}

		public virtual string s_Capacity
		{
			get
			{
				return this.IsColumnNull(ColumnNames.Capacity) ? string.Empty : base.GetintAsString(ColumnNames.Capacity);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.Capacity);
				else
					this.Capacity = base.SetintAsString(ColumnNames.Capacity, value);
			}
		}

		public virtual string s_DateCreated
		{
			get
			{
				return this.IsColumnNull(ColumnNames.DateCreated) ? string.Empty : base.GetDateTimeAsString(ColumnNames.DateCreated);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.DateCreated);
				else
					this.DateCreated = base.SetDateTimeAsString(ColumnNames.DateCreated, value);
			}
		}

		#endregion
		
		#region Where Clause
		/// <summary>
		/// Adds conditions on StartDateTime, EndDateTime, Course_ID and CourseVersion to the owning
		/// entity's Query; the other columns have no where properties.
		/// </summary>
		public class WhereClause
		{
			public WhereClause(BusinessEntity entity)
			{
				this._entity = entity;
			}
			
			/// <summary>
			/// Created once per clause and reused.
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
			/// <summary>
			/// Each property here creates a new WhereParameter and adds it to the Query on every
			/// access, so reading one twice gives two conditions on the same column, e.g. a lower
			/// and an upper bound on StartDateTime.
			/// </summary>
			public class TearOffWhereParameter
			{
				public TearOffWhereParameter(WhereClause clause)
				{
					this._clause = clause;
				}
				
				public WhereParameter StartDateTime
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.StartDateTime, _ClassSessions.Parameters.StartDateTime);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				public WhereParameter EndDateTime
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.EndDateTime, _ClassSessions.Parameters.EndDateTime);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				public WhereParameter Course_ID
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.Course_ID, _ClassSessions.Parameters.Course_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				public WhereParameter CourseVersion
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.CourseVersion, _ClassSessions.Parameters.CourseVersion);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				private WhereClause _clause;
			}
			#endregion

			/// <summary>
			/// Unlike the tear-off, these properties add their parameter to the Query only on the
			/// first access and return the cached one afterwards, so repeated reads all address a
			/// single condition.
			/// </summary>
			public WhereParameter StartDateTime
			{
				get
				{
					if(_StartDateTime_W == null)
					{
						_StartDateTime_W = TearOff.StartDateTime;
					}
					
					return _StartDateTime_W;
				}
			}
			
			public WhereParameter EndDateTime
			{
				get
				{
					if(_EndDateTime_W == null)
					{
						_EndDateTime_W = TearOff.EndDateTime;
					}
					
					return _EndDateTime_W;
				}
			}
			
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
			
			/// <summary>
			/// Both steps are needed: flushing alone would leave the cached parameters, which later
			/// Where reads would return without adding them to the Query again, and clearing the
			/// cache alone would leave the old conditions in the Query.
			/// </summary>
			public void WhereClauseReset()
			{
				_StartDateTime_W = null;
				_EndDateTime_W = null;
				_Course_ID_W = null;
				_CourseVersion_W = null;
				
				this._entity.Query.FlushWhereParameters();
			}

			private WhereParameter _StartDateTime_W = null;
			private WhereParameter _EndDateTime_W = null;
			private WhereParameter _Course_ID_W = null;
			private WhereParameter _CourseVersion_W = null;

			private TearOffWhereParameter _tearOff;
			private BusinessEntity _entity;
		}
		#endregion
		
		#region Where Clause Property
		
		/// <summary>
		/// Built on first access and kept until FlushData clears it; all its parameters go to this
		/// entity's Query.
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
		/// ClassSessionID is left out of the column list so the database supplies it; RETURNING
		/// sends the new value back in the output parameter, which is mapped to the ClassSessionID
		/// column so the value can reach the inserted row.
		/// </summary>
		protected override IDbCommand GetInsertCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "INSERT INTO \"ClassSessions\" (" +
				"\"StartDateTime\", " +
				"\"EndDateTime\", " +
				"\"Course_ID\", " +
				"\"CourseVersion\", " +
				"\"Location_ID\", " +
				"\"Trainer_ID\", " +
				"\"Hours\", " +
				"\"Locked\", " +
				"\"FixedCost\", " +
				"\"DefaultStudentCost\", " +
				"\"EnrolledStudents\", " +
				"\"Capacity\", " +
				"\"Notes\", " +
				"\"TotalStudentCost\", " +
				"\"DateCreated\", " +
				"\"DateUpdated\", " +
				"\"TransactionID\"" +
				") VALUES (" +
				"@StartDateTime, " +
				"@EndDateTime, " +
				"@Course_ID, " +
				"@CourseVersion, " +
				"@Location_ID, " +
				"@Trainer_ID, " +
				"@Hours, " +
				"@Locked, " +
				"@FixedCost, " +
				"@DefaultStudentCost, " +
				"@EnrolledStudents, " +
				"@Capacity, " +
				"@Notes, " +
				"@TotalStudentCost, " +
				"@DateCreated, " +
				"@DateUpdated, " +
				"@TransactionID" +
				") RETURNING \"ClassSessionID\"";
			// Adds the seventeen column parameters, one for each @ name in the VALUES list, all
			// read from the row's current values.
			CreateParameters(cmd);

			FbParameter p;

			// Get the key parameter
			p = cmd.Parameters.Add(_ClassSessions.Parameters.ClassSessionID);
			p.SourceColumn = ColumnNames.ClassSessionID;
			p.SourceVersion = DataRowVersion.Current;
			// Output direction makes this parameter receive the RETURNING value instead of sending
			// one.
			p.Direction = ParameterDirection.Output;

			return cmd;
		}
		
		/// <summary>
		/// Writes all seventeen non-key columns, DateCreated included, so the row must still hold
		/// its stored DateCreated or that value is replaced; the row is found by ClassSessionID.
		/// </summary>
		protected override IDbCommand GetUpdateCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "UPDATE \"ClassSessions\" SET " +
				"\"StartDateTime\" = @StartDateTime, " +
				"\"EndDateTime\" = @EndDateTime, " +
				"\"Course_ID\" = @Course_ID, " +
				"\"CourseVersion\" = @CourseVersion, " +
				"\"Location_ID\" = @Location_ID, " +
				"\"Trainer_ID\" = @Trainer_ID, " +
				"\"Hours\" = @Hours, " +
				"\"Locked\" = @Locked, " +
				"\"FixedCost\" = @FixedCost, " +
				"\"DefaultStudentCost\" = @DefaultStudentCost, " +
				"\"EnrolledStudents\" = @EnrolledStudents, " +
				"\"Capacity\" = @Capacity, " +
				"\"Notes\" = @Notes, " +
				"\"TotalStudentCost\" = @TotalStudentCost, " +
				"\"DateCreated\" = @DateCreated, " +
				"\"DateUpdated\" = @DateUpdated, " +
				"\"TransactionID\" = @TransactionID " +
				"WHERE \"ClassSessionID\" = @ClassSessionID";
			CreateParameters(cmd);

			FbParameter p;
			p = cmd.Parameters.Add(_ClassSessions.Parameters.ClassSessionID);
			p.SourceColumn = ColumnNames.ClassSessionID;
			// The key comes from the current version, so changing ClassSessionID in a modified row
			// would make the update target the new id, not the stored one.
			p.SourceVersion = DataRowVersion.Current;

			return cmd;
		}
		
		/// <summary>
		/// Finds the row by key alone; no other column is compared, so the stored values need not
		/// match the row's.
		/// </summary>
		protected override IDbCommand GetDeleteCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "DELETE FROM \"ClassSessions\" WHERE \"ClassSessionID\" = @ClassSessionID";
			FbParameter parm;
			parm = cmd.Parameters.Add(_ClassSessions.Parameters.ClassSessionID);
			parm.SourceColumn = ColumnNames.ClassSessionID;
			// Original is required because a deleted DataRow has no current version to read; the
			// key used is the value the row had when loaded or last accepted.
			parm.SourceVersion = DataRowVersion.Original;
			return cmd;
		}
		
		/// <summary>
		/// Shared by insert and update so both bind the same seventeen columns from the row's
		/// current values; a new column needs an entry here as well as in both SQL texts,
		/// Parameters and ColumnNames. Returns the command it was given.
		/// </summary>
		private IDbCommand CreateParameters(FbCommand cmd)
		{
			FbParameter param;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.StartDateTime);
			param.SourceColumn = ColumnNames.StartDateTime;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.EndDateTime);
			param.SourceColumn = ColumnNames.EndDateTime;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.Course_ID);
			param.SourceColumn = ColumnNames.Course_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.CourseVersion);
			param.SourceColumn = ColumnNames.CourseVersion;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.Location_ID);
			param.SourceColumn = ColumnNames.Location_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.Trainer_ID);
			param.SourceColumn = ColumnNames.Trainer_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.Hours);
			param.SourceColumn = ColumnNames.Hours;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.Locked);
			param.SourceColumn = ColumnNames.Locked;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.FixedCost);
			param.SourceColumn = ColumnNames.FixedCost;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.DefaultStudentCost);
			param.SourceColumn = ColumnNames.DefaultStudentCost;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.EnrolledStudents);
			param.SourceColumn = ColumnNames.EnrolledStudents;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.Capacity);
			param.SourceColumn = ColumnNames.Capacity;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.Notes);
			param.SourceColumn = ColumnNames.Notes;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.TotalStudentCost);
			param.SourceColumn = ColumnNames.TotalStudentCost;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.DateCreated);
			param.SourceColumn = ColumnNames.DateCreated;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.DateUpdated);
			param.SourceColumn = ColumnNames.DateUpdated;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_ClassSessions.Parameters.TransactionID);
			param.SourceColumn = ColumnNames.TransactionID;
			param.SourceVersion = DataRowVersion.Current;
			
			return cmd;
		}
		
		/// <summary>
		/// Cache behind Where: null until the first access, and null again after FlushData.
		/// </summary>
		private WhereClause _whereClause = null;
		
		#region ColumnNames
		/// <summary>
		/// Mixed-case names matching the quoted identifiers in the SQL; each is both the row column
		/// the properties use and the SourceColumn the command parameters bind to.
		/// </summary>
		public class ColumnNames
		{
			public const string ClassSessionID = "ClassSessionID";
			public const string StartDateTime = "StartDateTime";
			public const string EndDateTime = "EndDateTime";
			public const string Course_ID = "Course_ID";
			public const string CourseVersion = "CourseVersion";
			public const string Location_ID = "Location_ID";
			public const string Trainer_ID = "Trainer_ID";
			public const string Hours = "Hours";
			public const string Locked = "Locked";
			public const string FixedCost = "FixedCost";
			public const string DefaultStudentCost = "DefaultStudentCost";
			public const string EnrolledStudents = "EnrolledStudents";
			public const string Capacity = "Capacity";
			public const string Notes = "Notes";
			public const string TotalStudentCost = "TotalStudentCost";
			public const string DateCreated = "DateCreated";
			public const string DateUpdated = "DateUpdated";
			public const string TransactionID = "TransactionID";
		}
		#endregion
	}
}
