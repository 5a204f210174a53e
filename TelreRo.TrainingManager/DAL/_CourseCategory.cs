/*
 * Maps the CourseCategory table of a Firebird database onto a dOOdads entity. The constructor
 * names the table, the Load methods fill the entity from raw SELECT text, and the typed properties
 * read and write the current row by column name. When the base class saves, it asks for the
 * insert, update and delete commands built here. Those commands tie each parameter to a row column
 * through SourceColumn, so row values flow into the SQL. Filters go through the lazily created
 * Where object, which adds parameters to the entity's Query.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _CourseCategory : FirebirdSqlEntity
	{
		public _CourseCategory()
		{
			this.QuerySource = "CourseCategory";
			this.MappingName = "CourseCategory";
			// Dialect 3 makes Firebird treat double-quoted names as case-sensitive delimited
			// identifiers, and every SQL string here quotes its table and column names.
			this.Dialect = 3;
		}
		
		public override void FlushData()
		{
			// Drops the cached WhereClause before the base flush, so the next Where access builds
			// a new clause instead of handing back cached parameters.
			this._whereClause = null;
			base.FlushData();
		}
		
		public virtual bool LoadAll()
		{
			return base.LoadFromRawSql("SELECT * FROM \"CourseCategory\"");
		}

		public virtual bool LoadByPrimaryKey(int CourseCategoryID)
		{
			// The key is passed to the base loader as the argument for the {0} placeholder.
			return base.LoadFromRawSql("SELECT * FROM \"CourseCategory\" WHERE \"CourseCategoryID\" = {0}", CourseCategoryID);
		}

		#region Parameters

		protected class Parameters 
		{
			public static FbParameter CourseCategoryID
			{
				get
				{
					return new FbParameter("@CourseCategoryID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter CourseCategoryName
			{
				get
				{
					return new FbParameter("@CourseCategoryName", FbDbType.VarChar, 50);
				}
			}
			
			public static FbParameter ParentCourseCategory_ID
			{
				get
				{
					return new FbParameter("@ParentCourseCategory_ID", FbDbType.Integer, 0);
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

		public virtual int CourseCategoryID
		{
			get
			{
				return base.Getint(ColumnNames.CourseCategoryID);
			}
			
			set
			{
				base.Setint(ColumnNames.CourseCategoryID, value);
			}
		}

		public virtual string CourseCategoryName
		{
			get
			{
				return base.Getstring(ColumnNames.CourseCategoryName);
			}
			
			set
			{
				base.Setstring(ColumnNames.CourseCategoryName, value);
			}
		}

		public virtual int ParentCourseCategory_ID
		{
			get
			{
				return base.Getint(ColumnNames.ParentCourseCategory_ID);
			}
			
			set
			{
				base.Setint(ColumnNames.ParentCourseCategory_ID, value);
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
		/// Caches one WhereParameter per column, so repeated reads of Where.ParentCourseCategory_ID
		/// register the condition in the Query once. Going through TearOff instead adds a fresh
		/// parameter on each read, which is how the same column gets two conditions.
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
				
				public WhereParameter ParentCourseCategory_ID
				{
					get
					{
						// Every read creates and registers another parameter, so two reads put two
						// conditions on this column.
						WhereParameter parameter = new WhereParameter(ColumnNames.ParentCourseCategory_ID, _CourseCategory.Parameters.ParentCourseCategory_ID);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				private WhereClause _clause;
			}
			#endregion

			public WhereParameter ParentCourseCategory_ID
			{
				get
				{
					if(_ParentCourseCategory_ID_W == null)
					{
						_ParentCourseCategory_ID_W = TearOff.ParentCourseCategory_ID;
					}
					
					return _ParentCourseCategory_ID_W;
				}
			}
			
			public void WhereClauseReset()
			{
				// Both steps are needed: clearing only the cache leaves the conditions in the
				// Query, and flushing only the Query leaves the cached property pointing at a
				// parameter that is no longer there.
				_ParentCourseCategory_ID_W = null;
				
				this._entity.Query.FlushWhereParameters();
			}

			private WhereParameter _ParentCourseCategory_ID_W = null;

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
			// The key column is left out of the column list; RETURNING hands back the value the
			// database assigns to it.
			cmd.CommandText = "INSERT INTO \"CourseCategory\" (" +
				"\"CourseCategoryName\", " +
				"\"ParentCourseCategory_ID\", " +
				"\"DateCreated\", " +
				"\"DateUpdated\", " +
				"\"TransactionID\"" +
				") VALUES (" +
				"@CourseCategoryName, " +
				"@ParentCourseCategory_ID, " +
				"@DateCreated, " +
				"@DateUpdated, " +
				"@TransactionID" +
				") RETURNING \"CourseCategoryID\"";
			CreateParameters(cmd);

			FbParameter p;

			// Get the key parameter
			p = cmd.Parameters.Add(_CourseCategory.Parameters.CourseCategoryID);
			p.SourceColumn = ColumnNames.CourseCategoryID;
			p.SourceVersion = DataRowVersion.Current;
			// Output direction, with SourceColumn set to the key, lets the adapter write the
			// returned key back into the row's CourseCategoryID after the insert.
			p.Direction = ParameterDirection.Output;

			return cmd;
		}
		
		protected override IDbCommand GetUpdateCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "UPDATE \"CourseCategory\" SET " +
				"\"CourseCategoryName\" = @CourseCategoryName, " +
				"\"ParentCourseCategory_ID\" = @ParentCourseCategory_ID, " +
				"\"DateCreated\" = @DateCreated, " +
				"\"DateUpdated\" = @DateUpdated, " +
				"\"TransactionID\" = @TransactionID " +
				"WHERE \"CourseCategoryID\" = @CourseCategoryID";
			CreateParameters(cmd);

			FbParameter p;
			p = cmd.Parameters.Add(_CourseCategory.Parameters.CourseCategoryID);
			p.SourceColumn = ColumnNames.CourseCategoryID;
			// The key takes the row's Current value, so changing CourseCategoryID in memory before
			// a save changes which row the WHERE matches.
			p.SourceVersion = DataRowVersion.Current;

			return cmd;
		}
		
		protected override IDbCommand GetDeleteCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "DELETE FROM \"CourseCategory\" WHERE \"CourseCategoryID\" = @CourseCategoryID";
			FbParameter parm;
			parm = cmd.Parameters.Add(_CourseCategory.Parameters.CourseCategoryID);
			parm.SourceColumn = ColumnNames.CourseCategoryID;
			// A deleted DataRow exposes only its Original version, so the key must be read from
			// there.
			parm.SourceVersion = DataRowVersion.Original;
			return cmd;
		}
		
		/// <summary>
		/// Adds the parameters shared by insert and update, one for each non-key column, each
		/// reading its column's Current value. It returns the same command it was given.
		/// </summary>
		private IDbCommand CreateParameters(FbCommand cmd)
		{
			FbParameter param;
			
			param = cmd.Parameters.Add(_CourseCategory.Parameters.CourseCategoryName);
			param.SourceColumn = ColumnNames.CourseCategoryName;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_CourseCategory.Parameters.ParentCourseCategory_ID);
			param.SourceColumn = ColumnNames.ParentCourseCategory_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_CourseCategory.Parameters.DateCreated);
			param.SourceColumn = ColumnNames.DateCreated;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_CourseCategory.Parameters.DateUpdated);
			param.SourceColumn = ColumnNames.DateUpdated;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(_CourseCategory.Parameters.TransactionID);
			param.SourceColumn = ColumnNames.TransactionID;
			param.SourceVersion = DataRowVersion.Current;
			
			return cmd;
		}
		
		private WhereClause _whereClause = null;
		
		#region ColumnNames
		/// <summary>
		/// These values equal the quoted column names in the SQL strings, while the accessors and
		/// SourceColumn mappings use the constants, so the two must change together.
		/// </summary>
		public class ColumnNames
		{
			public const string CourseCategoryID = "CourseCategoryID";
			public const string CourseCategoryName = "CourseCategoryName";
			public const string ParentCourseCategory_ID = "ParentCourseCategory_ID";
			public const string DateCreated = "DateCreated";
			public const string DateUpdated = "DateUpdated";
			public const string TransactionID = "TransactionID";
		}
		#endregion
	}
}
