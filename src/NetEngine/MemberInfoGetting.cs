/*
 * Returns the name of the member a lambda such as () => x.money reads, here "money"; any other
 * body shape throws InvalidCastException.
 */
using System;
using System.Linq.Expressions;

namespace NetEngine
{
    public static class MemberInfoGetting
    {
        public static string GetMemberName<T>(Expression<Func<T>> memberExpression)
        {
            MemberExpression expressionBody = (MemberExpression)memberExpression.Body;
            return expressionBody.Member.Name;
        }
    }
}
