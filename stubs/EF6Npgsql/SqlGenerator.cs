// Part of the stand-in Entity Framework 6 provider for PostgreSQL (see NpgsqlServices.cs).
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using Npgsql;

namespace EF6Npgsql
{
    /// <summary>
    /// Writes PostgreSQL SQL for a command tree. Each relational node becomes a SELECT over the
    /// SQL of its input, aliased with the name of its binding; identifiers are quoted and every
    /// constant is added to the command as a parameter.
    /// </summary>
    internal class SqlGenerator
    {
        readonly NpgsqlCommand command;
        // a group variable is read under the alias of its input
        readonly Dictionary<string, string> aliases = new Dictionary<string, string>();

        public SqlGenerator(NpgsqlCommand command)
        {
            this.command = command;
        }

        public string Generate(DbCommandTree tree)
        {
            foreach (var parameter in tree.Parameters)
                AddParameter(parameter.Key, parameter.Value, DBNull.Value);

            switch (tree)
            {
                case DbQueryCommandTree query:
                    return Select(query.Query);
                case DbFunctionCommandTree function:
                    // a store function: its rows, or a single row for a function with no result
                    return "SELECT * FROM " + Name(function.EdmFunction.Schema, function.EdmFunction.StoreFunctionNameAttribute ?? function.EdmFunction.Name)
                        + "(" + string.Join(", ", function.EdmFunction.Parameters.Select(p => "@" + p.Name)) + ")";
                case DbInsertCommandTree insert:
                    return "INSERT INTO " + Target(insert.Target)
                        + " (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(Column)) + ")"
                        + " VALUES (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Expression(c.Value))) + ")"
                        + Returning(insert.Returning);
                case DbUpdateCommandTree update:
                    return "UPDATE " + Target(update.Target)
                        + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Column(c) + " = " + Expression(c.Value)))
                        + " WHERE " + Expression(update.Predicate)
                        + Returning(update.Returning);
                case DbDeleteCommandTree delete:
                    return "DELETE FROM " + Target(delete.Target) + " WHERE " + Expression(delete.Predicate);
                default:
                    throw new NotSupportedException(tree.CommandTreeKind.ToString());
            }
        }

        /// <summary>
        /// SQL of a relational expression: a whole SELECT.
        /// </summary>
        string Select(DbExpression e)
        {
            switch (e)
            {
                case DbScanExpression scan:
                    return "SELECT * FROM " + Table(scan.Target);
                case DbProjectExpression project:
                    return "SELECT " + Columns(project.Projection) + " FROM " + From(project.Input);
                case DbFilterExpression filter:
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Expression(filter.Predicate);
                case DbSortExpression sort:
                    return "SELECT * FROM " + From(sort.Input) + OrderBy(sort.SortOrder);
                case DbSkipExpression skip:
                    return "SELECT * FROM " + From(skip.Input) + OrderBy(skip.SortOrder) + " OFFSET " + Expression(skip.Count);
                case DbLimitExpression limit:
                    // the LIMIT goes on the SELECT of its argument, beside that one's ORDER BY
                    return Select(limit.Argument) + " LIMIT " + Expression(limit.Limit);
                case DbGroupByExpression group:
                    return GroupBy(group);
                default:
                    // Any other relational node, such as a join, union, apply or DISTINCT, throws
                    // NotSupportedException in this stub; the public provider translates these.
                    throw new NotSupportedException(e.ExpressionKind.ToString());
            }
        }

        string From(DbExpressionBinding input)
        {
            return "(" + Select(input.Expression) + ") AS " + Quote(input.VariableName);
        }

        string Columns(DbExpression projection)
        {
            if (projection is DbNewInstanceExpression row)
            {
                var properties = ((RowType)row.ResultType.EdmType).Properties;
                return string.Join(", ", row.Arguments.Select((a, i) => Expression(a) + " AS " + Quote(properties[i].Name)));
            }
            if (projection is DbVariableReferenceExpression variable)
                return Quote(Alias(variable.VariableName)) + ".*";
            return Expression(projection) + " AS \"C1\"";
        }

        string OrderBy(IList<DbSortClause> keys)
        {
            return " ORDER BY " + string.Join(", ", keys.Select(k => Expression(k.Expression) + (k.Ascending ? " ASC" : " DESC")));
        }

        string GroupBy(DbGroupByExpression group)
        {
            aliases[group.Input.GroupVariableName] = group.Input.VariableName;
            var properties = ((RowType)((CollectionType)group.ResultType.EdmType).TypeUsage.EdmType).Properties;
            var columns = group.Keys.Select(Expression)
                .Concat(group.Aggregates.Select(Aggregate))
                .Select((c, i) => c + " AS " + Quote(properties[i].Name));
            string sql = "SELECT " + string.Join(", ", columns)
                + " FROM (" + Select(group.Input.Expression) + ") AS " + Quote(group.Input.VariableName);
            if (group.Keys.Count > 0)
                sql += " GROUP BY " + string.Join(", ", group.Keys.Select(Expression));
            return sql;
        }

        string Aggregate(DbAggregate aggregate)
        {
            var function = ((DbFunctionAggregate)aggregate).Function;
            string arguments = (((DbFunctionAggregate)aggregate).Distinct ? "DISTINCT " : "") + string.Join(", ", aggregate.Arguments.Select(Expression));
            switch (function.Name)
            {
                case "Count":
                    // COUNT gives bigint, while Edm.Count is an Int32
                    return "CAST(COUNT(" + arguments + ") AS int4)";
                case "BigCount":
                    return "COUNT(" + arguments + ")";
                default:
                    return function.Name.ToUpperInvariant() + "(" + arguments + ")";
            }
        }

        /// <summary>
        /// SQL of a scalar expression.
        /// </summary>
        string Expression(DbExpression e)
        {
            switch (e)
            {
                case DbPropertyExpression property:
                    return Quote(Alias(((DbVariableReferenceExpression)property.Instance).VariableName)) + "." + Quote(property.Property.Name);
                case DbConstantExpression constant:
                    return "@" + AddParameter("c" + command.Parameters.Count, constant.ResultType, constant.Value);
                case DbNullExpression _:
                    return "CAST(NULL AS " + NpgsqlManifest.StoreTypeName(((PrimitiveType)e.ResultType.EdmType).PrimitiveTypeKind) + ")";
                case DbParameterReferenceExpression parameter:
                    return "@" + parameter.ParameterName;
                case DbComparisonExpression comparison:
                    return "(" + Expression(comparison.Left) + " " + Operator(e.ExpressionKind) + " " + Expression(comparison.Right) + ")";
                case DbAndExpression and:
                    return "(" + Expression(and.Left) + " AND " + Expression(and.Right) + ")";
                case DbOrExpression or:
                    return "(" + Expression(or.Left) + " OR " + Expression(or.Right) + ")";
                case DbNotExpression not:
                    return "(NOT " + Expression(not.Argument) + ")";
                case DbIsNullExpression isNull:
                    return "(" + Expression(isNull.Argument) + " IS NULL)";
                case DbFunctionExpression function when function.Function.NamespaceName == "Edm" && function.Function.Name == "IndexOf":
                    // IndexOf(target, text): letter case is ignored, as the original server's collation did
                    return "STRPOS(LOWER(" + Expression(function.Arguments[1]) + "), LOWER(" + Expression(function.Arguments[0]) + "))";
                default:
                    // Arithmetic, LIKE, CASE, casts and every canonical function but IndexOf throw
                    // here, while the public provider translates them into PostgreSQL SQL.
                    throw new NotSupportedException(e.ExpressionKind.ToString());
            }
        }

        static string Operator(DbExpressionKind kind)
        {
            switch (kind)
            {
                case DbExpressionKind.Equals: return "=";
                case DbExpressionKind.NotEquals: return "<>";
                case DbExpressionKind.LessThan: return "<";
                case DbExpressionKind.LessThanOrEquals: return "<=";
                case DbExpressionKind.GreaterThan: return ">";
                case DbExpressionKind.GreaterThanOrEquals: return ">=";
                default: throw new NotSupportedException(kind.ToString());
            }
        }

        static string Column(DbSetClause clause)
        {
            return Quote(((DbPropertyExpression)clause.Property).Property.Name);
        }

        string Returning(DbExpression returning)
        {
            return returning == null ? "" : " RETURNING " + Columns(returning);
        }

        string Target(DbExpressionBinding target)
        {
            return Table(((DbScanExpression)target.Expression).Target) + " AS " + Quote(target.VariableName);
        }

        static string Table(EntitySetBase set)
        {
            return Name(set.Schema, set.Table ?? set.Name);
        }

        static string Name(string schema, string name)
        {
            return (schema == null ? "" : Quote(schema) + ".") + Quote(name);
        }

        static string Quote(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }

        string Alias(string variable)
        {
            return aliases.TryGetValue(variable, out var alias) ? alias : variable;
        }

        string AddParameter(string name, TypeUsage type, object value)
        {
            command.Parameters.Add(new NpgsqlParameter(name, NpgsqlManifest.DbType(type)) { Value = value ?? DBNull.Value });
            return name;
        }
    }
}
