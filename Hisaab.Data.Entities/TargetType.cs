/*
 * Keeps a target type and its targets in step: adding a Target to Targets makes that target's
 * TargetType1 point to this type, and removing one clears TargetType1 only if it still points
 * here. The collection and FixupTargets work as a pair, wired whenever the collection is created
 * or replaced.
 */
namespace Hisaab.Data.Entities
{
    #region Required Namespaces

    using System.Collections.Generic;
    using System.Collections.Specialized;

    #endregion

    /// <summary>
    /// Lookup row of id and display name; each Target names its type through TargetType1.
    /// </summary>
    public class TargetType
    {
        #region Primitive Properties
    
        public virtual int Id
        {
            get;
            set;
        }
    
        public virtual string Name
        {
            get;
            set;
        }

        #endregion
        #region Navigation Properties
    
        private ICollection<Target> _targets;
        /// <summary>
        /// Created on first read as a FixupCollection wired to FixupTargets, so reading Targets
        /// never returns null.
        /// </summary>
        public virtual ICollection<Target> Targets
        {
            get
            {
                if (_targets == null)
                {
                    var newCollection = new FixupCollection<Target>();
                    newCollection.CollectionChanged += FixupTargets;
                    _targets = newCollection;
                }
                return _targets;
            }
            set
            {
                // Assigning the same collection again does nothing; otherwise the handler moves
                // from the old FixupCollection to the new one. A collection of another kind gets
                // no handler, and items already in an assigned collection are not touched.
                if (!ReferenceEquals(_targets, value))
                {
                    var previousValue = _targets as FixupCollection<Target>;
                    if (previousValue != null)
                    {
                        previousValue.CollectionChanged -= FixupTargets;
                    }
                    _targets = value;
                    var newValue = value as FixupCollection<Target>;
                    if (newValue != null)
                    {
                        newValue.CollectionChanged += FixupTargets;
                    }
                }
            }
        }

        #endregion
        #region Association Fixup
    
        private void FixupTargets(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (Target item in e.NewItems)
                {
                    item.TargetType1 = this;
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Target item in e.OldItems)
                {
                    // This check means that removing a target which has since moved to another
                    // type leaves that other type in place.
                    if (ReferenceEquals(item.TargetType1, this))
                    {
                        item.TargetType1 = null;
                    }
                }
            }
        }

        #endregion
    }
}
