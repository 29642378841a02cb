/*
 * Builds the AutoMapper configuration that converts business entity types into client model types
 * and back again, one CreateMap pair per entity. Every member is listed with its own MapFrom, so
 * the profile states each transfer explicitly instead of relying only on name matching. Members
 * that exist only for the client are handled on the incoming side: they are ignored, or, for
 * Selected, set to a constant. Bills also convert between nullable flags and plain values, and
 * between a numeric frequency and a client enum. All maps are declared in the constructor and hold
 * no state beyond the configuration they register.
 */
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
			// Each ForMember names its member through a lambda. If a property is renamed on either
			// side, this line stops compiling, so a value cannot silently drop out of the map.
			this.CreateMap<Hisaab.Business.Entities.Account, Hisaab.Client.Model.Account>()
				.ForMember(d => d.AccountId, o => o.MapFrom(s => s.AccountId))
                .ForMember(d => d.AccountType, o => o.MapFrom(s => s.AccountType))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.AccountNumber, o => o.MapFrom(s => s.AccountNumber))
                .ForMember(d => d.Dirty, o => o.Ignore());

            // No Dirty entry is needed in this direction. The assertion in ObjectMapper.AddProfile
            // would reject any business entity member left unmapped here.
            this.CreateMap<Hisaab.Client.Model.Account, Hisaab.Business.Entities.Account>()
                .ForMember(d => d.AccountId, o => o.MapFrom(s => s.AccountId))
                .ForMember(d => d.AccountType, o => o.MapFrom(s => s.AccountType))
                .ForMember(d => d.AccountNumber, o => o.MapFrom(s => s.AccountNumber))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name));

            // ChartData is passed straight through MapFrom. If its type differs between the two
            // sides, AutoMapper looks for a map registered for that pair when it maps, and fails
            // if none exists. EndingBalance and TransactionCount are copied unchanged.
            this.CreateMap<Hisaab.Business.Entities.AccountSummary, Hisaab.Client.Model.AccountSummary>()
               .ForMember(d => d.EndingBalance, o => o.MapFrom(s => s.EndingBalance))
               .ForMember(d => d.TransactionCount, o => o.MapFrom(s => s.TransactionCount))
               .ForMember(d => d.ChartData, o => o.MapFrom(s => s.ChartData))
               .ForMember(d => d.Dirty, o => o.Ignore());

            // This reverse map copies the same three values as the forward map, so a summary sent
            // to the client and mapped back keeps its balance, count and chart data.
            this.CreateMap<Hisaab.Client.Model.AccountSummary, Hisaab.Business.Entities.AccountSummary>()
                .ForMember(d => d.EndingBalance, o => o.MapFrom(s => s.EndingBalance))
               .ForMember(d => d.TransactionCount, o => o.MapFrom(s => s.TransactionCount))
               .ForMember(d => d.ChartData, o => o.MapFrom(s => s.ChartData));

            // Only Id and Name move across; a freshly mapped client account type starts from its
            // own default for Dirty.
            this.CreateMap<Hisaab.Business.Entities.AccountType, Hisaab.Client.Model.AccountType>()
				.ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Dirty, o => o.Ignore());

            // The same two members come back, so an account type makes a round trip with its Id
            // intact and can be matched to the stored record.
            this.CreateMap<Hisaab.Client.Model.AccountType, Hisaab.Business.Entities.AccountType>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name));

            // When a transaction's Tags member needs element conversion, it is resolved through
            // this map and its reverse.
            this.CreateMap<Hisaab.Business.Entities.Tag, Hisaab.Client.Model.Tag>()
                .ForMember(d => d.TagId, o => o.MapFrom(s => s.TagId))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.Dirty, o => o.Ignore());

            // TagId and Name are the only values sent back from the client tag.
            this.CreateMap<Hisaab.Client.Model.Tag, Hisaab.Business.Entities.Tag>()
                .ForMember(d => d.TagId, o => o.MapFrom(s => s.TagId))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name));

            // Account and Tags are nested values. When their types differ between the two sides,
            // they are converted through the Account and Tag maps in this profile.
            // IsTransferTransaction is ignored, so its value on the new client object comes from
            // the client model and not from the business entity.
            this.CreateMap<Hisaab.Business.Entities.Transaction, Hisaab.Client.Model.Transaction>()
				.ForMember(d => d.TransactionId, o => o.MapFrom(s => s.TransactionId))
				.ForMember(d => d.Title, o => o.MapFrom(s => s.Title))
				.ForMember(d => d.Details, o => o.MapFrom(s => s.Details))
				.ForMember(d => d.Amount, o => o.MapFrom(s => s.Amount))
                .ForMember(d => d.Account, o => o.MapFrom(s => s.Account))
                .ForMember(d => d.Date, o => o.MapFrom(s => s.Date))
                .ForMember(d => d.Tags, o => o.MapFrom(s => s.Tags))
                .ForMember(d => d.LinkedTransactionAccount, o => o.MapFrom(s => s.LinkedTransactionAccount))
                .ForMember(d => d.LinkedTransactionDate, o => o.MapFrom(s => s.LinkedTransactionDate))
                .ForMember(d => d.IsTransferTransaction, o => o.Ignore())
                .ForMember(d => d.RelatedTransactionId, o => o.MapFrom(s => s.RelatedTransactionId))
                .ForMember(d => d.TransactionType, o => o.MapFrom(s => s.TransactionType))
                .ForMember(d => d.Dirty, o => o.Ignore());

            // This list matches the forward map member for member, so client edits to Title,
            // Amount, Date, Tags or the linked-transaction fields reach the business entity. A
            // member added to one direction needs a matching entry here to survive a round trip.
            this.CreateMap<Hisaab.Client.Model.Transaction, Hisaab.Business.Entities.Transaction>()
                .ForMember(d => d.TransactionId, o => o.MapFrom(s => s.TransactionId))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Title))
                .ForMember(d => d.Details, o => o.MapFrom(s => s.Details))
                .ForMember(d => d.Amount, o => o.MapFrom(s => s.Amount))
                .ForMember(d => d.Account, o => o.MapFrom(s => s.Account))
                .ForMember(d => d.Date, o => o.MapFrom(s => s.Date))
                .ForMember(d => d.Tags, o => o.MapFrom(s => s.Tags))
                .ForMember(d => d.LinkedTransactionAccount, o => o.MapFrom(s => s.LinkedTransactionAccount))
                .ForMember(d => d.LinkedTransactionDate, o => o.MapFrom(s => s.LinkedTransactionDate))
                .ForMember(d => d.RelatedTransactionId, o => o.MapFrom(s => s.RelatedTransactionId))
                .ForMember(d => d.TransactionType, o => o.MapFrom(s => s.TransactionType));

            // Business transactions map to two client types. This one adds the Selected flag used
            // when choosing rows to import.
            this.CreateMap<Hisaab.Business.Entities.Transaction, Hisaab.Client.Model.ImportTransaction>()
                .ForMember(d => d.TransactionId, o => o.MapFrom(s => s.TransactionId))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Title))
                .ForMember(d => d.Details, o => o.MapFrom(s => s.Details))
                .ForMember(d => d.Amount, o => o.MapFrom(s => s.Amount))
                .ForMember(d => d.Account, o => o.MapFrom(s => s.Account))
                .ForMember(d => d.Date, o => o.MapFrom(s => s.Date))
                .ForMember(d => d.Tags, o => o.MapFrom(s => s.Tags))
                .ForMember(d => d.LinkedTransactionAccount, o => o.MapFrom(s => s.LinkedTransactionAccount))
                .ForMember(d => d.LinkedTransactionDate, o => o.MapFrom(s => s.LinkedTransactionDate))
                .ForMember(d => d.IsTransferTransaction, o => o.Ignore())
                .ForMember(d => d.RelatedTransactionId, o => o.MapFrom(s => s.RelatedTransactionId))
                .ForMember(d => d.TransactionType, o => o.MapFrom(s => s.TransactionType))
                .ForMember(d => d.Selected, o => o.MapFrom(s => false))
                .ForMember(d => d.Dirty, o => o.Ignore());

            // This mirrors the plain transaction reverse map. Selected is a client-only member and
            // is not carried back.
            this.CreateMap<Hisaab.Client.Model.ImportTransaction, Hisaab.Business.Entities.Transaction>()
                .ForMember(d => d.TransactionId, o => o.MapFrom(s => s.TransactionId))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Title))
                .ForMember(d => d.Details, o => o.MapFrom(s => s.Details))
                .ForMember(d => d.Amount, o => o.MapFrom(s => s.Amount))
                .ForMember(d => d.Account, o => o.MapFrom(s => s.Account))
                .ForMember(d => d.Date, o => o.MapFrom(s => s.Date))
                .ForMember(d => d.Tags, o => o.MapFrom(s => s.Tags))
                .ForMember(d => d.LinkedTransactionAccount, o => o.MapFrom(s => s.LinkedTransactionAccount))
                .ForMember(d => d.LinkedTransactionDate, o => o.MapFrom(s => s.LinkedTransactionDate))
                .ForMember(d => d.RelatedTransactionId, o => o.MapFrom(s => s.RelatedTransactionId))
                .ForMember(d => d.TransactionType, o => o.MapFrom(s => s.TransactionType));

            // UserId is copied along with Id and Name, so a client vehicle keeps the user value it
            // was loaded with.
            this.CreateMap<Hisaab.Business.Entities.Vehicle, Hisaab.Client.Model.Vehicle>()
				.ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.UserId, o => o.MapFrom(s => s.UserId))
                .ForMember(d => d.Dirty, o => o.Ignore());

            // This reverse map returns the same three members, so saving a vehicle edited on the
            // client does not lose its Id or UserId.
            this.CreateMap<Hisaab.Client.Model.Vehicle, Hisaab.Business.Entities.Vehicle>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.UserId, o => o.MapFrom(s => s.UserId));

            // Milage is spelled the same way on both sides, and the lambdas must match those
            // member names exactly. VehicleId and TransactionId are carried as plain values, not
            // as nested objects.
            this.CreateMap<Hisaab.Business.Entities.VehicleTransaction, Hisaab.Client.Model.VehicleTransaction>()
				.ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
				.ForMember(d => d.TransactionId, o => o.MapFrom(s => s.TransactionId))
                .ForMember(d => d.Milage, o => o.MapFrom(s => s.Milage))
                .ForMember(d => d.Fill, o => o.MapFrom(s => s.Fill))
                .ForMember(d => d.Oil, o => o.MapFrom(s => s.Oil))
                .ForMember(d => d.Fuel, o => o.MapFrom(s => s.Fuel))
                .ForMember(d => d.Service, o => o.MapFrom(s => s.Service))
                .ForMember(d => d.VehicleId, o => o.MapFrom(s => s.VehicleId))
                .ForMember(d => d.Dirty, o => o.Ignore());

            // Each business member listed here is filled from the client record of the same name.
            this.CreateMap<Hisaab.Client.Model.VehicleTransaction, Hisaab.Business.Entities.VehicleTransaction>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.TransactionId, o => o.MapFrom(s => s.TransactionId))
                .ForMember(d => d.Milage, o => o.MapFrom(s => s.Milage))
                .ForMember(d => d.Fill, o => o.MapFrom(s => s.Fill))
                .ForMember(d => d.Oil, o => o.MapFrom(s => s.Oil))
                .ForMember(d => d.Service, o => o.MapFrom(s => s.Service))
                .ForMember(d => d.VehicleId, o => o.MapFrom(s => s.VehicleId));

            // The totals are copied as stored; mapping does not recompute them. For example,
            // monthly totals of 100 and 150 with cumulative totals of 100 and 250 stay 100, 150
            // and 100, 250 on the client.
            this.CreateMap<Hisaab.Business.Entities.AccountMonthlyTotal, Hisaab.Client.Model.AccountMonthlyTotal>()
                .ForMember(d => d.Month, o => o.MapFrom(s => s.Month))
                .ForMember(d => d.MonthlyTotal, o => o.MapFrom(s => s.MonthlyTotal))
                .ForMember(d => d.CumulativeTotal, o => o.MapFrom(s => s.CumulativeTotal))
                .ForMember(d => d.Dirty, o => o.Ignore());

            // This reverse map returns all three values unchanged. Because the running total is
            // not rebuilt, a CumulativeTotal edited on the client goes back as edited.
            this.CreateMap<Hisaab.Client.Model.AccountMonthlyTotal, Hisaab.Business.Entities.AccountMonthlyTotal>()
                .ForMember(d => d.Month, o => o.MapFrom(s => s.Month))
                .ForMember(d => d.MonthlyTotal, o => o.MapFrom(s => s.MonthlyTotal))
                .ForMember(d => d.CumulativeTotal, o => o.MapFrom(s => s.CumulativeTotal));

			// The summary report maps both ways with the same six figures. Only the client side
			// carries Dirty.
			this.CreateMap<Hisaab.Client.Model.SummaryReport, Hisaab.Business.Entities.SummaryReport>()
				.ForMember(d => d.Expanse, o => o.MapFrom(s => s.Expanse))
				.ForMember(d => d.Income, o => o.MapFrom(s => s.Income))
				.ForMember(d => d.TotalWorth, o => o.MapFrom(s => s.TotalWorth))
				.ForMember(d => d.ExpectedSaving, o => o.MapFrom(s => s.ExpectedSaving))
				.ForMember(d => d.PercentIncomeChange, o => o.MapFrom(s => s.PercentIncomeChange))
				.ForMember(d => d.PercentExpanseChange, o => o.MapFrom(s => s.PercentExpanseChange));

			// The percentage changes are copied without scaling, so whatever unit the business
			// entity uses for PercentIncomeChange and PercentExpanseChange is the unit the client
			// receives.
			this.CreateMap<Hisaab.Business.Entities.SummaryReport, Hisaab.Client.Model.SummaryReport>()
				.ForMember(d => d.Expanse, o => o.MapFrom(s => s.Expanse))
				.ForMember(d => d.Income, o => o.MapFrom(s => s.Income))
				.ForMember(d => d.TotalWorth, o => o.MapFrom(s => s.TotalWorth))
				.ForMember(d => d.ExpectedSaving, o => o.MapFrom(s => s.ExpectedSaving))
				.ForMember(d => d.PercentIncomeChange, o => o.MapFrom(s => s.PercentIncomeChange))
				.ForMember(d => d.PercentExpanseChange, o => o.MapFrom(s => s.PercentExpanseChange))
				.ForMember(d => d.Dirty, o => o.Ignore());

			// TagId and AccountId travel as ids rather than nested Tag or Account objects, so no
			// other map is needed to convert a target.
			this.CreateMap<Hisaab.Business.Entities.Target, Hisaab.Client.Model.Target>()
				.ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
				.ForMember(d => d.Amount, o => o.MapFrom(s => s.Amount))
				.ForMember(d => d.TagId, o => o.MapFrom(s => s.TagId))
				.ForMember(d => d.TargetDate, o => o.MapFrom(s => s.TargetDate))
				.ForMember(d => d.TargetType, o => o.MapFrom(s => s.TargetType))
				.ForMember(d => d.Title, o => o.MapFrom(s => s.Title))
				.ForMember(d => d.AccountId, o => o.MapFrom(s => s.AccountId))
				.ForMember(d => d.Dirty, o => o.Ignore());

			// This reverse map mirrors the forward one, so a target edited on the client keeps its
			// Id, TagId and AccountId when it goes back.
			this.CreateMap<Hisaab.Client.Model.Target, Hisaab.Business.Entities.Target>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Amount, o => o.MapFrom(s => s.Amount))
                .ForMember(d => d.TagId, o => o.MapFrom(s => s.TagId))
                .ForMember(d => d.TargetDate, o => o.MapFrom(s => s.TargetDate))
                .ForMember(d => d.TargetType, o => o.MapFrom(s => s.TargetType))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.Title))
                .ForMember(d => d.AccountId, o => o.MapFrom(s => s.AccountId));

            // Paid and Recurring are read as values here but passed through as-is in the reverse
            // map below.
            this.CreateMap<Hisaab.Business.Entities.Bill, Hisaab.Client.Model.Bill>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Amount, o => o.MapFrom(s => s.Amount))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.DueDate, o => o.MapFrom(s => s.DueDate))
                .ForMember(d => d.ExpiryDate, o => o.MapFrom(s => s.ExpiryDate))
                .ForMember(d => d.Paid, o => o.MapFrom(s => s.Paid.Value))
                .ForMember(d => d.Recurring, o => o.MapFrom(s => s.Recurring.Value))
                .ForMember(d => d.Dirty, o => o.Ignore())
                .ForMember(d => d.Error, o => o.Ignore())
                .ForMember(d => d.RecurringFequency, o => o.MapFrom(s => (Hisaab.Client.Model.RecurringFrequencyTypes)s.RecurringFequency));

            // Paid and Recurring are assigned directly here. The frequency is cast to int, which
            // gives the enum member's underlying number; the forward map casts that number back to
            // the client enum. For example, a member whose value is 2 goes back as 2 and returns
            // as the same member. The enum cast does no range check, so a stored number with no
            // matching member reaches the client as an unnamed enum value.
            this.CreateMap<Hisaab.Client.Model.Bill, Hisaab.Business.Entities.Bill>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Amount, o => o.MapFrom(s => s.Amount))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.DueDate, o => o.MapFrom(s => s.DueDate))
                .ForMember(d => d.ExpiryDate, o => o.MapFrom(s => s.ExpiryDate))
                .ForMember(d => d.Paid, o => o.MapFrom(s => s.Paid))
                .ForMember(d => d.Recurring, o => o.MapFrom(s => s.Recurring))
                .ForMember(d => d.RecurringFequency, o => o.MapFrom(s => (int)s.RecurringFequency));
		}
	}
}
