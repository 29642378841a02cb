/*
 * Defines a per-month total record and the observable, duplicate-free collection the entities
 * create for their navigation collections, whose change events drive the link fixups.
 */
using System.Collections.ObjectModel;

namespace Hisaab.Data.Entities
{
    #region Required Namespaces

    using System.Collections.Generic;

    #endregion

    public class AccountMonthlyTotal
    {
        public int Year { get; set; }
        public int Month { get; set; }
        public decimal MonthlyTotal { get; set; }
        public decimal CumulativeTotal { get; set; }
    }

    public class FixupCollection<T>: ObservableCollection<T>
    {
        /// <summary>
        /// Removes items one at a time instead of one reset, so each removal raises an event
        /// listing the old item and the owner's handler can unlink it.
        /// </summary>
        protected override void ClearItems()
        {
            new List<T>(this).ForEach(t => Remove(t));
        }

        /// <summary>
        /// Silently skips an item already present, so each link is held once and a repeated Add
        /// does not re-enter the fixups.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            if (!Contains(item))
            {
                base.InsertItem(index, item);
            }
        }
    }
}
