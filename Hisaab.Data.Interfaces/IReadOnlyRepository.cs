/*
 * Read contract shared by every repository: query by example entity or by an expression predicate
 * with optional paging, or fetch by id.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Hisaab.Data.Interfaces
{
    public interface IReadOnlyRepository<T>
    {
        IQueryable<T> Query(T filter, int? pageNo = null, int? pageSize = null);

        IQueryable<T> Filter(Expression<Func<T, bool>> filter, int? pageNo = null, int? pageSize = null);

        T FindById(int id);
    }
}
