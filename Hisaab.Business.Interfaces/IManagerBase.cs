using System.Collections;
using System.Collections.Generic;

namespace Hisaab.Business.Interfaces
{
	public interface IManagerBase<T>
	{
        /// <param name="pageNo">The page number starting 1.</param>
        /// <param name="pageSize">Size of the page.</param>
		IEnumerable<T> List(T filter = default(T), int? pageNo = null, int? pageSize = null);

		/// <summary>
		/// Returns the key of the added entity.
		/// </summary>
		int Add(T entity);

		void Update(T entity);

		void Delete(T entity);
	}
}
