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
            // The initial balance fields have no storage source here and stay at their defaults
            // after mapping.
            this.CreateMap<Data.Entities.Account, Entities.Account>()
            .ForMember(s => s.AccountId, o => o.MapFrom(d => d.Id))
            .ForMember(s => s.AccountType, o => o.MapFrom(d => d.AccountType))
            .ForMember(s => s.UserId, o => o.MapFrom(d => d.OwnerId))
            .ForMember(s => s.AccountNumber, o => o.MapFrom(d => d.AccountNumber))
            .ForMember(s => s.InitialBalanceDate, o => o.Ignore())
            .ForMember(s => s.InitialBalance, o => o.Ignore())
            .ForMember(s => s.Name, o => o.MapFrom(d => d.Name));

            // Navigation collections and IsClosed are ignored, so a mapped storage account keeps
            // their defaults. Saving it can reopen a closed account unless the caller copies
            // IsClosed across.
            this.CreateMap<Entities.Account, Data.Entities.Account>().ForMember(s => s.Id, o => o.MapFrom(d => d.AccountId))
                .ForMember(s => s.AccountType, o => o.MapFrom(d => d.AccountType))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.AccountNumber, o => o.MapFrom(d => d.AccountNumber))
                .ForMember(s => s.Transactions, o => o.Ignore())
                .ForMember(s => s.OwnerId, o => o.MapFrom(d => d.UserId))
                .ForMember(s => s.IsClosed, o => o.Ignore())
                .ForMember(s => s.Targets, o => o.Ignore())
                .ForMember(s => s.User, o => o.Ignore())
                .ForMember(s => s.AccountType1, o => o.Ignore());

            this.CreateMap<Data.Entities.AccountType, Entities.AccountType>().ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name));

            this.CreateMap<Entities.AccountType, Data.Entities.AccountType>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.Accounts, o => o.Ignore());

            // The storage Owner column holds the user id.
            this.CreateMap<Data.Entities.Tag, Entities.Tag>().ForMember(s => s.TagId, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.UserId, o => o.MapFrom(d => d.Owner));
            // Tag links to targets, user and transactions are ignored, so mapping never changes
            // them.
            this.CreateMap<Entities.Tag, Data.Entities.Tag>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.TagId))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.Owner, o => o.MapFrom(d => d.UserId))
                .ForMember(s => s.Targets, o => o.Ignore())
                .ForMember(s => s.User, o => o.Ignore())
                .ForMember(s => s.Transactions, o => o.Ignore());

            // Storage keeps a signed amount, and the business layer splits it into a positive
            // amount plus a type. -250 becomes 250 Expanse and 250 becomes 250 Income. Zero is not
            // below 0, so it maps to Income. A transaction counts as a transfer only when
            // RelatedTransactionId has a value above 0; null, 0 or a negative id gives false.
            this.CreateMap<Data.Entities.Transaction, Entities.Transaction>()
            .ForMember(s => s.TransactionId, o => o.MapFrom(d => d.Id))
            .ForMember(s => s.Title, o => o.MapFrom(d => d.Title))
            .ForMember(s => s.Details, o => o.MapFrom(d => d.Details))
            .ForMember(s => s.Amount, o => o.MapFrom(d => Math.Abs(d.Amount)))
            .ForMember(s => s.Account, o => o.MapFrom(d => d.Account))
            .ForMember(s => s.Date, o => o.MapFrom(d => d.Date))
            .ForMember(s => s.Tags, o => o.MapFrom(d => d.Tags))
            .ForMember(s => s.TransactionType, o => o.MapFrom(d => d.Amount < 0 ? TransactionTypes.Expanse : TransactionTypes.Income))
            .ForMember(s => s.LinkedTransactionAccount, o => o.Ignore())
            .ForMember(s => s.LinkedTransactionDate, o => o.Ignore())
            .ForMember(s => s.IsTransferTransaction, o => o.MapFrom(d => d.RelatedTransactionId.HasValue && d.RelatedTransactionId.Value > 0 ? true : false))
            .ForMember(s => s.RelatedTransactionId, o => o.MapFrom(d => d.RelatedTransactionId));


            // Only Income keeps its amount as is; every other type is negated. 250 Expanse is stored
            // as -250. A business amount that is already negative is not normalized, so -250 Expanse
            // would be stored as 250. IsTransferTransaction and the linked account and date are
            // not written back; the link rests on RelatedTransactionId alone.
            this.CreateMap<Entities.Transaction, Data.Entities.Transaction>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.TransactionId))
            .ForMember(s => s.Title, o => o.MapFrom(d => d.Title))
            .ForMember(s => s.Details, o => o.MapFrom(d => d.Details))
            .ForMember(s => s.Amount, o => o.MapFrom(d => d.TransactionType == TransactionTypes.Income ? d.Amount : (-d.Amount)))
            .ForMember(s => s.Account, o => o.MapFrom(d => d.Account))
            .ForMember(s => s.Date, o => o.MapFrom(d => d.Date))
            .ForMember(s => s.Tags, o => o.MapFrom(d => d.Tags))
            .ForMember(s => s.RelatedTransactionId, o => o.MapFrom(d => d.RelatedTransactionId))
            .ForMember(s => s.VehicleTransactions, o => o.Ignore())
            .ForMember(s => s.Account1, o => o.Ignore());

            // The business Name and the storage Title are the same value under different names.
            this.CreateMap<Data.Entities.Vehicle, Entities.Vehicle>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Title))
                .ForMember(s => s.UserId, o => o.MapFrom(d => d.UserId));
            // The owning user and the fuel or service rows are not mapped; only UserId links the
            // vehicle.
            this.CreateMap<Entities.Vehicle, Data.Entities.Vehicle>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Title, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.UserId, o => o.MapFrom(d => d.UserId))
                .ForMember(s => s.User, o => o.Ignore())
                .ForMember(s => s.VehicleTransactions, o => o.Ignore());

            // Notes, Account and Date have no source on the storage row and stay at their
            // defaults.
            this.CreateMap<Data.Entities.VehicleTransaction, Entities.VehicleTransaction>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.TransactionId, o => o.MapFrom(d => d.TransactionId))
                .ForMember(s => s.Milage, o => o.MapFrom(d => d.Milage))
                .ForMember(s => s.Fill, o => o.MapFrom(d => d.Fill))
                .ForMember(s => s.Oil, o => o.MapFrom(d => d.Oil))
                .ForMember(s => s.Notes, o => o.Ignore())
                .ForMember(s => s.Account, o => o.Ignore())
                .ForMember(s => s.Date, o => o.Ignore())
                .ForMember(s => s.Service, o => o.MapFrom(d => d.Service));
            this.CreateMap<Entities.VehicleTransaction, Data.Entities.VehicleTransaction>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.TransactionId, o => o.MapFrom(d => d.TransactionId))
                .ForMember(s => s.Milage, o => o.MapFrom(d => d.Milage))
                .ForMember(s => s.Fill, o => o.MapFrom(d => d.Fill))
                .ForMember(s => s.Oil, o => o.MapFrom(d => d.Oil))
                .ForMember(s => s.Service, o => o.MapFrom(d => d.Service))
                .ForMember(s => s.VehicleId, o => o.MapFrom(d => d.VehicleId))
                .ForMember(s => s.Transaction, o => o.Ignore())
                .ForMember(s => s.Vehicle, o => o.Ignore());

            // Storage keeps year and month as separate numbers, and the business layer joins them
            // into one DateTime on day 1. Year 5 with month 3 gives the first of March of year 5.
            // A month outside 1 to 12 or a year outside 1 to 9999 makes the DateTime constructor
            // throw.
            this.CreateMap<Data.Entities.AccountMonthlyTotal, Entities.AccountMonthlyTotal>().ForMember(
                s => s.Month,
                o => o.MapFrom(d => new DateTime(d.Year, d.Month, 1))).ForMember(
                s => s.MonthlyTotal,
                o => o.MapFrom(d => d.MonthlyTotal)).ForMember(s => s.CumulativeTotal, o => o.MapFrom(d => d.CumulativeTotal));
            // The day and time of Month are dropped, so any date in a month maps to the same
            // storage row key.
            this.CreateMap<Entities.AccountMonthlyTotal, Data.Entities.AccountMonthlyTotal>().ForMember(
                s => s.Month,
                o => o.MapFrom(d => d.Month.Month)).ForMember(s => s.Year, o => o.MapFrom(d => d.Month.Year)).ForMember(
                    s => s.MonthlyTotal,
                    o => o.MapFrom(d => d.MonthlyTotal)).ForMember(
                s => s.CumulativeTotal,
                o => o.MapFrom(d => d.CumulativeTotal));

            this.CreateMap<Data.Entities.User, Entities.User>().ForMember(s => s.UserId, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name));

            // The password, secret question and answer, and currency locale are never taken from
            // the business user. Callers that update a stored user must set them separately, or
            // they will hold defaults.
            this.CreateMap<Entities.User, Data.Entities.User>().ForMember(s => s.Id, o => o.MapFrom(d => d.UserId))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.Accounts, o => o.Ignore())
                .ForMember(s => s.Password, o => o.Ignore())
                .ForMember(s => s.Vehicles, o => o.Ignore())
                .ForMember(s => s.SecretQuestion, o => o.Ignore())
                .ForMember(s => s.SecretAnswer, o => o.Ignore())
                .ForMember(s => s.CurrencyLocale, o => o.Ignore())
                .ForMember(s => s.Tags, o => o.Ignore());

            this.CreateMap<Data.Entities.Target, Entities.Target>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Amount, o => o.MapFrom(d => d.Amount))
                .ForMember(s => s.TagId, o => o.MapFrom(d => d.TagId))
                .ForMember(s => s.TargetDate, o => o.MapFrom(d => d.TargetDate))
                .ForMember(s => s.TargetType, o => o.MapFrom(d => d.TargetType))
                .ForMember(s => s.Title, o => o.MapFrom(d => d.Title))
                .ForMember(s => s.AccountId, o => o.MapFrom(d => d.AccountId));
            // Navigation members are ignored, so only the foreign key ids set the account, tag and
            // type.
            this.CreateMap<Entities.Target, Data.Entities.Target>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Amount, o => o.MapFrom(d => d.Amount))
                .ForMember(s => s.TagId, o => o.MapFrom(d => d.TagId))
                .ForMember(s => s.TargetDate, o => o.MapFrom(d => d.TargetDate))
                .ForMember(s => s.TargetType, o => o.MapFrom(d => d.TargetType))
                .ForMember(s => s.Title, o => o.MapFrom(d => d.Title))
                .ForMember(s => s.AccountId, o => o.MapFrom(d => d.AccountId))
                .ForMember(s => s.TargetType1, o => o.Ignore())
                .ForMember(s => s.Account, o => o.Ignore())
                .ForMember(s => s.Tag, o => o.Ignore())
                .ForMember(s => s.TargetType1, o => o.Ignore());

            this.CreateMap<Data.Entities.Bill, Entities.Bill>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.Amount, o => o.MapFrom(d => d.Amount))
                .ForMember(s => s.DueDate, o => o.MapFrom(d => d.DueDate))
                .ForMember(s => s.ExpiryDate, o => o.MapFrom(d => d.ExpiryDate))
                .ForMember(s => s.Paid, o => o.MapFrom(d => d.Paid))
                .ForMember(s => s.Recurring, o => o.MapFrom(d => d.Recurring))
                .ForMember(s => s.RecurringFequency, o => o.MapFrom(d => d.RecurringFequency));
            // Every column is copied both ways without change; the amount keeps its sign here,
            // unlike transactions.
            this.CreateMap<Entities.Bill, Data.Entities.Bill>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.Amount, o => o.MapFrom(d => d.Amount))
                .ForMember(s => s.DueDate, o => o.MapFrom(d => d.DueDate))
                .ForMember(s => s.ExpiryDate, o => o.MapFrom(d => d.ExpiryDate))
                .ForMember(s => s.Paid, o => o.MapFrom(d => d.Paid))
                .ForMember(s => s.Recurring, o => o.MapFrom(d => d.Recurring))
                .ForMember(s => s.RecurringFequency, o => o.MapFrom(d => d.RecurringFequency));
        }
    }
}
