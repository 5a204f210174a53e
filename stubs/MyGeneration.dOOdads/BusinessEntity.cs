// Stand-in for the MyGeneration dOOdads data framework (see README): a small working replacement
// with only the members this project's DAL and BLL classes use. A DataTable and its DefaultView
// hold the rows; SQL runs against Firebird through FirebirdSql.Data.FirebirdClient.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using FirebirdSql.Data.FirebirdClient;

namespace MyGeneration.dOOdads
{
	public abstract class BusinessEntity
	{
		private DataTable _table;
		private DataRow _row;          // the current row (kept by reference: it may be hidden by the filter or deleted)
		private DataRow[] _rows = new DataRow[0]; // the view's rows at the last rewind, walked by MoveNext
		private int _pos;
		private DynamicQuery _query;
		private static readonly CultureInfo Culture = CultureInfo.InvariantCulture;

		public string ConnectionString { get; set; }
		protected string QuerySource { get; set; }
		protected string MappingName { get; set; }

		internal string SourceName { get { return QuerySource; } }
		internal virtual string Quote(string name) { return name; }

		public DynamicQuery Query { get { return _query ?? (_query = new DynamicQuery(this)); } }

		#region Loading
		internal bool Fill(string sql, IEnumerable<FbParameter> parameters)
		{
			DataTable table = new DataTable(MappingName);
			using (FbConnection conn = new FbConnection(ConnectionString))
			using (FbCommand cmd = new FbCommand(sql, conn))
			using (FbDataAdapter adapter = new FbDataAdapter(cmd))
			{
				if (parameters != null)
					foreach (FbParameter p in parameters) cmd.Parameters.Add(p);
				conn.Open();
				adapter.Fill(table);
			}
			_table = table;
			Rewind();
			return table.Rows.Count > 0;
		}

		protected bool LoadFromRawSql(string sql, params object[] parameters)
		{
			List<FbParameter> list = new List<FbParameter>();
			HashSet<int> bound = new HashSet<int>();
			string text = Regex.Replace(sql, @"\{(\d+)\}", m =>
			{
				int i = int.Parse(m.Groups[1].Value);
				if (bound.Add(i)) list.Add(NewParameter("@p" + i, parameters[i]));
				return "@p" + i;
			});
			return Fill(text, list);
		}

		protected bool LoadFromSql(string storedProcedure, ListDictionary parameters)
		{
			List<FbParameter> list = ToParameters(parameters);
			return Fill("SELECT * FROM " + storedProcedure + ArgumentList(list), list);
		}

		protected object LoadFromSqlScalar(string storedProcedure)
		{
			return LoadFromSqlScalar(storedProcedure, null);
		}

		protected object LoadFromSqlScalar(string storedProcedure, ListDictionary parameters)
		{
			List<FbParameter> list = ToParameters(parameters);
			using (FbConnection conn = new FbConnection(ConnectionString))
			using (FbCommand cmd = new FbCommand("EXECUTE PROCEDURE " + storedProcedure + ArgumentList(list), conn))
			{
				foreach (FbParameter p in list) cmd.Parameters.Add(p);
				conn.Open();
				return cmd.ExecuteScalar();
			}
		}

		private static List<FbParameter> ToParameters(ListDictionary parameters)
		{
			List<FbParameter> list = new List<FbParameter>();
			if (parameters == null) return list;
			foreach (DictionaryEntry e in parameters)
			{
				FbParameter key = e.Key as FbParameter;
				string name = key != null ? key.ParameterName : Convert.ToString(e.Key);
				if (!name.StartsWith("@")) name = "@" + name;
				FbParameter p = NewParameter(name, e.Value);
				if (key != null) { p.FbDbType = key.FbDbType; p.Value = Bindable(e.Value); }
				list.Add(p);
			}
			return list;
		}

		private static string ArgumentList(List<FbParameter> list)
		{
			if (list.Count == 0) return "";
			string[] names = new string[list.Count];
			for (int i = 0; i < list.Count; i++) names[i] = list[i].ParameterName;
			return "(" + string.Join(", ", names) + ")";
		}

		internal static object Bindable(object value)
		{
			if (value == null) return DBNull.Value;
			if (value is Enum) return Convert.ToInt32(value);
			return value;
		}

		internal static FbParameter NewParameter(string name, object value)
		{
			return new FbParameter(name, Bindable(value));
		}
		#endregion

		#region Saving
		protected virtual IDbCommand GetInsertCommand() { return null; }
		protected virtual IDbCommand GetUpdateCommand() { return null; }
		protected virtual IDbCommand GetDeleteCommand() { return null; }

		public virtual void Save()
		{
			if (_table == null) return;
			IDbCommand insert = null, update = null, delete = null;
			using (FbConnection conn = new FbConnection(ConnectionString))
			{
				conn.Open();
				using (FbTransaction tx = conn.BeginTransaction())
				{
					try
					{
						foreach (DataRow row in new ArrayList(_table.Rows))
						{
							switch (row.RowState)
							{
								case DataRowState.Added:
									Execute(insert ?? (insert = GetInsertCommand()), row, conn, tx); break;
								case DataRowState.Modified:
									Execute(update ?? (update = GetUpdateCommand()), row, conn, tx); break;
								case DataRowState.Deleted:
									Execute(delete ?? (delete = GetDeleteCommand()), row, conn, tx); break;
							}
						}
						tx.Commit();
					}
					catch
					{
						tx.Rollback();
						throw;
					}
				}
			}
			_table.AcceptChanges();
		}

		// Binds each parameter from row[SourceColumn, version] (Original for deleted rows), runs the command as
		// plain text (positional '?' become the parameters' names in order) and copies output values into the row.
		private void Execute(IDbCommand command, DataRow row, FbConnection conn, FbTransaction tx)
		{
			FbCommand cmd = command as FbCommand;
			if (cmd == null) throw new InvalidOperationException("No command saves the " + row.RowState + " rows of \"" + QuerySource + "\"; nothing was saved.");
			cmd.Connection = conn;
			cmd.Transaction = tx;
			List<FbParameter> inputs = new List<FbParameter>();
			List<FbParameter> outputs = new List<FbParameter>();
			foreach (FbParameter p in cmd.Parameters)
			{
				if (p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput)
				{
					inputs.Add(p);
					if (!string.IsNullOrEmpty(p.SourceColumn))
					{
						DataRowVersion version = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : p.SourceVersion;
						p.Value = Bindable(row[p.SourceColumn, version]);
					}
				}
				if (p.Direction != ParameterDirection.Input) outputs.Add(p);
			}
			if (cmd.CommandText.IndexOf('?') >= 0)
			{
				int i = 0;
				cmd.CommandText = Regex.Replace(cmd.CommandText, @"\?", m =>
				{
					FbParameter p = inputs[i];
					if (string.IsNullOrEmpty(p.ParameterName)) p.ParameterName = "@p" + i;
					i++;
					return p.ParameterName;
				});
			}
			cmd.CommandType = CommandType.Text;
			cmd.ExecuteNonQuery();
			if (row.RowState != DataRowState.Deleted)
				foreach (FbParameter p in outputs)
					if (!string.IsNullOrEmpty(p.SourceColumn)) row[p.SourceColumn] = p.Value ?? DBNull.Value;
		}
		#endregion

		#region Rows and navigation
		public virtual void AddNew()
		{
			if (_table == null)
				Fill("SELECT * FROM " + Quote(QuerySource) + " WHERE 1 = 0", null);
			DataRow row = _table.NewRow();
			_table.Rows.Add(row);
			_row = row;
			_pos = _rows.Length;
		}

		public virtual void MarkAsDeleted()
		{
			if (_row != null) _row.Delete();
		}

		public virtual void FlushData()
		{
			_table = null;
			_row = null;
			_rows = new DataRow[0];
			_query = null;
		}

		public void Rewind()
		{
			DataView view = DefaultView;
			_rows = new DataRow[view == null ? 0 : view.Count];
			for (int i = 0; i < _rows.Length; i++) _rows[i] = view[i].Row;
			_pos = 0;
			_row = _rows.Length > 0 ? _rows[0] : null;
		}

		public bool MoveNext()
		{
			if (_pos + 1 >= _rows.Length) return false;
			_row = _rows[++_pos];
			return true;
		}

		public int RowCount { get { return _table == null ? 0 : _table.DefaultView.Count; } }

		public string Filter
		{
			get { return _table == null ? string.Empty : _table.DefaultView.RowFilter; }
			set { if (_table != null) { _table.DefaultView.RowFilter = value; Rewind(); } }
		}

		public string Sort
		{
			get { return _table == null ? string.Empty : _table.DefaultView.Sort; }
			set { if (_table != null) { _table.DefaultView.Sort = value; Rewind(); } }
		}

		public DataView DefaultView { get { return _table == null ? null : _table.DefaultView; } }
		protected DataTable DataTable { get { return _table; } }
		protected DataRow DataRow { get { return _row; } }

		public DataRowState RowState() { return _row == null ? DataRowState.Detached : _row.RowState; }

		public void AcceptChanges() { if (_table != null) _table.AcceptChanges(); }

		public void RejectChanges()
		{
			if (_table == null) return;
			_table.RejectChanges();
			if (_row != null && _row.RowState == DataRowState.Detached) Rewind();
		}

		public DataColumn AddColumn(string name, Type type)
		{
			if (_table == null) _table = new DataTable(MappingName);
			return _table.Columns.Add(name, type);
		}
		#endregion

		#region Column access
		public bool IsColumnNull(string column) { return _row == null || _row.IsNull(column); } // no current row (nothing loaded): null
		public virtual void SetColumnNull(string column) { _row[column] = DBNull.Value; }
		public void SetColumn(string column, object value) { _row[column] = value ?? DBNull.Value; }

		protected int Getint(string column) { return (int)_row[column]; }
		protected void Setint(string column, int value) { _row[column] = value; }
		protected string Getstring(string column) { return _row[column] as string; }
		protected void Setstring(string column, string value) { _row[column] = (object)value ?? DBNull.Value; }
		protected DateTime GetDateTime(string column) { return (DateTime)_row[column]; }
		protected void SetDateTime(string column, DateTime value) { _row[column] = value; }
		protected decimal Getdecimal(string column) { return (decimal)_row[column]; }
		protected void Setdecimal(string column, decimal value) { _row[column] = value; }
		protected long Getlong(string column) { return (long)_row[column]; }
		protected void Setlong(string column, long value) { _row[column] = value; }
		protected byte[] GetByteArray(string column) { return _row[column] as byte[]; }
		protected void SetByteArray(string column, byte[] value) { _row[column] = (object)value ?? DBNull.Value; }

		// The *AsString pairs use the invariant culture both ways; Set*AsString only converts (callers assign the result).
		protected string GetintAsString(string column) { return Getint(column).ToString(Culture); }
		protected int SetintAsString(string column, string value) { return int.Parse(value, Culture); }
		protected string GetstringAsString(string column) { return Getstring(column); }
		protected string SetstringAsString(string column, string value) { return value; }
		protected string GetDateTimeAsString(string column) { return GetDateTime(column).ToString(Culture); }
		protected DateTime SetDateTimeAsString(string column, string value) { return DateTime.Parse(value, Culture); }
		protected string GetdecimalAsString(string column) { return Getdecimal(column).ToString(Culture); }
		protected decimal SetdecimalAsString(string column, string value) { return decimal.Parse(value, Culture); }
		protected string GetlongAsString(string column) { return Getlong(column).ToString(Culture); }
		protected long SetlongAsString(string column, string value) { return long.Parse(value, Culture); }
		#endregion
	}

	public class FirebirdSqlEntity : BusinessEntity
	{
		// 3 means identifiers (source, where and result columns, the AddNew schema query) are double-quoted.
		protected int Dialect { get; set; } = 1;

		internal override string Quote(string name)
		{
			return Dialect == 3 ? "\"" + name + "\"" : name;
		}
	}
}
