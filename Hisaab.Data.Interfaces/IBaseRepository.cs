/*
 * Write operations layered on the read-only contract: add, update and delete one entity.
 */
namespace Hisaab.Data.Interfaces
{
    public interface IBaseRepository<T> : IReadOnlyRepository<T>
    {
        int Add(T entity);

        void Update(T entity);

        void Delete(T entity);
    }
}
