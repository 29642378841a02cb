namespace Hisaab.Client.Mapping
{
    using AutoMapper;

    /// <summary>
    /// This profile holds the two-way maps between business entities and client display models.
    /// Maps into client models ignore Dirty, and Error for bills, so mapping never touches
    /// change-tracking state.
    /// </summary>
    public class ClientBusinessMapping : Profile
	{
		/// <summary>
		/// Stepping through in the debugger skips this setup method.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public ClientBusinessMapping()
		{
			this.CreateMap<Hisaab.Business.Entities.Account, Hisaab.Client.Model.Account>()
				.ForMember(s => s.AccountId, o => o.MapFrom(d => d.AccountId))
                .ForMember(s => s.AccountType, o => o.MapFrom(d => d.AccountType))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.AccountNumber, o => o.MapFrom(d => d.AccountNumber))
                .ForMember(s => s.Dirty, o => o.Ignore());

            // No Dirty entry is needed in this direction. The assertion in ObjectMapper.AddProfile
            // would reject any business entity member left unmapped here.
            this.CreateMap<Hisaab.Client.Model.Account, Hisaab.Business.Entities.Account>()
                .ForMember(s => s.AccountId, o => o.MapFrom(d => d.AccountId))
                .ForMember(s => s.AccountType, o => o.MapFrom(d => d.AccountType))
                .ForMember(s => s.AccountNumber, o => o.MapFrom(d => d.AccountNumber))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name));

            this.CreateMap<Hisaab.Business.Entities.AccountSummary, Hisaab.Client.Model.AccountSummary>()
               .ForMember(s => s.EndingBalance, o => o.MapFrom(d => d.EndingBalance))
               .ForMember(s => s.TransactionCount, o => o.MapFrom(d => d.TransactionCount))
               .ForMember(s => s.ChartData, o => o.MapFrom(d => d.ChartData))
               .ForMember(s => s.Dirty, o => o.Ignore());

            this.CreateMap<Hisaab.Client.Model.AccountSummary, Hisaab.Business.Entities.AccountSummary>()
                .ForMember(s => s.EndingBalance, o => o.MapFrom(d => d.EndingBalance))
               .ForMember(s => s.TransactionCount, o => o.MapFrom(d => d.TransactionCount))
               .ForMember(s => s.ChartData, o => o.MapFrom(d => d.ChartData));

            this.CreateMap<Hisaab.Business.Entities.AccountType, Hisaab.Client.Model.AccountType>()
				.ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.Dirty, o => o.Ignore());

            this.CreateMap<Hisaab.Client.Model.AccountType, Hisaab.Business.Entities.AccountType>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name));

            this.CreateMap<Hisaab.Business.Entities.Tag, Hisaab.Client.Model.Tag>()
                .ForMember(s => s.TagId, o => o.MapFrom(d => d.TagId))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.Dirty, o => o.Ignore());

            this.CreateMap<Hisaab.Client.Model.Tag, Hisaab.Business.Entities.Tag>()
                .ForMember(s => s.TagId, o => o.MapFrom(d => d.TagId))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name));

            this.CreateMap<Hisaab.Business.Entities.Transaction, Hisaab.Client.Model.Transaction>()
				.ForMember(s => s.TransactionId, o => o.MapFrom(d => d.TransactionId))
				.ForMember(s => s.Title, o => o.MapFrom(d => d.Title))
				.ForMember(s => s.Details, o => o.MapFrom(d => d.Details))
				.ForMember(s => s.Amount, o => o.MapFrom(d => d.Amount))
                .ForMember(s => s.Account, o => o.MapFrom(d => d.Account))
                .ForMember(s => s.Date, o => o.MapFrom(d => d.Date))
                .ForMember(s => s.Tags, o => o.MapFrom(d => d.Tags))
                .ForMember(s => s.LinkedTransactionAccount, o => o.MapFrom(d => d.LinkedTransactionAccount))
                .ForMember(s => s.LinkedTransactionDate, o => o.MapFrom(d => d.LinkedTransactionDate))
                .ForMember(s => s.IsTransferTransaction, o => o.Ignore())
                .ForMember(s => s.RelatedTransactionId, o => o.MapFrom(d => d.RelatedTransactionId))
                .ForMember(s => s.TransactionType, o => o.MapFrom(d => d.TransactionType))
                .ForMember(s => s.Dirty, o => o.Ignore());

            this.CreateMap<Hisaab.Client.Model.Transaction, Hisaab.Business.Entities.Transaction>()
                .ForMember(s => s.TransactionId, o => o.MapFrom(d => d.TransactionId))
                .ForMember(s => s.Title, o => o.MapFrom(d => d.Title))
                .ForMember(s => s.Details, o => o.MapFrom(d => d.Details))
                .ForMember(s => s.Amount, o => o.MapFrom(d => d.Amount))
                .ForMember(s => s.Account, o => o.MapFrom(d => d.Account))
                .ForMember(s => s.Date, o => o.MapFrom(d => d.Date))
                .ForMember(s => s.Tags, o => o.MapFrom(d => d.Tags))
                .ForMember(s => s.LinkedTransactionAccount, o => o.MapFrom(d => d.LinkedTransactionAccount))
                .ForMember(s => s.LinkedTransactionDate, o => o.MapFrom(d => d.LinkedTransactionDate))
                .ForMember(s => s.RelatedTransactionId, o => o.MapFrom(d => d.RelatedTransactionId))
                .ForMember(s => s.TransactionType, o => o.MapFrom(d => d.TransactionType));

            // Business transactions map to two client types. This one adds the Selected flag used
            // when choosing rows to import.
            this.CreateMap<Hisaab.Business.Entities.Transaction, Hisaab.Client.Model.ImportTransaction>()
                .ForMember(s => s.TransactionId, o => o.MapFrom(d => d.TransactionId))
                .ForMember(s => s.Title, o => o.MapFrom(d => d.Title))
                .ForMember(s => s.Details, o => o.MapFrom(d => d.Details))
                .ForMember(s => s.Amount, o => o.MapFrom(d => d.Amount))
                .ForMember(s => s.Account, o => o.MapFrom(d => d.Account))
                .ForMember(s => s.Date, o => o.MapFrom(d => d.Date))
                .ForMember(s => s.Tags, o => o.MapFrom(d => d.Tags))
                .ForMember(s => s.LinkedTransactionAccount, o => o.MapFrom(d => d.LinkedTransactionAccount))
                .ForMember(s => s.LinkedTransactionDate, o => o.MapFrom(d => d.LinkedTransactionDate))
                .ForMember(s => s.IsTransferTransaction, o => o.Ignore())
                .ForMember(s => s.RelatedTransactionId, o => o.MapFrom(d => d.RelatedTransactionId))
                .ForMember(s => s.TransactionType, o => o.MapFrom(d => d.TransactionType))
                .ForMember(s => s.Selected, o => o.MapFrom(d => false))
                .ForMember(s => s.Dirty, o => o.Ignore());

            // This mirrors the plain transaction reverse map. Selected is a client-only member and
            // is not carried back.
            this.CreateMap<Hisaab.Client.Model.ImportTransaction, Hisaab.Business.Entities.Transaction>()
                .ForMember(s => s.TransactionId, o => o.MapFrom(d => d.TransactionId))
                .ForMember(s => s.Title, o => o.MapFrom(d => d.Title))
                .ForMember(s => s.Details, o => o.MapFrom(d => d.Details))
                .ForMember(s => s.Amount, o => o.MapFrom(d => d.Amount))
                .ForMember(s => s.Account, o => o.MapFrom(d => d.Account))
                .ForMember(s => s.Date, o => o.MapFrom(d => d.Date))
                .ForMember(s => s.Tags, o => o.MapFrom(d => d.Tags))
                .ForMember(s => s.LinkedTransactionAccount, o => o.MapFrom(d => d.LinkedTransactionAccount))
                .ForMember(s => s.LinkedTransactionDate, o => o.MapFrom(d => d.LinkedTransactionDate))
                .ForMember(s => s.RelatedTransactionId, o => o.MapFrom(d => d.RelatedTransactionId))
                .ForMember(s => s.TransactionType, o => o.MapFrom(d => d.TransactionType));

            this.CreateMap<Hisaab.Business.Entities.Vehicle, Hisaab.Client.Model.Vehicle>()
				.ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.UserId, o => o.MapFrom(d => d.UserId))
                .ForMember(s => s.Dirty, o => o.Ignore());

            this.CreateMap<Hisaab.Client.Model.Vehicle, Hisaab.Business.Entities.Vehicle>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.UserId, o => o.MapFrom(d => d.UserId));

            this.CreateMap<Hisaab.Business.Entities.VehicleTransaction, Hisaab.Client.Model.VehicleTransaction>()
				.ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
				.ForMember(s => s.TransactionId, o => o.MapFrom(d => d.TransactionId))
                .ForMember(s => s.Milage, o => o.MapFrom(d => d.Milage))
                .ForMember(s => s.Fill, o => o.MapFrom(d => d.Fill))
                .ForMember(s => s.Oil, o => o.MapFrom(d => d.Oil))
                .ForMember(s => s.Fuel, o => o.MapFrom(d => d.Fuel))
                .ForMember(s => s.Service, o => o.MapFrom(d => d.Service))
                .ForMember(s => s.VehicleId, o => o.MapFrom(d => d.VehicleId))
                .ForMember(s => s.Dirty, o => o.Ignore());

            this.CreateMap<Hisaab.Client.Model.VehicleTransaction, Hisaab.Business.Entities.VehicleTransaction>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.TransactionId, o => o.MapFrom(d => d.TransactionId))
                .ForMember(s => s.Milage, o => o.MapFrom(d => d.Milage))
                .ForMember(s => s.Fill, o => o.MapFrom(d => d.Fill))
                .ForMember(s => s.Oil, o => o.MapFrom(d => d.Oil))
                .ForMember(s => s.Service, o => o.MapFrom(d => d.Service))
                .ForMember(s => s.VehicleId, o => o.MapFrom(d => d.VehicleId));

            this.CreateMap<Hisaab.Business.Entities.AccountMonthlyTotal, Hisaab.Client.Model.AccountMonthlyTotal>()
                .ForMember(s => s.Month, o => o.MapFrom(d => d.Month))
                .ForMember(s => s.MonthlyTotal, o => o.MapFrom(d => d.MonthlyTotal))
                .ForMember(s => s.CumulativeTotal, o => o.MapFrom(d => d.CumulativeTotal))
                .ForMember(s => s.Dirty, o => o.Ignore());

            this.CreateMap<Hisaab.Client.Model.AccountMonthlyTotal, Hisaab.Business.Entities.AccountMonthlyTotal>()
                .ForMember(s => s.Month, o => o.MapFrom(d => d.Month))
                .ForMember(s => s.MonthlyTotal, o => o.MapFrom(d => d.MonthlyTotal))
                .ForMember(s => s.CumulativeTotal, o => o.MapFrom(d => d.CumulativeTotal));

			// The summary report maps both ways with the same six figures. Only the client side
			// carries Dirty.
			this.CreateMap<Hisaab.Client.Model.SummaryReport, Hisaab.Business.Entities.SummaryReport>()
				.ForMember(s => s.Expanse, o => o.MapFrom(d => d.Expanse))
				.ForMember(s => s.Income, o => o.MapFrom(d => d.Income))
				.ForMember(s => s.TotalWorth, o => o.MapFrom(d => d.TotalWorth))
				.ForMember(s => s.ExpectedSaving, o => o.MapFrom(d => d.ExpectedSaving))
				.ForMember(s => s.PercentIncomeChange, o => o.MapFrom(d => d.PercentIncomeChange))
				.ForMember(s => s.PercentExpanseChange, o => o.MapFrom(d => d.PercentExpanseChange));

			this.CreateMap<Hisaab.Business.Entities.SummaryReport, Hisaab.Client.Model.SummaryReport>()
				.ForMember(s => s.Expanse, o => o.MapFrom(d => d.Expanse))
				.ForMember(s => s.Income, o => o.MapFrom(d => d.Income))
				.ForMember(s => s.TotalWorth, o => o.MapFrom(d => d.TotalWorth))
				.ForMember(s => s.ExpectedSaving, o => o.MapFrom(d => d.ExpectedSaving))
				.ForMember(s => s.PercentIncomeChange, o => o.MapFrom(d => d.PercentIncomeChange))
				.ForMember(s => s.PercentExpanseChange, o => o.MapFrom(d => d.PercentExpanseChange))
				.ForMember(s => s.Dirty, o => o.Ignore());

			this.CreateMap<Hisaab.Business.Entities.Target, Hisaab.Client.Model.Target>()
				.ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
				.ForMember(s => s.Amount, o => o.MapFrom(d => d.Amount))
				.ForMember(s => s.TagId, o => o.MapFrom(d => d.TagId))
				.ForMember(s => s.TargetDate, o => o.MapFrom(d => d.TargetDate))
				.ForMember(s => s.TargetType, o => o.MapFrom(d => d.TargetType))
				.ForMember(s => s.Title, o => o.MapFrom(d => d.Title))
				.ForMember(s => s.AccountId, o => o.MapFrom(d => d.AccountId))
				.ForMember(s => s.Dirty, o => o.Ignore());

			this.CreateMap<Hisaab.Client.Model.Target, Hisaab.Business.Entities.Target>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Amount, o => o.MapFrom(d => d.Amount))
                .ForMember(s => s.TagId, o => o.MapFrom(d => d.TagId))
                .ForMember(s => s.TargetDate, o => o.MapFrom(d => d.TargetDate))
                .ForMember(s => s.TargetType, o => o.MapFrom(d => d.TargetType))
                .ForMember(s => s.Title, o => o.MapFrom(d => d.Title))
                .ForMember(s => s.AccountId, o => o.MapFrom(d => d.AccountId));

            // Paid and Recurring are read as values here but passed through as-is in the reverse
            // map below.
            this.CreateMap<Hisaab.Business.Entities.Bill, Hisaab.Client.Model.Bill>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Amount, o => o.MapFrom(d => d.Amount))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.DueDate, o => o.MapFrom(d => d.DueDate))
                .ForMember(s => s.ExpiryDate, o => o.MapFrom(d => d.ExpiryDate))
                .ForMember(s => s.Paid, o => o.MapFrom(d => d.Paid.Value))
                .ForMember(s => s.Recurring, o => o.MapFrom(d => d.Recurring.Value))
                .ForMember(s => s.Dirty, o => o.Ignore())
                .ForMember(s => s.Error, o => o.Ignore())
                .ForMember(s => s.RecurringFequency, o => o.MapFrom(d => (Hisaab.Client.Model.RecurringFrequencyTypes)d.RecurringFequency));

            this.CreateMap<Hisaab.Client.Model.Bill, Hisaab.Business.Entities.Bill>()
                .ForMember(s => s.Id, o => o.MapFrom(d => d.Id))
                .ForMember(s => s.Amount, o => o.MapFrom(d => d.Amount))
                .ForMember(s => s.Name, o => o.MapFrom(d => d.Name))
                .ForMember(s => s.DueDate, o => o.MapFrom(d => d.DueDate))
                .ForMember(s => s.ExpiryDate, o => o.MapFrom(d => d.ExpiryDate))
                .ForMember(s => s.Paid, o => o.MapFrom(d => d.Paid))
                .ForMember(s => s.Recurring, o => o.MapFrom(d => d.Recurring))
                .ForMember(s => s.RecurringFequency, o => o.MapFrom(d => (int)d.RecurringFequency));
		}
	}
}
