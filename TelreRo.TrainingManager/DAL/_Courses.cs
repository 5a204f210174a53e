/*
 * Maps rows of the Firebird table "Courses" onto a dOOdads entity. Loading fills the entity's row
 * data, and the typed and string-valued properties read and write columns of the current row by
 * the names in ColumnNames. Where registers filter parameters on the entity's Query. The
 * overridden command builders supply the SQL used to write inserted, changed and deleted rows
 * back, with every parameter bound by SourceColumn to a column of the row. Parameters hands out a
 * new FbParameter on every read, so each command and each filter gets its own object, and the
 * cached WhereClause lives until FlushData drops it.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _Courses : FirebirdSqlEntity
	{
		public _Courses()
		{
			// QuerySource and MappingName are both set to the table's exact mixed-case name, which
			// is also the spelling quoted inside every SQL string below.
			this.QuerySource = "Courses";
			this.MappingName = "Courses";
			// Dialect 3 makes Firebird treat double-quoted names as case-sensitive identifiers,
			// which the quoted "Courses" table and column names in every statement here depend on.
			this.Dialect = 3;
		}
		
		public override void FlushData()
		{
			// Dropping the cached WhereClause first means the next Where access builds a fresh one
			// instead of handing back WhereParameter objects cached before the flush.
			this._whereClause = null;
			base.FlushData();
		}
		
		public virtual bool LoadAll()
		{
			// Selects every column of every row; the SQL has no WHERE, and the result is whatever
			// the base load reports.
			return base.LoadFromRawSql("SELECT * FROM \"Courses\"");
		}

		public virtual bool LoadByPrimaryKey(int CourseID)
		{
			// CourseID fills the {0} placeholder, so LoadByPrimaryKey(42) asks for the rows whose
			// CourseID is 42.
			return base.LoadFromRawSql("SELECT * FROM \"Courses\" WHERE \"CourseID\" = {0}", CourseID);
		}

		#region Parameters

		/// <summary>
		/// Each property builds a new FbParameter on every read, so adding one to a command or a
		/// WhereParameter never shares an instance with another. Names carry the @ prefix used in
		/// the SQL text, and the size is the VarChar length (100 or 50) or 0 where the type has a
		/// fixed width.
		/// </summary>
		protected class Parameters 
		{
			public static FbParameter CourseID
			{
				get
				{
					return new FbParameter("@CourseID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter CourseTitle
			{
				get
				{
					return new FbParameter("@CourseTitle", FbDbType.VarChar, 100);
				}
			}
			
			public static FbParameter CourseNumber
			{
				get
				{
					return new FbParameter("@CourseNumber", FbDbType.VarChar, 50);
				}
			}
			
			public static FbParameter AutoBarcode
			{
				get
				{
					return new FbParameter("@AutoBarcode", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter CourseCategory_ID
			{
				get
				{
					return new FbParameter("@CourseCategory_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter Status_ID
			{
				get
				{
					return new FbParameter("@Status_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter DefaultLocation_ID
			{
				get
				{
					return new FbParameter("@DefaultLocation_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter DefaultTrainer_ID
			{
				get
				{
					return new FbParameter("@DefaultTrainer_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter NOTES
			{
				get
				{
					// NOTES is sent as Binary to match the byte[] property that holds it.
					return new FbParameter("@NOTES", FbDbType.Binary, 0);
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
			
			public static FbParameter Credits
			{
				get
				{
					// Credits and the two cost columns go as Numeric, matching their decimal
					// properties.
					return new FbParameter("@Credits", FbDbType.Numeric, 0);
				}
			}
			
			public static FbParameter DefaultFixedCost
			{
				get
				{
					return new FbParameter("@DefaultFixedCost", FbDbType.Numeric, 0);
				}
			}
			
			public static FbParameter DefaultStudentCost
			{
				get
				{
					return new FbParameter("@DefaultStudentCost", FbDbType.Numeric, 0);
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
		/// Typed properties read and write the current row through the base Get/Set calls keyed by
		/// ColumnNames, so a value set here is what the commands later pick up through
		/// SourceColumn.
		/// </summary>
		public virtual int CourseID
		{
			get
			{
				return base.Getint(ColumnNames.CourseID);
			}
			
			set
			{
				// Writing the key changes the Current version that GetUpdateCommand binds, while
				// GetDeleteCommand reads the Original one.
				base.Setint(ColumnNames.CourseID, value);
			}
		}

		public virtual string CourseTitle
		{
			get
			{
				return base.Getstring(ColumnNames.CourseTitle);
			}
			
			set
			{
				base.Setstring(ColumnNames.CourseTitle, value);
			}
		}

		public virtual string CourseNumber
		{
			get
			{
				return base.Getstring(ColumnNames.CourseNumber);
			}
			
			set
			{
				base.Setstring(ColumnNames.CourseNumber, value);
			}
		}

		public virtual int AutoBarcode
		{
			get
			{
				return base.Getint(ColumnNames.AutoBarcode);
			}
			
			set
			{
				base.Setint(ColumnNames.AutoBarcode, value);
			}
		}

		public virtual int CourseCategory_ID
		{
			get
			{
				return base.Getint(ColumnNames.CourseCategory_ID);
			}
			
			set
			{
				base.Setint(ColumnNames.CourseCategory_ID, value);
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

		public virtual int DefaultLocation_ID
		{
			get
			{
				return base.Getint(ColumnNames.DefaultLocation_ID);
			}
			
			set
			{
				base.Setint(ColumnNames.DefaultLocation_ID, value);
			}
		}

		public virtual int DefaultTrainer_ID
		{
			get
			{
				return base.Getint(ColumnNames.DefaultTrainer_ID);
			}
			
			set
			{
				base.Setint(ColumnNames.DefaultTrainer_ID, value);
			}
		}

		/// <summary>
		/// NOTES is handled as raw bytes, matching the Binary parameter used when it is written.
		/// </summary>
		public virtual byte[] NOTES
		{
			get
			{
				return base.GetByteArray(ColumnNames.NOTES);
			}
			
			set
			{
				base.SetByteArray(ColumnNames.NOTES, value);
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

		public virtual decimal Credits
		{
			get
			{
				return base.Getdecimal(ColumnNames.Credits);
			}
			
			set
			{
				base.Setdecimal(ColumnNames.Credits, value);
			}
		}

		public virtual decimal DefaultFixedCost
		{
			get
			{
				return base.Getdecimal(ColumnNames.DefaultFixedCost);
			}
			
			set
			{
				base.Setdecimal(ColumnNames.DefaultFixedCost, value);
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
		/// String properties map a null column to string.Empty and back. Reading a null CourseID
		/// gives "", and assigning "" sets the column to null instead of parsing it. Any other text
		/// is converted by SetintAsString and stored through the typed property, so "17" stores 17.
		/// </summary>
		public virtual string s_CourseID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.CourseID) ? string.Empty : base.GetintAsString(ColumnNames.CourseID);
			}
			
			set
			{
				// The comparison is against string.Empty only, so a null value takes the parse
				// branch rather than the null branch.
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.CourseID);
				else
					this.CourseID = base.SetintAsString(ColumnNames.CourseID, value);
			}
		}

		/// <summary>
		/// Text columns follow the same rule, so an empty title cannot be stored as an empty string
		/// through this property; it becomes null.
		/// </summary>
		public virtual string s_CourseTitle
		{
			get
			{
				return this.IsColumnNull(ColumnNames.CourseTitle) ? string.Empty : base.GetstringAsString(ColumnNames.CourseTitle);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.CourseTitle);
				else
					this.CourseTitle = base.SetstringAsString(ColumnNames.CourseTitle, value);
			}
		}

		public virtual string s_CourseNumber
		{
			get
			{
				return this.IsColumnNull(ColumnNames.CourseNumber) ? string.Empty : base.GetstringAsString(ColumnNames.CourseNumber);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.CourseNumber);
				else
					this.CourseNumber = base.SetstringAsString(ColumnNames.CourseNumber, value);
			}
		}

		public virtual string s_AutoBarcode
		{
			get
			{
				return this.IsColumnNull(ColumnNames.AutoBarcode) ? string.Empty : base.GetintAsString(ColumnNames.AutoBarcode);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.AutoBarcode);
				else
					this.AutoBarcode = base.SetintAsString(ColumnNames.AutoBarcode, value);
			}
		}

		public virtual string s_CourseCategory_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.CourseCategory_ID) ? string.Empty : base.GetintAsString(ColumnNames.CourseCategory_ID);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.CourseCategory_ID);
				else
					this.CourseCategory_ID = base.SetintAsString(ColumnNames.CourseCategory_ID, value);
			}
		}

		public virtual string s_Status_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.Status_ID) ? string.Empty : base.GetintAsString(ColumnNames.Status_ID);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.Status_ID);
				else
					this.Status_ID = base.SetintAsString(ColumnNames.Status_ID, value);
			}
		}

		public virtual string s_DefaultLocation_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.DefaultLocation_ID) ? string.Empty : base.GetintAsString(ColumnNames.DefaultLocation_ID);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.DefaultLocation_ID);
				else
					this.DefaultLocation_ID = base.SetintAsString(ColumnNames.DefaultLocation_ID, value);
			}
		}

		public virtual string s_DefaultTrainer_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.DefaultTrainer_ID) ? string.Empty : base.GetintAsString(ColumnNames.DefaultTrainer_ID);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.DefaultTrainer_ID);
				else
					this.DefaultTrainer_ID = base.SetintAsString(ColumnNames.DefaultTrainer_ID, value);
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
		/// Collects filter conditions for the owning entity's Query. Each named property creates
		/// its WhereParameter once and reuses it, whereas TearOff adds a new parameter on every
		/// read, which lets the same column be filtered more than once.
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
					// TearOff is created on first use and shared by all the cached properties
					// below.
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
				
				public WhereParameter CourseTitle
				{
					get
					{
						// Every read of this property adds another condition to the Query, so
						// reading it twice registers two CourseTitle parameters.
						WhereParameter parameter = new WhereParameter(ColumnNames.CourseTitle, _Courses.Parameters.CourseTitle);
						// Registration happens before the caller sets a value on the returned
						// parameter, so the Query already holds the object the caller goes on to
						// fill in.
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				public WhereParameter CourseNumber
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.CourseNumber, _Courses.Parameters.CourseNumber);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				public WhereParameter CourseCategory_ID
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.CourseCategory_ID, _Courses.Parameters.CourseCategory_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				public WhereParameter Status_ID
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.Status_ID, _Courses.Parameters.Status_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				private WhereClause _clause;
			}
			#endregion

			public WhereParameter CourseTitle
			{
				get
				{
					// Caching means repeated access to Where.CourseTitle adjusts one condition
					// instead of stacking several.
					if(_CourseTitle_W == null)
					{
						_CourseTitle_W = TearOff.CourseTitle;
					}
					
					return _CourseTitle_W;
				}
			}
			
			public WhereParameter CourseNumber
			{
				get
				{
					if(_CourseNumber_W == null)
					{
						_CourseNumber_W = TearOff.CourseNumber;
					}
					
					return _CourseNumber_W;
				}
			}
			
			public WhereParameter CourseCategory_ID
			{
				get
				{
					if(_CourseCategory_ID_W == null)
					{
						_CourseCategory_ID_W = TearOff.CourseCategory_ID;
					}
					
					return _CourseCategory_ID_W;
				}
			}
			
			public WhereParameter Status_ID
			{
				get
				{
					if(_Status_ID_W == null)
					{
						_Status_ID_W = TearOff.Status_ID;
					}
					
					return _Status_ID_W;
				}
			}
			
			/// <summary>
			/// Both steps are needed. Clearing only the fields would leave the old conditions in
			/// the Query. Flushing only the Query would leave cached parameters that are no longer
			/// part of it, so values set on them would filter nothing.
			/// </summary>
			public void WhereClauseReset()
			{
				_CourseTitle_W = null;
				_CourseNumber_W = null;
				_CourseCategory_ID_W = null;
				_Status_ID_W = null;
				
				this._entity.Query.FlushWhereParameters();
			}

			private WhereParameter _CourseTitle_W = null;
			private WhereParameter _CourseNumber_W = null;
			private WhereParameter _CourseCategory_ID_W = null;
			private WhereParameter _Status_ID_W = null;

			private TearOffWhereParameter _tearOff;
			private BusinessEntity _entity;
		}
		#endregion
		
		#region Where Clause Property
		
		/// <summary>
		/// Built lazily per entity and dropped by FlushData, so a flush also starts a new set of
		/// cached where parameters.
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
		/// The INSERT lists every column except CourseID and ends with RETURNING "CourseID", so the
		/// database supplies the key.
		/// </summary>
		protected override IDbCommand GetInsertCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "INSERT INTO \"Courses\" (" +
				"\"CourseTitle\", " +
				"\"CourseNumber\", " +
				"\"AutoBarcode\", " +
				"\"CourseCategory_ID\", " +
				"\"Status_ID\", " +
				"\"DefaultLocation_ID\", " +
				"\"DefaultTrainer_ID\", " +
				"\"NOTES\", " +
				"\"RecertificationRequirement_ID\", " +
				"\"RecertificationValue\", " +
				"\"RecertificationUnit_ID\", " +
				"\"Credits\", " +
				"\"DefaultFixedCost\", " +
				"\"DefaultStudentCost\", " +
				"\"DateCreated\", " +
				"\"DateUpdated\", " +
				"\"TransactionID\"" +
				") VALUES (" +
				"@CourseTitle, " +
				"@CourseNumber, " +
				"@AutoBarcode, " +
				"@CourseCategory_ID, " +
				"@Status_ID, " +
				"@DefaultLocation_ID, " +
				"@DefaultTrainer_ID, " +
				"@NOTES, " +
				"@RecertificationRequirement_ID, " +
				"@RecertificationValue, " +
				"@RecertificationUnit_ID, " +
				"@Credits, " +
				"@DefaultFixedCost, " +
				"@DefaultStudentCost, " +
				"@DateCreated, " +
				"@DateUpdated, " +
				"@TransactionID" +
				") RETURNING \"CourseID\"";
			// CreateParameters adds the 17 value parameters, one for each @name in the VALUES
			// list.
			CreateParameters(cmd);

			FbParameter p;

			// Get the key parameter
			p = cmd.Parameters.Add(_Courses.Parameters.CourseID);
			p.SourceColumn = ColumnNames.CourseID;
			p.SourceVersion = DataRowVersion.Current;
			// As an output parameter mapped to the CourseID column, it carries the returned key so
			// it can be written back into the inserted row.
			p.Direction = ParameterDirection.Output;

			return cmd;
		}
		
		protected override IDbCommand GetUpdateCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			// Every non-key column is overwritten from the row, including ones the caller did not
			// change, and the target row is found by CourseID.
			cmd.CommandText = "UPDATE \"Courses\" SET " +
				"\"CourseTitle\" = @CourseTitle, " +
				"\"CourseNumber\" = @CourseNumber, " +
				"\"AutoBarcode\" = @AutoBarcode, " +
				"\"CourseCategory_ID\" = @CourseCategory_ID, " +
				"\"Status_ID\" = @Status_ID, " +
				"\"DefaultLocation_ID\" = @DefaultLocation_ID, " +
				"\"DefaultTrainer_ID\" = @DefaultTrainer_ID, " +
				"\"NOTES\" = @NOTES, " +
				"\"RecertificationRequirement_ID\" = @RecertificationRequirement_ID, " +
				"\"RecertificationValue\" = @RecertificationValue, " +
				"\"RecertificationUnit_ID\" = @RecertificationUnit_ID, " +
				"\"Credits\" = @Credits, " +
				"\"DefaultFixedCost\" = @DefaultFixedCost, " +
				"\"DefaultStudentCost\" = @DefaultStudentCost, " +
				"\"DateCreated\" = @DateCreated, " +
				"\"DateUpdated\" = @DateUpdated, " +
				"\"TransactionID\" = @TransactionID " +
				"WHERE \"CourseID\" = @CourseID";
			CreateParameters(cmd);

			FbParameter p;
			p = cmd.Parameters.Add(_Courses.Parameters.CourseID);
			p.SourceColumn = ColumnNames.CourseID;
			// Bound to the Current version, so if CourseID was changed in the row, the UPDATE
			// looks for the new value rather than the one loaded.
			p.SourceVersion = DataRowVersion.Current;

			return cmd;
		}
		
		protected override IDbCommand GetDeleteCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "DELETE FROM \"Courses\" WHERE \"CourseID\" = @CourseID";
			FbParameter parm;
			parm = cmd.Parameters.Add(_Courses.Parameters.CourseID);
			parm.SourceColumn = ColumnNames.CourseID;
			// Original is needed here because a deleted DataRow has no Current version, so the key
			// must come from the values as loaded.
			parm.SourceVersion = DataRowVersion.Original;
			return cmd;
		}
		
		/// <summary>
		/// Adds the same 17 non-key parameters for both INSERT and UPDATE, each taking the Current
		/// row value. A column added to the table must be added here and in both SQL strings
		/// together.
		/// </summary>
		private IDbCommand CreateParameters(FbCommand cmd)
		{
			FbParameter param;
			
			param = cmd.Parameters.Add(_Courses.Parameters.CourseTitle);
			param.SourceColumn = ColumnNames.CourseTitle;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.CourseNumber);
			param.SourceColumn = ColumnNames.CourseNumber;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.AutoBarcode);
			param.SourceColumn = ColumnNames.AutoBarcode;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.CourseCategory_ID);
			param.SourceColumn = ColumnNames.CourseCategory_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.Status_ID);
			param.SourceColumn = ColumnNames.Status_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.DefaultLocation_ID);
			param.SourceColumn = ColumnNames.DefaultLocation_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.DefaultTrainer_ID);
			param.SourceColumn = ColumnNames.DefaultTrainer_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.NOTES);
			param.SourceColumn = ColumnNames.NOTES;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.RecertificationRequirement_ID);
			param.SourceColumn = ColumnNames.RecertificationRequirement_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.RecertificationValue);
			param.SourceColumn = ColumnNames.RecertificationValue;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.RecertificationUnit_ID);
			param.SourceColumn = ColumnNames.RecertificationUnit_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.Credits);
			param.SourceColumn = ColumnNames.Credits;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.DefaultFixedCost);
			param.SourceColumn = ColumnNames.DefaultFixedCost;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.DefaultStudentCost);
			param.SourceColumn = ColumnNames.DefaultStudentCost;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.DateCreated);
			param.SourceColumn = ColumnNames.DateCreated;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.DateUpdated);
			param.SourceColumn = ColumnNames.DateUpdated;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_Courses.Parameters.TransactionID);
			param.SourceColumn = ColumnNames.TransactionID;
			param.SourceVersion = DataRowVersion.Current;
			
			return cmd;
		}
		
		/// <summary>
		/// Backing field for Where; it is null until first use and reset by FlushData.
		/// </summary>
		private WhereClause _whereClause = null;
		
		#region ColumnNames
		/// <summary>
		/// Column names as spelled in the database. They key the row values in the Get/Set calls
		/// and set the SourceColumn of every parameter, so they must match the quoted identifiers
		/// in the SQL exactly.
		/// </summary>
		public class ColumnNames
		{
			public const string CourseID = "CourseID";
			public const string CourseTitle = "CourseTitle";
			public const string CourseNumber = "CourseNumber";
			public const string AutoBarcode = "AutoBarcode";
			public const string CourseCategory_ID = "CourseCategory_ID";
			public const string Status_ID = "Status_ID";
			public const string DefaultLocation_ID = "DefaultLocation_ID";
			public const string DefaultTrainer_ID = "DefaultTrainer_ID";
			public const string NOTES = "NOTES";
			public const string RecertificationRequirement_ID = "RecertificationRequirement_ID";
			public const string RecertificationValue = "RecertificationValue";
			public const string RecertificationUnit_ID = "RecertificationUnit_ID";
			public const string Credits = "Credits";
			public const string DefaultFixedCost = "DefaultFixedCost";
			public const string DefaultStudentCost = "DefaultStudentCost";
			public const string DateCreated = "DateCreated";
			public const string DateUpdated = "DateUpdated";
			public const string TransactionID = "TransactionID";
		}
		#endregion
	}
}
