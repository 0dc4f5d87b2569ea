// Stand-in for the FreeSql ORM (no registry serves it): lambda-to-SQL translation with every value as a parameter, over SQLite through Mono.Data.Sqlite.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace FreeSql
{
    /// <summary>Translates the lambdas of one SQL statement; Args collects the values named @p0, @p1, ...</summary>
    internal sealed class SqlTranslator
    {
        private readonly EntityMap[] _maps;
        private readonly string[] _aliases;
        private readonly Dictionary<ParameterExpression, int> _scope = new Dictionary<ParameterExpression, int>();

        public readonly List<object> Args = new List<object>();

        public SqlTranslator(EntityMap[] maps, string[] aliases)
        {
            _maps = maps;
            _aliases = aliases;
        }

        public string Predicate(LambdaExpression lambda) { Bind(lambda); return Pred(lambda.Body); }

        public string Value(LambdaExpression lambda) { Bind(lambda); return Val(lambda.Body); }

        /// <summary>`a => a.Col == value` as `"Col" = @pN`.</summary>
        public string Assignment(LambdaExpression lambda)
        {
            Bind(lambda);
            var b = lambda.Body as BinaryExpression;
            ColumnMap col;
            string column;
            if (b == null || b.NodeType != ExpressionType.Equal || !TryColumn(b.Left, out column, out col))
                throw new NotSupportedException("Set expects `a => a.Column == value`: " + lambda);
            return column + " = " + Val(b.Right);
        }

        public string Where(IEnumerable<LambdaExpression> wheres)
        {
            var parts = wheres.Select(w => "(" + Predicate(w) + ")").ToList();
            return parts.Count == 0 ? "" : " WHERE " + string.Join(" AND ", parts);
        }

        private void Bind(LambdaExpression lambda)
        {
            for (int i = 0; i < lambda.Parameters.Count && i < _maps.Length; i++) _scope[lambda.Parameters[i]] = i;
        }

        private string Param(object value)
        {
            Args.Add(value);
            return "@p" + (Args.Count - 1);
        }

        private string Pred(Expression e)
        {
            switch (e.NodeType)
            {
                case ExpressionType.AndAlso: return "(" + Pred(((BinaryExpression)e).Left) + " AND " + Pred(((BinaryExpression)e).Right) + ")";
                case ExpressionType.OrElse: return "(" + Pred(((BinaryExpression)e).Left) + " OR " + Pred(((BinaryExpression)e).Right) + ")";
                case ExpressionType.Not: return "(NOT " + Pred(((UnaryExpression)e).Operand) + ")";
            }
            if (!UsesParameters(e)) return true.Equals(Evaluate(e)) ? "(1=1)" : "(1=0)";
            string column;
            ColumnMap col;
            if (e.Type == typeof(bool) && TryColumn(e, out column, out col)) return "(" + column + " = 1)";
            return Val(e);
        }

        private string Val(Expression e)
        {
            if (!UsesParameters(e)) return Param(Evaluate(e));
            string column;
            ColumnMap col;
            if (TryColumn(e, out column, out col)) return column;
            switch (e.NodeType)
            {
                case ExpressionType.Convert:
                case ExpressionType.ConvertChecked:
                case ExpressionType.TypeAs:
                    return Val(((UnaryExpression)e).Operand);
                case ExpressionType.AndAlso:
                case ExpressionType.OrElse:
                case ExpressionType.Not:
                    return Pred(e);
                case ExpressionType.Equal:
                case ExpressionType.NotEqual:
                    {
                        var b = (BinaryExpression)e;
                        bool eq = e.NodeType == ExpressionType.Equal;
                        string l = ValOrNull(b.Left), r = ValOrNull(b.Right);
                        if (l == null || r == null) return "(" + (l ?? r) + (eq ? " IS NULL)" : " IS NOT NULL)");
                        return "(" + l + (eq ? " = " : " <> ") + r + ")";
                    }
                case ExpressionType.LessThan: return Compare(e, " < ");
                case ExpressionType.LessThanOrEqual: return Compare(e, " <= ");
                case ExpressionType.GreaterThan: return Compare(e, " > ");
                case ExpressionType.GreaterThanOrEqual: return Compare(e, " >= ");
                case ExpressionType.Call:
                    return Call((MethodCallExpression)e);
            }
            // Arithmetic and every other node type not handled above throw here. FreeSql
            // translates expressions such as a.X + 1 into SQL.
            throw new NotSupportedException("Expression not supported in SQL: " + e);
        }

        private string Compare(Expression e, string op)
        {
            var b = (BinaryExpression)e;
            return "(" + Val(b.Left) + op + Val(b.Right) + ")";
        }

        /// <summary>SQL of the operand, or null when it evaluates to null (for IS NULL).</summary>
        private string ValOrNull(Expression e)
        {
            if (UsesParameters(e)) return Val(e);
            var v = Evaluate(e);
            return v == null ? null : Param(v);
        }

        private string Call(MethodCallExpression m)
        {
            var name = m.Method.Name;
            if (m.Method.DeclaringType == typeof(string) && m.Object != null && m.Arguments.Count >= 1
                && (name == "Contains" || name == "StartsWith" || name == "EndsWith"))
            {
                var target = Val(m.Object);
                var arg = m.Arguments[0];
                string pattern, escape = "";
                if (!UsesParameters(arg))
                {
                    var s = Evaluate(arg) as string;
                    if (s == null) return "(1=0)";
                    pattern = Param(s.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_"));
                    escape = " ESCAPE '\\'";
                }
                else pattern = Val(arg);
                var like = name == "Contains" ? "'%' || " + pattern + " || '%'" : name == "StartsWith" ? pattern + " || '%'" : "'%' || " + pattern;
                return "(" + target + " LIKE " + like + escape + ")";
            }
            if (m.Method.DeclaringType == typeof(string) && name == "IsNullOrEmpty" && m.Arguments.Count == 1)
            {
                var v = Val(m.Arguments[0]);
                return "(" + v + " IS NULL OR " + v + " = '')";
            }
            if (name == "Contains")
            {
                Expression source = null, item = null;
                if (m.Object == null && m.Arguments.Count == 2) { source = m.Arguments[0]; item = m.Arguments[1]; }
                else if (m.Object != null && m.Arguments.Count == 1) { source = m.Object; item = m.Arguments[0]; }
                if (source != null && !UsesParameters(source))
                {
                    var values = Evaluate(source) as IEnumerable;
                    var names = values == null ? new List<string>() : values.Cast<object>().Select(Param).ToList();
                    return names.Count == 0 ? "(0=1)" : "(" + Val(item) + " IN (" + string.Join(", ", names) + "))";
                }
            }
            // Only string Contains, StartsWith and EndsWith, string.IsNullOrEmpty and Contains
            // over a captured sequence are translated. Any other call throws, while FreeSql
            // translates many more methods, such as ToUpper or Trim.
            throw new NotSupportedException("Method not supported in SQL: " + m);
        }

        private bool TryColumn(Expression e, out string sql, out ColumnMap col)
        {
            sql = null;
            col = null;
            while (e.NodeType == ExpressionType.Convert || e.NodeType == ExpressionType.ConvertChecked) e = ((UnaryExpression)e).Operand;
            var m = e as MemberExpression;
            var p = m?.Expression as ParameterExpression;
            int index;
            if (p == null || !_scope.TryGetValue(p, out index)) return false;
            col = _maps[index].Find(m.Member.Name);
            if (col == null) throw new NotSupportedException(m.Member.Name + " is not a mapped column of " + _maps[index].Type.Name);
            sql = (_aliases[index] == null ? "" : _aliases[index] + ".") + SqliteOrm.Quote(col.Name);
            return true;
        }

        private bool UsesParameters(Expression e)
        {
            var finder = new ParameterFinder(_scope);
            finder.Visit(e);
            return finder.Found;
        }

        /// <summary>Evaluates a node not rooted in a lambda parameter (constants, captured variables, e.Data.ToString()).</summary>
        private static object Evaluate(Expression e)
        {
            var c = e as ConstantExpression;
            if (c != null) return c.Value;
            var m = e as MemberExpression;
            if (m != null)
            {
                var target = m.Expression == null ? null : Evaluate(m.Expression);
                var f = m.Member as FieldInfo;
                if (f != null && (f.IsStatic || target != null)) return f.GetValue(target);
                var p = m.Member as PropertyInfo;
                if (p != null && (p.GetGetMethod(true).IsStatic || target != null)) return p.GetValue(target, null);
            }
            return Expression.Lambda<Func<object>>(Expression.Convert(e, typeof(object))).Compile()();
        }

        private sealed class ParameterFinder : ExpressionVisitor
        {
            private readonly Dictionary<ParameterExpression, int> _scope;
            public bool Found;

            public ParameterFinder(Dictionary<ParameterExpression, int> scope) { _scope = scope; }

            public override Expression Visit(Expression node)
            {
                return Found ? node : base.Visit(node);
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                if (_scope.ContainsKey(node)) Found = true;
                return node;
            }
        }
    }
}
