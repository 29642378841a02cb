/*
 * Declares tag lookups by id or name, and listing the tags for one transaction, beside the generic
 * operations.
 */
using System.Collections.Generic;
using Hisaab.Business.Entities;

namespace Hisaab.Business.Interfaces
{
	public interface ITagManager : IManagerBase<Tag>
    {
        Tag GetById(int id);

        IEnumerable<Tag> GetTagsByTransaction(int transactionId);

        Tag GetByName(string tagName);
	}
}
