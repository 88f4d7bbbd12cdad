CREATE TABLE Items ([ItemID] AUTOINCREMENT PRIMARY KEY, [Title] Text(255), [CatalogueNumber] Long, [Value1] Currency, [DonorFirstName] Text(255), [DonorLastName] Text(255), [Category] Text(255), [Type] Text(255), [Company] Text(255), [Address1] Text(255), [Address2] Text(255), [City] Text(255), [Phone] Text(255), [State] Text(255), [Zip] Text(255), [Description] Memo, [IfSurcharge] Bit, [Item1] Text(254), [Item2] Text(254), [Item3] Text(254), [Item4] Text(254), [StartingBid] Currency, [Increment] Currency, [LabelChoice] Text(255), [ItemDt] DateTime, [Email] Text(255), [WebAddress] Memo)

CREATE TABLE Customers ([CustomerID] AUTOINCREMENT PRIMARY KEY, [FirstName] Text(255), [LastName] Text(255), [MiddleName] Text(255), [Title] Text(255), [PartnerFirstName] Text(255), [PartnerLastName] Text(255), [PartnerMiddleName] Text(255), [PartnerTitle] Text(255), [PaddleNumber] Long, [TableNumber] Text(30), [Classification] Text(255), [Sponsor] Text(255), [IfExpress] Bit, [Address1] Text(255), [Address2] Text(255), [City] Text(255), [Phone] Text(255), [State] Text(255), [Zip] Text(255), [Payment] Text(255), [Attendee1] Text(254), [Attendee2] Text(254), [Attendee3] Text(254), [Attendee4] Text(254), [Email] Text(255), [Company] Text(255))

CREATE TABLE Bids ([BidID] AUTOINCREMENT PRIMARY KEY, [ItemID] Long, [CustomerID] Long, [Price] Currency, [Activity] Text(10))

CREATE UNIQUE INDEX ItemID ON Bids (ItemID)

CREATE TABLE Company ([ComanyID] AUTOINCREMENT PRIMARY KEY, [Organization] Text(255), [Address1] Text(255), [Address2] Text(255), [City] Text(255), [State] Text(255), [Zip] Text(255), [Phone] Text(255), [TaxStatement] Text(255), [TaxID] Text(255), [CheckPayable] Text(255), [EventName] Text(255), [EventDate] Text(255), [SurchargeTitle] Text(255), [Surcharge] Currency, [DefaultPercentage] Currency)

CREATE TABLE NonCatalog ([NonCatalogID] AUTOINCREMENT PRIMARY KEY, [PaddleNumber] Long, [Amount] Currency, [ItemName] Text(255), [InvoiceValue] Text(10))

CREATE TABLE Payments ([PaymentID] AUTOINCREMENT PRIMARY KEY, [CustomerID] Long, [Method] Text(50), [InvoiceNumber] Long, [Amount] Currency)

CREATE TABLE Receipts ([Id] AUTOINCREMENT PRIMARY KEY, [ItemName] Text(255), [InvoiceValue] Bit, [Amount] Currency)

CREATE TABLE Categories ([ID] AUTOINCREMENT PRIMARY KEY, [Category] Text(255))

CREATE TABLE Classifications ([ID] AUTOINCREMENT PRIMARY KEY, [Classification] Text(255))

CREATE TABLE Types ([Type] Text(255))

CREATE TABLE Sponsors ([ID] AUTOINCREMENT PRIMARY KEY, [Sponsor] Text(255))

CREATE TABLE CustomFields ([ModuleId] Long, [ModuleName] Text(64), [CustomField1] Text(64), [CustomField2] Text(64), [CustomField3] Text(64), [CustomField4] Text(64))

INSERT INTO CustomFields (ModuleId, ModuleName) VALUES (1, 'Items')

INSERT INTO CustomFields (ModuleId, ModuleName) VALUES (2, 'Attendees')

CREATE TABLE ZipItems ([ID] AUTOINCREMENT PRIMARY KEY, [Zip] Text(254))

CREATE TABLE OFFLINE_CHANGES ([TableName] Text(100), [ChangedId] Long, [ChangeFlag] Long)

CREATE TABLE OFFLINE_MAXIDENTITYIDS ([TableName] Text(100), [MaxId] Long)
