/*
 * Maps rows of the Firebird "FileAttachments" table, which store a file's name and bytes against a
 * RecordType and Record_ID, onto a dOOdads business entity. The typed properties read and write
 * the entity's current row by column name. The Where property builds a filter on RecordType before
 * a load. The insert, update and delete commands share the parameter factory and column names, so
 * the entity can write its rows back through them on save.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.Common.DAL
{
	public class FileAttachments : FirebirdSqlEntity
	{
		public FileAttachments(string connectionString)
		{
			// QuerySource is the table that loads read from and MappingName is the table name the
			// saved rows map to; both name the same table here.
			this.QuerySource = "FileAttachments";
			this.MappingName = "FileAttachments";
			this.Dialect = 3;
			this.ConnectionString = connectionString;
		}

		/// <summary>
		/// The cached WhereClause is dropped along with the base data, so a later Where access
		/// starts over with a new clause object.
		/// </summary>
		public override void FlushData()
		{
			this._whereClause = null;
			base.FlushData();
		}

		#region Parameters

		/// <summary>
		/// Each property returns a new FbParameter, because a parameter can belong to only one
		/// command's collection at a time.
		/// </summary>
		protected class Parameters 
		{
			public static FbParameter FileAttachmentID
			{
				get
				{
					return new FbParameter("@FileAttachmentID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter RecordType
			{
				get
				{
					return new FbParameter("@RecordType", FbDbType.VarChar, 50);
				}
			}
			
			public static FbParameter Record_ID
			{
				get
				{
					return new FbParameter("@Record_ID", FbDbType.Integer, 0);
				}
			}
			
			public static FbParameter FileName
			{
				get
				{
					return new FbParameter("@FileName", FbDbType.VarChar, 255);
				}
			}
			
			public static FbParameter FileData
			{
				get
				{
					// Size 0 leaves the length of the blob unbounded.
					return new FbParameter("@FileData", FbDbType.Binary, 0);
				}
			}
			
		}
		#endregion		
		
		#region Properties

		public virtual string RecordType
		{
			get
			{
				// The base accessors take the column name, so ColumnNames must match the table's
				// column names exactly.
				return base.Getstring(ColumnNames.RecordType);
			}
			
			set
			{
				base.Setstring(ColumnNames.RecordType, value);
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

		public virtual string FileName
		{
			get
			{
				return base.Getstring(ColumnNames.FileName);
			}
			
			set
			{
				base.Setstring(ColumnNames.FileName, value);
			}
		}

		public virtual byte[] FileData
		{
			get
			{
				return base.GetByteArray(ColumnNames.FileData);
			}
			
			set
			{
				base.SetByteArray(ColumnNames.FileData, value);
			}
		}
		
		#endregion
		
		#region Where Clause
		/// <summary>
		/// Filter parameters for a query; RecordType is the only column offered.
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
				/// Every read adds another where parameter to the entity's query, which is why
				/// RecordType caches the first one it gets.
				/// </summary>
				public WhereParameter RecordType
				{
					get
					{
					    WhereParameter parameter = new WhereParameter(ColumnNames.RecordType, FileAttachments.Parameters.RecordType);
						this._clause._entity.Query.AddWhereParameter(parameter);
						return parameter;
					}
				}
				
				private WhereClause _clause;
			}
			#endregion

		
			/// <summary>
			/// The first access adds the RecordType filter to the query, and later accesses return
			/// that same parameter until WhereClauseReset.
			/// </summary>
			public WhereParameter RecordType
			{
				get
				{
					if(_RecordType_W == null)
					{
						_RecordType_W = TearOff.RecordType;
					}
					
					return _RecordType_W;
				}
			}
			
			/// <summary>
			/// Both the cached parameter and the query's parameters must be cleared; clearing only
			/// the cache would leave the old filter in the query.
			/// </summary>
			public void WhereClauseReset()
			{
				_RecordType_W = null;
				
				this._entity.Query.FlushWhereParameters();
			}

			private WhereParameter _RecordType_W = null;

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
			// The key is left out of the insert so the database generates it, and RETURNING passes
			// it back through the output parameter added below.
			cmd.CommandText = "INSERT INTO \"FileAttachments\" (\"RecordType\", \"Record_ID\", \"FileName\", \"FileData\") VALUES (@RecordType, @Record_ID, @FileName, @FileData) RETURNING \"FileAttachmentID\"";
			CreateParameters(cmd);

			FbParameter p;

			// Get the key parameter
			p = cmd.Parameters.Add(FileAttachments.Parameters.FileAttachmentID);
			// The output parameter's SourceColumn lets the generated key be written back into the
			// row's FileAttachmentID column.
			p.SourceColumn = ColumnNames.FileAttachmentID;
			p.SourceVersion = DataRowVersion.Current;
			p.Direction = ParameterDirection.Output;

			return cmd;
		}
		
		protected override IDbCommand GetUpdateCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "UPDATE \"FileAttachments\" SET \"RecordType\" = @RecordType, \"Record_ID\" = @Record_ID, \"FileName\" = @FileName, \"FileData\" = @FileData WHERE \"FileAttachmentID\" = @FileAttachmentID";
			// The data columns are bound first and the key parameter last, the same order that the
			// insert uses.
			CreateParameters(cmd);

			FbParameter p;
			p = cmd.Parameters.Add(FileAttachments.Parameters.FileAttachmentID);
			p.SourceColumn = ColumnNames.FileAttachmentID;
			p.SourceVersion = DataRowVersion.Current;

			return cmd;
		}
		
		protected override IDbCommand GetDeleteCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "DELETE FROM \"FileAttachments\" WHERE \"FileAttachmentID\" = @FileAttachmentID";
			FbParameter parm;
			parm = cmd.Parameters.Add(FileAttachments.Parameters.FileAttachmentID);
			parm.SourceColumn = ColumnNames.FileAttachmentID;
			// The Original version is used because the current values of a row marked as deleted
			// cannot be read in ADO.NET.
			parm.SourceVersion = DataRowVersion.Original;
			return cmd;
		}		
		
		/// <summary>
		/// The four data columns are bound to their current row values. The key parameter is added
		/// by each caller, because insert, update and delete each bind it in their own way.
		/// </summary>
		private IDbCommand CreateParameters(FbCommand cmd)
		{
			FbParameter param;
			
			param = cmd.Parameters.Add(FileAttachments.Parameters.RecordType);
			param.SourceColumn = ColumnNames.RecordType;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(FileAttachments.Parameters.Record_ID);
			param.SourceColumn = ColumnNames.Record_ID;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(FileAttachments.Parameters.FileName);
			param.SourceColumn = ColumnNames.FileName;
			param.SourceVersion = DataRowVersion.Current;
			
			param = cmd.Parameters.Add(FileAttachments.Parameters.FileData);
			param.SourceColumn = ColumnNames.FileData;
			param.SourceVersion = DataRowVersion.Current;
			
			return cmd;
		}
		
		private WhereClause _whereClause = null;
		
		#region ColumnNames
		public class ColumnNames
		{ 			
			public const string FileAttachmentID = "FileAttachmentID";
			public const string RecordType = "RecordType";
			public const string Record_ID = "Record_ID";
			public const string FileName = "FileName";
			public const string FileData = "FileData";
		}
		#endregion	
	}
}
