/*
 * Maps one row of the AUDITTRAILLOG table onto a MyGeneration dOOdads Firebird entity. Each of the
 * fourteen columns is exposed three ways: through a typed property, a string property and a name
 * constant. Rows are loaded by passing stored procedure names to the base class's LoadFromSql.
 * Filters and aggregates are built through the lazily created Where and Aggregate clause objects.
 * Each of these adds parameters to the entity's shared Query. The base class asks for the insert,
 * update and delete commands through the three Get…Command overrides. Those commands bind
 * positional Firebird parameters to the row's columns in one fixed order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections;
using System.Collections.Specialized;
using FirebirdSql.Data.FirebirdClient;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
    /// <summary>
    /// Abstract, so callers work through a subclass; every typed accessor below reads or writes the
    /// base entity's current row by column name, and the clause objects hold a reference back to
    /// this entity so their parameters land in its Query.
    /// </summary>
    public abstract class _AUDITTRAILLOG : MyGeneration.dOOdads.FirebirdSqlEntity
    {
        /// <summary>
        /// Cache for the Where property; created on first access and cleared by FlushData, so one
        /// entity reuses a single WhereClause until it is flushed.
        /// </summary>
        private _AUDITTRAILLOG.WhereClause _whereClause = null;
        /// <summary>
        /// Cache for the Aggregate property, with the same lifetime rules as _whereClause.
        /// </summary>
        private _AUDITTRAILLOG.AggregateClause _aggregateClause = null;
        /// <summary>
        /// QuerySource and MappingName are both set to the table name before any load or save, so
        /// reads and writes on this entity address AUDITTRAILLOG.
        /// </summary>
        public _AUDITTRAILLOG()
        {
            this.QuerySource = "AUDITTRAILLOG";
            this.MappingName = "AUDITTRAILLOG";
            // Sets the base class's Dialect property to 3 for this entity; it is assigned in the
            // constructor, so it is in place before any command is built.
            base.Dialect = 3;

        }

        /// <summary>
        /// Adds nothing of its own; it hands straight to the base AddNew, which is the point where
        /// subclasses can hook in before a new row is started.
        /// </summary>
        public override void AddNew()
        {
            base.AddNew();
        }

        /// <summary>
        /// Drops the two cached clause objects before the base flush, so a later Where or Aggregate
        /// access builds fresh clauses instead of handing back parameters cached against the data
        /// that was just flushed.
        /// </summary>
        public override void FlushData()
        {
            // Only the references are cleared here; the parameters already added to the Query are
            // left to the base flush that follows.
            _whereClause = null;
            _aggregateClause = null;
            // Runs last, after this class's own caches are cleared, so the entity is fully reset
            // once the call returns.
            base.FlushData();
        }

        #region  Help Methods

        /// <summary>
        /// Loads every row by naming the PL_AUDITTRAILLOG stored procedure; the bool result is
        /// whatever the base LoadFromSql returns.
        /// </summary>
        public bool LoadAll()
        {
            // The listing procedure takes no arguments, so a null dictionary is passed instead of
            // an empty one.
            System.Collections.Specialized.ListDictionary parameters = null;
            return base.LoadFromSql("PL_AUDITTRAILLOG", parameters);
        }

        /// <summary>
        /// Loads at most the row whose key matches by running PK_AUDITTRAILLOG with one parameter;
        /// virtual, so a subclass may replace the lookup.
        /// </summary>
        public virtual bool LoadByPrimaryKey(int AUDITTRAILLOGID)
        {
            // ListDictionary keeps insertion order and suits this one-entry case; its keys are
            // FbParameter objects and its values are the values to bind.
            System.Collections.Specialized.ListDictionary parameters = new System.Collections.Specialized.ListDictionary();
            // Parameters.AUDITTRAILLOGID builds a new FbParameter named @AUDITTRAILLOGID, and the
            // caller's int becomes the value paired with it. For example, LoadByPrimaryKey(42)
            // produces one entry, @AUDITTRAILLOGID mapped to 42.
            parameters.Add(_AUDITTRAILLOG.Parameters.AUDITTRAILLOGID, AUDITTRAILLOGID);
            // Returns the base class's success flag unchanged; this method does no check of its
            // own on how many rows came back.
            return base.LoadFromSql("PK_AUDITTRAILLOG", parameters);
        }

        #endregion

        #region  Parameters

        /// <summary>
        /// Parameter factory shared by the load helpers, the clause tear-offs and the command
        /// builders, so the name, Firebird type and size of each column are defined once.
        /// </summary>
        protected class Parameters
        {

            /// <summary>
            /// Every getter in this class returns a brand-new FbParameter on each access. Adding
            /// one to a command or clause therefore never shares an instance with another command.
            /// Integer and timestamp parameters pass size 0.
            /// </summary>
            public static FbParameter AUDITTRAILLOGID
            {
                get
                {
                    return new FbParameter("@AUDITTRAILLOGID", FbDbType.Integer, 0);
                }
            }

            public static FbParameter SOURCE
            {
                get
                {
                    // VarChar parameters carry an explicit size; here SOURCE is declared as
                    // VarChar of 50, and ACTION and RECORDTYPE below use 20.
                    return new FbParameter("@SOURCE", FbDbType.VarChar, 50);
                }
            }

            public static FbParameter ACTION
            {
                get
                {
                    return new FbParameter("@ACTION", FbDbType.VarChar, 20);
                }
            }

            public static FbParameter RECORDTYPE
            {
                get
                {
                    return new FbParameter("@RECORDTYPE", FbDbType.VarChar, 20);
                }
            }

            public static FbParameter RECORDSYSTEMID
            {
                get
                {
                    return new FbParameter("@RECORDSYSTEMID", FbDbType.Integer, 0);
                }
            }

            public static FbParameter RECORDDESCRIPTION
            {
                get
                {
                    // RECORDDESCRIPTION is sized 200 characters, larger than the short code-like
                    // columns above it.
                    return new FbParameter("@RECORDDESCRIPTION", FbDbType.VarChar, 200);
                }
            }

            public static FbParameter CHANGEDETAILS
            {
                get
                {
                    // CHANGEDETAILS has the largest size in this class, 1024, among the VarChar
                    // parameters.
                    return new FbParameter("@CHANGEDETAILS", FbDbType.VarChar, 1024);
                }
            }

            public static FbParameter AUDITTIMESTAMP
            {
                get
                {
                    // The only timestamp parameter; it pairs with the DateTime typed property
                    // AUDITTIMESTAMP and, like the integers, passes size 0.
                    return new FbParameter("@AUDITTIMESTAMP", FbDbType.TimeStamp, 0);
                }
            }

            public static FbParameter APPUSERSYSTEMID
            {
                get
                {
                    return new FbParameter("@APPUSERSYSTEMID", FbDbType.Integer, 0);
                }
            }

            public static FbParameter APPUSERLOGIN
            {
                get
                {
                    return new FbParameter("@APPUSERLOGIN", FbDbType.VarChar, 50);
                }
            }

            public static FbParameter APPUSERDISPLAYNAMEANDNUMBER
            {
                get
                {
                    // Sized 160, between the 50 used for APPUSERLOGIN and the 255 used for
                    // COMPUTERNAME and OSACCOUNT.
                    return new FbParameter("@APPUSERDISPLAYNAMEANDNUMBER", FbDbType.VarChar, 160);
                }
            }

            public static FbParameter COMPUTERNAME
            {
                get
                {
                    return new FbParameter("@COMPUTERNAME", FbDbType.VarChar, 255);
                }
            }

            public static FbParameter OSACCOUNT
            {
                get
                {
                    return new FbParameter("@OSACCOUNT", FbDbType.VarChar, 255);
                }
            }

            public static FbParameter TRANSACTIONID
            {
                get
                {
                    // Last of the fourteen parameters; CreateParameters adds it last too, matching
                    // the final placeholder of the insert and update procedure calls.
                    return new FbParameter("@TRANSACTIONID", FbDbType.Integer, 0);
                }
            }

        }
        #endregion

        #region  ColumnNames

        /// <summary>
        /// Database column names. Each property and command in this file looks up row data by these
        /// constants rather than by literal strings.
        /// </summary>
        public class ColumnNames
        {
            /// <summary>
            /// Every constant here has the same text as its PropertyNames counterpart, so the two
            /// lookup tables below map each of the fourteen names to itself.
            /// </summary>
            public const string AUDITTRAILLOGID = "AUDITTRAILLOGID";
            public const string SOURCE = "SOURCE";
            public const string ACTION = "ACTION";
            public const string RECORDTYPE = "RECORDTYPE";
            public const string RECORDSYSTEMID = "RECORDSYSTEMID";
            public const string RECORDDESCRIPTION = "RECORDDESCRIPTION";
            public const string CHANGEDETAILS = "CHANGEDETAILS";
            public const string AUDITTIMESTAMP = "AUDITTIMESTAMP";
            public const string APPUSERSYSTEMID = "APPUSERSYSTEMID";
            public const string APPUSERLOGIN = "APPUSERLOGIN";
            public const string APPUSERDISPLAYNAMEANDNUMBER = "APPUSERDISPLAYNAMEANDNUMBER";
            public const string COMPUTERNAME = "COMPUTERNAME";
            public const string OSACCOUNT = "OSACCOUNT";
            public const string TRANSACTIONID = "TRANSACTIONID";

            /// <summary>
            /// Translates a column name to a property name through a Hashtable that is filled on
            /// the first call and kept for later calls.
            /// </summary>
            static public string ToPropertyName(string columnName)
            {
                // The table is built lazily; the first call pays for filling all fourteen entries,
                // and later calls only do the lookup.
                if (ht == null)
                {
                    ht = new Hashtable();
                    ht[AUDITTRAILLOGID] = _AUDITTRAILLOG.PropertyNames.AUDITTRAILLOGID;
                    ht[SOURCE] = _AUDITTRAILLOG.PropertyNames.SOURCE;
                    ht[ACTION] = _AUDITTRAILLOG.PropertyNames.ACTION;
                    ht[RECORDTYPE] = _AUDITTRAILLOG.PropertyNames.RECORDTYPE;
                    ht[RECORDSYSTEMID] = _AUDITTRAILLOG.PropertyNames.RECORDSYSTEMID;
                    ht[RECORDDESCRIPTION] = _AUDITTRAILLOG.PropertyNames.RECORDDESCRIPTION;
                    ht[CHANGEDETAILS] = _AUDITTRAILLOG.PropertyNames.CHANGEDETAILS;
                    ht[AUDITTIMESTAMP] = _AUDITTRAILLOG.PropertyNames.AUDITTIMESTAMP;
                    ht[APPUSERSYSTEMID] = _AUDITTRAILLOG.PropertyNames.APPUSERSYSTEMID;
                    ht[APPUSERLOGIN] = _AUDITTRAILLOG.PropertyNames.APPUSERLOGIN;
                    ht[APPUSERDISPLAYNAMEANDNUMBER] = _AUDITTRAILLOG.PropertyNames.APPUSERDISPLAYNAMEANDNUMBER;
                    ht[COMPUTERNAME] = _AUDITTRAILLOG.PropertyNames.COMPUTERNAME;
                    ht[OSACCOUNT] = _AUDITTRAILLOG.PropertyNames.OSACCOUNT;
                    ht[TRANSACTIONID] = _AUDITTRAILLOG.PropertyNames.TRANSACTIONID;

                }
                // Hashtable returns null for a missing key, so an unknown name yields null rather
                // than throwing. Keys are compared case-sensitively: ToPropertyName("SOURCE")
                // returns "SOURCE", but ToPropertyName("source") returns null.
                return (string)ht[columnName];
            }

            /// <summary>
            /// Static, so one table is shared by every instance in the process; it is null until
            /// the first ToPropertyName call.
            /// </summary>
            static private System.Collections.Hashtable ht = null;
        }
        #endregion

        #region  PropertyNames

        /// <summary>
        /// Property names as exposed on this entity; they match the typed properties below letter
        /// for letter.
        /// </summary>
        public class PropertyNames
        {
            public const string AUDITTRAILLOGID = "AUDITTRAILLOGID";
            public const string SOURCE = "SOURCE";
            public const string ACTION = "ACTION";
            public const string RECORDTYPE = "RECORDTYPE";
            public const string RECORDSYSTEMID = "RECORDSYSTEMID";
            public const string RECORDDESCRIPTION = "RECORDDESCRIPTION";
            public const string CHANGEDETAILS = "CHANGEDETAILS";
            public const string AUDITTIMESTAMP = "AUDITTIMESTAMP";
            public const string APPUSERSYSTEMID = "APPUSERSYSTEMID";
            public const string APPUSERLOGIN = "APPUSERLOGIN";
            public const string APPUSERDISPLAYNAMEANDNUMBER = "APPUSERDISPLAYNAMEANDNUMBER";
            public const string COMPUTERNAME = "COMPUTERNAME";
            public const string OSACCOUNT = "OSACCOUNT";
            public const string TRANSACTIONID = "TRANSACTIONID";

            /// <summary>
            /// Reverse of ColumnNames.ToPropertyName, built the same lazy way into its own separate
            /// static Hashtable.
            /// </summary>
            static public string ToColumnName(string propertyName)
            {
                if (ht == null)
                {
                    ht = new Hashtable();
                    ht[AUDITTRAILLOGID] = _AUDITTRAILLOG.ColumnNames.AUDITTRAILLOGID;
                    ht[SOURCE] = _AUDITTRAILLOG.ColumnNames.SOURCE;
                    ht[ACTION] = _AUDITTRAILLOG.ColumnNames.ACTION;
                    ht[RECORDTYPE] = _AUDITTRAILLOG.ColumnNames.RECORDTYPE;
                    ht[RECORDSYSTEMID] = _AUDITTRAILLOG.ColumnNames.RECORDSYSTEMID;
                    ht[RECORDDESCRIPTION] = _AUDITTRAILLOG.ColumnNames.RECORDDESCRIPTION;
                    ht[CHANGEDETAILS] = _AUDITTRAILLOG.ColumnNames.CHANGEDETAILS;
                    ht[AUDITTIMESTAMP] = _AUDITTRAILLOG.ColumnNames.AUDITTIMESTAMP;
                    ht[APPUSERSYSTEMID] = _AUDITTRAILLOG.ColumnNames.APPUSERSYSTEMID;
                    ht[APPUSERLOGIN] = _AUDITTRAILLOG.ColumnNames.APPUSERLOGIN;
                    ht[APPUSERDISPLAYNAMEANDNUMBER] = _AUDITTRAILLOG.ColumnNames.APPUSERDISPLAYNAMEANDNUMBER;
                    ht[COMPUTERNAME] = _AUDITTRAILLOG.ColumnNames.COMPUTERNAME;
                    ht[OSACCOUNT] = _AUDITTRAILLOG.ColumnNames.OSACCOUNT;
                    ht[TRANSACTIONID] = _AUDITTRAILLOG.ColumnNames.TRANSACTIONID;

                }
                // An unrecognised or differently cased property name returns null, in the same way
                // as the column lookup.
                return (string)ht[propertyName];
            }

            /// <summary>
            /// Separate from the ColumnNames table; each of the two is filled independently on its
            /// own first use.
            /// </summary>
            static private System.Collections.Hashtable ht = null;
        }
        #endregion

        #region  StringPropertyNames

        /// <summary>
        /// Names of the s_ string properties below, each being the typed property name with an "s_"
        /// prefix, for code that binds to the string forms.
        /// </summary>
        public class StringPropertyNames
        {
            public const string AUDITTRAILLOGID = "s_AUDITTRAILLOGID";
            public const string SOURCE = "s_SOURCE";
            public const string ACTION = "s_ACTION";
            public const string RECORDTYPE = "s_RECORDTYPE";
            public const string RECORDSYSTEMID = "s_RECORDSYSTEMID";
            public const string RECORDDESCRIPTION = "s_RECORDDESCRIPTION";
            public const string CHANGEDETAILS = "s_CHANGEDETAILS";
            public const string AUDITTIMESTAMP = "s_AUDITTIMESTAMP";
            public const string APPUSERSYSTEMID = "s_APPUSERSYSTEMID";
            public const string APPUSERLOGIN = "s_APPUSERLOGIN";
            public const string APPUSERDISPLAYNAMEANDNUMBER = "s_APPUSERDISPLAYNAMEANDNUMBER";
            public const string COMPUTERNAME = "s_COMPUTERNAME";
            public const string OSACCOUNT = "s_OSACCOUNT";
            public const string TRANSACTIONID = "s_TRANSACTIONID";
        }
        #endregion

        #region  Properties

        /// <summary>
        /// Typed accessors hand the column name to the base Get/Set helper for that type. Reading
        /// and writing go through the base entity's current row, so a row must have been loaded or
        /// added first.
        /// </summary>
        public virtual int AUDITTRAILLOGID
        {
            get
            {
                // Reads through base.Getint using the column constant, so renaming a column only
                // needs the ColumnNames constant changed.
                return base.Getint(ColumnNames.AUDITTRAILLOGID);
            }

            set
            {
                // Writes through base.Setint; the int type means a database null cannot be
                // assigned here, and s_AUDITTRAILLOGID is the route for clearing the column.
                base.Setint(ColumnNames.AUDITTRAILLOGID, value);
            }
        }

        /// <summary>
        /// String columns use Getstring/Setstring; the base class receives the value as given, and
        /// this class does not trim it to the declared parameter size.
        /// </summary>
        public virtual System.String SOURCE
        {
            get
            {
                return base.Getstring(ColumnNames.SOURCE);
            }

            set
            {
                base.Setstring(ColumnNames.SOURCE, value);
            }
        }

        public virtual System.String ACTION
        {
            get
            {
                return base.Getstring(ColumnNames.ACTION);
            }

            set
            {
                base.Setstring(ColumnNames.ACTION, value);
            }
        }

        public virtual System.String RECORDTYPE
        {
            get
            {
                return base.Getstring(ColumnNames.RECORDTYPE);
            }

            set
            {
                base.Setstring(ColumnNames.RECORDTYPE, value);
            }
        }

        public virtual int RECORDSYSTEMID
        {
            get
            {
                return base.Getint(ColumnNames.RECORDSYSTEMID);
            }

            set
            {
                base.Setint(ColumnNames.RECORDSYSTEMID, value);
            }
        }

        public virtual System.String RECORDDESCRIPTION
        {
            get
            {
                return base.Getstring(ColumnNames.RECORDDESCRIPTION);
            }

            set
            {
                base.Setstring(ColumnNames.RECORDDESCRIPTION, value);
            }
        }

        public virtual System.String CHANGEDETAILS
        {
            get
            {
                return base.Getstring(ColumnNames.CHANGEDETAILS);
            }

            set
            {
                base.Setstring(ColumnNames.CHANGEDETAILS, value);
            }
        }

        /// <summary>
        /// The timestamp column surfaces as a non-nullable DateTime; use s_AUDITTIMESTAMP to read
        /// or set it as null.
        /// </summary>
        public virtual System.DateTime AUDITTIMESTAMP
        {
            get
            {
                return base.GetDateTime(ColumnNames.AUDITTIMESTAMP);
            }

            set
            {
                base.SetDateTime(ColumnNames.AUDITTIMESTAMP, value);
            }
        }

        public virtual int APPUSERSYSTEMID
        {
            get
            {
                return base.Getint(ColumnNames.APPUSERSYSTEMID);
            }

            set
            {
                base.Setint(ColumnNames.APPUSERSYSTEMID, value);
            }
        }

        public virtual System.String APPUSERLOGIN
        {
            get
            {
                return base.Getstring(ColumnNames.APPUSERLOGIN);
            }

            set
            {
                base.Setstring(ColumnNames.APPUSERLOGIN, value);
            }
        }

        public virtual System.String APPUSERDISPLAYNAMEANDNUMBER
        {
            get
            {
                return base.Getstring(ColumnNames.APPUSERDISPLAYNAMEANDNUMBER);
            }

            set
            {
                base.Setstring(ColumnNames.APPUSERDISPLAYNAMEANDNUMBER, value);
            }
        }

        public virtual System.String COMPUTERNAME
        {
            get
            {
                return base.Getstring(ColumnNames.COMPUTERNAME);
            }

            set
            {
                base.Setstring(ColumnNames.COMPUTERNAME, value);
            }
        }

        public virtual System.String OSACCOUNT
        {
            get
            {
                return base.Getstring(ColumnNames.OSACCOUNT);
            }

            set
            {
                base.Setstring(ColumnNames.OSACCOUNT, value);
            }
        }

        /// <summary>
        /// Stored as an int like the other identifier columns; its parameter is the last one bound
        /// in CreateParameters.
        /// </summary>
        public virtual int TRANSACTIONID
        {
            get
            {
                return base.Getint(ColumnNames.TRANSACTIONID);
            }

            set
            {
                base.Setint(ColumnNames.TRANSACTIONID, value);
            }
        }


        #endregion

        #region String Properties

        /// <summary>
        /// String form of the key column. A null column reads as an empty string, and an empty
        /// string written here sets the column to null. This lets text-based UI binding represent
        /// missing values.
        /// </summary>
        public virtual string s_AUDITTRAILLOGID
        {
            get
            {
                // The null check comes first, so GetintAsString is only called when the column
                // holds a value.
                return base.IsColumnNull(ColumnNames.AUDITTRAILLOGID) ?
                    string.Empty : base.GetintAsString(ColumnNames.AUDITTRAILLOGID);
            }

            set
            {
                // The comparison is with string.Empty, so only "" clears the column. A null value
                // is not equal to string.Empty and falls to the else branch. There SetintAsString
                // produces an int, which is then assigned through the typed property.
                if (string.Empty == value)
                    this.SetColumnNull(ColumnNames.AUDITTRAILLOGID);
                else
                    this.AUDITTRAILLOGID = base.SetintAsString(ColumnNames.AUDITTRAILLOGID, value);
            }
        }

        public virtual string s_SOURCE
        {
            get
            {
                // Same null-to-empty pattern as the integer form, so a null SOURCE and an empty
                // one both read back as "".
                return base.IsColumnNull(ColumnNames.SOURCE) ?
                    string.Empty : base.GetstringAsString(ColumnNames.SOURCE);
            }

            set
            {
                // Because "" means null here, an empty SOURCE cannot be stored as an empty string
                // through this property; it is always written as a database null.
                if (string.Empty == value)
                    this.SetColumnNull(ColumnNames.SOURCE);
                else
                    this.SOURCE = base.SetstringAsString(ColumnNames.SOURCE, value);
            }
        }

        public virtual string s_ACTION
        {
            get
            {
                return base.IsColumnNull(ColumnNames.ACTION) ?
                    string.Empty : base.GetstringAsString(ColumnNames.ACTION);
            }

            set
            {
                if (string.Empty == value)
                    this.SetColumnNull(ColumnNames.ACTION);
                else
                    this.ACTION = base.SetstringAsString(ColumnNames.ACTION, value);
            }
        }

        public virtual string s_RECORDTYPE
        {
            get
            {
                return base.IsColumnNull(ColumnNames.RECORDTYPE) ?
                    string.Empty : base.GetstringAsString(ColumnNames.RECORDTYPE);
            }

            set
            {
                if (string.Empty == value)
                    this.SetColumnNull(ColumnNames.RECORDTYPE);
                else
                    this.RECORDTYPE = base.SetstringAsString(ColumnNames.RECORDTYPE, value);
            }
        }

        /// <summary>
        /// Example round trip: setting s_RECORDSYSTEMID = "17" sends "17" to SetintAsString, and
        /// its result is assigned to RECORDSYSTEMID. Setting it to "" makes the column null, after
        /// which s_RECORDSYSTEMID reads "".
        /// </summary>
        public virtual string s_RECORDSYSTEMID
        {
            get
            {
                return base.IsColumnNull(ColumnNames.RECORDSYSTEMID) ?
                    string.Empty : base.GetintAsString(ColumnNames.RECORDSYSTEMID);
            }

            set
            {
                if (string.Empty == value)
                    this.SetColumnNull(ColumnNames.RECORDSYSTEMID);
                else
                    this.RECORDSYSTEMID = base.SetintAsString(ColumnNames.RECORDSYSTEMID, value);
            }
        }

        public virtual string s_RECORDDESCRIPTION
        {
            get
            {
                return base.IsColumnNull(ColumnNames.RECORDDESCRIPTION) ?
                    string.Empty : base.GetstringAsString(ColumnNames.RECORDDESCRIPTION);
            }

            set
            {
                if (string.Empty == value)
                    this.SetColumnNull(ColumnNames.RECORDDESCRIPTION);
                else
                    this.RECORDDESCRIPTION = base.SetstringAsString(ColumnNames.RECORDDESCRIPTION, value);
            }
        }

        public virtual string s_CHANGEDETAILS
        {
            get
            {
                // The longest text column follows the same rule; clearing it with "" stores null,
                // not an empty string.
                return base.IsColumnNull(ColumnNames.CHANGEDETAILS) ?
                    string.Empty : base.GetstringAsString(ColumnNames.CHANGEDETAILS);
            }

            set
            {
                if (string.Empty == value)
                    this.SetColumnNull(ColumnNames.CHANGEDETAILS);
                else
                    this.CHANGEDETAILS = base.SetstringAsString(ColumnNames.CHANGEDETAILS, value);
            }
        }

        public virtual string s_AUDITTIMESTAMP
        {
            get
            {
                // Null timestamps read as "", otherwise the text comes from GetDateTimeAsString,
                // so the format is whatever the base helper produces.
                return base.IsColumnNull(ColumnNames.AUDITTIMESTAMP) ?
                    string.Empty : base.GetDateTimeAsString(ColumnNames.AUDITTIMESTAMP);
            }

            set
            {
                // A non-empty string is handed to SetDateTimeAsString, and the DateTime it returns
                // is assigned through AUDITTIMESTAMP; "" instead nulls the column.
                if (string.Empty == value)
                    this.SetColumnNull(ColumnNames.AUDITTIMESTAMP);
                else
                    this.AUDITTIMESTAMP = base.SetDateTimeAsString(ColumnNames.AUDITTIMESTAMP, value);
            }
        }

        public virtual string s_APPUSERSYSTEMID
        {
            get
            {
                // Integer columns such as APPUSERSYSTEMID use the Getint/SetintAsString pair, just
                // as the key does.
                return base.IsColumnNull(ColumnNames.APPUSERSYSTEMID) ?
                    string.Empty : base.GetintAsString(ColumnNames.APPUSERSYSTEMID);
            }

            set
            {
                if (string.Empty == value)
                    this.SetColumnNull(ColumnNames.APPUSERSYSTEMID);
                else
                    this.APPUSERSYSTEMID = base.SetintAsString(ColumnNames.APPUSERSYSTEMID, value);
            }
        }

        public virtual string s_APPUSERLOGIN
        {
            get
            {
                return base.IsColumnNull(ColumnNames.APPUSERLOGIN) ?
                    string.Empty : base.GetstringAsString(ColumnNames.APPUSERLOGIN);
            }

            set
            {
                if (string.Empty == value)
                    this.SetColumnNull(ColumnNames.APPUSERLOGIN);
                else
                    this.APPUSERLOGIN = base.SetstringAsString(ColumnNames.APPUSERLOGIN, value);
            }
        }

        public virtual string s_APPUSERDISPLAYNAMEANDNUMBER
        {
            get
            {
                return base.IsColumnNull(ColumnNames.APPUSERDISPLAYNAMEANDNUMBER) ?
                    string.Empty : base.GetstringAsString(ColumnNames.APPUSERDISPLAYNAMEANDNUMBER);
            }

            set
            {
                if (string.Empty == value)
                    this.SetColumnNull(ColumnNames.APPUSERDISPLAYNAMEANDNUMBER);
                else
                    this.APPUSERDISPLAYNAMEANDNUMBER = base.SetstringAsString(ColumnNames.APPUSERDISPLAYNAMEANDNUMBER, value);
            }
        }

        public virtual string s_COMPUTERNAME
        {
            get
            {
                return base.IsColumnNull(ColumnNames.COMPUTERNAME) ?
                    string.Empty : base.GetstringAsString(ColumnNames.COMPUTERNAME);
            }

            set
            {
                if (string.Empty == value)
                    this.SetColumnNull(ColumnNames.COMPUTERNAME);
                else
                    this.COMPUTERNAME = base.SetstringAsString(ColumnNames.COMPUTERNAME, value);
            }
        }

        public virtual string s_OSACCOUNT
        {
            get
            {
                return base.IsColumnNull(ColumnNames.OSACCOUNT) ?
                    string.Empty : base.GetstringAsString(ColumnNames.OSACCOUNT);
            }

            set
            {
                if (string.Empty == value)
                    this.SetColumnNull(ColumnNames.OSACCOUNT);
                else
                    this.OSACCOUNT = base.SetstringAsString(ColumnNames.OSACCOUNT, value);
            }
        }

        public virtual string s_TRANSACTIONID
        {
            get
            {
                // Last string accessor; like the others it turns a null TRANSACTIONID into "" on
                // read and "" into null on write.
                return base.IsColumnNull(ColumnNames.TRANSACTIONID) ?
                    string.Empty : base.GetintAsString(ColumnNames.TRANSACTIONID);
            }

            set
            {
                if (string.Empty == value)
                    this.SetColumnNull(ColumnNames.TRANSACTIONID);
                else
                    this.TRANSACTIONID = base.SetintAsString(ColumnNames.TRANSACTIONID, value);
            }
        }


        #endregion

        #region Where Clause
        /// <summary>
        /// Each entity has one WhereClause, created on first access and kept until FlushData clears
        /// it.
        /// </summary>
        public _AUDITTRAILLOG.WhereClause Where
        {
            get
            {
                // The clause is built with this entity, so the parameters it creates are added to
                // this entity's Query and not to a shared one.
                if (_whereClause == null)
                {
                    _whereClause = new _AUDITTRAILLOG.WhereClause(this);
                }

                return _whereClause;
            }
        }

        /// <summary>
        /// Filter builder with two ways in. The cached per-column properties below return the same
        /// parameter on every access. The TearOff properties add a new parameter on every access,
        /// which is needed to filter one column more than once.
        /// </summary>
        public class WhereClause
        {
            /// <summary>
            /// Typed as BusinessEntity, the base type, and only the entity's Query is used
            /// afterwards.
            /// </summary>
            public WhereClause(BusinessEntity entity)
            {
                _entity = entity;
            }

            /// <summary>
            /// Lazily created, one per WhereClause; the cached column properties below all go
            /// through it on their first access.
            /// </summary>
            public _AUDITTRAILLOG.WhereClause.TearOffWhereParameter TearOff
            {
                get
                {
                    if (_tearOff == null)
                    {
                        _tearOff = new _AUDITTRAILLOG.WhereClause.TearOffWhereParameter(this);
                    }

                    return _tearOff;
                }
            }

            #region WhereParameter TearOff's
            /// <summary>
            /// Every getter in this class constructs a WhereParameter and registers it with the
            /// Query immediately. Reading the same property twice therefore adds two separate
            /// conditions.
            /// </summary>
            public class TearOffWhereParameter
            {
                public TearOffWhereParameter(_AUDITTRAILLOG.WhereClause clause)
                {
                    _clause = clause;
                }

                public WhereParameter AUDITTRAILLOGID
                {
                    get
                    {
                        // The column name and a fresh FbParameter from the Parameters factory are
                        // paired in the new WhereParameter.
                        WhereParameter parm = new WhereParameter(_AUDITTRAILLOG.ColumnNames.AUDITTRAILLOGID, _AUDITTRAILLOG.Parameters.AUDITTRAILLOGID);
                        // Reaching _clause._entity works because C# lets a nested class read
                        // private fields of its containing class. Registration happens here,
                        // before the caller has set any value or operator on the returned
                        // parameter.
                        _clause._entity.Query.AddWhereParameter(parm);
                        // The caller receives the same object that is already in the Query, so
                        // values set on it afterwards are seen by the query.
                        return parm;
                    }
                }

                public WhereParameter SOURCE
                {
                    get
                    {
                        WhereParameter parm = new WhereParameter(_AUDITTRAILLOG.ColumnNames.SOURCE, _AUDITTRAILLOG.Parameters.SOURCE);
                        _clause._entity.Query.AddWhereParameter(parm);
                        return parm;
                    }
                }

                public WhereParameter ACTION
                {
                    get
                    {
                        WhereParameter parm = new WhereParameter(_AUDITTRAILLOG.ColumnNames.ACTION, _AUDITTRAILLOG.Parameters.ACTION);
                        _clause._entity.Query.AddWhereParameter(parm);
                        return parm;
                    }
                }

                public WhereParameter RECORDTYPE
                {
                    get
                    {
                        WhereParameter parm = new WhereParameter(_AUDITTRAILLOG.ColumnNames.RECORDTYPE, _AUDITTRAILLOG.Parameters.RECORDTYPE);
                        _clause._entity.Query.AddWhereParameter(parm);
                        return parm;
                    }
                }

                public WhereParameter RECORDSYSTEMID
                {
                    get
                    {
                        WhereParameter parm = new WhereParameter(_AUDITTRAILLOG.ColumnNames.RECORDSYSTEMID, _AUDITTRAILLOG.Parameters.RECORDSYSTEMID);
                        _clause._entity.Query.AddWhereParameter(parm);
                        return parm;
                    }
                }

                public WhereParameter RECORDDESCRIPTION
                {
                    get
                    {
                        WhereParameter parm = new WhereParameter(_AUDITTRAILLOG.ColumnNames.RECORDDESCRIPTION, _AUDITTRAILLOG.Parameters.RECORDDESCRIPTION);
                        _clause._entity.Query.AddWhereParameter(parm);
                        return parm;
                    }
                }

                public WhereParameter CHANGEDETAILS
                {
                    get
                    {
                        WhereParameter parm = new WhereParameter(_AUDITTRAILLOG.ColumnNames.CHANGEDETAILS, _AUDITTRAILLOG.Parameters.CHANGEDETAILS);
                        _clause._entity.Query.AddWhereParameter(parm);
                        return parm;
                    }
                }

                public WhereParameter AUDITTIMESTAMP
                {
                    get
                    {
                        // Timestamp filters take the same path as the others; ranges would need
                        // two AUDITTIMESTAMP tear-offs, since the cached property returns only one
                        // parameter.
                        WhereParameter parm = new WhereParameter(_AUDITTRAILLOG.ColumnNames.AUDITTIMESTAMP, _AUDITTRAILLOG.Parameters.AUDITTIMESTAMP);
                        _clause._entity.Query.AddWhereParameter(parm);
                        return parm;
                    }
                }

                public WhereParameter APPUSERSYSTEMID
                {
                    get
                    {
                        WhereParameter parm = new WhereParameter(_AUDITTRAILLOG.ColumnNames.APPUSERSYSTEMID, _AUDITTRAILLOG.Parameters.APPUSERSYSTEMID);
                        _clause._entity.Query.AddWhereParameter(parm);
                        return parm;
                    }
                }

                public WhereParameter APPUSERLOGIN
                {
                    get
                    {
                        WhereParameter parm = new WhereParameter(_AUDITTRAILLOG.ColumnNames.APPUSERLOGIN, _AUDITTRAILLOG.Parameters.APPUSERLOGIN);
                        _clause._entity.Query.AddWhereParameter(parm);
                        return parm;
                    }
                }

                public WhereParameter APPUSERDISPLAYNAMEANDNUMBER
                {
                    get
                    {
                        WhereParameter parm = new WhereParameter(_AUDITTRAILLOG.ColumnNames.APPUSERDISPLAYNAMEANDNUMBER, _AUDITTRAILLOG.Parameters.APPUSERDISPLAYNAMEANDNUMBER);
                        _clause._entity.Query.AddWhereParameter(parm);
                        return parm;
                    }
                }

                public WhereParameter COMPUTERNAME
                {
                    get
                    {
                        WhereParameter parm = new WhereParameter(_AUDITTRAILLOG.ColumnNames.COMPUTERNAME, _AUDITTRAILLOG.Parameters.COMPUTERNAME);
                        _clause._entity.Query.AddWhereParameter(parm);
                        return parm;
                    }
                }

                public WhereParameter OSACCOUNT
                {
                    get
                    {
                        WhereParameter parm = new WhereParameter(_AUDITTRAILLOG.ColumnNames.OSACCOUNT, _AUDITTRAILLOG.Parameters.OSACCOUNT);
                        _clause._entity.Query.AddWhereParameter(parm);
                        return parm;
                    }
                }

                public WhereParameter TRANSACTIONID
                {
                    get
                    {
                        WhereParameter parm = new WhereParameter(_AUDITTRAILLOG.ColumnNames.TRANSACTIONID, _AUDITTRAILLOG.Parameters.TRANSACTIONID);
                        _clause._entity.Query.AddWhereParameter(parm);
                        return parm;
                    }
                }

                /// <summary>
                /// Back-reference to the owning WhereClause, through which each getter reaches the
                /// entity's Query.
                /// </summary>
                private _AUDITTRAILLOG.WhereClause _clause;
            }
            #endregion

            /// <summary>
            /// First access creates and registers one parameter through TearOff; later accesses
            /// return that cached one, so repeated reads add no extra conditions.
            /// </summary>
            public WhereParameter AUDITTRAILLOGID
            {
                get
                {
                    // The null check is what prevents a second registration; once WhereClauseReset
                    // has cleared the field, the next access registers a new parameter.
                    if (_AUDITTRAILLOGID_W == null)
                    {
                        _AUDITTRAILLOGID_W = TearOff.AUDITTRAILLOGID;
                    }

                    return _AUDITTRAILLOGID_W;
                }
            }

            public WhereParameter SOURCE
            {
                get
                {
                    if (_SOURCE_W == null)
                    {
                        _SOURCE_W = TearOff.SOURCE;
                    }

                    return _SOURCE_W;
                }
            }

            public WhereParameter ACTION
            {
                get
                {
                    if (_ACTION_W == null)
                    {
                        _ACTION_W = TearOff.ACTION;
                    }

                    return _ACTION_W;
                }
            }

            public WhereParameter RECORDTYPE
            {
                get
                {
                    if (_RECORDTYPE_W == null)
                    {
                        _RECORDTYPE_W = TearOff.RECORDTYPE;
                    }

                    return _RECORDTYPE_W;
                }
            }

            public WhereParameter RECORDSYSTEMID
            {
                get
                {
                    if (_RECORDSYSTEMID_W == null)
                    {
                        _RECORDSYSTEMID_W = TearOff.RECORDSYSTEMID;
                    }

                    return _RECORDSYSTEMID_W;
                }
            }

            public WhereParameter RECORDDESCRIPTION
            {
                get
                {
                    if (_RECORDDESCRIPTION_W == null)
                    {
                        _RECORDDESCRIPTION_W = TearOff.RECORDDESCRIPTION;
                    }

                    return _RECORDDESCRIPTION_W;
                }
            }

            public WhereParameter CHANGEDETAILS
            {
                get
                {
                    if (_CHANGEDETAILS_W == null)
                    {
                        _CHANGEDETAILS_W = TearOff.CHANGEDETAILS;
                    }

                    return _CHANGEDETAILS_W;
                }
            }

            public WhereParameter AUDITTIMESTAMP
            {
                get
                {
                    if (_AUDITTIMESTAMP_W == null)
                    {
                        _AUDITTIMESTAMP_W = TearOff.AUDITTIMESTAMP;
                    }

                    return _AUDITTIMESTAMP_W;
                }
            }

            public WhereParameter APPUSERSYSTEMID
            {
                get
                {
                    if (_APPUSERSYSTEMID_W == null)
                    {
                        _APPUSERSYSTEMID_W = TearOff.APPUSERSYSTEMID;
                    }

                    return _APPUSERSYSTEMID_W;
                }
            }

            public WhereParameter APPUSERLOGIN
            {
                get
                {
                    if (_APPUSERLOGIN_W == null)
                    {
                        _APPUSERLOGIN_W = TearOff.APPUSERLOGIN;
                    }

                    return _APPUSERLOGIN_W;
                }
            }

            public WhereParameter APPUSERDISPLAYNAMEANDNUMBER
            {
                get
                {
                    if (_APPUSERDISPLAYNAMEANDNUMBER_W == null)
                    {
                        _APPUSERDISPLAYNAMEANDNUMBER_W = TearOff.APPUSERDISPLAYNAMEANDNUMBER;
                    }

                    return _APPUSERDISPLAYNAMEANDNUMBER_W;
                }
            }

            public WhereParameter COMPUTERNAME
            {
                get
                {
                    if (_COMPUTERNAME_W == null)
                    {
                        _COMPUTERNAME_W = TearOff.COMPUTERNAME;
                    }

                    return _COMPUTERNAME_W;
                }
            }

            public WhereParameter OSACCOUNT
            {
                get
                {
                    if (_OSACCOUNT_W == null)
                    {
                        _OSACCOUNT_W = TearOff.OSACCOUNT;
                    }

                    return _OSACCOUNT_W;
                }
            }

            public WhereParameter TRANSACTIONID
            {
                get
                {
                    if (_TRANSACTIONID_W == null)
                    {
                        _TRANSACTIONID_W = TearOff.TRANSACTIONID;
                    }

                    return _TRANSACTIONID_W;
                }
            }

            /// <summary>
            /// Restores the clause to its starting state. Each cached column parameter is forgotten
            /// and the entity's Query drops all its where parameters. That includes the ones added
            /// directly through TearOff.
            /// </summary>
            public void WhereClauseReset()
            {

                // The fourteen cached fields are cleared before the Query is flushed, so no field
                // still points at a parameter the Query has discarded.
                _AUDITTRAILLOGID_W = null;
                _SOURCE_W = null;
                _ACTION_W = null;
                _RECORDTYPE_W = null;
                _RECORDSYSTEMID_W = null;
                _RECORDDESCRIPTION_W = null;
                _CHANGEDETAILS_W = null;
                _AUDITTIMESTAMP_W = null;
                _APPUSERSYSTEMID_W = null;
                _APPUSERLOGIN_W = null;
                _APPUSERDISPLAYNAMEANDNUMBER_W = null;
                _COMPUTERNAME_W = null;
                _OSACCOUNT_W = null;
                _TRANSACTIONID_W = null;

                // Flushes every where parameter on the Query, not only those cached here; TearOff
                // parameters added earlier are removed as well.
                _entity.Query.FlushWhereParameters();
            }

            /// <summary>
            /// The tear-off is left in place by WhereClauseReset; it keeps no per-column state of
            /// its own, so it is reused.
            /// </summary>
            private _AUDITTRAILLOG.WhereClause.TearOffWhereParameter _tearOff;

            /// <summary>
            /// The entity whose Query receives the parameters; it is set once in the constructor
            /// and never changed.
            /// </summary>
            private BusinessEntity _entity;

            /// <summary>
            /// One cache field per column follows; each stays null until its property is first
            /// read, and becomes null again on WhereClauseReset.
            /// </summary>
            private WhereParameter _AUDITTRAILLOGID_W = null;

            private WhereParameter _SOURCE_W = null;

            private WhereParameter _ACTION_W = null;

            private WhereParameter _RECORDTYPE_W = null;

            private WhereParameter _RECORDSYSTEMID_W = null;

            private WhereParameter _RECORDDESCRIPTION_W = null;

            private WhereParameter _CHANGEDETAILS_W = null;

            private WhereParameter _AUDITTIMESTAMP_W = null;

            private WhereParameter _APPUSERSYSTEMID_W = null;

            private WhereParameter _APPUSERLOGIN_W = null;

            private WhereParameter _APPUSERDISPLAYNAMEANDNUMBER_W = null;

            private WhereParameter _COMPUTERNAME_W = null;

            private WhereParameter _OSACCOUNT_W = null;

            private WhereParameter _TRANSACTIONID_W = null;

        }
        #endregion

        #region Aggregate Clause
        /// <summary>
        /// Lazily built like Where, one per entity, and cleared by FlushData.
        /// </summary>
        public _AUDITTRAILLOG.AggregateClause Aggregate
        {
            get
            {
                if (_aggregateClause == null)
                {
                    _aggregateClause = new _AUDITTRAILLOG.AggregateClause(this);
                }

                return _aggregateClause;
            }
        }

        /// <summary>
        /// Mirrors WhereClause for aggregate parameters: cached per-column properties add a
        /// parameter once, and TearOff adds one on every access.
        /// </summary>
        public class AggregateClause
        {
            public AggregateClause(BusinessEntity entity)
            {
                _entity = entity;
            }

            /// <summary>
            /// Created on first use and then reused by the cached column properties of this clause.
            /// </summary>
            public _AUDITTRAILLOG.AggregateClause.TearOffAggregateParameter TearOff
            {
                get
                {
                    if (_tearOff == null)
                    {
                        _tearOff = new _AUDITTRAILLOG.AggregateClause.TearOffAggregateParameter(this);
                    }

                    return _tearOff;
                }
            }

            #region AggregateParameter TearOff's
            /// <summary>
            /// Each getter builds an AggregateParameter from the column name and a fresh
            /// FbParameter, then adds it to the entity's Query at once.
            /// </summary>
            public class TearOffAggregateParameter
            {
                public TearOffAggregateParameter(_AUDITTRAILLOG.AggregateClause clause)
                {
                    _clause = clause;
                }

                public AggregateParameter AUDITTRAILLOGID
                {
                    get
                    {
                        AggregateParameter parm = new AggregateParameter(_AUDITTRAILLOG.ColumnNames.AUDITTRAILLOGID, _AUDITTRAILLOG.Parameters.AUDITTRAILLOGID);
                        // Registration happens as soon as the property is read, so merely reading
                        // a TearOff property changes the query.
                        _clause._entity.Query.AddAggregateParameter(parm);
                        return parm;
                    }
                }

                public AggregateParameter SOURCE
                {
                    get
                    {
                        AggregateParameter parm = new AggregateParameter(_AUDITTRAILLOG.ColumnNames.SOURCE, _AUDITTRAILLOG.Parameters.SOURCE);
                        _clause._entity.Query.AddAggregateParameter(parm);
                        return parm;
                    }
                }

                public AggregateParameter ACTION
                {
                    get
                    {
                        AggregateParameter parm = new AggregateParameter(_AUDITTRAILLOG.ColumnNames.ACTION, _AUDITTRAILLOG.Parameters.ACTION);
                        _clause._entity.Query.AddAggregateParameter(parm);
                        return parm;
                    }
                }

                public AggregateParameter RECORDTYPE
                {
                    get
                    {
                        AggregateParameter parm = new AggregateParameter(_AUDITTRAILLOG.ColumnNames.RECORDTYPE, _AUDITTRAILLOG.Parameters.RECORDTYPE);
                        _clause._entity.Query.AddAggregateParameter(parm);
                        return parm;
                    }
                }

                public AggregateParameter RECORDSYSTEMID
                {
                    get
                    {
                        AggregateParameter parm = new AggregateParameter(_AUDITTRAILLOG.ColumnNames.RECORDSYSTEMID, _AUDITTRAILLOG.Parameters.RECORDSYSTEMID);
                        _clause._entity.Query.AddAggregateParameter(parm);
                        return parm;
                    }
                }

                public AggregateParameter RECORDDESCRIPTION
                {
                    get
                    {
                        AggregateParameter parm = new AggregateParameter(_AUDITTRAILLOG.ColumnNames.RECORDDESCRIPTION, _AUDITTRAILLOG.Parameters.RECORDDESCRIPTION);
                        _clause._entity.Query.AddAggregateParameter(parm);
                        return parm;
                    }
                }

                public AggregateParameter CHANGEDETAILS
                {
                    get
                    {
                        AggregateParameter parm = new AggregateParameter(_AUDITTRAILLOG.ColumnNames.CHANGEDETAILS, _AUDITTRAILLOG.Parameters.CHANGEDETAILS);
                        _clause._entity.Query.AddAggregateParameter(parm);
                        return parm;
                    }
                }

                public AggregateParameter AUDITTIMESTAMP
                {
                    get
                    {
                        AggregateParameter parm = new AggregateParameter(_AUDITTRAILLOG.ColumnNames.AUDITTIMESTAMP, _AUDITTRAILLOG.Parameters.AUDITTIMESTAMP);
                        _clause._entity.Query.AddAggregateParameter(parm);
                        return parm;
                    }
                }

                public AggregateParameter APPUSERSYSTEMID
                {
                    get
                    {
                        AggregateParameter parm = new AggregateParameter(_AUDITTRAILLOG.ColumnNames.APPUSERSYSTEMID, _AUDITTRAILLOG.Parameters.APPUSERSYSTEMID);
                        _clause._entity.Query.AddAggregateParameter(parm);
                        return parm;
                    }
                }

                public AggregateParameter APPUSERLOGIN
                {
                    get
                    {
                        AggregateParameter parm = new AggregateParameter(_AUDITTRAILLOG.ColumnNames.APPUSERLOGIN, _AUDITTRAILLOG.Parameters.APPUSERLOGIN);
                        _clause._entity.Query.AddAggregateParameter(parm);
                        return parm;
                    }
                }

                public AggregateParameter APPUSERDISPLAYNAMEANDNUMBER
                {
                    get
                    {
                        AggregateParameter parm = new AggregateParameter(_AUDITTRAILLOG.ColumnNames.APPUSERDISPLAYNAMEANDNUMBER, _AUDITTRAILLOG.Parameters.APPUSERDISPLAYNAMEANDNUMBER);
                        _clause._entity.Query.AddAggregateParameter(parm);
                        return parm;
                    }
                }

                public AggregateParameter COMPUTERNAME
                {
                    get
                    {
                        AggregateParameter parm = new AggregateParameter(_AUDITTRAILLOG.ColumnNames.COMPUTERNAME, _AUDITTRAILLOG.Parameters.COMPUTERNAME);
                        _clause._entity.Query.AddAggregateParameter(parm);
                        return parm;
                    }
                }

                public AggregateParameter OSACCOUNT
                {
                    get
                    {
                        AggregateParameter parm = new AggregateParameter(_AUDITTRAILLOG.ColumnNames.OSACCOUNT, _AUDITTRAILLOG.Parameters.OSACCOUNT);
                        _clause._entity.Query.AddAggregateParameter(parm);
                        return parm;
                    }
                }

                public AggregateParameter TRANSACTIONID
                {
                    get
                    {
                        AggregateParameter parm = new AggregateParameter(_AUDITTRAILLOG.ColumnNames.TRANSACTIONID, _AUDITTRAILLOG.Parameters.TRANSACTIONID);
                        _clause._entity.Query.AddAggregateParameter(parm);
                        return parm;
                    }
                }

                /// <summary>
                /// Back-reference to the owning AggregateClause; its private _entity is reachable
                /// because this class is nested inside it.
                /// </summary>
                private _AUDITTRAILLOG.AggregateClause _clause;
            }
            #endregion

            /// <summary>
            /// Cached the same way as the where properties. The fields keep the _W suffix even
            /// though they hold aggregate parameters.
            /// </summary>
            public AggregateParameter AUDITTRAILLOGID
            {
                get
                {
                    if (_AUDITTRAILLOGID_W == null)
                    {
                        _AUDITTRAILLOGID_W = TearOff.AUDITTRAILLOGID;
                    }

                    return _AUDITTRAILLOGID_W;
                }
            }

            public AggregateParameter SOURCE
            {
                get
                {
                    if (_SOURCE_W == null)
                    {
                        _SOURCE_W = TearOff.SOURCE;
                    }

                    return _SOURCE_W;
                }
            }

            public AggregateParameter ACTION
            {
                get
                {
                    if (_ACTION_W == null)
                    {
                        _ACTION_W = TearOff.ACTION;
                    }

                    return _ACTION_W;
                }
            }

            public AggregateParameter RECORDTYPE
            {
                get
                {
                    if (_RECORDTYPE_W == null)
                    {
                        _RECORDTYPE_W = TearOff.RECORDTYPE;
                    }

                    return _RECORDTYPE_W;
                }
            }

            public AggregateParameter RECORDSYSTEMID
            {
                get
                {
                    if (_RECORDSYSTEMID_W == null)
                    {
                        _RECORDSYSTEMID_W = TearOff.RECORDSYSTEMID;
                    }

                    return _RECORDSYSTEMID_W;
                }
            }

            public AggregateParameter RECORDDESCRIPTION
            {
                get
                {
                    if (_RECORDDESCRIPTION_W == null)
                    {
                        _RECORDDESCRIPTION_W = TearOff.RECORDDESCRIPTION;
                    }

                    return _RECORDDESCRIPTION_W;
                }
            }

            public AggregateParameter CHANGEDETAILS
            {
                get
                {
                    if (_CHANGEDETAILS_W == null)
                    {
                        _CHANGEDETAILS_W = TearOff.CHANGEDETAILS;
                    }

                    return _CHANGEDETAILS_W;
                }
            }

            public AggregateParameter AUDITTIMESTAMP
            {
                get
                {
                    if (_AUDITTIMESTAMP_W == null)
                    {
                        _AUDITTIMESTAMP_W = TearOff.AUDITTIMESTAMP;
                    }

                    return _AUDITTIMESTAMP_W;
                }
            }

            public AggregateParameter APPUSERSYSTEMID
            {
                get
                {
                    if (_APPUSERSYSTEMID_W == null)
                    {
                        _APPUSERSYSTEMID_W = TearOff.APPUSERSYSTEMID;
                    }

                    return _APPUSERSYSTEMID_W;
                }
            }

            public AggregateParameter APPUSERLOGIN
            {
                get
                {
                    if (_APPUSERLOGIN_W == null)
                    {
                        _APPUSERLOGIN_W = TearOff.APPUSERLOGIN;
                    }

                    return _APPUSERLOGIN_W;
                }
            }

            public AggregateParameter APPUSERDISPLAYNAMEANDNUMBER
            {
                get
                {
                    if (_APPUSERDISPLAYNAMEANDNUMBER_W == null)
                    {
                        _APPUSERDISPLAYNAMEANDNUMBER_W = TearOff.APPUSERDISPLAYNAMEANDNUMBER;
                    }

                    return _APPUSERDISPLAYNAMEANDNUMBER_W;
                }
            }

            public AggregateParameter COMPUTERNAME
            {
                get
                {
                    if (_COMPUTERNAME_W == null)
                    {
                        _COMPUTERNAME_W = TearOff.COMPUTERNAME;
                    }

                    return _COMPUTERNAME_W;
                }
            }

            public AggregateParameter OSACCOUNT
            {
                get
                {
                    if (_OSACCOUNT_W == null)
                    {
                        _OSACCOUNT_W = TearOff.OSACCOUNT;
                    }

                    return _OSACCOUNT_W;
                }
            }

            public AggregateParameter TRANSACTIONID
            {
                get
                {
                    if (_TRANSACTIONID_W == null)
                    {
                        _TRANSACTIONID_W = TearOff.TRANSACTIONID;
                    }

                    return _TRANSACTIONID_W;
                }
            }

            /// <summary>
            /// Clears every cached aggregate parameter and then flushes all aggregate parameters
            /// from the Query. Where parameters are not touched.
            /// </summary>
            public void AggregateClauseReset()
            {

                _AUDITTRAILLOGID_W = null;
                _SOURCE_W = null;
                _ACTION_W = null;
                _RECORDTYPE_W = null;
                _RECORDSYSTEMID_W = null;
                _RECORDDESCRIPTION_W = null;
                _CHANGEDETAILS_W = null;
                _AUDITTIMESTAMP_W = null;
                _APPUSERSYSTEMID_W = null;
                _APPUSERLOGIN_W = null;
                _APPUSERDISPLAYNAMEANDNUMBER_W = null;
                _COMPUTERNAME_W = null;
                _OSACCOUNT_W = null;
                _TRANSACTIONID_W = null;

                // Called after the fields are nulled, so the next cached property read registers a
                // new aggregate parameter with the emptied Query.
                _entity.Query.FlushAggregateParameters();
            }

            /// <summary>
            /// Survives AggregateClauseReset and is reused, since it holds only the clause
            /// reference.
            /// </summary>
            private _AUDITTRAILLOG.AggregateClause.TearOffAggregateParameter _tearOff;

            /// <summary>
            /// Fixed at construction; every aggregate parameter from this clause goes to this
            /// entity's Query.
            /// </summary>
            private BusinessEntity _entity;

            /// <summary>
            /// Fourteen cache fields, one per column, each null until first read and reset together
            /// by AggregateClauseReset.
            /// </summary>
            private AggregateParameter _AUDITTRAILLOGID_W = null;

            private AggregateParameter _SOURCE_W = null;

            private AggregateParameter _ACTION_W = null;

            private AggregateParameter _RECORDTYPE_W = null;

            private AggregateParameter _RECORDSYSTEMID_W = null;

            private AggregateParameter _RECORDDESCRIPTION_W = null;

            private AggregateParameter _CHANGEDETAILS_W = null;

            private AggregateParameter _AUDITTIMESTAMP_W = null;

            private AggregateParameter _APPUSERSYSTEMID_W = null;

            private AggregateParameter _APPUSERLOGIN_W = null;

            private AggregateParameter _APPUSERDISPLAYNAMEANDNUMBER_W = null;

            private AggregateParameter _COMPUTERNAME_W = null;

            private AggregateParameter _OSACCOUNT_W = null;

            private AggregateParameter _TRANSACTIONID_W = null;

        }
        #endregion

        /// <summary>
        /// Builds the command the base class uses to insert new rows. The command is given no
        /// connection here.
        /// </summary>
        protected override IDbCommand GetInsertCommand()
        {
            FbCommand cmd = new FbCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            // Positional call with fourteen placeholders, one for each parameter CreateParameters
            // adds. Their order, key first and TRANSACTIONID last, must match the procedure's
            // argument order.
            cmd.CommandText = "EXECUTE PROCEDURE PI_AUDITTRAILLOG (?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
            // Adds all fourteen parameters in the placeholder order; the returned command is the
            // same object, so the return value is not needed.
            CreateParameters(cmd);

            FbParameter p;
            // The name lookup builds a fresh FbParameter only to read its name, @AUDITTRAILLOGID,
            // and uses that name to find the parameter already added to cmd.
            p = cmd.Parameters[Parameters.AUDITTRAILLOGID.ParameterName];
            // InputOutput lets a key value returned by PI_AUDITTRAILLOG be read back. Since the
            // parameter's SourceColumn is AUDITTRAILLOGID, a data adapter update can copy that
            // value into the new row's key column.
            p.Direction = ParameterDirection.InputOutput;
            return cmd;
        }

        /// <summary>
        /// Update command. It uses the same fourteen parameters in the same order as insert, but
        /// all are input-only, so the key travels in and is not read back.
        /// </summary>
        protected override IDbCommand GetUpdateCommand()
        {
            FbCommand cmd = new FbCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            // PU_AUDITTRAILLOG receives the full current row, not just changed columns, because
            // every parameter reads DataRowVersion.Current.
            cmd.CommandText = "EXECUTE PROCEDURE PU_AUDITTRAILLOG (?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
            CreateParameters(cmd);
            return cmd;
        }

        /// <summary>
        /// Delete command. Only the key is bound, because PD_AUDITTRAILLOG takes a single argument.
        /// </summary>
        protected override IDbCommand GetDeleteCommand()
        {
            FbCommand cmd = new FbCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            // One placeholder, matched by the single parameter added below; adding more parameters
            // would break the positional match.
            cmd.CommandText = "EXECUTE PROCEDURE PD_AUDITTRAILLOG (?)";
            FbParameter p;
            // Parameters.Add returns the added parameter, so its source mapping can be set on the
            // same object that the command will use.
            p = cmd.Parameters.Add(Parameters.AUDITTRAILLOGID);
            p.SourceColumn = ColumnNames.AUDITTRAILLOGID;
            // Current version of the key is sent; a row marked for deletion is matched by the key
            // value it holds at that moment.
            p.SourceVersion = DataRowVersion.Current;
            return cmd;
        }

        /// <summary>
        /// Adds one parameter per column in a fixed order, each tied to its DataRow column by
        /// SourceColumn. The positional ? placeholders in the insert and update texts depend on
        /// this order. Moving or removing an entry shifts every value after it to the wrong
        /// procedure argument.
        /// </summary>
        private IDbCommand CreateParameters(FbCommand cmd)
        {
            FbParameter p;
            // The key is always first, which is the position the insert and update procedure calls
            // expect for AUDITTRAILLOGID.
            p = cmd.Parameters.Add(Parameters.AUDITTRAILLOGID);
            p.SourceColumn = ColumnNames.AUDITTRAILLOGID;
            // DataRowVersion.Current on every parameter means the values as edited in the row are
            // sent, not the values originally loaded.
            p.SourceVersion = DataRowVersion.Current;

            p = cmd.Parameters.Add(Parameters.SOURCE);
            p.SourceColumn = ColumnNames.SOURCE;
            p.SourceVersion = DataRowVersion.Current;

            p = cmd.Parameters.Add(Parameters.ACTION);
            p.SourceColumn = ColumnNames.ACTION;
            p.SourceVersion = DataRowVersion.Current;

            p = cmd.Parameters.Add(Parameters.RECORDTYPE);
            p.SourceColumn = ColumnNames.RECORDTYPE;
            p.SourceVersion = DataRowVersion.Current;

            p = cmd.Parameters.Add(Parameters.RECORDSYSTEMID);
            p.SourceColumn = ColumnNames.RECORDSYSTEMID;
            p.SourceVersion = DataRowVersion.Current;

            p = cmd.Parameters.Add(Parameters.RECORDDESCRIPTION);
            p.SourceColumn = ColumnNames.RECORDDESCRIPTION;
            p.SourceVersion = DataRowVersion.Current;

            p = cmd.Parameters.Add(Parameters.CHANGEDETAILS);
            p.SourceColumn = ColumnNames.CHANGEDETAILS;
            p.SourceVersion = DataRowVersion.Current;

            // The timestamp is bound from the row like the other columns, so a row with no
            // AUDITTIMESTAMP sends whatever null the row holds.
            p = cmd.Parameters.Add(Parameters.AUDITTIMESTAMP);
            p.SourceColumn = ColumnNames.AUDITTIMESTAMP;
            p.SourceVersion = DataRowVersion.Current;

            p = cmd.Parameters.Add(Parameters.APPUSERSYSTEMID);
            p.SourceColumn = ColumnNames.APPUSERSYSTEMID;
            p.SourceVersion = DataRowVersion.Current;

            p = cmd.Parameters.Add(Parameters.APPUSERLOGIN);
            p.SourceColumn = ColumnNames.APPUSERLOGIN;
            p.SourceVersion = DataRowVersion.Current;

            p = cmd.Parameters.Add(Parameters.APPUSERDISPLAYNAMEANDNUMBER);
            p.SourceColumn = ColumnNames.APPUSERDISPLAYNAMEANDNUMBER;
            p.SourceVersion = DataRowVersion.Current;

            p = cmd.Parameters.Add(Parameters.COMPUTERNAME);
            p.SourceColumn = ColumnNames.COMPUTERNAME;
            p.SourceVersion = DataRowVersion.Current;

            p = cmd.Parameters.Add(Parameters.OSACCOUNT);
            p.SourceColumn = ColumnNames.OSACCOUNT;
            p.SourceVersion = DataRowVersion.Current;

            // TRANSACTIONID fills the fourteenth and last placeholder.
            p = cmd.Parameters.Add(Parameters.TRANSACTIONID);
            p.SourceColumn = ColumnNames.TRANSACTIONID;
            p.SourceVersion = DataRowVersion.Current;


            // Returns the command it was given, already filled, so callers can use either the
            // argument or the result.
            return cmd;
        }

    }
}
