using System.Linq.Expressions;

namespace PowerScan.Utils
{
    /// <summary>
    /// Count and latest dates of a table whose entity type is only known at run time.
    /// </summary>
    public static class QueryableExtensions
    {
        public static int GetTotalRegisterCount(this IQueryable<object> query)
        {
            return query.Count();
        }

        /// <summary>
        /// Latest value of a nullable date column (updateAt).
        /// </summary>
        public static DateTime? GetLastUpdateDateTimeValue(this IQueryable<object> query, Type entityType, string propertyName)
        {
            return MaxDate(query, entityType, propertyName);
        }

        /// <summary>
        /// Latest value of a non-nullable date column (createAt).
        /// </summary>
        public static DateTime? GetLastCreateDateTimeValue(this IQueryable<object> query, Type entityType, string propertyName)
        {
            return MaxDate(query, entityType, propertyName);
        }

        private static DateTime? MaxDate(IQueryable<object> query, Type entityType, string propertyName)
        {
            ParameterExpression row = Expression.Parameter(entityType, "p");
            LambdaExpression selector = Expression.Lambda(Expression.Convert(Expression.Property(row, propertyName), typeof(DateTime?)), row);
            MethodCallExpression max = Expression.Call(typeof(Queryable), nameof(Queryable.Max), new[] { entityType, typeof(DateTime?) },
                query.Expression, Expression.Quote(selector));
            return query.Provider.Execute<DateTime?>(max);
        }
    }
}
