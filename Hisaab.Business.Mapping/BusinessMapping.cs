/*
 * Registers two-way AutoMapper maps between the storage types in Data.Entities and the business
 * types in Hisaab.Business.Entities, all set up in the constructor when AutoMapper loads the
 * profile. Most maps only rename keys and owner ids, for example Id to AccountId or OwnerId to
 * UserId. Navigation members and storage-only fields are marked Ignore on the way to storage, so
 * AutoMapper's configuration validation does not report them as unmapped and they are never
 * written by a map. A few maps compute values: transaction sign and type, and the month date of
 * monthly totals. Nested members such as a transaction's Account and Tags are mapped through the
 * other maps in this profile.
 */
namespace Hisaab.Business.Mapping
{
    using System;
    using System.Diagnostics;
    using System.Linq.Expressions;

    using AutoMapper;

    using Hisaab.Business.Entities;

    /// <summary>
    /// Business mapping between entities
    /// </summary>
    [DebuggerStepThrough]
    public class BusinessMapping : Profile
    {
        /// <summary>
        /// This method is called whenever automapper is loaded
        /// used to define all mapping between models to entities and models
        /// </summary>
        public BusinessMapping()
        {
            // Storage Id becomes AccountId and OwnerId becomes UserId. InitialBalance and
            // InitialBalanceDate are ignored, so a mapped business account keeps whatever default
            // values those members start with.
            this.CreateMap<Data.Entities.Account, Entities.Account>()
            .ForMember(d => d.AccountId, o => o.MapFrom(s => s.Id))
            .ForMember(d => d.AccountType, o => o.MapFrom(s => s.AccountType))
            .ForMember(d => d.UserId, o => o.MapFrom(s => s.OwnerId))
            .ForMember(d => d.AccountNumber, o => o.MapFrom(s => s.AccountNumber))
            .ForMember(d => d.InitialBalanceDate, o => o.Ignore())
            .ForMember(d => d.InitialBalance, o => o.Ignore())
            .ForMember(d => d.Name, o => o.MapFrom(s => s.Name));

            // Only scalar fields and the owner id are written. Because Transactions, Targets,
            // User, AccountType1 and IsClosed are ignored, mapping onto an existing storage
            // account leaves them unchanged, and a newly created one has them at their defaults.
            this.CreateMap<Entities.Account, Data.Entities.Account>().ForMember(d => d.Id, o => o.MapFrom(s => s.AccountId))
                .ForMember(d => d.AccountType, o => o.MapFrom(s => s.AccountType))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.AccountNumber, o => o.MapFrom(s => s.AccountNumber))
                .ForMember(d => d.Transactions, o => o.Ignore())
                .ForMember(d => d.OwnerId, o => o.MapFrom(s => s.UserId))
                .ForMember(d => d.IsClosed, o => o.Ignore())
                .ForMember(d => d.Targets, o => o.Ignore())
                .ForMember(d => d.User, o => o.Ignore())
                .ForMember(d => d.AccountType1, o => o.Ignore());

            // Account types have the same Id and Name on both sides, so this map copies them
            // unchanged.
            this.CreateMap<Data.Entities.AccountType, Entities.AccountType>().ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name));

            // The Accounts collection is ignored, so mapping a type to storage never attaches or
            // replaces accounts.
            this.CreateMap<Entities.AccountType, Data.Entities.AccountType>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Accounts, o => o.Ignore());

            // The storage column Owner holds the owning user's id and becomes UserId. Transaction
            // mapping uses this map for each element of its Tags collection.
            this.CreateMap<Data.Entities.Tag, Entities.Tag>().ForMember(d => d.TagId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.UserId, o => o.MapFrom(s => s.Owner));
            // Targets, User and Transactions are ignored, so a tag written to storage carries only
            // its id, name and owner id.
            this.CreateMap<Entities.Tag, Data.Entities.Tag>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.TagId))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Owner, o => o.MapFrom(s => s.UserId))
                .ForMember(d => d.Targets, o => o.Ignore())
                .ForMember(d => d.User, o => o.Ignore())
                .ForMember(d => d.Transactions, o => o.Ignore());

            // Storage keeps a signed amount, and the business layer splits it into a positive
            // amount plus a type. -250 becomes 250 Expanse and 250 becomes 250 Income. Zero is not
            // below 0, so it maps to Income. A transaction counts as a transfer only when
            // RelatedTransactionId has a value above 0; null, 0 or a negative id gives false.
            this.CreateMap<Data.Entities.Transaction, Entities.Transaction>()
            .ForMember(d => d.TransactionId, o => o.MapFrom(s => s.Id))
            .ForMember(d => d.Title, o => o.MapFrom(s => s.Title))
            .ForMember(d => d.Details, o => o.MapFrom(s => s.Details))
            .ForMember(d => d.Amount, o => o.MapFrom(s => Math.Abs(s.Amount)))
            .ForMember(d => d.Account, o => o.MapFrom(s => s.Account))
            .ForMember(d => d.Date, o => o.MapFrom(s => s.Date))
            .ForMember(d => d.Tags, o => o.MapFrom(s => s.Tags))
            .ForMember(d => d.TransactionType, o => o.MapFrom(s => s.Amount < 0 ? TransactionTypes.Expanse : TransactionTypes.Income))
            .ForMember(d => d.LinkedTransactionAccount, o => o.Ignore())
            .ForMember(d => d.LinkedTransactionDate, o => o.Ignore())
            .ForMember(d => d.IsTransferTransaction, o => o.MapFrom(s => s.RelatedTransactionId.HasValue && s.RelatedTransactionId.Value > 0 ? true : false))
            .ForMember(d => d.RelatedTransactionId, o => o.MapFrom(s => s.RelatedTransactionId));


            // Only Income keeps its amount as is; every other type is negated. 250 Expanse is stored
            // as -250. A business amount that is already negative is not normalized, so -250 Expanse
            // would be stored as 250. IsTransferTransaction and the linked account and date are
            // not written back; the link rests on RelatedTransactionId alone.
            this.CreateMap<Entities.Transaction, Data.Entities.Transaction>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.TransactionId))
            .ForMember(d => d.Title, o => o.MapFrom(s => s.Title))
            .ForMember(d => d.Details, o => o.MapFrom(s => s.Details))
            .ForMember(d => d.Amount, o => o.MapFrom(s => s.TransactionType == TransactionTypes.Income ? s.Amount : (-s.Amount)))
            .ForMember(d => d.Account, o => o.MapFrom(s => s.Account))
            .ForMember(d => d.Date, o => o.MapFrom(s => s.Date))
            .ForMember(d => d.Tags, o => o.MapFrom(s => s.Tags))
            .ForMember(d => d.RelatedTransactionId, o => o.MapFrom(s => s.RelatedTransactionId))
            .ForMember(d => d.VehicleTransactions, o => o.Ignore())
            .ForMember(d => d.Account1, o => o.Ignore());

            // Storage keeps the vehicle's label in Title, while the business type calls it Name.
            this.CreateMap<Data.Entities.Vehicle, Entities.Vehicle>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Title))
                .ForMember(d => d.UserId, o => o.MapFrom(s => s.UserId));
            // Name goes back into Title. User and VehicleTransactions are ignored, so the link to
            // the owner rests on UserId alone.
            this.CreateMap<Entities.Vehicle, Data.Entities.Vehicle>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.UserId, o => o.MapFrom(s => s.UserId))
                .ForMember(d => d.User, o => o.Ignore())
                .ForMember(d => d.VehicleTransactions, o => o.Ignore());

            // Notes, Account and Date are ignored, so they keep their defaults after mapping.
            // VehicleId is not listed, so AutoMapper fills it by matching the same member name.
            this.CreateMap<Data.Entities.VehicleTransaction, Entities.VehicleTransaction>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.TransactionId, o => o.MapFrom(s => s.TransactionId))
                .ForMember(d => d.Milage, o => o.MapFrom(s => s.Milage))
                .ForMember(d => d.Fill, o => o.MapFrom(s => s.Fill))
                .ForMember(d => d.Oil, o => o.MapFrom(s => s.Oil))
                .ForMember(d => d.Notes, o => o.Ignore())
                .ForMember(d => d.Account, o => o.Ignore())
                .ForMember(d => d.Date, o => o.Ignore())
                .ForMember(d => d.Service, o => o.MapFrom(s => s.Service));
            // The Transaction and Vehicle navigation members are ignored. The links are written
            // only through TransactionId and VehicleId, so the referenced rows are not loaded or
            // changed by this map.
            this.CreateMap<Entities.VehicleTransaction, Data.Entities.VehicleTransaction>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.TransactionId, o => o.MapFrom(s => s.TransactionId))
                .ForMember(d => d.Milage, o => o.MapFrom(s => s.Milage))
                .ForMember(d => d.Fill, o => o.MapFrom(s => s.Fill))
                .ForMember(d => d.Oil, o => o.MapFrom(s => s.Oil))
                .ForMember(d => d.Service, o => o.MapFrom(s => s.Service))
                .ForMember(d => d.VehicleId, o => o.MapFrom(s => s.VehicleId))
                .ForMember(d => d.Transaction, o => o.Ignore())
                .ForMember(d => d.Vehicle, o => o.Ignore());

            // Storage keeps Year and Month as separate numbers, and the business side gets a
            // DateTime at midnight on day 1 of that month. A Month outside 1 to 12, or a Year
            // outside the range DateTime accepts, makes the DateTime constructor throw
            // ArgumentOutOfRangeException.
            this.CreateMap<Data.Entities.AccountMonthlyTotal, Entities.AccountMonthlyTotal>().ForMember(
                d => d.Month,
                o => o.MapFrom(s => new DateTime(s.Year, s.Month, 1))).ForMember(
                d => d.MonthlyTotal,
                o => o.MapFrom(s => s.MonthlyTotal)).ForMember(d => d.CumulativeTotal, o => o.MapFrom(s => s.CumulativeTotal));
            // Only the month and year parts of Month are stored; the day and time are dropped. A
            // value on day 17 comes back as day 1 after a round trip. MonthlyTotal and
            // CumulativeTotal are copied unchanged in both directions.
            this.CreateMap<Entities.AccountMonthlyTotal, Data.Entities.AccountMonthlyTotal>().ForMember(
                d => d.Month,
                o => o.MapFrom(s => s.Month.Month)).ForMember(d => d.Year, o => o.MapFrom(s => s.Month.Year)).ForMember(
                    d => d.MonthlyTotal,
                    o => o.MapFrom(s => s.MonthlyTotal)).ForMember(
                d => d.CumulativeTotal,
                o => o.MapFrom(s => s.CumulativeTotal));

            // Storage Id becomes UserId; Name is copied as is.
            this.CreateMap<Data.Entities.User, Entities.User>().ForMember(d => d.UserId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name));

            // Password, SecretQuestion, SecretAnswer, CurrencyLocale and the Accounts, Vehicles
            // and Tags collections are ignored. A business user therefore never writes these
            // through this map, and mapping onto an existing storage user leaves them as they
            // were.
            this.CreateMap<Entities.User, Data.Entities.User>().ForMember(d => d.Id, o => o.MapFrom(s => s.UserId))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Accounts, o => o.Ignore())
                .ForMember(d => d.Password, o => o.Ignore())
                .ForMember(d => d.Vehicles, o => o.Ignore())
                .ForMember(d => d.SecretQuestion, o => o.Ignore())
                .ForMember(d => d.SecretAnswer, o => o.Ignore())
                .ForMember(d => d.CurrencyLocale, o => o.Ignore())
                .ForMember(d => d.Tags, o => o.Ignore());

            // Targets map member for member with no renaming. AccountId and TagId keep the
            // target's links as plain ids.
            this.CreateMap<Data.Entities.Target, Entities.Target>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Amount, o => o.MapFrom(s => s.Amount))
                .ForMember(d => d.TagId, o => o.MapFrom(s => s.TagId))
                .ForMember(d => d.TargetDate, o => o.MapFrom(s => s.TargetDate))
                .ForMember(d => d.TargetType, o => o.MapFrom(s => s.TargetType))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Title))
                .ForMember(d => d.AccountId, o => o.MapFrom(s => s.AccountId));
            // The Account, Tag and TargetType1 navigation members are ignored, so the storage
            // target is linked only through AccountId, TagId and TargetType.
            this.CreateMap<Entities.Target, Data.Entities.Target>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Amount, o => o.MapFrom(s => s.Amount))
                .ForMember(d => d.TagId, o => o.MapFrom(s => s.TagId))
                .ForMember(d => d.TargetDate, o => o.MapFrom(s => s.TargetDate))
                .ForMember(d => d.TargetType, o => o.MapFrom(s => s.TargetType))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Title))
                .ForMember(d => d.AccountId, o => o.MapFrom(s => s.AccountId))
                .ForMember(d => d.Account, o => o.Ignore())
                .ForMember(d => d.Tag, o => o.Ignore())
                .ForMember(d => d.TargetType1, o => o.Ignore());

            // Bills copy every listed member under the same name, RecurringFequency included.
            // Amount is copied without the sign handling used for transactions.
            this.CreateMap<Data.Entities.Bill, Entities.Bill>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Amount, o => o.MapFrom(s => s.Amount))
                .ForMember(d => d.DueDate, o => o.MapFrom(s => s.DueDate))
                .ForMember(d => d.ExpiryDate, o => o.MapFrom(s => s.ExpiryDate))
                .ForMember(d => d.Paid, o => o.MapFrom(s => s.Paid))
                .ForMember(d => d.Recurring, o => o.MapFrom(s => s.Recurring))
                .ForMember(d => d.RecurringFequency, o => o.MapFrom(s => s.RecurringFequency));
            // The reverse bill map mirrors the one above. No member is ignored, so every member
            // listed here is written to storage on each map.
            this.CreateMap<Entities.Bill, Data.Entities.Bill>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Amount, o => o.MapFrom(s => s.Amount))
                .ForMember(d => d.DueDate, o => o.MapFrom(s => s.DueDate))
                .ForMember(d => d.ExpiryDate, o => o.MapFrom(s => s.ExpiryDate))
                .ForMember(d => d.Paid, o => o.MapFrom(s => s.Paid))
                .ForMember(d => d.Recurring, o => o.MapFrom(s => s.Recurring))
                .ForMember(d => d.RecurringFequency, o => o.MapFrom(s => s.RecurringFequency));
        }
    }
}
