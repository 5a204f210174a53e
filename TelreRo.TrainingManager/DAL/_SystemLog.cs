/*
 * Maps the SystemLog table onto a dOOdads Firebird entity; each row holds a creation timestamp, a
 * machine name, a machine user, a category and a message. LoadAll reads every row with raw SQL.
 * Saving goes through the insert, update and delete commands built here, which bind @-named
 * parameters to row columns by the names in ColumnNames. Inserts leave SystemLogID to the database
 * and take the generated value back through RETURNING.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _SystemLog : FirebirdSqlEntity
	{
		public _SystemLog()
		{
			this.QuerySource = "SystemLog";
			this.MappingName = "SystemLog";
			// Dialect 3 makes Firebird match the double-quoted mixed-case table and column names
			// in the SQL exactly.
			this.Dialect = 3;
		}

		public virtual bool LoadAll()
		{
			return base.LoadFromRawSql("SELECT * FROM \"SystemLog\"");
		}

		#region Parameters

		/// <summary>
		/// Each getter returns a new FbParameter on every call. The VarChar sizes declare the
		/// lengths sent for each text value: 255 for machine name and user, 50 for category and
		/// 1024 for message.
		/// </summary>
		protected class Parameters
		{
			public static FbParameter SystemLogID
			{
				get
				{
					return new FbParameter("@SystemLogID", FbDbType.Integer, 0);
				}
			}

			public static FbParameter CreatedDateTime
			{
				get
				{
					return new FbParameter("@CreatedDateTime", FbDbType.TimeStamp, 0);
				}
			}

			public static FbParameter MachineName
			{
				get
				{
					return new FbParameter("@MachineName", FbDbType.VarChar, 255);
				}
			}

			public static FbParameter MachineUser
			{
				get
				{
					return new FbParameter("@MachineUser", FbDbType.VarChar, 255);
				}
			}

			public static FbParameter Category
			{
				get
				{
					return new FbParameter("@Category", FbDbType.VarChar, 50);
				}
			}

			public static FbParameter Message
			{
				get
				{
					return new FbParameter("@Message", FbDbType.VarChar, 1024);
				}
			}
		}
		#endregion

		#region Properties

		public virtual DateTime CreatedDateTime
		{
			get
			{
				return base.GetDateTime(ColumnNames.CreatedDateTime);
			}

			set
			{
				base.SetDateTime(ColumnNames.CreatedDateTime, value);
			}
		}

		public virtual string MachineName
		{
			get
			{
				return base.Getstring(ColumnNames.MachineName);
			}

			set
			{
				base.Setstring(ColumnNames.MachineName, value);
			}
		}

		public virtual string MachineUser
		{
			get
			{
				return base.Getstring(ColumnNames.MachineUser);
			}

			set
			{
				base.Setstring(ColumnNames.MachineUser, value);
			}
		}

		public virtual string Category
		{
			get
			{
				return base.Getstring(ColumnNames.Category);
			}

			set
			{
				base.Setstring(ColumnNames.Category, value);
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

		#region Commands

		/// <summary>
		/// SystemLogID is left out of the inserted columns so the database assigns it. RETURNING
		/// fills the output parameter, whose SourceColumn lets the adapter place the new key in the
		/// row.
		/// </summary>
		protected override IDbCommand GetInsertCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "INSERT INTO \"SystemLog\" (\"CreatedDateTime\", \"MachineName\", \"MachineUser\", \"Category\", " +
				"\"Message\")" +
				" VALUES (@CreatedDateTime, @MachineName, @MachineUser, @Category, " +
				"@Message) RETURNING \"SystemLogID\"";
			CreateParameters(cmd);

			// Get the key parameter
			FbParameter p;
			p = cmd.Parameters.Add(_SystemLog.Parameters.SystemLogID);
			p.SourceColumn = ColumnNames.SystemLogID;
			p.SourceVersion = DataRowVersion.Current;
			p.Direction = ParameterDirection.Output;

			return cmd;
		}

		protected override IDbCommand GetUpdateCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "UPDATE \"SystemLog\" SET \"CreatedDateTime\" = @CreatedDateTime, \"MachineName\" = @MachineName, \"MachineUser\" = @MachineUser, " +
				"\"Category\" = @Category, \"Message\" = @Message" +
				" WHERE \"SystemLogID\" = @SystemLogID";
			// Reuses the five data-column parameters from the insert; the key parameter is added
			// only for the WHERE clause.
			CreateParameters(cmd);

			FbParameter p;
			p = cmd.Parameters.Add(_SystemLog.Parameters.SystemLogID);
			p.SourceColumn = ColumnNames.SystemLogID;
			p.SourceVersion = DataRowVersion.Current;

			return cmd;
		}

		protected override IDbCommand GetDeleteCommand()
		{
			FbCommand cmd = new FbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = "DELETE FROM \"SystemLog\" WHERE \"SystemLogID\" = @SystemLogID";

			FbParameter p;
			p = cmd.Parameters.Add(_SystemLog.Parameters.SystemLogID);
			p.SourceColumn = ColumnNames.SystemLogID;
			// A deleted DataRow has no Current version, so the key comes from the Original
			// version.
			p.SourceVersion = DataRowVersion.Original;

			return cmd;
		}

		/// <summary>
		/// Binds each data column's parameter to its DataRow column by name, reading current
		/// values. It returns the command passed in.
		/// </summary>
		private IDbCommand CreateParameters(FbCommand cmd)
		{
			FbParameter param;

			param = cmd.Parameters.Add(_SystemLog.Parameters.CreatedDateTime);
			param.SourceColumn = ColumnNames.CreatedDateTime;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_SystemLog.Parameters.MachineName);
			param.SourceColumn = ColumnNames.MachineName;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_SystemLog.Parameters.MachineUser);
			param.SourceColumn = ColumnNames.MachineUser;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_SystemLog.Parameters.Category);
			param.SourceColumn = ColumnNames.Category;
			param.SourceVersion = DataRowVersion.Current;

			param = cmd.Parameters.Add(_SystemLog.Parameters.Message);
			param.SourceColumn = ColumnNames.Message;
			param.SourceVersion = DataRowVersion.Current;

			return cmd;
		}

		#endregion

		#region ColumnNames
		/// <summary>
		/// Shared by the property accessors and the parameter SourceColumn mappings, so each name
		/// must match the database and DataTable column exactly.
		/// </summary>
		public class ColumnNames
		{
			public const string SystemLogID = "SystemLogID";
			public const string CreatedDateTime = "CreatedDateTime";
			public const string MachineName = "MachineName";
			public const string MachineUser = "MachineUser";
			public const string Category = "Category";
			public const string Message = "Message";
		}
		#endregion
	}
}
