/*
 * Maps the Personnel table, whose identifiers are quoted and mixed-case under Firebird dialect 3,
 * to a row entity with typed, string-form and filter access to its columns. Reads go through
 * LoadAll or LoadByPrimaryKey as raw quoted SQL, or through Where, whose lazily built clause adds
 * WhereParameters to the entity's Query. Writes go through three command builders that bind
 * FbParameters from the Parameters class to row columns named in ColumnNames. Insert and update
 * share CreateParameters for the twenty-one non-key columns, and each builder adds the PersonnelID
 * key itself. FlushData discards the cached clause.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _Personnel : FirebirdSqlEntity
	{
		/// <summary>
		/// QuerySource and MappingName both name the Personnel table, with the same casing the
		/// quoted SQL in this class uses.
		/// </summary>
		public _Personnel()
		{
			this.QuerySource = "Personnel";
			this.MappingName = "Personnel";
			// In dialect 3, double-quoted identifiers are case-sensitive names. The quoted
			// mixed-case table and column names in every SQL string here depend on that.
			this.Dialect = 3;
		}

		/// <summary>
		/// Clears the cached WhereClause first, so after the base flush Where builds a clause whose
		/// cached fields start empty. Where parameters already added to the Query are not removed
		/// by this method.
		/// </summary>
		public override void FlushData()
		{
			this._whereClause = null;
			base.FlushData();
		}

		/// <summary>
		/// Quotes the table name so the mixed-case Personnel table is matched exactly. This load is
		/// built from fixed SQL text rather than from the Query object.
		/// </summary>
		public virtual bool LoadAll()
		{
			return base.LoadFromRawSql("SELECT * FROM \"Personnel\"");
		}

		/// <summary>
		/// PersonnelID is passed as the argument for the {0} placeholder, so 42 asks for the row
		/// whose PersonnelID is 42. Being an int, the argument can only supply a number.
		/// </summary>
		public virtual bool LoadByPrimaryKey(int PersonnelID)
		{
			return base.LoadFromRawSql("SELECT * FROM \"Personnel\" WHERE \"PersonnelID\" = {0}", PersonnelID);
		}

		#region Parameters

		/// <summary>
		/// Each property builds a new FbParameter on every read, so every command and every filter
		/// holds its own parameter object. Names carry the @ prefix used in the command text. The
		/// size argument gives the VarChar length, or 0 where no length is set.
		/// </summary>
		protected class Parameters
		{
			/// <summary>
			/// The key parameter, added separately by each command builder rather than by
			/// CreateParameters.
			/// </summary>
			public static FbParameter PersonnelID
			{
				get
				{
					return new FbParameter("@PersonnelID", FbDbType.Integer, 0);
				}
			}

			public static FbParameter FirstName
			{
				get
				{
					return new FbParameter("@FirstName", FbDbType.VarChar, 50);
				}
			}

			public static FbParameter LastName
			{
				get
				{
					return new FbParameter("@LastName", FbDbType.VarChar, 50);
				}
			}

			public static FbParameter LOGINNAME
			{
				get
				{
					return new FbParameter("@LOGINNAME", FbDbType.VarChar, 50);
				}
			}

			public static FbParameter PASSWORDHASH
			{
				get
				{
					return new FbParameter("@PASSWORDHASH", FbDbType.VarChar, 50);
				}
			}

			public static FbParameter PersonnelBarcode
			{
				get
				{
					return new FbParameter("@PersonnelBarcode", FbDbType.VarChar, 50);
				}
			}

			public static FbParameter EmailAddress
			{
				get
				{
					return new FbParameter("@EmailAddress", FbDbType.VarChar, 50);
				}
			}

			/// <summary>
			/// The three date columns are bound as TimeStamp, so they carry time of day as well as
			/// date.
			/// </summary>
			public static FbParameter HireDate
			{
				get
				{
					return new FbParameter("@HireDate", FbDbType.TimeStamp, 0);
				}
			}

			public static FbParameter PersonnelGroup_ID
			{
				get
				{
					return new FbParameter("@PersonnelGroup_ID", FbDbType.Integer, 0);
				}
			}

			public static FbParameter SUPERVISOR_ID
			{
				get
				{
					return new FbParameter("@SUPERVISOR_ID", FbDbType.Integer, 0);
				}
			}

			public static FbParameter Status_ID
			{
				get
				{
					return new FbParameter("@Status_ID", FbDbType.Integer, 0);
				}
			}

			public static FbParameter Classification_ID
			{
				get
				{
					return new FbParameter("@Classification_ID", FbDbType.Integer, 0);
				}
			}

			public static FbParameter AutoBarcode
			{
				get
				{
					return new FbParameter("@AutoBarcode", FbDbType.Integer, 0);
				}
			}

			public static FbParameter IsTrainer
			{
				get
				{
					// IsTrainer, IsSupervisor, ExcludeFromAssignments and AutoBarcode are plain
					// Integer parameters here. The int properties below pass them through without
					// conversion.
					return new FbParameter("@IsTrainer", FbDbType.Integer, 0);
				}
			}

			public static FbParameter IsSupervisor
			{
				get
				{
					return new FbParameter("@IsSupervisor", FbDbType.Integer, 0);
				}
			}

			public static FbParameter ExcludeFromAssignments
			{
				get
				{
					return new FbParameter("@ExcludeFromAssignments", FbDbType.Integer, 0);
				}
			}

			public static FbParameter JOBROLEIDSUMMARY
			{
				get
				{
					// The two summary columns take up to 1024 characters, against 50 for the other
					// text parameters.
					return new FbParameter("@JOBROLEIDSUMMARY", FbDbType.VarChar, 1024);
				}
			}

			public static FbParameter JOBROLESUMMARY
			{
				get
				{
					return new FbParameter("@JOBROLESUMMARY", FbDbType.VarChar, 1024);
				}
			}

			public static FbParameter Notes
			{
				get
				{
					// Notes is bound as Binary and surfaces as a byte array through the Notes
					// property, not as text.
					return new FbParameter("@Notes", FbDbType.Binary, 0);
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
		/// Typed accessors read and write the current row's column by the name in ColumnNames. The
		/// key is settable, but GetInsertCommand never sends it and takes it back from the database
		/// instead.
		/// </summary>
		public virtual int PersonnelID
		{
			get
			{
				return base.Getint(ColumnNames.PersonnelID);
			}

			set
			{
				base.Setint(ColumnNames.PersonnelID, value);
			}
		}

		public virtual string FirstName
		{
			get
			{
				return base.Getstring(ColumnNames.FirstName);
			}

			set
			{
				base.Setstring(ColumnNames.FirstName, value);
			}
		}

		public virtual string LastName
		{
			get
			{
				return base.Getstring(ColumnNames.LastName);
			}

			set
			{
				base.Setstring(ColumnNames.LastName, value);
			}
		}

		public virtual string LOGINNAME
		{
			get
			{
				return base.Getstring(ColumnNames.LOGINNAME);
			}

			set
			{
				base.Setstring(ColumnNames.LOGINNAME, value);
			}
		}

		public virtual string PASSWORDHASH
		{
			get
			{
				return base.Getstring(ColumnNames.PASSWORDHASH);
			}

			set
			{
				base.Setstring(ColumnNames.PASSWORDHASH, value);
			}
		}

		public virtual string PersonnelBarcode
		{
			get
			{
				return base.Getstring(ColumnNames.PersonnelBarcode);
			}

			set
			{
				base.Setstring(ColumnNames.PersonnelBarcode, value);
			}
		}

		public virtual string EmailAddress
		{
			get
			{
				return base.Getstring(ColumnNames.EmailAddress);
			}

			set
			{
				base.Setstring(ColumnNames.EmailAddress, value);
			}
		}

		public virtual DateTime HireDate
		{
			get
			{
				return base.GetDateTime(ColumnNames.HireDate);
			}

			set
			{
				base.SetDateTime(ColumnNames.HireDate, value);
			}
		}

		public virtual int PersonnelGroup_ID
		{
			get
			{
				return base.Getint(ColumnNames.PersonnelGroup_ID);
			}

			set
			{
				base.Setint(ColumnNames.PersonnelGroup_ID, value);
			}
		}

		public virtual int SUPERVISOR_ID
		{
			get
			{
				return base.Getint(ColumnNames.SUPERVISOR_ID);
			}

			set
			{
				base.Setint(ColumnNames.SUPERVISOR_ID, value);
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

		public virtual int Classification_ID
		{
			get
			{
				return base.Getint(ColumnNames.Classification_ID);
			}

			set
			{
				base.Setint(ColumnNames.Classification_ID, value);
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

		public virtual int IsTrainer
		{
			get
			{
				return base.Getint(ColumnNames.IsTrainer);
			}

			set
			{
				base.Setint(ColumnNames.IsTrainer, value);
			}
		}

		public virtual int IsSupervisor
		{
			get
			{
				return base.Getint(ColumnNames.IsSupervisor);
			}

			set
			{
				base.Setint(ColumnNames.IsSupervisor, value);
			}
		}

		public virtual int ExcludeFromAssignments
		{
			get
			{
				return base.Getint(ColumnNames.ExcludeFromAssignments);
			}

			set
			{
				base.Setint(ColumnNames.ExcludeFromAssignments, value);
			}
		}

		public virtual string JOBROLEIDSUMMARY
		{
			get
			{
				return base.Getstring(ColumnNames.JOBROLEIDSUMMARY);
			}

			set
			{
				base.Setstring(ColumnNames.JOBROLEIDSUMMARY, value);
			}
		}

		public virtual string JOBROLESUMMARY
		{
			get
			{
				return base.Getstring(ColumnNames.JOBROLESUMMARY);
			}

			set
			{
				base.Setstring(ColumnNames.JOBROLESUMMARY, value);
			}
		}

		/// <summary>
		/// Read and written through GetByteArray and SetByteArray, matching the Binary parameter
		/// above.
		/// </summary>
		public virtual byte[] Notes
		{
			get
			{
				return base.GetByteArray(ColumnNames.Notes);
			}

			set
			{
				base.SetByteArray(ColumnNames.Notes, value);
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
		/// A null key reads as "". Assigning "" marks the column null, and any other text goes to
		/// SetintAsString, whose result is stored through the typed PersonnelID setter. The test
		/// compares with string.Empty, so " " does not count as empty.
		/// </summary>
		public virtual string s_PersonnelID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.PersonnelID) ? string.Empty : base.GetintAsString(ColumnNames.PersonnelID);
			}

			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.PersonnelID);
				else
					this.PersonnelID = base.SetintAsString(ColumnNames.PersonnelID, value);
			}
		}

		/// <summary>
		/// For text columns, writing "" stores null rather than an empty string, so an empty first
		/// name cannot be saved through this property.
		/// </summary>
		public virtual string s_FirstName
		{
			get
			{
				return this.IsColumnNull(ColumnNames.FirstName) ? string.Empty : base.GetstringAsString(ColumnNames.FirstName);
			}

			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.FirstName);
				else
					this.FirstName = base.SetstringAsString(ColumnNames.FirstName, value);
			}
		}

		public virtual string s_LastName
		{
			get
			{
				return this.IsColumnNull(ColumnNames.LastName) ? string.Empty : base.GetstringAsString(ColumnNames.LastName);
			}

			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.LastName);
				else
					this.LastName = base.SetstringAsString(ColumnNames.LastName, value);
			}
		}

		public virtual string s_LOGINNAME
		{
			get
			{
				return this.IsColumnNull(ColumnNames.LOGINNAME) ? string.Empty : base.GetstringAsString(ColumnNames.LOGINNAME);
			}

			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.LOGINNAME);
				else
					this.LOGINNAME = base.SetstringAsString(ColumnNames.LOGINNAME, value);
			}
		}

		public virtual string s_PersonnelBarcode
		{
			get
			{
				return this.IsColumnNull(ColumnNames.PersonnelBarcode) ? string.Empty : base.GetstringAsString(ColumnNames.PersonnelBarcode);
			}

			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.PersonnelBarcode);
				else
					this.PersonnelBarcode = base.SetstringAsString(ColumnNames.PersonnelBarcode, value);
			}
		}

		/// <summary>
		/// Date text is turned into a DateTime by SetDateTimeAsString and back by
		/// GetDateTimeAsString. A null HireDate reads as "" instead of a default date.
		/// </summary>
		public virtual string s_HireDate
		{
			get
			{
				return this.IsColumnNull(ColumnNames.HireDate) ? string.Empty : base.GetDateTimeAsString(ColumnNames.HireDate);
			}

			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.HireDate);
				else
					this.HireDate = base.SetDateTimeAsString(ColumnNames.HireDate, value);
			}
		}

		/// <summary>
		/// Same null-to-empty mapping as the key. For example, "" clears the group link, while
		/// other text goes through SetintAsString into PersonnelGroup_ID.
		/// </summary>
		public virtual string s_PersonnelGroup_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.PersonnelGroup_ID) ? string.Empty : base.GetintAsString(ColumnNames.PersonnelGroup_ID);
			}

			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.PersonnelGroup_ID);
				else
					this.PersonnelGroup_ID = base.SetintAsString(ColumnNames.PersonnelGroup_ID, value);
			}
		}

		public virtual string s_SUPERVISOR_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.SUPERVISOR_ID) ? string.Empty : base.GetintAsString(ColumnNames.SUPERVISOR_ID);
			}

			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.SUPERVISOR_ID);
				else
					this.SUPERVISOR_ID = base.SetintAsString(ColumnNames.SUPERVISOR_ID, value);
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

		public virtual string s_Classification_ID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.Classification_ID) ? string.Empty : base.GetintAsString(ColumnNames.Classification_ID);
			}

			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.Classification_ID);
				else
					this.Classification_ID = base.SetintAsString(ColumnNames.Classification_ID, value);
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

		#endregion

		#region Where Clause
		/// <summary>
		/// Holds one cached WhereParameter for each of the seven filterable columns of a single
		/// entity. Its properties and its TearOff object all write into that entity's Query.
		/// </summary>
		public class WhereClause
		{
			public WhereClause(BusinessEntity entity)
			{
				this._entity = entity;
			}

			/// <summary>
			/// Created once per clause and reused, since it holds only a back-reference to this
			/// clause.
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
			/// Unlike the cached properties of WhereClause, each getter here creates and adds a new
			/// WhereParameter on every read, so one column can appear in several conditions.
			/// Reading TearOff.Status_ID twice, for example, adds two Status_ID parameters.
			/// </summary>
			public class TearOffWhereParameter
			{
				public TearOffWhereParameter(WhereClause clause)
				{
					this._clause = clause;
				}

				public WhereParameter FirstName
				{
					get
					{
						// The parameter joins the Query as soon as it is created, before the
						// caller sets any value or operator on the returned object.
						WhereParameter parameter = new WhereParameter(ColumnNames.FirstName, _Personnel.Parameters.FirstName);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}

				public WhereParameter LastName
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.LastName, _Personnel.Parameters.LastName);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}

				public WhereParameter LOGINNAME
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.LOGINNAME, _Personnel.Parameters.LOGINNAME);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}

				public WhereParameter PersonnelBarcode
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.PersonnelBarcode, _Personnel.Parameters.PersonnelBarcode);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}

				public WhereParameter PersonnelGroup_ID
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.PersonnelGroup_ID, _Personnel.Parameters.PersonnelGroup_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}

				public WhereParameter SUPERVISOR_ID
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.SUPERVISOR_ID, _Personnel.Parameters.SUPERVISOR_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}

				public WhereParameter Status_ID
				{
					get
					{
						WhereParameter parameter = new WhereParameter(ColumnNames.Status_ID, _Personnel.Parameters.Status_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}

				private WhereClause _clause;
			}
			#endregion

			/// <summary>
			/// The first read adds the parameter via TearOff and stores it. Later reads return that
			/// stored object, so reading Where.FirstName three times adds one condition.
			/// </summary>
			public WhereParameter FirstName
			{
				get
				{
					if(_FirstName_W == null)
					{
						_FirstName_W = TearOff.FirstName;
					}

					return _FirstName_W;
				}
			}

			public WhereParameter LastName
			{
				get
				{
					if(_LastName_W == null)
					{
						_LastName_W = TearOff.LastName;
					}

					return _LastName_W;
				}
			}

			public WhereParameter LOGINNAME
			{
				get
				{
					if(_LOGINNAME_W == null)
					{
						_LOGINNAME_W = TearOff.LOGINNAME;
					}

					return _LOGINNAME_W;
				}
			}

			public WhereParameter PersonnelBarcode
			{
				get
				{
					if(_PersonnelBarcode_W == null)
					{
						_PersonnelBarcode_W = TearOff.PersonnelBarcode;
					}

					return _PersonnelBarcode_W;
				}
			}

			public WhereParameter PersonnelGroup_ID
			{
				get
				{
					if(_PersonnelGroup_ID_W == null)
					{
						_PersonnelGroup_ID_W = TearOff.PersonnelGroup_ID;
					}

					return _PersonnelGroup_ID_W;
				}
			}

			public WhereParameter SUPERVISOR_ID
			{
				get
				{
					if(_SUPERVISOR_ID_W == null)
					{
						_SUPERVISOR_ID_W = TearOff.SUPERVISOR_ID;
					}

					return _SUPERVISOR_ID_W;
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
			/// Clears every cached field and then the Query's where list. Clearing only the fields
			/// would leave old conditions in the Query, and flushing only would leave cached
			/// parameters that are no longer attached to it.
			/// </summary>
			public void WhereClauseReset()
			{
				_FirstName_W = null;
				_LastName_W = null;
				_LOGINNAME_W = null;
				_PersonnelBarcode_W = null;
				_PersonnelGroup_ID_W = null;
				_SUPERVISOR_ID_W = null;
				_Status_ID_W = null;

				this._entity.Query.FlushWhereParameters();
			}

			/// <summary>
			/// A null slot means that column has not been filtered since the last reset or since
			/// the clause was created.
			/// </summary>
			private WhereParameter _FirstName_W = null;
			private WhereParameter _LastName_W = null;
			private WhereParameter _LOGINNAME_W = null;
			private WhereParameter _PersonnelBarcode_W = null;
			private WhereParameter _PersonnelGroup_ID_W = null;
			private WhereParameter _SUPERVISOR_ID_W = null;
			private WhereParameter _Status_ID_W = null;

			private TearOffWhereParameter _tearOff;
			/// <summary>
			/// Typed as the base entity, which is all the clause needs to reach Query.
			/// </summary>
			private BusinessEntity _entity;
		}
		#endregion

		#region Where Clause Property

		/// <summary>
		/// Built on first access and kept until FlushData sets the backing field back to null.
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

		#region Commands

		/// <summary>
		/// Builds a new command on each call, so no command state is shared between saves.
		/// </summary>
		protected override IDbCommand GetInsertCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			// Inserts the twenty-one non-key columns and has Firebird return the generated
			// PersonnelID. When a column is added, the column list, the VALUES list and
			// CreateParameters must all change together.
			cmd.CommandText = "INSERT INTO \"Personnel\" (\"FirstName\", \"LastName\", \"LOGINNAME\", \"PASSWORDHASH\", " +
				"\"PersonnelBarcode\", \"EmailAddress\", \"HireDate\", \"PersonnelGroup_ID\", " +
				"\"SUPERVISOR_ID\", \"Status_ID\", \"Classification_ID\", \"AutoBarcode\", " +
				"\"IsTrainer\", \"IsSupervisor\", \"ExcludeFromAssignments\", \"JOBROLEIDSUMMARY\", " +
				"\"JOBROLESUMMARY\", \"Notes\", \"DateCreated\", \"DateUpdated\", " +
				"\"TransactionID\")" +
				" VALUES (@FirstName, @LastName, @LOGINNAME, @PASSWORDHASH, " +
				"@PersonnelBarcode, @EmailAddress, @HireDate, @PersonnelGroup_ID, " +
				"@SUPERVISOR_ID, @Status_ID, @Classification_ID, @AutoBarcode, " +
				"@IsTrainer, @IsSupervisor, @ExcludeFromAssignments, @JOBROLEIDSUMMARY, " +
				"@JOBROLESUMMARY, @Notes, @DateCreated, @DateUpdated, " +
				"@TransactionID) RETURNING \"PersonnelID\"";
			// Binds the twenty-one non-key parameters to the row's current values.
			CreateParameters(cmd);

			// Get the key parameter
			FbParameter p;
			p = cmd.Parameters.Add(_Personnel.Parameters.PersonnelID);
			p.SourceColumn = ColumnNames.PersonnelID;
			p.SourceVersion = DataRowVersion.Current;
			// Output direction lets the key produced by RETURNING be written back to the row's
			// PersonnelID column through SourceColumn, so a newly inserted row can learn its key.
			p.Direction = ParameterDirection.Output;

			return cmd;
		}

		protected override IDbCommand GetUpdateCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			// Overwrites all twenty-one non-key columns from the row's current values, whether or
			// not each one changed, and finds the row by PersonnelID.
			cmd.CommandText = "UPDATE \"Personnel\" SET \"FirstName\" = @FirstName, \"LastName\" = @LastName, \"LOGINNAME\" = @LOGINNAME, " +
				"\"PASSWORDHASH\" = @PASSWORDHASH, \"PersonnelBarcode\" = @PersonnelBarcode, \"EmailAddress\" = @EmailAddress, " +
				"\"HireDate\" = @HireDate, \"PersonnelGroup_ID\" = @PersonnelGroup_ID, \"SUPERVISOR_ID\" = @SUPERVISOR_ID, " +
				"\"Status_ID\" = @Status_ID, \"Classification_ID\" = @Classification_ID, \"AutoBarcode\" = @AutoBarcode, " +
				"\"IsTrainer\" = @IsTrainer, \"IsSupervisor\" = @IsSupervisor, \"ExcludeFromAssignments\" = @ExcludeFromAssignments, " +
				"\"JOBROLEIDSUMMARY\" = @JOBROLEIDSUMMARY, \"JOBROLESUMMARY\" = @JOBROLESUMMARY, \"Notes\" = @Notes, " +
				"\"DateCreated\" = @DateCreated, \"DateUpdated\" = @DateUpdated, \"TransactionID\" = @TransactionID" +
				" WHERE \"PersonnelID\" = @PersonnelID";
			CreateParameters(cmd);

			FbParameter p;
			p = cmd.Parameters.Add(_Personnel.Parameters.PersonnelID);
			p.SourceColumn = ColumnNames.PersonnelID;
			// Uses the Current version, so if a caller edited PersonnelID, the update targets the
			// row with the new key, not the one originally loaded. The key stays Input here,
			// unlike in the insert command.
			p.SourceVersion = DataRowVersion.Current;

			return cmd;
		}

		protected override IDbCommand GetDeleteCommand()
		{
			// Needs only the key, so CreateParameters is not called.
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "DELETE FROM \"Personnel\" WHERE \"PersonnelID\" = @PersonnelID";

			FbParameter p;
			p = cmd.Parameters.Add(_Personnel.Parameters.PersonnelID);
			p.SourceColumn = ColumnNames.PersonnelID;
			// A deleted row has no Current version to read, so the key is taken as it was loaded.
			p.SourceVersion = DataRowVersion.Original;

			return cmd;
		}

		/// <summary>
		/// Adds the non-key parameters. Each is linked by SourceColumn to the like-named row column
		/// and reads its Current version. The method returns the same command it was given.
		/// </summary>
		private IDbCommand CreateParameters(FbCommand cmd)
		{
			FbParameter param;

			param = cmd.Parameters.Add(_Personnel.Parameters.FirstName);
			param.SourceColumn = ColumnNames.FirstName;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.LastName);
			param.SourceColumn = ColumnNames.LastName;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.LOGINNAME);
			param.SourceColumn = ColumnNames.LOGINNAME;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.PASSWORDHASH);
			param.SourceColumn = ColumnNames.PASSWORDHASH;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.PersonnelBarcode);
			param.SourceColumn = ColumnNames.PersonnelBarcode;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.EmailAddress);
			param.SourceColumn = ColumnNames.EmailAddress;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.HireDate);
			param.SourceColumn = ColumnNames.HireDate;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.PersonnelGroup_ID);
			param.SourceColumn = ColumnNames.PersonnelGroup_ID;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.SUPERVISOR_ID);
			param.SourceColumn = ColumnNames.SUPERVISOR_ID;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.Status_ID);
			param.SourceColumn = ColumnNames.Status_ID;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.Classification_ID);
			param.SourceColumn = ColumnNames.Classification_ID;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.AutoBarcode);
			param.SourceColumn = ColumnNames.AutoBarcode;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.IsTrainer);
			param.SourceColumn = ColumnNames.IsTrainer;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.IsSupervisor);
			param.SourceColumn = ColumnNames.IsSupervisor;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.ExcludeFromAssignments);
			param.SourceColumn = ColumnNames.ExcludeFromAssignments;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.JOBROLEIDSUMMARY);
			param.SourceColumn = ColumnNames.JOBROLEIDSUMMARY;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.JOBROLESUMMARY);
			param.SourceColumn = ColumnNames.JOBROLESUMMARY;
			param.SourceVersion = DataRowVersion.Current;

			// Notes is bound like the others even though its parameter has no length, so the whole
			// byte array in the row is sent.
			param = cmd.Parameters.Add(_Personnel.Parameters.Notes);
			param.SourceColumn = ColumnNames.Notes;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.DateCreated);
			param.SourceColumn = ColumnNames.DateCreated;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.DateUpdated);
			param.SourceColumn = ColumnNames.DateUpdated;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_Personnel.Parameters.TransactionID);
			param.SourceColumn = ColumnNames.TransactionID;
			param.SourceVersion = DataRowVersion.Current;

			return cmd;
		}

		#endregion

		/// <summary>
		/// Backing field for Where. It is null until first access and again after FlushData.
		/// </summary>
		private WhereClause _whereClause = null;

		#region ColumnNames
		/// <summary>
		/// These names serve both as row-column keys for the typed accessors and as SourceColumn
		/// bindings. Each must match the column names in the loaded rows exactly, including case.
		/// </summary>
		public class ColumnNames
		{
			public const string PersonnelID = "PersonnelID";
			public const string FirstName = "FirstName";
			public const string LastName = "LastName";
			public const string LOGINNAME = "LOGINNAME";
			public const string PASSWORDHASH = "PASSWORDHASH";
			public const string PersonnelBarcode = "PersonnelBarcode";
			public const string EmailAddress = "EmailAddress";
			public const string HireDate = "HireDate";
			public const string PersonnelGroup_ID = "PersonnelGroup_ID";
			public const string SUPERVISOR_ID = "SUPERVISOR_ID";
			public const string Status_ID = "Status_ID";
			public const string Classification_ID = "Classification_ID";
			public const string AutoBarcode = "AutoBarcode";
			public const string IsTrainer = "IsTrainer";
			public const string IsSupervisor = "IsSupervisor";
			public const string ExcludeFromAssignments = "ExcludeFromAssignments";
			public const string JOBROLEIDSUMMARY = "JOBROLEIDSUMMARY";
			public const string JOBROLESUMMARY = "JOBROLESUMMARY";
			public const string Notes = "Notes";
			public const string DateCreated = "DateCreated";
			public const string DateUpdated = "DateUpdated";
			public const string TransactionID = "TransactionID";
		}
		#endregion
	}
}
