/*
 * Tag repository with one extra lookup for the tags attached to a given transaction.
 */
using System.Collections.Generic;
using Hisaab.Data.Entities;

namespace Hisaab.Data.Interfaces
{
    public interface ITagRepository : IBaseRepository<Tag>, IReadOnlyRepository<Tag>
    {
        IEnumerable<Tag> GetTagsForTransaction(int transactionId);
    }
}
