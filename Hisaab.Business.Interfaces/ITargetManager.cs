/*
 * Declares target lookups by id or name beside the generic manager operations.
 */
using Hisaab.Business.Entities;

namespace Hisaab.Business.Interfaces
{
	public interface ITargetManager : IManagerBase<Target>
	{
        Target GetById(int id);

        Target GetByName(string targetName);
	}
}
