/*
 * Maps rows of the EmailTemplates table in a Firebird database onto an entity whose typed and
 * string properties read and write the current row by column name. Loading goes through the PL_
 * and PK_ stored procedures, and saving goes through the insert, update and delete commands, which
 * bind row columns to procedure parameters. Where and Aggregate clauses are created on first use,
 * and each per-column parameter adds itself to the entity's Query when first read. FlushData drops
 * both clauses so the next query starts empty. ColumnNames and PropertyNames translate between
 * column and property names, which differ only for CCTo, exposed as EmailCC.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Base of the BLL EmailTemplates class, which supplies the connection string and a name lookup
	/// built on the Where clause defined here.
	/// </summary>
	public abstract class _EmailTemplates : FirebirdSqlEntity
	{
		public _EmailTemplates()
		{
			this.QuerySource = "EmailTemplates";
			this.MappingName = "EmailTemplates";
			this.Dialect = 3;
		}
		
    	public override void AddNew()
    	{
    		base.AddNew();
    	}

		/// <summary>
		/// The cached clauses hold WhereParameter and AggregateParameter objects already added to a
		/// Query, so they are cleared before the base flush. Without this, Where and Aggregate
		/// would keep handing out those stale objects after the data is flushed.
		/// </summary>
		public override void FlushData()
		{
			this._whereClause = null;
			this._aggregateClause = null;
			base.FlushData();
		}		
		
		/// <summary>
		/// Passes a null parameter list because PL_EMAILTEMPLATES takes no arguments; the result is
		/// whatever the base LoadFromSql reports.
		/// </summary>
		public bool LoadAll()
		{
			System.Collections.Specialized.ListDictionary parameters = null;

			return base.LoadFromSql("PL_EMAILTEMPLATES", parameters);
		}

		public virtual bool LoadByPrimaryKey(int EmailTemplateID)
		{
			System.Collections.Specialized.ListDictionary parameters = new System.Collections.Specialized.ListDictionary();
			parameters.Add(_EmailTemplates.Parameters.EmailTemplateID, EmailTemplateID);

			return base.LoadFromSql("PK_EMAILTEMPLATES", parameters);
		}

		#region Parameters

		/// <summary>
		/// Each getter builds a new FbParameter on every read, so every command and every where or
		/// aggregate parameter gets its own instance. The integer gets size 0, and the varchar
		/// sizes 25, 1024, 255 and 4096 are passed to the provider as given.
		/// </summary>
		protected class Parameters 
		{
			public static FbParameter EmailTemplateID
			{
				get
				{
					return new FbParameter("@EmailTemplateID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter TemplateName
			{
				get
				{
					return new FbParameter("@TemplateName", FbDbType.VarChar, 25);
				}
			}
			
			public static FbParameter SendTo
			{
				get
				{
					return new FbParameter("@SendTo", FbDbType.VarChar, 1024);
				}
			}
			
			public static FbParameter CCTo
			{
				get
				{
					return new FbParameter("@CCTo", FbDbType.VarChar, 1024);
				}
			}
			
			public static FbParameter Subject
			{
				get
				{
					return new FbParameter("@Subject", FbDbType.VarChar, 255);
				}
			}
			
			public static FbParameter Message
			{
				get
				{
					return new FbParameter("@Message", FbDbType.VarChar, 4096);
				}
			}
			
		}
		#endregion		
		
		#region Properties

		/// <summary>
		/// Typed accessors read and write the current row through the base Get and Set helpers,
		/// keyed by the ColumnNames constants.
		/// </summary>
		public virtual int EmailTemplateID
		{
			get
			{
				return base.Getint(ColumnNames.EmailTemplateID);
			}
			
			set
			{
				base.Setint(ColumnNames.EmailTemplateID, value);
			}
		}

		public virtual string TemplateName
		{
			get
			{
				return base.Getstring(ColumnNames.TemplateName);
			}
			
			set
			{
				base.Setstring(ColumnNames.TemplateName, value);
			}
		}

		public virtual string SendTo
		{
			get
			{
				return base.Getstring(ColumnNames.SendTo);
			}
			
			set
			{
				base.Setstring(ColumnNames.SendTo, value);
			}
		}

		/// <summary>
		/// The property is named EmailCC but reads and writes the CCTo column; PropertyNames.CCTo
		/// records this difference for name lookups.
		/// </summary>
		public virtual string EmailCC
		{
			get
			{
				return base.Getstring(ColumnNames.CCTo);
			}
			
			set
			{
				base.Setstring(ColumnNames.CCTo, value);
			}
		}

		public virtual string Subject
		{
			get
			{
				return base.Getstring(ColumnNames.Subject);
			}
			
			set
			{
				base.Setstring(ColumnNames.Subject, value);
			}
		}

		public virtual string Message
		{
			get
			{
				return base.Getstring(ColumnNames.Message);
			}
			
			set
			{
				base.Setstring(ColumnNames.Message, value);
			}
		}
		
		
		#endregion
		
		#region String Properties

		/// <summary>
		/// String form of the ID. A null column reads as an empty string, and writing an empty
		/// string stores a null. Any other text is converted by SetintAsString and stored through
		/// EmailTemplateID, so "42" becomes 42. A null argument is not equal to string.Empty, so it
		/// takes the conversion branch.
		/// </summary>
		public virtual string s_EmailTemplateID
		{
			get
			{
				return this.IsColumnNull(ColumnNames.EmailTemplateID) ? string.Empty : base.GetintAsString(ColumnNames.EmailTemplateID);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.EmailTemplateID);
				else
					this.EmailTemplateID = base.SetintAsString(ColumnNames.EmailTemplateID, value);
			}
		}

		/// <summary>
		/// Same empty-to-null rule as s_EmailTemplateID; the value is passed through
		/// SetstringAsString before reaching TemplateName.
		/// </summary>
		public virtual string s_TemplateName
		{
			get
			{
				return this.IsColumnNull(ColumnNames.TemplateName) ? string.Empty : base.GetstringAsString(ColumnNames.TemplateName);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.TemplateName);
				else
					this.TemplateName = base.SetstringAsString(ColumnNames.TemplateName, value);
			}
		}

		public virtual string s_SendTo
		{
			get
			{
				return this.IsColumnNull(ColumnNames.SendTo) ? string.Empty : base.GetstringAsString(ColumnNames.SendTo);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.SendTo);
				else
					this.SendTo = base.SetstringAsString(ColumnNames.SendTo, value);
			}
		}

		/// <summary>
		/// Writes go through EmailCC, the typed property for the CCTo column.
		/// </summary>
		public virtual string s_CCTo
		{
			get
			{
				return this.IsColumnNull(ColumnNames.CCTo) ? string.Empty : base.GetstringAsString(ColumnNames.CCTo);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.CCTo);
				else
					this.EmailCC = base.SetstringAsString(ColumnNames.CCTo, value);
			}
		}

		public virtual string s_Subject
		{
			get
			{
				return this.IsColumnNull(ColumnNames.Subject) ? string.Empty : base.GetstringAsString(ColumnNames.Subject);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.Subject);
				else
					this.Subject = base.SetstringAsString(ColumnNames.Subject, value);
			}
		}

		public virtual string s_Message
		{
			get
			{
				return this.IsColumnNull(ColumnNames.Message) ? string.Empty : base.GetstringAsString(ColumnNames.Message);
			}
			
			set
			{
				if(string.Empty == value)
					this.SetColumnNull(ColumnNames.Message);
				else
					this.Message = base.SetstringAsString(ColumnNames.Message, value);
			}
		}
		
		
		#endregion		
		
		#region Where Clause
		/// <summary>
		/// Builds query conditions for the entity it was created with. Each column property is
		/// cached so one condition per column is shared by all reads.
		/// </summary>
		public class WhereClause
		{
			public WhereClause(BusinessEntity entity)
			{
				this._entity = entity;
			}
			
			/// <summary>
			/// Created once and reused; it holds a reference back to this clause to reach the
			/// entity's Query.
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
			/// Unlike the cached properties of WhereClause, every read here creates a new
			/// WhereParameter and adds it to the Query. Reading TearOff.TemplateName twice
			/// therefore adds two separate conditions on the same column, for example a lower and
			/// an upper bound.
			/// </summary>
			public class TearOffWhereParameter
			{
				public TearOffWhereParameter(WhereClause clause)
				{
					this._clause = clause;
				}
				
			
				public WhereParameter EmailTemplateID
				{
					get
					{
					    WhereParameter parameter = new WhereParameter(ColumnNames.EmailTemplateID, _EmailTemplates.Parameters.EmailTemplateID);
						// Registration happens inside the getter, so merely reading the property
						// adds a condition to the query even if no value is set.
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
			
				public WhereParameter TemplateName
				{
					get
					{
					    WhereParameter parameter = new WhereParameter(ColumnNames.TemplateName, _EmailTemplates.Parameters.TemplateName);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
			
				public WhereParameter SendTo
				{
					get
					{
					    WhereParameter parameter = new WhereParameter(ColumnNames.SendTo, _EmailTemplates.Parameters.SendTo);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
			
				public WhereParameter CCTo
				{
					get
					{
					    WhereParameter parameter = new WhereParameter(ColumnNames.CCTo, _EmailTemplates.Parameters.CCTo);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
			
				public WhereParameter Subject
				{
					get
					{
					    WhereParameter parameter = new WhereParameter(ColumnNames.Subject, _EmailTemplates.Parameters.Subject);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
			
				public WhereParameter Message
				{
					get
					{
					    WhereParameter parameter = new WhereParameter(ColumnNames.Message, _EmailTemplates.Parameters.Message);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				private WhereClause _clause;
			}
			#endregion

		
			/// <summary>
			/// The first read adds one parameter through TearOff, and later reads return that same
			/// object. This lets LoadByName set Value and Operator in two statements on a single
			/// condition instead of two.
			/// </summary>
			public WhereParameter EmailTemplateID
			{
				get
				{
					if(_EmailTemplateID_W == null)
					{
						_EmailTemplateID_W = TearOff.EmailTemplateID;
					}
					
					return _EmailTemplateID_W;
				}
			}
			
			public WhereParameter TemplateName
			{
				get
				{
					if(_TemplateName_W == null)
					{
						_TemplateName_W = TearOff.TemplateName;
					}
					
					return _TemplateName_W;
				}
			}
			
			public WhereParameter SendTo
			{
				get
				{
					if(_SendTo_W == null)
					{
						_SendTo_W = TearOff.SendTo;
					}
					
					return _SendTo_W;
				}
			}
			
			public WhereParameter CCTo
			{
				get
				{
					if(_CCTo_W == null)
					{
						_CCTo_W = TearOff.CCTo;
					}
					
					return _CCTo_W;
				}
			}
			
			public WhereParameter Subject
			{
				get
				{
					if(_Subject_W == null)
					{
						_Subject_W = TearOff.Subject;
					}
					
					return _Subject_W;
				}
			}
			
			public WhereParameter Message
			{
				get
				{
					if(_Message_W == null)
					{
						_Message_W = TearOff.Message;
					}
					
					return _Message_W;
				}
			}
			
			/// <summary>
			/// Clears both the cached references and the Query's where list. Clearing only the
			/// cache would leave the old conditions in the query, and clearing only the query would
			/// leave the properties returning parameters the query no longer holds.
			/// </summary>
			public void WhereClauseReset()
			{
				_EmailTemplateID_W = null;
				_TemplateName_W = null;
				_SendTo_W = null;
				_CCTo_W = null;
				_Subject_W = null;
				_Message_W = null;
				
				this._entity.Query.FlushWhereParameters();
			}

			private WhereParameter _EmailTemplateID_W = null;
			private WhereParameter _TemplateName_W = null;
			private WhereParameter _SendTo_W = null;
			private WhereParameter _CCTo_W = null;
			private WhereParameter _Subject_W = null;
			private WhereParameter _Message_W = null;

			private TearOffWhereParameter _tearOff;
			private BusinessEntity _entity;
		}
		#endregion
		
		#region Where Clause Property
		
		/// <summary>
		/// Created on first access and set back to null by FlushData, so a flushed entity starts
		/// with no conditions.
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
		
		#region Aggregate Clause
		/// <summary>
		/// Aggregate counterpart of WhereClause; its column properties cache one AggregateParameter
		/// each, registered with the Query on first read.
		/// </summary>
		public class AggregateClause
		{
			public AggregateClause(BusinessEntity entity)
			{
				this._entity = entity;
			}
			
			public TearOffAggregateParameter TearOff
			{
				get
				{
					if(_tearOff == null)
					{
						_tearOff = new TearOffAggregateParameter(this);
					}

					return _tearOff;
				}
			}

			#region AggregateParameter TearOff's
			/// <summary>
			/// Each read creates and registers a new AggregateParameter, so repeated reads add
			/// repeated aggregates on the same column.
			/// </summary>
			public class TearOffAggregateParameter
			{
				public TearOffAggregateParameter(AggregateClause clause)
				{
					this._clause = clause;
				}
				
						
				public AggregateParameter EmailTemplateID
				{
					get
					{
					    AggregateParameter parameter = new AggregateParameter(ColumnNames.EmailTemplateID, _EmailTemplates.Parameters.EmailTemplateID);
						this._clause._entity.Query.AddAggregateParameter(parameter);
						return parameter;
					}
				}
						
				public AggregateParameter TemplateName
				{
					get
					{
					    AggregateParameter parameter = new AggregateParameter(ColumnNames.TemplateName, _EmailTemplates.Parameters.TemplateName);
						this._clause._entity.Query.AddAggregateParameter(parameter);
						return parameter;
					}
				}
						
				public AggregateParameter SendTo
				{
					get
					{
					    AggregateParameter parameter = new AggregateParameter(ColumnNames.SendTo, _EmailTemplates.Parameters.SendTo);
						this._clause._entity.Query.AddAggregateParameter(parameter);
						return parameter;
					}
				}
						
				public AggregateParameter CCTo
				{
					get
					{
					    AggregateParameter parameter = new AggregateParameter(ColumnNames.CCTo, _EmailTemplates.Parameters.CCTo);
						this._clause._entity.Query.AddAggregateParameter(parameter);
						return parameter;
					}
				}
						
				public AggregateParameter Subject
				{
					get
					{
					    AggregateParameter parameter = new AggregateParameter(ColumnNames.Subject, _EmailTemplates.Parameters.Subject);
						this._clause._entity.Query.AddAggregateParameter(parameter);
						return parameter;
					}
				}
						
				public AggregateParameter Message
				{
					get
					{
					    AggregateParameter parameter = new AggregateParameter(ColumnNames.Message, _EmailTemplates.Parameters.Message);
						this._clause._entity.Query.AddAggregateParameter(parameter);
						return parameter;
					}
				}
				
				private AggregateClause _clause;
			}
			#endregion

		
			public AggregateParameter EmailTemplateID
			{
				get
				{
					if(_EmailTemplateID_W == null)
					{
						_EmailTemplateID_W = TearOff.EmailTemplateID;
					}
					
					return _EmailTemplateID_W;
				}
			}
			
			public AggregateParameter TemplateName
			{
				get
				{
					if(_TemplateName_W == null)
					{
						_TemplateName_W = TearOff.TemplateName;
					}
					
					return _TemplateName_W;
				}
			}
			
			public AggregateParameter SendTo
			{
				get
				{
					if(_SendTo_W == null)
					{
						_SendTo_W = TearOff.SendTo;
					}
					
					return _SendTo_W;
				}
			}
			
			public AggregateParameter CCTo
			{
				get
				{
					if(_CCTo_W == null)
					{
						_CCTo_W = TearOff.CCTo;
					}
					
					return _CCTo_W;
				}
			}
			
			public AggregateParameter Subject
			{
				get
				{
					if(_Subject_W == null)
					{
						_Subject_W = TearOff.Subject;
					}
					
					return _Subject_W;
				}
			}
			
			public AggregateParameter Message
			{
				get
				{
					if(_Message_W == null)
					{
						_Message_W = TearOff.Message;
					}
					
					return _Message_W;
				}
			}
			
			/// <summary>
			/// Nulls the cached aggregates and flushes the Query's aggregate list together, for the
			/// same reason as WhereClauseReset.
			/// </summary>
			public void AggregateClauseReset()
			{
				_EmailTemplateID_W = null;
				_TemplateName_W = null;
				_SendTo_W = null;
				_CCTo_W = null;
				_Subject_W = null;
				_Message_W = null;

				this._entity.Query.FlushAggregateParameters();
			}
			
			private AggregateParameter _EmailTemplateID_W = null;
			private AggregateParameter _TemplateName_W = null;
			private AggregateParameter _SendTo_W = null;
			private AggregateParameter _CCTo_W = null;
			private AggregateParameter _Subject_W = null;
			private AggregateParameter _Message_W = null;
	
			private TearOffAggregateParameter _tearOff;
			private BusinessEntity _entity;
		}
		#endregion
				
		/// <summary>
		/// Lazily created and discarded by FlushData, like Where.
		/// </summary>
		public AggregateClause Aggregate
		{
			get
			{
				if(_aggregateClause == null)
				{
					_aggregateClause = new AggregateClause(this);
				}
				
				return _aggregateClause;
			}
		}



		/// <summary>
		/// Command text has six positional placeholders filled in the order CreateParameters adds
		/// them. The key parameter is switched to InputOutput so that an ID produced by
		/// PI_EMAILTEMPLATES can be copied back into the row's EmailTemplateID column when the
		/// insert runs.
		/// </summary>
		protected override IDbCommand GetInsertCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = "EXECUTE PROCEDURE PI_EMAILTEMPLATES (?,?,?,?,?,?)";
			CreateParameters(cmd);

			FbParameter p; 

			// Get the key parameter
			p = cmd.Parameters[_EmailTemplates.Parameters.EmailTemplateID.ParameterName];
			p.Direction = ParameterDirection.InputOutput;

			return cmd;
		}
		
		/// <summary>
		/// Uses the same six parameters in the same order as insert, all input only, so the key
		/// identifies the row and the other five carry the new values.
		/// </summary>
		protected override IDbCommand GetUpdateCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = "EXECUTE PROCEDURE PU_EMAILTEMPLATES (?,?,?,?,?,?)";
			CreateParameters(cmd);

			return cmd;
		}
		
		/// <summary>
		/// Only the key is bound, matching the single placeholder of PD_EMAILTEMPLATES, and it is
		/// read from the row's current version.
		/// </summary>
		protected override IDbCommand GetDeleteCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = "EXECUTE PROCEDURE PD_EMAILTEMPLATES (?)";
			FbParameter parm;
			parm = cmd.Parameters.Add(_EmailTemplates.Parameters.EmailTemplateID);
			parm.SourceColumn = ColumnNames.EmailTemplateID;
			parm.SourceVersion = DataRowVersion.Current;
			return cmd;
		}		
		
		/// <summary>
		/// The order of these Add calls must match the positional ? placeholders in the insert and
		/// update texts: ID, name, to, CC, subject, message. Reordering them would send values to
		/// the wrong procedure arguments. Each parameter takes its value from the named column of
		/// the row's current version.
		/// </summary>
		private IDbCommand CreateParameters(FbCommand cmd)
		{
			FbParameter param;
			
			param = cmd.Parameters.Add(_EmailTemplates.Parameters.EmailTemplateID);
			param.SourceColumn = ColumnNames.EmailTemplateID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_EmailTemplates.Parameters.TemplateName);
			param.SourceColumn = ColumnNames.TemplateName;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_EmailTemplates.Parameters.SendTo);
			param.SourceColumn = ColumnNames.SendTo;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_EmailTemplates.Parameters.CCTo);
			param.SourceColumn = ColumnNames.CCTo;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_EmailTemplates.Parameters.Subject);
			param.SourceColumn = ColumnNames.Subject;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_EmailTemplates.Parameters.Message);
			param.SourceColumn = ColumnNames.Message;
			param.SourceVersion = DataRowVersion.Current;
			
			return cmd;
		}
		
    	/// <summary>
    	/// Backing fields for Where and Aggregate; null means not yet built or cleared by
    	/// FlushData.
    	/// </summary>
    	private WhereClause _whereClause = null;
    	private AggregateClause _aggregateClause = null;		
		
		
		#region ColumnNames
		/// <summary>
		/// Table column names used as keys for the row accessors and parameter source columns.
		/// </summary>
		public class ColumnNames
		{ 			
			public const string EmailTemplateID = "EmailTemplateID";
			public const string TemplateName = "TemplateName";
			public const string SendTo = "SendTo";
			public const string CCTo = "CCTo";
			public const string Subject = "Subject";
			public const string Message = "Message";

			/// <summary>
			/// Builds the column-to-property table on first call and reuses it afterwards. For
			/// example, "CCTo" maps to "EmailCC", while the other columns map to identical names. A
			/// name not in the table returns null, since the Hashtable indexer gives null for
			/// missing keys.
			/// </summary>
			static public string ToPropertyName(string columnName)
			{
				if(ht == null)
				{
					ht = new System.Collections.Hashtable();
					
					ht[EmailTemplateID] = _EmailTemplates.PropertyNames.EmailTemplateID;
					ht[TemplateName] = _EmailTemplates.PropertyNames.TemplateName;
					ht[SendTo] = _EmailTemplates.PropertyNames.SendTo;
					ht[CCTo] = _EmailTemplates.PropertyNames.CCTo;
					ht[Subject] = _EmailTemplates.PropertyNames.Subject;
					ht[Message] = _EmailTemplates.PropertyNames.Message;

				}
				return (string)ht[columnName];
			}

			static private System.Collections.Hashtable ht = null; 			
		}
		#endregion	

		#region PropertyNames
		/// <summary>
		/// Names of the typed properties. Only CCTo differs from its column, because its property
		/// is EmailCC.
		/// </summary>
		public class PropertyNames
		{ 
			public const string EmailTemplateID = "EmailTemplateID";
			public const string TemplateName = "TemplateName";
			public const string SendTo = "SendTo";
			public const string CCTo = "EmailCC";
			public const string Subject = "Subject";
			public const string Message = "Message";

			/// <summary>
			/// Reverse of ToPropertyName: "EmailCC" maps to "CCTo", and an unknown name returns
			/// null. The table is filled lazily on first call.
			/// </summary>
			static public string ToColumnName(string propertyName)
			{
				if(ht == null)
				{
					ht = new System.Collections.Hashtable();
					
					ht[EmailTemplateID] = _EmailTemplates.ColumnNames.EmailTemplateID;
					ht[TemplateName] = _EmailTemplates.ColumnNames.TemplateName;
					ht[SendTo] = _EmailTemplates.ColumnNames.SendTo;
					ht[CCTo] = _EmailTemplates.ColumnNames.CCTo;
					ht[Subject] = _EmailTemplates.ColumnNames.Subject;
					ht[Message] = _EmailTemplates.ColumnNames.Message;

				}
				return (string)ht[propertyName];
			}

			static private System.Collections.Hashtable ht = null; 
		}
		#endregion

		#region StringPropertyNames
		/// <summary>
		/// Names of the s_ string properties. The CC entry is "s_CCTo" because the string property
		/// keeps the column name rather than EmailCC.
		/// </summary>
		public class StringPropertyNames
		{ 
			public const string EmailTemplateID = "s_EmailTemplateID";
			public const string TemplateName = "s_TemplateName";
			public const string SendTo = "s_SendTo";
			public const string CCTo = "s_CCTo";
			public const string Subject = "s_Subject";
			public const string Message = "s_Message";

		}
		#endregion		
	}
}
