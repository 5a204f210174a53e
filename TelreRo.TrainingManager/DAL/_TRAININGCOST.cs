/*
 * Maps rows from the source named TRAININGCOST in a Firebird database onto a dOOdads business
 * entity, whose properties read and write columns of the current row by column name. Each column
 * can be reached in five ways: a typed property, a string property that turns empty text into a
 * database null, a Firebird parameter factory, and a where or aggregate parameter that is
 * registered on the entity's shared Query object. Where and Aggregate are created on first use for
 * each entity and are discarded by FlushData. Each clause caches one parameter per column, so
 * repeated reads do not register duplicates until its reset method clears the cache and flushes
 * the Query. ColumnNames, PropertyNames and StringPropertyNames hold the name strings that tie
 * these paths together.
 */
using System;
using System.Collections;
using System.Data;
using MyGeneration.dOOdads;
 
namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// The class is abstract, so callers work through a derived class. Row storage, the Query
	/// object and the Get/Set helpers all come from FirebirdSqlEntity; every member declared here
	/// only passes column-name keys and values to those inherited helpers.
	/// </summary>
	public abstract class _TRAININGCOST : FirebirdSqlEntity
	{
		/// <summary>
		/// Created on the first read of Where and set back to null by FlushData. Keeping it in a
		/// field is what lets each column's cached WhereParameter survive from one access to the
		/// next.
		/// </summary>
		private WhereClause _whereClause = null;
		/// <summary>
		/// Mirrors _whereClause for aggregates: it is built lazily by the Aggregate getter and
		/// dropped by FlushData, so a new AggregateClause after a flush starts with all of its
		/// per-column slots empty.
		/// </summary>
		private AggregateClause _aggregateClause = null;
		
		/// <summary>
		/// Query source and mapping name are set to the same string. C# runs this base constructor
		/// before a derived constructor's body, so a derived class that assigns either property
		/// replaces these values.
		/// </summary>
		public _TRAININGCOST()
		{
			this.QuerySource = "TRAININGCOST";
			this.MappingName = "TRAININGCOST";
		}
		
		/// <summary>
		/// Returns whatever bool base.Query.Load produces, unchanged. The where and aggregate
		/// clauses register their parameters on this same entity's Query, so parameters added
		/// through them and not flushed are held by the object that performs this load.
		/// </summary>
		public bool LoadAll()
		{
			return base.Query.Load();
		}

		#region IDataEntityMembers

		/// <summary>
		/// Both clause fields are cleared before the base flush runs. The next read of Where or
		/// Aggregate then builds a fresh clause whose cached parameter slots are all null, so a
		/// parameter object from before the flush is never handed back through these properties.
		/// </summary>
		public override void FlushData()
		{
			_whereClause = null;
			_aggregateClause = null;
			base.FlushData();
		}
		
		#endregion

        #region ColumnProperties
        /// <summary>
        /// Reads and writes the STARTDATETIME column of the current row through the base DateTime
        /// helpers, keyed by the ColumnNames constant. No null test is made here; a caller that may
        /// meet a null column reads s_STARTDATETIME or checks IsColumnNull first.
        /// </summary>
        public virtual System.DateTime STARTDATETIME 
        {
            get 
            {
                return base.GetDateTime(ColumnNames.STARTDATETIME)
                ;
            }
            
            set {
                 base.SetDateTime(ColumnNames.STARTDATETIME, value);}
        }
      
        /// <summary>
        /// Uses the same DateTime helper pair as STARTDATETIME. Its where and aggregate parameters
        /// are typed as Firebird TimeStamp, so the time of day takes part in comparisons.
        /// </summary>
        public virtual System.DateTime ENDDATETIME 
        {
            get 
            {
                return base.GetDateTime(ColumnNames.ENDDATETIME)
                ;
            }
            
            set {
                 base.SetDateTime(ColumnNames.ENDDATETIME, value);}
        }
      
        /// <summary>
        /// Exposed as a DateTime like the two timestamp columns, but its Firebird parameter is
        /// typed as Date rather than TimeStamp. Filters built on this column therefore pass a
        /// date-typed value.
        /// </summary>
        public virtual System.DateTime COMPLETIONDATE 
        {
            get 
            {
                return base.GetDateTime(ColumnNames.COMPLETIONDATE)
                ;
            }
            
            set {
                 base.SetDateTime(ColumnNames.COMPLETIONDATE, value);}
        }
      
        /// <summary>
        /// An Int32 column read through Getint and written through Setint. The matching where and
        /// aggregate parameter uses the Firebird Integer type with size 0.
        /// </summary>
        public virtual System.Int32 COURSECATEGORYID 
        {
            get 
            {
                return base.Getint(ColumnNames.COURSECATEGORYID)
                ;
            }
            
            set {
                 base.Setint(ColumnNames.COURSECATEGORYID, value);}
        }
      
        /// <summary>
        /// A text column read and written as a string. Its Firebird parameter is a VarChar declared
        /// with size 50.
        /// </summary>
        public virtual System.String COURSECATEGORY 
        {
            get 
            {
                return base.Getstring(ColumnNames.COURSECATEGORY)
                ;
            }
            
            set {
                 base.Setstring(ColumnNames.COURSECATEGORY, value);}
        }
      
        /// <summary>
        /// An Int32 column with the same Getint/Setint pairing as COURSECATEGORYID, and an
        /// Integer-typed filter parameter.
        /// </summary>
        public virtual System.Int32 COURSEID 
        {
            get 
            {
                return base.Getint(ColumnNames.COURSEID)
                ;
            }
            
            set {
                 base.Setint(ColumnNames.COURSEID, value);}
        }
      
        /// <summary>
        /// A string column; its filter parameter is a VarChar of size 50, the same size as
        /// COURSECATEGORY.
        /// </summary>
        public virtual System.String COURSENUMBER 
        {
            get 
            {
                return base.Getstring(ColumnNames.COURSENUMBER)
                ;
            }
            
            set {
                 base.Setstring(ColumnNames.COURSENUMBER, value);}
        }
      
        /// <summary>
        /// A string column whose Firebird parameter is declared as a VarChar of size 100.
        /// </summary>
        public virtual System.String COURSETITLE 
        {
            get 
            {
                return base.Getstring(ColumnNames.COURSETITLE)
                ;
            }
            
            set {
                 base.Setstring(ColumnNames.COURSETITLE, value);}
        }
      
        /// <summary>
        /// A string column whose Firebird parameter is a VarChar of size 153. The property holds
        /// whatever text the row carries; nothing here builds it from COURSETITLE or COURSENUMBER.
        /// </summary>
        public virtual System.String COURSETITLEANDNUMBER 
        {
            get 
            {
                return base.Getstring(ColumnNames.COURSETITLEANDNUMBER)
                ;
            }
            
            set {
                 base.Setstring(ColumnNames.COURSETITLEANDNUMBER, value);}
        }
      
        /// <summary>
        /// An Int32 column; its filter parameter is typed as Firebird Integer.
        /// </summary>
        public virtual System.Int32 PERSONNELGROUPID 
        {
            get 
            {
                return base.Getint(ColumnNames.PERSONNELGROUPID)
                ;
            }
            
            set {
                 base.Setint(ColumnNames.PERSONNELGROUPID, value);}
        }
      
        /// <summary>
        /// A string column with a VarChar(50) filter parameter.
        /// </summary>
        public virtual System.String PERSONNELGROUPNAME 
        {
            get 
            {
                return base.Getstring(ColumnNames.PERSONNELGROUPNAME)
                ;
            }
            
            set {
                 base.Setstring(ColumnNames.PERSONNELGROUPNAME, value);}
        }
      
        /// <summary>
        /// An Int32 column using the Getint/Setint helpers and an Integer filter parameter.
        /// </summary>
        public virtual System.Int32 PERSONNELID 
        {
            get 
            {
                return base.Getint(ColumnNames.PERSONNELID)
                ;
            }
            
            set {
                 base.Setint(ColumnNames.PERSONNELID, value);}
        }
      
        /// <summary>
        /// A string column whose filter parameter is a VarChar of size 155. It is read as stored,
        /// with no combination of other columns done here.
        /// </summary>
        public virtual System.String PERSONNELNAMEANDNUMBER 
        {
            get 
            {
                return base.Getstring(ColumnNames.PERSONNELNAMEANDNUMBER)
                ;
            }
            
            set {
                 base.Setstring(ColumnNames.PERSONNELNAMEANDNUMBER, value);}
        }
      
        /// <summary>
        /// An Int32 column with an Integer-typed filter parameter, handled the same way as
        /// PERSONNELID.
        /// </summary>
        public virtual System.Int32 SUPERVISORID 
        {
            get 
            {
                return base.Getint(ColumnNames.SUPERVISORID)
                ;
            }
            
            set {
                 base.Setint(ColumnNames.SUPERVISORID, value);}
        }
      
        /// <summary>
        /// A string column whose Firebird parameter is a VarChar of size 155, matching
        /// PERSONNELNAMEANDNUMBER.
        /// </summary>
        public virtual System.String SUPERVISORNAMEANDNUMBER 
        {
            get 
            {
                return base.Getstring(ColumnNames.SUPERVISORNAMEANDNUMBER)
                ;
            }
            
            set {
                 base.Setstring(ColumnNames.SUPERVISORNAMEANDNUMBER, value);}
        }
      
        /// <summary>
        /// A System.Decimal column read through Getdecimal. Its filter parameter is Firebird
        /// Numeric with size 0, so precision and scale are not set on the parameter here.
        /// </summary>
        public virtual System.Decimal FIXEDCOST 
        {
            get 
            {
                return base.Getdecimal(ColumnNames.FIXEDCOST)
                ;
            }
            
            set {
                 base.Setdecimal(ColumnNames.FIXEDCOST, value);}
        }
      
        /// <summary>
        /// A decimal column handled exactly like FIXEDCOST, with a Numeric filter parameter.
        /// </summary>
        public virtual System.Decimal INDIVIDUALSTUDENTCOST 
        {
            get 
            {
                return base.Getdecimal(ColumnNames.INDIVIDUALSTUDENTCOST)
                ;
            }
            
            set {
                 base.Setdecimal(ColumnNames.INDIVIDUALSTUDENTCOST, value);}
        }
      
        /// <summary>
        /// A decimal column; like the other cost columns it is stored as a value in the row and not
        /// computed from other properties in this class.
        /// </summary>
        public virtual System.Decimal TOTALSTUDENTCOST 
        {
            get 
            {
                return base.Getdecimal(ColumnNames.TOTALSTUDENTCOST)
                ;
            }
            
            set {
                 base.Setdecimal(ColumnNames.TOTALSTUDENTCOST, value);}
        }
      
        /// <summary>
        /// An Int32 column read with Getint; its filter parameter is typed as Integer.
        /// </summary>
        public virtual System.Int32 TOTALATTENDANCECOUNT 
        {
            get 
            {
                return base.Getint(ColumnNames.TOTALATTENDANCECOUNT)
                ;
            }
            
            set {
                 base.Setint(ColumnNames.TOTALATTENDANCECOUNT, value);}
        }
      
        /// <summary>
        /// Unlike the three decimal cost columns, this one is an Int64, read through Getlong and
        /// filtered with a BigInt parameter. It can only hold whole numbers, so a value such as
        /// 12.5 cannot be stored through this property.
        /// </summary>
        public virtual System.Int64 SHAREOFFIXEDCOST 
        {
            get 
            {
                return base.Getlong(ColumnNames.SHAREOFFIXEDCOST)
                ;
            }
            
            set {
                 base.Setlong(ColumnNames.SHAREOFFIXEDCOST, value);}
        }
      
        #endregion
        
		#region ColumnPropertiesAsString

		/// <summary>
		/// String view of STARTDATETIME. Reading gives string.Empty for a null column and the base
		/// text form otherwise. Writing is the inverse: exactly string.Empty stores a database
		/// null, and any other text is converted by SetDateTimeAsString and then written through
		/// the typed property.
		/// </summary>
		public virtual System.String s_STARTDATETIME
		{
			get
			{
				 // The IsColumnNull test comes first, so a null column reads back as empty text
				 // without reaching the typed text conversion at all.
				 return this.IsColumnNull(ColumnNames.STARTDATETIME) ? string.Empty 
					: base.GetDateTimeAsString(ColumnNames.STARTDATETIME);
			}
			set {
					
				{
					// Only the exact empty string means null. A single space, or a null reference
					// (which is not equal to string.Empty), falls to the else branch. Writing
					// through the virtual STARTDATETIME rather than setting the column directly
					// means an override in a derived class also sees text-based writes.
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.STARTDATETIME);
					else
						this.STARTDATETIME = base.SetDateTimeAsString(ColumnNames.STARTDATETIME, value);				
				}				
			}
		}
	
		/// <summary>
		/// Same empty-text-means-null rule as s_STARTDATETIME, applied to ENDDATETIME. A round trip
		/// of "" writes a null and reads back "".
		/// </summary>
		public virtual System.String s_ENDDATETIME
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.ENDDATETIME) ? string.Empty 
					: base.GetDateTimeAsString(ColumnNames.ENDDATETIME);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.ENDDATETIME);
					else
						this.ENDDATETIME = base.SetDateTimeAsString(ColumnNames.ENDDATETIME, value);				
				}				
			}
		}
	
		/// <summary>
		/// The date column's text view. Conversion goes through the DateTime helpers, so the
		/// accepted text format is whatever GetDateTimeAsString and SetDateTimeAsString use.
		/// </summary>
		public virtual System.String s_COMPLETIONDATE
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.COMPLETIONDATE) ? string.Empty 
					: base.GetDateTimeAsString(ColumnNames.COMPLETIONDATE);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.COMPLETIONDATE);
					else
						this.COMPLETIONDATE = base.SetDateTimeAsString(ColumnNames.COMPLETIONDATE, value);				
				}				
			}
		}
	
		/// <summary>
		/// Integer text view. For example, assigning "42" is converted by SetintAsString and stored
		/// as 42 through COURSECATEGORYID, assigning "" stores a null, and reading a null column
		/// gives "" rather than a number.
		/// </summary>
		public virtual System.String s_COURSECATEGORYID
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.COURSECATEGORYID) ? string.Empty 
					: base.GetintAsString(ColumnNames.COURSECATEGORYID);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.COURSECATEGORYID);
					else
						this.COURSECATEGORYID = base.SetintAsString(ColumnNames.COURSECATEGORYID, value);				
				}				
			}
		}
	
		/// <summary>
		/// For this text column, empty input always becomes a database null. An empty string
		/// therefore cannot be written through this property, only through the typed COURSECATEGORY
		/// setter.
		/// </summary>
		public virtual System.String s_COURSECATEGORY
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.COURSECATEGORY) ? string.Empty 
					: base.GetstringAsString(ColumnNames.COURSECATEGORY);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.COURSECATEGORY);
					else
						this.COURSECATEGORY = base.SetstringAsString(ColumnNames.COURSECATEGORY, value);				
				}				
			}
		}
	
		/// <summary>
		/// Integer text view of COURSEID. Null and empty text map onto each other in both
		/// directions, as in the other s_ properties.
		/// </summary>
		public virtual System.String s_COURSEID
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.COURSEID) ? string.Empty 
					: base.GetintAsString(ColumnNames.COURSEID);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.COURSEID);
					else
						this.COURSEID = base.SetintAsString(ColumnNames.COURSEID, value);				
				}				
			}
		}
	
		/// <summary>
		/// Text view of a string column. As with s_COURSECATEGORY, "" stores a null rather than an
		/// empty string.
		/// </summary>
		public virtual System.String s_COURSENUMBER
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.COURSENUMBER) ? string.Empty 
					: base.GetstringAsString(ColumnNames.COURSENUMBER);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.COURSENUMBER);
					else
						this.COURSENUMBER = base.SetstringAsString(ColumnNames.COURSENUMBER, value);				
				}				
			}
		}
	
		/// <summary>
		/// Same text-to-null handling for COURSETITLE; any non-empty title is passed through
		/// SetstringAsString and the typed setter.
		/// </summary>
		public virtual System.String s_COURSETITLE
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.COURSETITLE) ? string.Empty 
					: base.GetstringAsString(ColumnNames.COURSETITLE);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.COURSETITLE);
					else
						this.COURSETITLE = base.SetstringAsString(ColumnNames.COURSETITLE, value);				
				}				
			}
		}
	
		/// <summary>
		/// Text view of COURSETITLEANDNUMBER. Reading a null column gives "", which cannot be told
		/// apart from a title-and-number that was never set.
		/// </summary>
		public virtual System.String s_COURSETITLEANDNUMBER
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.COURSETITLEANDNUMBER) ? string.Empty 
					: base.GetstringAsString(ColumnNames.COURSETITLEANDNUMBER);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.COURSETITLEANDNUMBER);
					else
						this.COURSETITLEANDNUMBER = base.SetstringAsString(ColumnNames.COURSETITLEANDNUMBER, value);				
				}				
			}
		}
	
		/// <summary>
		/// Integer text view of PERSONNELGROUPID, converted with GetintAsString and SetintAsString.
		/// </summary>
		public virtual System.String s_PERSONNELGROUPID
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.PERSONNELGROUPID) ? string.Empty 
					: base.GetintAsString(ColumnNames.PERSONNELGROUPID);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.PERSONNELGROUPID);
					else
						this.PERSONNELGROUPID = base.SetintAsString(ColumnNames.PERSONNELGROUPID, value);				
				}				
			}
		}
	
		/// <summary>
		/// String text view. An empty group name is stored as a null, not as "".
		/// </summary>
		public virtual System.String s_PERSONNELGROUPNAME
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.PERSONNELGROUPNAME) ? string.Empty 
					: base.GetstringAsString(ColumnNames.PERSONNELGROUPNAME);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.PERSONNELGROUPNAME);
					else
						this.PERSONNELGROUPNAME = base.SetstringAsString(ColumnNames.PERSONNELGROUPNAME, value);				
				}				
			}
		}
	
		/// <summary>
		/// Integer text view of PERSONNELID. Clearing it from a text box that holds "" stores a
		/// null.
		/// </summary>
		public virtual System.String s_PERSONNELID
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.PERSONNELID) ? string.Empty 
					: base.GetintAsString(ColumnNames.PERSONNELID);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.PERSONNELID);
					else
						this.PERSONNELID = base.SetintAsString(ColumnNames.PERSONNELID, value);				
				}				
			}
		}
	
		/// <summary>
		/// Text view of PERSONNELNAMEANDNUMBER, with the same empty-to-null rule.
		/// </summary>
		public virtual System.String s_PERSONNELNAMEANDNUMBER
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.PERSONNELNAMEANDNUMBER) ? string.Empty 
					: base.GetstringAsString(ColumnNames.PERSONNELNAMEANDNUMBER);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.PERSONNELNAMEANDNUMBER);
					else
						this.PERSONNELNAMEANDNUMBER = base.SetstringAsString(ColumnNames.PERSONNELNAMEANDNUMBER, value);				
				}				
			}
		}
	
		/// <summary>
		/// Integer text view of SUPERVISORID, converted the same way as PERSONNELID.
		/// </summary>
		public virtual System.String s_SUPERVISORID
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.SUPERVISORID) ? string.Empty 
					: base.GetintAsString(ColumnNames.SUPERVISORID);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.SUPERVISORID);
					else
						this.SUPERVISORID = base.SetintAsString(ColumnNames.SUPERVISORID, value);				
				}				
			}
		}
	
		/// <summary>
		/// Text view of SUPERVISORNAMEANDNUMBER; non-empty text is written through the typed
		/// setter.
		/// </summary>
		public virtual System.String s_SUPERVISORNAMEANDNUMBER
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.SUPERVISORNAMEANDNUMBER) ? string.Empty 
					: base.GetstringAsString(ColumnNames.SUPERVISORNAMEANDNUMBER);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.SUPERVISORNAMEANDNUMBER);
					else
						this.SUPERVISORNAMEANDNUMBER = base.SetstringAsString(ColumnNames.SUPERVISORNAMEANDNUMBER, value);				
				}				
			}
		}
	
		/// <summary>
		/// Decimal text view, converted by GetdecimalAsString and SetdecimalAsString. Which decimal
		/// separators are accepted is decided by those helpers, not here.
		/// </summary>
		public virtual System.String s_FIXEDCOST
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.FIXEDCOST) ? string.Empty 
					: base.GetdecimalAsString(ColumnNames.FIXEDCOST);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.FIXEDCOST);
					else
						this.FIXEDCOST = base.SetdecimalAsString(ColumnNames.FIXEDCOST, value);				
				}				
			}
		}
	
		/// <summary>
		/// Decimal text view of INDIVIDUALSTUDENTCOST, using the same helpers and the same
		/// empty-means-null rule as s_FIXEDCOST.
		/// </summary>
		public virtual System.String s_INDIVIDUALSTUDENTCOST
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.INDIVIDUALSTUDENTCOST) ? string.Empty 
					: base.GetdecimalAsString(ColumnNames.INDIVIDUALSTUDENTCOST);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.INDIVIDUALSTUDENTCOST);
					else
						this.INDIVIDUALSTUDENTCOST = base.SetdecimalAsString(ColumnNames.INDIVIDUALSTUDENTCOST, value);				
				}				
			}
		}
	
		/// <summary>
		/// Decimal text view of TOTALSTUDENTCOST; "" clears the column to null.
		/// </summary>
		public virtual System.String s_TOTALSTUDENTCOST
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.TOTALSTUDENTCOST) ? string.Empty 
					: base.GetdecimalAsString(ColumnNames.TOTALSTUDENTCOST);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.TOTALSTUDENTCOST);
					else
						this.TOTALSTUDENTCOST = base.SetdecimalAsString(ColumnNames.TOTALSTUDENTCOST, value);				
				}				
			}
		}
	
		/// <summary>
		/// Integer text view of the attendance count. For example, "0" stores zero, while "" stores
		/// a null, so the two stay distinct in the row.
		/// </summary>
		public virtual System.String s_TOTALATTENDANCECOUNT
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.TOTALATTENDANCECOUNT) ? string.Empty 
					: base.GetintAsString(ColumnNames.TOTALATTENDANCECOUNT);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.TOTALATTENDANCECOUNT);
					else
						this.TOTALATTENDANCECOUNT = base.SetintAsString(ColumnNames.TOTALATTENDANCECOUNT, value);				
				}				
			}
		}
	
		/// <summary>
		/// Uses the long conversions to match the Int64 property. For example, "100" becomes 100L
		/// through SHAREOFFIXEDCOST, and "" stores a null.
		/// </summary>
		public virtual System.String s_SHAREOFFIXEDCOST
		{
			get
			{
				 return this.IsColumnNull(ColumnNames.SHAREOFFIXEDCOST) ? string.Empty 
					: base.GetlongAsString(ColumnNames.SHAREOFFIXEDCOST);
			}
			set {
					
				{
					if(string.Empty == value)
						this.SetColumnNull(ColumnNames.SHAREOFFIXEDCOST);
					else
						this.SHAREOFFIXEDCOST = base.SetlongAsString(ColumnNames.SHAREOFFIXEDCOST, value);				
				}				
			}
		}
	
		#endregion	
	
		#region BusinessEntity Methods
		
		/// <summary>
		/// Builds one WhereClause bound to this entity on first read and returns that same instance
		/// until FlushData clears the field. Because the clause receives this, every where
		/// parameter it creates is added to this entity's Query.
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
		
		/// <summary>
		/// Works the same way as Where, but for aggregate parameters. The clause is created on
		/// demand and shared by all later reads until FlushData.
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
		
		protected override IDbCommand GetInsertCommand() 
		{	    
			return null;
		}


		protected override IDbCommand GetUpdateCommand() 
		{
	        return null;
		}
		
		protected override IDbCommand GetDeleteCommand() 
		{	 					
			return null;
		}
		
		#endregion

		#region Parameters
		
		/// <summary>
		/// A factory with one parameter per column. Each getter builds a new FbParameter with the
		/// @-prefixed column name, a Firebird type, and a size that is set for VarChar columns and
		/// 0 for the rest. A new object is returned on every read, so values set on one returned
		/// parameter never reach another.
		/// </summary>
		protected class Parameters 
		{

			/// <summary>
			/// TimeStamp-typed, matching the DateTime property. Two reads give two distinct
			/// objects, so two where parameters on this column never share one FbParameter.
			/// </summary>
			public static FirebirdSql.Data.FirebirdClient.FbParameter STARTDATETIME
			{
				get
				{
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@STARTDATETIME", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp, 0);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter ENDDATETIME
			{
				get
				{
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@ENDDATETIME", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp, 0);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter COMPLETIONDATE
			{
				get
				{
					 // The one date column typed as Firebird Date rather than TimeStamp.
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@COMPLETIONDATE", FirebirdSql.Data.FirebirdClient.FbDbType.Date, 0);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter COURSECATEGORYID
			{
				get
				{
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@COURSECATEGORYID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter COURSECATEGORY
			{
				get
				{
					 // VarChar sized 50; the other VarChar sizes in this class are 100, 153 and
					 // 155.
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@COURSECATEGORY", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter COURSEID
			{
				get
				{
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@COURSEID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter COURSENUMBER
			{
				get
				{
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@COURSENUMBER", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter COURSETITLE
			{
				get
				{
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@COURSETITLE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 100);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter COURSETITLEANDNUMBER
			{
				get
				{
					 // Declared as VarChar with size 153, as written.
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@COURSETITLEANDNUMBER", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 153);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter PERSONNELGROUPID
			{
				get
				{
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@PERSONNELGROUPID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter PERSONNELGROUPNAME
			{
				get
				{
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@PERSONNELGROUPNAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter PERSONNELID
			{
				get
				{
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@PERSONNELID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter PERSONNELNAMEANDNUMBER
			{
				get
				{
					 // VarChar with size 155; SUPERVISORNAMEANDNUMBER uses the same size.
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@PERSONNELNAMEANDNUMBER", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 155);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter SUPERVISORID
			{
				get
				{
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@SUPERVISORID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter SUPERVISORNAMEANDNUMBER
			{
				get
				{
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@SUPERVISORNAMEANDNUMBER", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 155);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter FIXEDCOST
			{
				get
				{
					 // Numeric with size 0. The three decimal cost columns all use this same
					 // declaration.
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@FIXEDCOST", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric, 0);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter INDIVIDUALSTUDENTCOST
			{
				get
				{
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@INDIVIDUALSTUDENTCOST", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric, 0);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter TOTALSTUDENTCOST
			{
				get
				{
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@TOTALSTUDENTCOST", FirebirdSql.Data.FirebirdClient.FbDbType.Numeric, 0);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter TOTALATTENDANCECOUNT
			{
				get
				{
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@TOTALATTENDANCECOUNT", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0);
				}
			}
		 			
			public static FirebirdSql.Data.FirebirdClient.FbParameter SHAREOFFIXEDCOST
			{
				get
				{
					 // BigInt, which pairs with the Int64 SHAREOFFIXEDCOST property and the
					 // Getlong/Setlong helpers.
					 return new FirebirdSql.Data.FirebirdClient.FbParameter("@SHAREOFFIXEDCOST", FirebirdSql.Data.FirebirdClient.FbDbType.BigInt, 0);
				}
			}
		 			
		}
		
		#endregion
		
		#region ColumnNames
		
		/// <summary>
		/// The column-name keys used by every Get/Set helper, IsColumnNull and SetColumnNull, and
		/// each where or aggregate parameter. Each constant's value is spelled exactly like its
		/// field name.
		/// </summary>
		public class ColumnNames
		{ 
			public const string STARTDATETIME = "STARTDATETIME";
			public const string ENDDATETIME = "ENDDATETIME";
			public const string COMPLETIONDATE = "COMPLETIONDATE";
			public const string COURSECATEGORYID = "COURSECATEGORYID";
			public const string COURSECATEGORY = "COURSECATEGORY";
			public const string COURSEID = "COURSEID";
			public const string COURSENUMBER = "COURSENUMBER";
			public const string COURSETITLE = "COURSETITLE";
			public const string COURSETITLEANDNUMBER = "COURSETITLEANDNUMBER";
			public const string PERSONNELGROUPID = "PERSONNELGROUPID";
			public const string PERSONNELGROUPNAME = "PERSONNELGROUPNAME";
			public const string PERSONNELID = "PERSONNELID";
			public const string PERSONNELNAMEANDNUMBER = "PERSONNELNAMEANDNUMBER";
			public const string SUPERVISORID = "SUPERVISORID";
			public const string SUPERVISORNAMEANDNUMBER = "SUPERVISORNAMEANDNUMBER";
			public const string FIXEDCOST = "FIXEDCOST";
			public const string INDIVIDUALSTUDENTCOST = "INDIVIDUALSTUDENTCOST";
			public const string TOTALSTUDENTCOST = "TOTALSTUDENTCOST";
			public const string TOTALATTENDANCECOUNT = "TOTALATTENDANCECOUNT";
			public const string SHAREOFFIXEDCOST = "SHAREOFFIXEDCOST";
	
			/// <summary>
			/// Fills the map on the first call and reuses it afterward. ColumnNames and
			/// PropertyNames hold identical strings, so each entry maps a name to itself:
			/// "FIXEDCOST" returns "FIXEDCOST". A name that is not among the 20 columns, or differs
			/// only in case, has no entry; the Hashtable indexer then yields null and the cast
			/// passes that null on. A null argument makes the indexer throw ArgumentNullException.
			/// </summary>
			static public string ToPropertyName(string columnName)
			{
				// The null test is the only thing that limits the fill to once. All 20 keys are
				// written inside this block, so a column constant without a matching line here is
				// not found by ToPropertyName.
				if(ht == null)
				{
					ht = new Hashtable();
					
					ht[STARTDATETIME] = STARTDATETIME;
					ht[ENDDATETIME] = ENDDATETIME;
					ht[COMPLETIONDATE] = COMPLETIONDATE;
					ht[COURSECATEGORYID] = COURSECATEGORYID;
					ht[COURSECATEGORY] = COURSECATEGORY;
					ht[COURSEID] = COURSEID;
					ht[COURSENUMBER] = COURSENUMBER;
					ht[COURSETITLE] = COURSETITLE;
					ht[COURSETITLEANDNUMBER] = COURSETITLEANDNUMBER;
					ht[PERSONNELGROUPID] = PERSONNELGROUPID;
					ht[PERSONNELGROUPNAME] = PERSONNELGROUPNAME;
					ht[PERSONNELID] = PERSONNELID;
					ht[PERSONNELNAMEANDNUMBER] = PERSONNELNAMEANDNUMBER;
					ht[SUPERVISORID] = SUPERVISORID;
					ht[SUPERVISORNAMEANDNUMBER] = SUPERVISORNAMEANDNUMBER;
					ht[FIXEDCOST] = FIXEDCOST;
					ht[INDIVIDUALSTUDENTCOST] = INDIVIDUALSTUDENTCOST;
					ht[TOTALSTUDENTCOST] = TOTALSTUDENTCOST;
					ht[TOTALATTENDANCECOUNT] = TOTALATTENDANCECOUNT;
					ht[SHAREOFFIXEDCOST] = SHAREOFFIXEDCOST;
				}
				return (string)ht[columnName];
			}

			/// <summary>
			/// A static map shared by every call, kept separate from the one in PropertyNames even
			/// though both hold the same pairs.
			/// </summary>
			static private Hashtable ht = null; 
		}
		#endregion
		
		#region PropertyNames
		
		/// <summary>
		/// The property-side names. Their values equal the ColumnNames values, so converting in
		/// either direction leaves the string unchanged.
		/// </summary>
		public class PropertyNames
		{ 
			public const string STARTDATETIME = "STARTDATETIME";
			public const string ENDDATETIME = "ENDDATETIME";
			public const string COMPLETIONDATE = "COMPLETIONDATE";
			public const string COURSECATEGORYID = "COURSECATEGORYID";
			public const string COURSECATEGORY = "COURSECATEGORY";
			public const string COURSEID = "COURSEID";
			public const string COURSENUMBER = "COURSENUMBER";
			public const string COURSETITLE = "COURSETITLE";
			public const string COURSETITLEANDNUMBER = "COURSETITLEANDNUMBER";
			public const string PERSONNELGROUPID = "PERSONNELGROUPID";
			public const string PERSONNELGROUPNAME = "PERSONNELGROUPNAME";
			public const string PERSONNELID = "PERSONNELID";
			public const string PERSONNELNAMEANDNUMBER = "PERSONNELNAMEANDNUMBER";
			public const string SUPERVISORID = "SUPERVISORID";
			public const string SUPERVISORNAMEANDNUMBER = "SUPERVISORNAMEANDNUMBER";
			public const string FIXEDCOST = "FIXEDCOST";
			public const string INDIVIDUALSTUDENTCOST = "INDIVIDUALSTUDENTCOST";
			public const string TOTALSTUDENTCOST = "TOTALSTUDENTCOST";
			public const string TOTALATTENDANCECOUNT = "TOTALATTENDANCECOUNT";
			public const string SHAREOFFIXEDCOST = "SHAREOFFIXEDCOST";
	
			/// <summary>
			/// The reverse lookup of ToPropertyName, built lazily in the same way. For example,
			/// "COURSETITLE" returns "COURSETITLE", while "s_COURSETITLE" returns null because the
			/// string-property names are never used as keys.
			/// </summary>
			static public string ToColumnName(string propertyName)
			{
				if(ht == null)
				{
					ht = new Hashtable();
					
					ht[STARTDATETIME] = STARTDATETIME;
					ht[ENDDATETIME] = ENDDATETIME;
					ht[COMPLETIONDATE] = COMPLETIONDATE;
					ht[COURSECATEGORYID] = COURSECATEGORYID;
					ht[COURSECATEGORY] = COURSECATEGORY;
					ht[COURSEID] = COURSEID;
					ht[COURSENUMBER] = COURSENUMBER;
					ht[COURSETITLE] = COURSETITLE;
					ht[COURSETITLEANDNUMBER] = COURSETITLEANDNUMBER;
					ht[PERSONNELGROUPID] = PERSONNELGROUPID;
					ht[PERSONNELGROUPNAME] = PERSONNELGROUPNAME;
					ht[PERSONNELID] = PERSONNELID;
					ht[PERSONNELNAMEANDNUMBER] = PERSONNELNAMEANDNUMBER;
					ht[SUPERVISORID] = SUPERVISORID;
					ht[SUPERVISORNAMEANDNUMBER] = SUPERVISORNAMEANDNUMBER;
					ht[FIXEDCOST] = FIXEDCOST;
					ht[INDIVIDUALSTUDENTCOST] = INDIVIDUALSTUDENTCOST;
					ht[TOTALSTUDENTCOST] = TOTALSTUDENTCOST;
					ht[TOTALATTENDANCECOUNT] = TOTALATTENDANCECOUNT;
					ht[SHAREOFFIXEDCOST] = SHAREOFFIXEDCOST;
				}
				return (string)ht[propertyName];
			}

			/// <summary>
			/// A static map used only by ToColumnName and filled on its first call.
			/// </summary>
			static private Hashtable ht = null; 
		}
		#endregion		

		#region StringPropertyNames
		
		/// <summary>
		/// Names of the s_ text properties, each being "s_" followed by the column name. Neither
		/// lookup table includes them, so they cannot be converted with ToColumnName or
		/// ToPropertyName.
		/// </summary>
		public class StringPropertyNames
		{ 
			public const string STARTDATETIME = "s_STARTDATETIME";
			public const string ENDDATETIME = "s_ENDDATETIME";
			public const string COMPLETIONDATE = "s_COMPLETIONDATE";
			public const string COURSECATEGORYID = "s_COURSECATEGORYID";
			public const string COURSECATEGORY = "s_COURSECATEGORY";
			public const string COURSEID = "s_COURSEID";
			public const string COURSENUMBER = "s_COURSENUMBER";
			public const string COURSETITLE = "s_COURSETITLE";
			public const string COURSETITLEANDNUMBER = "s_COURSETITLEANDNUMBER";
			public const string PERSONNELGROUPID = "s_PERSONNELGROUPID";
			public const string PERSONNELGROUPNAME = "s_PERSONNELGROUPNAME";
			public const string PERSONNELID = "s_PERSONNELID";
			public const string PERSONNELNAMEANDNUMBER = "s_PERSONNELNAMEANDNUMBER";
			public const string SUPERVISORID = "s_SUPERVISORID";
			public const string SUPERVISORNAMEANDNUMBER = "s_SUPERVISORNAMEANDNUMBER";
			public const string FIXEDCOST = "s_FIXEDCOST";
			public const string INDIVIDUALSTUDENTCOST = "s_INDIVIDUALSTUDENTCOST";
			public const string TOTALSTUDENTCOST = "s_TOTALSTUDENTCOST";
			public const string TOTALATTENDANCECOUNT = "s_TOTALATTENDANCECOUNT";
			public const string SHAREOFFIXEDCOST = "s_SHAREOFFIXEDCOST";
		}
		#endregion		
		
		#region WhereClause
		
		/// <summary>
		/// Collects filter conditions for the entity. It keeps a back-reference to the entity, a
		/// lazily created tear-off that always registers a new parameter, and one cached parameter
		/// per column that is registered only once.
		/// </summary>
		public class WhereClause
		{
			/// <summary>
			/// Accepts any BusinessEntity, but every parameter it builds uses this class's
			/// ColumnNames and Parameters, so the entity passed in is the one these column names
			/// belong to.
			/// </summary>
			public WhereClause(BusinessEntity entity)
			{
				this._entity = entity;
			}
			
			/// <summary>
			/// Created once per clause and then reused. The tear-off holds only its back-reference,
			/// so keeping it across resets carries no column state.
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
			/// Each property read creates a new WhereParameter and registers it. For example,
			/// reading TearOff.COURSEID twice adds two separate conditions on COURSEID to the
			/// query, while reading Where.COURSEID twice adds only one.
			/// </summary>
			public class TearOffWhereParameter
			{
				/// <summary>
				/// Holds the clause so each property can reach the clause's private _entity; a C#
				/// nested type may read private members of its enclosing type.
				/// </summary>
				public TearOffWhereParameter(WhereClause clause)
				{
					this._clause = clause;
				}
				
				
				/// <summary>
				/// Pairs the column name with a fresh TimeStamp FbParameter, adds the result to the
				/// entity's Query, and returns it.
				/// </summary>
				public WhereParameter STARTDATETIME
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.STARTDATETIME, Parameters.STARTDATETIME);
						// Registration happens before the object is returned. The caller therefore
						// configures an object the query already holds, and a value set afterward
						// is the one the query sees.
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				/// <summary>
				/// Registers a new ENDDATETIME condition on every read, just as STARTDATETIME does.
				/// </summary>
				public WhereParameter ENDDATETIME
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.ENDDATETIME, Parameters.ENDDATETIME);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				/// <summary>
				/// Uses the Date-typed parameter, so conditions on this column carry a Firebird
				/// Date rather than a TimeStamp.
				/// </summary>
				public WhereParameter COMPLETIONDATE
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.COMPLETIONDATE, Parameters.COMPLETIONDATE);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				/// <summary>
				/// Each read appends another COURSECATEGORYID condition to the query. Callers that
				/// want at most one go through WhereClause.COURSECATEGORYID.
				/// </summary>
				public WhereParameter COURSECATEGORYID
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.COURSECATEGORYID, Parameters.COURSECATEGORYID);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				public WhereParameter COURSECATEGORY
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.COURSECATEGORY, Parameters.COURSECATEGORY);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				/// <summary>
				/// Builds a COURSEID condition with an Integer parameter and registers it
				/// immediately.
				/// </summary>
				public WhereParameter COURSEID
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.COURSEID, Parameters.COURSEID);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				public WhereParameter COURSENUMBER
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.COURSENUMBER, Parameters.COURSENUMBER);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				public WhereParameter COURSETITLE
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.COURSETITLE, Parameters.COURSETITLE);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				public WhereParameter COURSETITLEANDNUMBER
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.COURSETITLEANDNUMBER, Parameters.COURSETITLEANDNUMBER);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				public WhereParameter PERSONNELGROUPID
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.PERSONNELGROUPID, Parameters.PERSONNELGROUPID);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				public WhereParameter PERSONNELGROUPNAME
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.PERSONNELGROUPNAME, Parameters.PERSONNELGROUPNAME);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				public WhereParameter PERSONNELID
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.PERSONNELID, Parameters.PERSONNELID);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				public WhereParameter PERSONNELNAMEANDNUMBER
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.PERSONNELNAMEANDNUMBER, Parameters.PERSONNELNAMEANDNUMBER);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				public WhereParameter SUPERVISORID
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.SUPERVISORID, Parameters.SUPERVISORID);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				public WhereParameter SUPERVISORNAMEANDNUMBER
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.SUPERVISORNAMEANDNUMBER, Parameters.SUPERVISORNAMEANDNUMBER);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				/// <summary>
				/// Registers a condition on FIXEDCOST backed by a Numeric parameter of size 0.
				/// </summary>
				public WhereParameter FIXEDCOST
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.FIXEDCOST, Parameters.FIXEDCOST);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				public WhereParameter INDIVIDUALSTUDENTCOST
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.INDIVIDUALSTUDENTCOST, Parameters.INDIVIDUALSTUDENTCOST);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				public WhereParameter TOTALSTUDENTCOST
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.TOTALSTUDENTCOST, Parameters.TOTALSTUDENTCOST);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				public WhereParameter TOTALATTENDANCECOUNT
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.TOTALATTENDANCECOUNT, Parameters.TOTALATTENDANCECOUNT);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}
			
				/// <summary>
				/// Registers a SHAREOFFIXEDCOST condition with the BigInt parameter.
				/// </summary>
				public WhereParameter SHAREOFFIXEDCOST
				{
					get
					{
						WhereParameter where = new WhereParameter(ColumnNames.SHAREOFFIXEDCOST, Parameters.SHAREOFFIXEDCOST);
						this._clause._entity.Query.AddWhereParameter(where);
						return where;
					}
				}

				/// <summary>
				/// The only state in the tear-off; every property uses it to reach
				/// _clause._entity.Query.
				/// </summary>
				private WhereClause _clause;
			}
			
			#endregion
		
			#region WhereParameter Properties
			
			/// <summary>
			/// Cached form of TearOff.STARTDATETIME: the first read registers a parameter, and
			/// later reads return that same object without adding it again.
			/// </summary>
			public WhereParameter STARTDATETIME
			{
				get
				{ 
					// This null test is what limits registration to once per clause. After
					// WhereClauseReset clears the slot, the next read registers a new parameter.
					if(_STARTDATETIME_W == null)
					{
						_STARTDATETIME_W = TearOff.STARTDATETIME;
					}
					return _STARTDATETIME_W;
				}
			}

			/// <summary>
			/// Cached in _ENDDATETIME_W and registered on the first read only.
			/// </summary>
			public WhereParameter ENDDATETIME
			{
				get
				{ 
					if(_ENDDATETIME_W == null)
					{
						_ENDDATETIME_W = TearOff.ENDDATETIME;
					}
					return _ENDDATETIME_W;
				}
			}

			/// <summary>
			/// Returns the single cached COMPLETIONDATE condition, creating and registering it
			/// through TearOff when the slot is null.
			/// </summary>
			public WhereParameter COMPLETIONDATE
			{
				get
				{ 
					if(_COMPLETIONDATE_W == null)
					{
						_COMPLETIONDATE_W = TearOff.COMPLETIONDATE;
					}
					return _COMPLETIONDATE_W;
				}
			}

			/// <summary>
			/// For example, reading this property twice and setting its value each time changes one
			/// registered condition; it does not create two.
			/// </summary>
			public WhereParameter COURSECATEGORYID
			{
				get
				{ 
					if(_COURSECATEGORYID_W == null)
					{
						_COURSECATEGORYID_W = TearOff.COURSECATEGORYID;
					}
					return _COURSECATEGORYID_W;
				}
			}

			public WhereParameter COURSECATEGORY
			{
				get
				{ 
					if(_COURSECATEGORY_W == null)
					{
						_COURSECATEGORY_W = TearOff.COURSECATEGORY;
					}
					return _COURSECATEGORY_W;
				}
			}

			/// <summary>
			/// Cached COURSEID condition, registered once until the next reset.
			/// </summary>
			public WhereParameter COURSEID
			{
				get
				{ 
					if(_COURSEID_W == null)
					{
						_COURSEID_W = TearOff.COURSEID;
					}
					return _COURSEID_W;
				}
			}

			public WhereParameter COURSENUMBER
			{
				get
				{ 
					if(_COURSENUMBER_W == null)
					{
						_COURSENUMBER_W = TearOff.COURSENUMBER;
					}
					return _COURSENUMBER_W;
				}
			}

			public WhereParameter COURSETITLE
			{
				get
				{ 
					if(_COURSETITLE_W == null)
					{
						_COURSETITLE_W = TearOff.COURSETITLE;
					}
					return _COURSETITLE_W;
				}
			}

			public WhereParameter COURSETITLEANDNUMBER
			{
				get
				{ 
					if(_COURSETITLEANDNUMBER_W == null)
					{
						_COURSETITLEANDNUMBER_W = TearOff.COURSETITLEANDNUMBER;
					}
					return _COURSETITLEANDNUMBER_W;
				}
			}

			public WhereParameter PERSONNELGROUPID
			{
				get
				{ 
					if(_PERSONNELGROUPID_W == null)
					{
						_PERSONNELGROUPID_W = TearOff.PERSONNELGROUPID;
					}
					return _PERSONNELGROUPID_W;
				}
			}

			public WhereParameter PERSONNELGROUPNAME
			{
				get
				{ 
					if(_PERSONNELGROUPNAME_W == null)
					{
						_PERSONNELGROUPNAME_W = TearOff.PERSONNELGROUPNAME;
					}
					return _PERSONNELGROUPNAME_W;
				}
			}

			public WhereParameter PERSONNELID
			{
				get
				{ 
					if(_PERSONNELID_W == null)
					{
						_PERSONNELID_W = TearOff.PERSONNELID;
					}
					return _PERSONNELID_W;
				}
			}

			public WhereParameter PERSONNELNAMEANDNUMBER
			{
				get
				{ 
					if(_PERSONNELNAMEANDNUMBER_W == null)
					{
						_PERSONNELNAMEANDNUMBER_W = TearOff.PERSONNELNAMEANDNUMBER;
					}
					return _PERSONNELNAMEANDNUMBER_W;
				}
			}

			public WhereParameter SUPERVISORID
			{
				get
				{ 
					if(_SUPERVISORID_W == null)
					{
						_SUPERVISORID_W = TearOff.SUPERVISORID;
					}
					return _SUPERVISORID_W;
				}
			}

			public WhereParameter SUPERVISORNAMEANDNUMBER
			{
				get
				{ 
					if(_SUPERVISORNAMEANDNUMBER_W == null)
					{
						_SUPERVISORNAMEANDNUMBER_W = TearOff.SUPERVISORNAMEANDNUMBER;
					}
					return _SUPERVISORNAMEANDNUMBER_W;
				}
			}

			/// <summary>
			/// Cached FIXEDCOST condition using the Numeric parameter.
			/// </summary>
			public WhereParameter FIXEDCOST
			{
				get
				{ 
					if(_FIXEDCOST_W == null)
					{
						_FIXEDCOST_W = TearOff.FIXEDCOST;
					}
					return _FIXEDCOST_W;
				}
			}

			public WhereParameter INDIVIDUALSTUDENTCOST
			{
				get
				{ 
					if(_INDIVIDUALSTUDENTCOST_W == null)
					{
						_INDIVIDUALSTUDENTCOST_W = TearOff.INDIVIDUALSTUDENTCOST;
					}
					return _INDIVIDUALSTUDENTCOST_W;
				}
			}

			public WhereParameter TOTALSTUDENTCOST
			{
				get
				{ 
					if(_TOTALSTUDENTCOST_W == null)
					{
						_TOTALSTUDENTCOST_W = TearOff.TOTALSTUDENTCOST;
					}
					return _TOTALSTUDENTCOST_W;
				}
			}

			public WhereParameter TOTALATTENDANCECOUNT
			{
				get
				{ 
					if(_TOTALATTENDANCECOUNT_W == null)
					{
						_TOTALATTENDANCECOUNT_W = TearOff.TOTALATTENDANCECOUNT;
					}
					return _TOTALATTENDANCECOUNT_W;
				}
			}

			/// <summary>
			/// Cached SHAREOFFIXEDCOST condition backed by the BigInt parameter.
			/// </summary>
			public WhereParameter SHAREOFFIXEDCOST
			{
				get
				{ 
					if(_SHAREOFFIXEDCOST_W == null)
					{
						_SHAREOFFIXEDCOST_W = TearOff.SHAREOFFIXEDCOST;
					}
					return _SHAREOFFIXEDCOST_W;
				}
			}

			/// <summary>
			/// One slot per column. Null means that column has not been registered through the
			/// cached properties since the clause was created or last reset.
			/// </summary>
			private WhereParameter _STARTDATETIME_W = null;
			private WhereParameter _ENDDATETIME_W = null;
			private WhereParameter _COMPLETIONDATE_W = null;
			private WhereParameter _COURSECATEGORYID_W = null;
			private WhereParameter _COURSECATEGORY_W = null;
			private WhereParameter _COURSEID_W = null;
			private WhereParameter _COURSENUMBER_W = null;
			private WhereParameter _COURSETITLE_W = null;
			private WhereParameter _COURSETITLEANDNUMBER_W = null;
			private WhereParameter _PERSONNELGROUPID_W = null;
			private WhereParameter _PERSONNELGROUPNAME_W = null;
			private WhereParameter _PERSONNELID_W = null;
			private WhereParameter _PERSONNELNAMEANDNUMBER_W = null;
			private WhereParameter _SUPERVISORID_W = null;
			private WhereParameter _SUPERVISORNAMEANDNUMBER_W = null;
			private WhereParameter _FIXEDCOST_W = null;
			private WhereParameter _INDIVIDUALSTUDENTCOST_W = null;
			private WhereParameter _TOTALSTUDENTCOST_W = null;
			private WhereParameter _TOTALATTENDANCECOUNT_W = null;
			private WhereParameter _SHAREOFFIXEDCOST_W = null;
			#endregion

			/// <summary>
			/// Both steps are needed. Clearing only the slots would leave the old conditions in the
			/// Query. Flushing only the Query would leave cached objects that later reads return
			/// without adding them back, so those conditions would be missing from the query.
			/// </summary>
			public void WhereClauseReset()
			{
				_STARTDATETIME_W = null;
				_ENDDATETIME_W = null;
				_COMPLETIONDATE_W = null;
				_COURSECATEGORYID_W = null;
				_COURSECATEGORY_W = null;
				_COURSEID_W = null;
				_COURSENUMBER_W = null;
				_COURSETITLE_W = null;
				_COURSETITLEANDNUMBER_W = null;
				_PERSONNELGROUPID_W = null;
				_PERSONNELGROUPNAME_W = null;
				_PERSONNELID_W = null;
				_PERSONNELNAMEANDNUMBER_W = null;
				_SUPERVISORID_W = null;
				_SUPERVISORNAMEANDNUMBER_W = null;
				_FIXEDCOST_W = null;
				_INDIVIDUALSTUDENTCOST_W = null;
				_TOTALSTUDENTCOST_W = null;
				_TOTALATTENDANCECOUNT_W = null;
				_SHAREOFFIXEDCOST_W = null;
					// Clears every where parameter on the entity's Query, including ones added
					// directly through TearOff, which these slots never tracked.
					this._entity.Query.FlushWhereParameters();
			}
			
			/// <summary>
			/// The entity whose Query receives every parameter built by this clause and its
			/// tear-off.
			/// </summary>
			private BusinessEntity _entity;
			private TearOffWhereParameter _tearOff;
		}
		
		#endregion
		
		#region AggregateClause

		/// <summary>
		/// The aggregate counterpart of WhereClause, with the same layout: a back-reference, a
		/// lazily created tear-off, and one cached AggregateParameter per column, registered
		/// through AddAggregateParameter.
		/// </summary>
		public class AggregateClause
		{
			/// <summary>
			/// Stores the entity whose Query collects the aggregate parameters.
			/// </summary>
			public AggregateClause(BusinessEntity entity)
			{
				this._entity = entity;
			}
			
			/// <summary>
			/// Created on first read and kept for the clause's lifetime; AggregateClauseReset
			/// leaves it in place.
			/// </summary>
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
			/// Each read builds a new AggregateParameter from the column name and a fresh
			/// FbParameter, and registers it. Reading the same property twice therefore adds two
			/// aggregate entries for that column.
			/// </summary>
			public class TearOffAggregateParameter
			{
				public TearOffAggregateParameter(AggregateClause clause)
				{
					this._clause = clause;
				}
				
				
				public AggregateParameter STARTDATETIME
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.STARTDATETIME, Parameters.STARTDATETIME);
						// The parameter is added to the Query before it is returned, so settings
						// the caller applies afterward are made on the registered object.
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter ENDDATETIME
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.ENDDATETIME, Parameters.ENDDATETIME);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter COMPLETIONDATE
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.COMPLETIONDATE, Parameters.COMPLETIONDATE);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter COURSECATEGORYID
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.COURSECATEGORYID, Parameters.COURSECATEGORYID);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter COURSECATEGORY
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.COURSECATEGORY, Parameters.COURSECATEGORY);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter COURSEID
				{
					get
					{
						// Registers an aggregate entry on COURSEID using the Integer parameter.
						AggregateParameter where = new AggregateParameter(ColumnNames.COURSEID, Parameters.COURSEID);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter COURSENUMBER
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.COURSENUMBER, Parameters.COURSENUMBER);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter COURSETITLE
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.COURSETITLE, Parameters.COURSETITLE);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter COURSETITLEANDNUMBER
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.COURSETITLEANDNUMBER, Parameters.COURSETITLEANDNUMBER);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter PERSONNELGROUPID
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.PERSONNELGROUPID, Parameters.PERSONNELGROUPID);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter PERSONNELGROUPNAME
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.PERSONNELGROUPNAME, Parameters.PERSONNELGROUPNAME);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter PERSONNELID
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.PERSONNELID, Parameters.PERSONNELID);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter PERSONNELNAMEANDNUMBER
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.PERSONNELNAMEANDNUMBER, Parameters.PERSONNELNAMEANDNUMBER);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter SUPERVISORID
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.SUPERVISORID, Parameters.SUPERVISORID);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter SUPERVISORNAMEANDNUMBER
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.SUPERVISORNAMEANDNUMBER, Parameters.SUPERVISORNAMEANDNUMBER);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter FIXEDCOST
				{
					get
					{
						// Registers an aggregate entry on FIXEDCOST, backed by a Numeric parameter
						// of size 0.
						AggregateParameter where = new AggregateParameter(ColumnNames.FIXEDCOST, Parameters.FIXEDCOST);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter INDIVIDUALSTUDENTCOST
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.INDIVIDUALSTUDENTCOST, Parameters.INDIVIDUALSTUDENTCOST);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter TOTALSTUDENTCOST
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.TOTALSTUDENTCOST, Parameters.TOTALSTUDENTCOST);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter TOTALATTENDANCECOUNT
				{
					get
					{
						AggregateParameter where = new AggregateParameter(ColumnNames.TOTALATTENDANCECOUNT, Parameters.TOTALATTENDANCECOUNT);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}
			
				public AggregateParameter SHAREOFFIXEDCOST
				{
					get
					{
						// Registers an aggregate entry on SHAREOFFIXEDCOST with the BigInt
						// parameter.
						AggregateParameter where = new AggregateParameter(ColumnNames.SHAREOFFIXEDCOST, Parameters.SHAREOFFIXEDCOST);
						this._clause._entity.Query.AddAggregateParameter(where);
						return where;
					}
				}

				/// <summary>
				/// Back-reference used to reach _clause._entity.Query from each property.
				/// </summary>
				private AggregateClause _clause;
			}
			
			#endregion
		
			#region AggregateParameter Properties
			
			/// <summary>
			/// Cached aggregate entry for STARTDATETIME: the first read registers it through
			/// TearOff, and later reads return the stored object.
			/// </summary>
			public AggregateParameter STARTDATETIME
			{
				get
				{ 
					// The null test keeps this column to one registered aggregate entry per clause
					// until AggregateClauseReset.
					if(_STARTDATETIME_W == null)
					{
						_STARTDATETIME_W = TearOff.STARTDATETIME;
					}
					return _STARTDATETIME_W;
				}
			}

			public AggregateParameter ENDDATETIME
			{
				get
				{ 
					if(_ENDDATETIME_W == null)
					{
						_ENDDATETIME_W = TearOff.ENDDATETIME;
					}
					return _ENDDATETIME_W;
				}
			}

			public AggregateParameter COMPLETIONDATE
			{
				get
				{ 
					if(_COMPLETIONDATE_W == null)
					{
						_COMPLETIONDATE_W = TearOff.COMPLETIONDATE;
					}
					return _COMPLETIONDATE_W;
				}
			}

			public AggregateParameter COURSECATEGORYID
			{
				get
				{ 
					if(_COURSECATEGORYID_W == null)
					{
						_COURSECATEGORYID_W = TearOff.COURSECATEGORYID;
					}
					return _COURSECATEGORYID_W;
				}
			}

			public AggregateParameter COURSECATEGORY
			{
				get
				{ 
					if(_COURSECATEGORY_W == null)
					{
						_COURSECATEGORY_W = TearOff.COURSECATEGORY;
					}
					return _COURSECATEGORY_W;
				}
			}

			/// <summary>
			/// Cached COURSEID aggregate entry, registered only on the first read after creation or
			/// reset.
			/// </summary>
			public AggregateParameter COURSEID
			{
				get
				{ 
					if(_COURSEID_W == null)
					{
						_COURSEID_W = TearOff.COURSEID;
					}
					return _COURSEID_W;
				}
			}

			public AggregateParameter COURSENUMBER
			{
				get
				{ 
					if(_COURSENUMBER_W == null)
					{
						_COURSENUMBER_W = TearOff.COURSENUMBER;
					}
					return _COURSENUMBER_W;
				}
			}

			public AggregateParameter COURSETITLE
			{
				get
				{ 
					if(_COURSETITLE_W == null)
					{
						_COURSETITLE_W = TearOff.COURSETITLE;
					}
					return _COURSETITLE_W;
				}
			}

			public AggregateParameter COURSETITLEANDNUMBER
			{
				get
				{ 
					if(_COURSETITLEANDNUMBER_W == null)
					{
						_COURSETITLEANDNUMBER_W = TearOff.COURSETITLEANDNUMBER;
					}
					return _COURSETITLEANDNUMBER_W;
				}
			}

			public AggregateParameter PERSONNELGROUPID
			{
				get
				{ 
					if(_PERSONNELGROUPID_W == null)
					{
						_PERSONNELGROUPID_W = TearOff.PERSONNELGROUPID;
					}
					return _PERSONNELGROUPID_W;
				}
			}

			public AggregateParameter PERSONNELGROUPNAME
			{
				get
				{ 
					if(_PERSONNELGROUPNAME_W == null)
					{
						_PERSONNELGROUPNAME_W = TearOff.PERSONNELGROUPNAME;
					}
					return _PERSONNELGROUPNAME_W;
				}
			}

			public AggregateParameter PERSONNELID
			{
				get
				{ 
					if(_PERSONNELID_W == null)
					{
						_PERSONNELID_W = TearOff.PERSONNELID;
					}
					return _PERSONNELID_W;
				}
			}

			public AggregateParameter PERSONNELNAMEANDNUMBER
			{
				get
				{ 
					if(_PERSONNELNAMEANDNUMBER_W == null)
					{
						_PERSONNELNAMEANDNUMBER_W = TearOff.PERSONNELNAMEANDNUMBER;
					}
					return _PERSONNELNAMEANDNUMBER_W;
				}
			}

			public AggregateParameter SUPERVISORID
			{
				get
				{ 
					if(_SUPERVISORID_W == null)
					{
						_SUPERVISORID_W = TearOff.SUPERVISORID;
					}
					return _SUPERVISORID_W;
				}
			}

			public AggregateParameter SUPERVISORNAMEANDNUMBER
			{
				get
				{ 
					if(_SUPERVISORNAMEANDNUMBER_W == null)
					{
						_SUPERVISORNAMEANDNUMBER_W = TearOff.SUPERVISORNAMEANDNUMBER;
					}
					return _SUPERVISORNAMEANDNUMBER_W;
				}
			}

			/// <summary>
			/// Cached FIXEDCOST aggregate entry. For example, two reads yield the same object and
			/// one registration.
			/// </summary>
			public AggregateParameter FIXEDCOST
			{
				get
				{ 
					if(_FIXEDCOST_W == null)
					{
						_FIXEDCOST_W = TearOff.FIXEDCOST;
					}
					return _FIXEDCOST_W;
				}
			}

			public AggregateParameter INDIVIDUALSTUDENTCOST
			{
				get
				{ 
					if(_INDIVIDUALSTUDENTCOST_W == null)
					{
						_INDIVIDUALSTUDENTCOST_W = TearOff.INDIVIDUALSTUDENTCOST;
					}
					return _INDIVIDUALSTUDENTCOST_W;
				}
			}

			public AggregateParameter TOTALSTUDENTCOST
			{
				get
				{ 
					if(_TOTALSTUDENTCOST_W == null)
					{
						_TOTALSTUDENTCOST_W = TearOff.TOTALSTUDENTCOST;
					}
					return _TOTALSTUDENTCOST_W;
				}
			}

			public AggregateParameter TOTALATTENDANCECOUNT
			{
				get
				{ 
					if(_TOTALATTENDANCECOUNT_W == null)
					{
						_TOTALATTENDANCECOUNT_W = TearOff.TOTALATTENDANCECOUNT;
					}
					return _TOTALATTENDANCECOUNT_W;
				}
			}

			/// <summary>
			/// Cached SHAREOFFIXEDCOST aggregate entry using the BigInt parameter.
			/// </summary>
			public AggregateParameter SHAREOFFIXEDCOST
			{
				get
				{ 
					if(_SHAREOFFIXEDCOST_W == null)
					{
						_SHAREOFFIXEDCOST_W = TearOff.SHAREOFFIXEDCOST;
					}
					return _SHAREOFFIXEDCOST_W;
				}
			}

			/// <summary>
			/// One slot per column. Null means no aggregate entry for that column has been
			/// registered through these cached properties since creation or the last reset.
			/// </summary>
			private AggregateParameter _STARTDATETIME_W = null;
			private AggregateParameter _ENDDATETIME_W = null;
			private AggregateParameter _COMPLETIONDATE_W = null;
			private AggregateParameter _COURSECATEGORYID_W = null;
			private AggregateParameter _COURSECATEGORY_W = null;
			private AggregateParameter _COURSEID_W = null;
			private AggregateParameter _COURSENUMBER_W = null;
			private AggregateParameter _COURSETITLE_W = null;
			private AggregateParameter _COURSETITLEANDNUMBER_W = null;
			private AggregateParameter _PERSONNELGROUPID_W = null;
			private AggregateParameter _PERSONNELGROUPNAME_W = null;
			private AggregateParameter _PERSONNELID_W = null;
			private AggregateParameter _PERSONNELNAMEANDNUMBER_W = null;
			private AggregateParameter _SUPERVISORID_W = null;
			private AggregateParameter _SUPERVISORNAMEANDNUMBER_W = null;
			private AggregateParameter _FIXEDCOST_W = null;
			private AggregateParameter _INDIVIDUALSTUDENTCOST_W = null;
			private AggregateParameter _TOTALSTUDENTCOST_W = null;
			private AggregateParameter _TOTALATTENDANCECOUNT_W = null;
			private AggregateParameter _SHAREOFFIXEDCOST_W = null;
			#endregion

			/// <summary>
			/// Clears all 20 slots and then flushes the Query's aggregate parameters, so the next
			/// cached read registers a new entry instead of returning one that the Query no longer
			/// holds.
			/// </summary>
			public void AggregateClauseReset()
			{
				_STARTDATETIME_W = null;
				_ENDDATETIME_W = null;
				_COMPLETIONDATE_W = null;
				_COURSECATEGORYID_W = null;
				_COURSECATEGORY_W = null;
				_COURSEID_W = null;
				_COURSENUMBER_W = null;
				_COURSETITLE_W = null;
				_COURSETITLEANDNUMBER_W = null;
				_PERSONNELGROUPID_W = null;
				_PERSONNELGROUPNAME_W = null;
				_PERSONNELID_W = null;
				_PERSONNELNAMEANDNUMBER_W = null;
				_SUPERVISORID_W = null;
				_SUPERVISORNAMEANDNUMBER_W = null;
				_FIXEDCOST_W = null;
				_INDIVIDUALSTUDENTCOST_W = null;
				_TOTALSTUDENTCOST_W = null;
				_TOTALATTENDANCECOUNT_W = null;
				_SHAREOFFIXEDCOST_W = null;
					// Removes every aggregate parameter from the Query, including those added
					// through TearOff that the slots did not track.
					this._entity.Query.FlushAggregateParameters();
			}
			
			/// <summary>
			/// The entity whose Query collects every aggregate parameter built by this clause.
			/// </summary>
			private BusinessEntity _entity;
			private TearOffAggregateParameter _tearOff;
		}
		
		#endregion
		
	}
}
