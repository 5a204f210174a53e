// Stand-in for the MyGeneration dOOdads data framework (see README): the dynamic query of an entity
// (SELECT [columns|*] FROM source [WHERE ...]) and its where/aggregate parameters.
using System;
using System.Collections.Generic;
using System.Text;
using FirebirdSql.Data.FirebirdClient;

namespace MyGeneration.dOOdads
{
	public class DynamicQuery
	{
		private readonly BusinessEntity _entity;
		private readonly List<string> _resultColumns = new List<string>();
		private readonly List<object> _where = new List<object>(); // WhereParameter, "(", ")" or a WhereParameter.Conj
		private readonly List<AggregateParameter> _aggregates = new List<AggregateParameter>();
		private const string Open = "(", Close = ")";

		public DynamicQuery(BusinessEntity entity) { _entity = entity; }

		public void AddResultColumn(string column) { _resultColumns.Add(column); }
		public void ResultColumnsClear() { _resultColumns.Clear(); }
		public void AddWhereParameter(WhereParameter parameter) { _where.Add(parameter); }
		public void FlushWhereParameters() { _where.Clear(); }
		public void AddAggregateParameter(AggregateParameter parameter) { _aggregates.Add(parameter); }
		public void FlushAggregateParameters() { _aggregates.Clear(); }
		public void OpenParenthesis() { _where.Add(Open); }
		public void CloseParenthesis() { _where.Add(Close); }
		public void AddConjunction(WhereParameter.Conj conjunction) { _where.Add(conjunction); }

		public int ParameterCount
		{
			get { int n = 0; foreach (object o in _where) if (o is WhereParameter) n++; return n; }
		}

		public bool Load()
		{
			List<FbParameter> parameters = new List<FbParameter>();
			StringBuilder sql = new StringBuilder("SELECT ");
			if (_resultColumns.Count == 0)
				sql.Append('*');
			else
				for (int i = 0; i < _resultColumns.Count; i++)
					sql.Append(i == 0 ? "" : ", ").Append(_entity.Quote(_resultColumns[i]));
			sql.Append(" FROM ").Append(_entity.Quote(_entity.SourceName));

			StringBuilder where = new StringBuilder();
			bool needConjunction = false; // a term or ")" was written last
			string pending = null;         // an explicit AddConjunction waiting for the next term
			foreach (object item in _where)
			{
				if (item is WhereParameter.Conj)
					pending = ConjText((WhereParameter.Conj)item);
				else if (Equals(item, Close))
				{
					where.Append(')');
					needConjunction = true;
				}
				else if (Equals(item, Open))
				{
					if (needConjunction) where.Append(' ').Append(pending ?? "AND").Append(' ');
					where.Append('(');
					needConjunction = false;
					pending = null;
				}
				else
				{
					WhereParameter p = (WhereParameter)item;
					if (!p.IsDirty) continue;
					if (needConjunction) where.Append(' ').Append(pending ?? ConjText(p.Conjuction)).Append(' ');
					where.Append(Term(p, parameters));
					needConjunction = true;
					pending = null;
				}
			}
			if (where.Length > 0) sql.Append(" WHERE ").Append(where);
			return _entity.Fill(sql.ToString(), parameters);
		}

		private static string ConjText(WhereParameter.Conj conjunction)
		{
			return conjunction == WhereParameter.Conj.Or ? "OR" : "AND";
		}

		private string Term(WhereParameter p, List<FbParameter> parameters)
		{
			string column = _entity.Quote(p.Column);
			string name = "@w" + parameters.Count;
			switch (p.Operator)
			{
				case WhereParameter.Operand.Between:
					parameters.Add(Bind(name + "a", p, p.BetweenBeginValue));
					parameters.Add(Bind(name + "b", p, p.BetweenEndValue));
					return column + " BETWEEN " + name + "a AND " + name + "b";
				case WhereParameter.Operand.GreaterThanOrEqual:
					parameters.Add(Bind(name, p, p.Value));
					return column + " >= " + name;
				default:
					parameters.Add(Bind(name, p, p.Value));
					return column + " = " + name;
			}
		}

		private static FbParameter Bind(string name, WhereParameter p, object value)
		{
			FbParameter parameter = new FbParameter(name, p.Param.FbDbType);
			parameter.Value = BusinessEntity.Bindable(value);
			return parameter;
		}
	}

	public class WhereParameter
	{
		/// <summary>
		/// Only three operators exist in this stub; the dOOdads Operand enum also has others, such
		/// as Like and In.
		/// </summary>
		public enum Operand { Equal, GreaterThanOrEqual, Between }
		public enum Conj { UseDefault, And, Or, AND = And }

		private object _value, _begin, _end;
		private Operand _operator = Operand.Equal;
		private Conj _conjuction = Conj.UseDefault;

		public WhereParameter(string column, FbParameter param)
		{
			Column = column;
			Param = param;
		}

		internal string Column { get; }
		internal FbParameter Param { get; }
		internal bool IsDirty { get; private set; }

		public object Value { get { return _value; } set { _value = value; IsDirty = true; } }
		public Operand Operator { get { return _operator; } set { _operator = value; IsDirty = true; } }
		public Conj Conjuction { get { return _conjuction; } set { _conjuction = value; IsDirty = true; } }
		public object BetweenBeginValue { get { return _begin; } set { _begin = value; IsDirty = true; } }
		public object BetweenEndValue { get { return _end; } set { _end = value; IsDirty = true; } }
	}

	public class AggregateParameter
	{
		/// <summary>
		/// The column and parameter are ignored, and Load never reads the aggregates, so in this
		/// stub aggregates do not change the query, unlike dOOdads.
		/// </summary>
		public AggregateParameter(string column, FbParameter param) { }
	}
}
