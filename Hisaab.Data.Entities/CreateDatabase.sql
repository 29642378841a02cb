-- Hisaab schema for SQL Server 2008 or later. Run it inside an empty database you have created
-- (e.g. Hisaab on .\sqlexpress); it does not create the database itself.
SET NOCOUNT ON;
GO

CREATE TABLE dbo.AccountTypes (
    Id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_AccountTypes PRIMARY KEY,
    Name nvarchar(max) NULL
);

CREATE TABLE dbo.TargetTypes (
    Id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_TargetTypes PRIMARY KEY,
    Name nvarchar(max) NULL
);

CREATE TABLE dbo.Users (
    Id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Users PRIMARY KEY,
    Name nvarchar(max) NULL,
    Password nvarchar(max) NULL,
    SecretQuestion nvarchar(max) NULL,
    SecretAnswer nvarchar(max) NULL,
    CurrencyLocale nvarchar(max) NULL
);

CREATE TABLE dbo.Accounts (
    Id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Accounts PRIMARY KEY,
    Name nvarchar(max) NULL,
    AccountType int NOT NULL CONSTRAINT FK_Accounts_AccountTypes REFERENCES dbo.AccountTypes (Id),
    OwnerId int NOT NULL CONSTRAINT FK_Accounts_Users REFERENCES dbo.Users (Id),
    AccountNumber nvarchar(max) NULL,
    IsClosed bit NULL
);

CREATE TABLE dbo.Tags (
    Id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Tags PRIMARY KEY,
    Name nvarchar(max) NULL,
    Owner int NOT NULL CONSTRAINT FK_Tags_Users REFERENCES dbo.Users (Id)
);

-- No FK on Transactions.Account, Targets.TagId, Targets.AccountId, Targets.TargetType: the code stores 0 for "none".
CREATE TABLE dbo.Transactions (
    Id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Transactions PRIMARY KEY,
    Title nvarchar(max) NULL,
    Amount decimal(19,4) NOT NULL,
    Details nvarchar(max) NULL,
    Account int NOT NULL,
    [Date] datetime NOT NULL,
    RelatedTransactionId int NULL
);

CREATE TABLE dbo.TransactionTags (
    TransactionId int NOT NULL CONSTRAINT FK_TransactionTags_Transactions REFERENCES dbo.Transactions (Id) ON DELETE CASCADE,
    TagId int NOT NULL CONSTRAINT FK_TransactionTags_Tags REFERENCES dbo.Tags (Id) ON DELETE CASCADE,
    CONSTRAINT PK_TransactionTags PRIMARY KEY (TransactionId, TagId)
);

CREATE TABLE dbo.Targets (
    Id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Targets PRIMARY KEY,
    Title nvarchar(max) NULL,
    TagId int NULL,
    AccountId int NULL,
    Amount decimal(19,4) NOT NULL,
    TargetType int NOT NULL,
    TargetDate datetime NOT NULL
);

CREATE TABLE dbo.Vehicles (
    Id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Vehicles PRIMARY KEY,
    Title nvarchar(max) NULL,
    UserId int NULL CONSTRAINT FK_Vehicles_Users REFERENCES dbo.Users (Id)
);

CREATE TABLE dbo.VehicleTransactions (
    Id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_VehicleTransactions PRIMARY KEY,
    VehicleId int NOT NULL CONSTRAINT FK_VehicleTransactions_Vehicles REFERENCES dbo.Vehicles (Id),
    TransactionId int NOT NULL CONSTRAINT FK_VehicleTransactions_Transactions REFERENCES dbo.Transactions (Id) ON DELETE CASCADE,
    Milage int NOT NULL,
    Fill decimal(19,4) NULL,
    Fuel decimal(19,4) NULL,
    [Service] decimal(19,4) NULL,
    Oil decimal(19,4) NULL,
    Tires decimal(19,4) NULL
);

CREATE TABLE dbo.Bills (
    Id int IDENTITY(1,1) NOT NULL CONSTRAINT PK_Bills PRIMARY KEY,
    Name nvarchar(max) NULL,
    DueDate datetime NULL,
    Recurring bit NULL,
    RecurringFequency int NULL,
    ExpiryDate datetime NULL,
    Paid bit NULL,
    Amount decimal(19,4) NULL
);
GO

-- Stands in for ON DELETE CASCADE on Transactions.Account; TransactionTags and VehicleTransactions follow by their own cascades.
CREATE TRIGGER dbo.TR_Accounts_DeleteTransactions ON dbo.Accounts AFTER DELETE
AS
BEGIN
    SET NOCOUNT ON;
    DELETE t FROM dbo.Transactions t INNER JOIN deleted d ON t.Account = d.Id;
END
GO

SET IDENTITY_INSERT dbo.AccountTypes ON;
INSERT INTO dbo.AccountTypes (Id, Name) VALUES (1, N'Account'), (2, N'Credit Card'), (3, N'User'), (4, N'Web');
SET IDENTITY_INSERT dbo.AccountTypes OFF;

SET IDENTITY_INSERT dbo.TargetTypes ON;
INSERT INTO dbo.TargetTypes (Id, Name) VALUES (1, N'Saving'), (2, N'Spending');
SET IDENTITY_INSERT dbo.TargetTypes OFF;
GO
