/*
 * Data-context abstraction that exposes one Entity Framework object set per entity type, plus
 * commit and refresh calls, so repositories can query and save without a concrete ObjectContext.
 * Refresh takes a RefreshMode that chooses whether store values or in-memory values win.
 */
using System.Collections;
using System.Data.Objects;
using Hisaab.Data.Entities;

namespace Hisaab.Data.Interfaces
{
    public interface IDatabase
    {
        IObjectSet<Account> Accounts { get; }

        IObjectSet<AccountType> AccountTypes { get; }

        IObjectSet<Tag> Tags { get; }

        IObjectSet<Transaction> Transactions { get; }

        IObjectSet<Vehicle> Vehicles { get; }

        IObjectSet<VehicleTransaction> VehicleTransactions { get; }

        IObjectSet<User> Users { get; }
        
        IObjectSet<Target> Targets { get; }

        IObjectSet<Bill> Bills { get; } 

        int SaveChanges();

        void Refresh(RefreshMode refreshMode, object entity);

        void Refresh(RefreshMode refreshMode, IEnumerable collection);

    }
}
