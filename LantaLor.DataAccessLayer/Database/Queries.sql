Create proc Bid_Insert as PARAMETERS [@ItemID] Long, [@CustomerID] Long, [@Price] Currency, [@Activity] Text ( 10 ); INSERT INTO Bids (ItemID, CustomerID, Price, Activity) VALUES ([@ItemID], [@CustomerID], [@Price], [@Activity]);

Create proc Bid_Update as PARAMETERS [@ItemID] Long, [@CustomerID] Long, [@Price] Currency, [@Activity] Text ( 10 ), [@BidID] Long; UPDATE Bids SET ItemID = [@ItemID], CustomerID = [@CustomerID], Price = [@Price], Activity = [@Activity] WHERE BidID = [@BidID];

Create proc Bid_Select as PARAMETERS [@BidID] Long; SELECT Bids.BidID AS ID, Items.ItemID AS ItemID, Bids.Activity AS Activity, Items.CatalogueNumber AS CatalogueNumber, Bids.CustomerID AS CustomerID, Bids.Price AS Price, Items.Title AS Title, Customers.LastName AS BidderName, Customers.PaddleNumber AS PaddleNumber FROM Items INNER JOIN (Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID) ON Items.ItemID = Bids.ItemID WHERE ([@BidID] IS NULL OR Bids.BidID = [@BidID]);

Create proc Bid_Delete as PARAMETERS [@BidID] Long; DELETE * FROM Bids WHERE [BidID] = [@BidID];

Create proc Bid_SelectIdCount as PARAMETERS [@BidID] Long; SELECT COUNT([BidID]) AS ToTalRecord FROM Bids WHERE [BidID] = [@BidID];

Create proc Bid_SelectIdentity as SELECT @@IDENTITY AS NewId FROM Bids;

Create proc Categories_SelectAll as SELECT [ID] AS Id, [Category] AS Name FROM Categories;

Create proc Categories_SelectCount as PARAMETERS [@Category] Text ( 30 ); SELECT COUNT([Category]) AS ToTalRecord FROM Categories WHERE [Category] = [@Category];

Create proc Category_Update as PARAMETERS [@ItemName] Text ( 60 ), [@Id] Long; UPDATE Categories SET Category = [@ItemName] WHERE [ID] = [@Id];

Create proc Category_Delete as PARAMETERS [@Name] Text ( 60 ); DELETE * FROM Categories WHERE [Category] = [@Name];

Create proc Classifications_Insert as PARAMETERS [@Classification] Text ( 30 ); INSERT INTO Classifications (Classification) VALUES ([@Classification]);

Create proc Classifications_SelectAll as SELECT [ID] AS Id, [Classification] AS Name FROM Classifications;

Create proc Classifications_SelectCount as PARAMETERS [@Classification] Text ( 30 ); SELECT COUNT([Classification]) AS ToTalRecord FROM Classifications WHERE [Classification] = [@Classification];

Create proc Companies_Insert as PARAMETERS [@Organization] Text ( 255 ), [@Address1] Text ( 255 ), [@Address2] Text ( 30 ), [@City] Text ( 64 ), [@State] Text ( 64 ), [@Zip] Text ( 64 ), [@Phone] Text ( 64 ), [@TaxStatement] Text ( 100 ), [@TaxID] Text ( 64 ), [@CheckPayable] Text ( 64 ), [@EventName] Text ( 64 ), [@EventDate] Text ( 64 ), [@SurchargeTitle] Text ( 64 ), [@Surcharge] Currency, [@DefaultPercentage] Currency; INSERT INTO Company (Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage) VALUES ([@Organization], [@Address1], [@Address2], [@City], [@State], [@Zip], [@Phone], [@TaxStatement], [@TaxID], [@CheckPayable], [@EventName], [@EventDate], [@SurchargeTitle], [@Surcharge], [@DefaultPercentage]);

Create proc Companies_Update as PARAMETERS [@Organization] Text ( 255 ), [@Address1] Text ( 255 ), [@Address2] Text ( 30 ), [@City] Text ( 64 ), [@State] Text ( 64 ), [@Zip] Text ( 64 ), [@Phone] Text ( 64 ), [@TaxStatement] Text ( 100 ), [@TaxID] Text ( 64 ), [@CheckPayable] Text ( 64 ), [@EventName] Text ( 64 ), [@EventDate] Text ( 64 ), [@SurchargeTitle] Text ( 64 ), [@Surcharge] Currency, [@DefaultPercentage] Currency, [@CompanyID] Long; UPDATE Company SET Organization = [@Organization], Address1 = [@Address1], Address2 = [@Address2], City = [@City], State = [@State], Zip = [@Zip], Phone = [@Phone], TaxStatement = [@TaxStatement], TaxID = [@TaxID], CheckPayable = [@CheckPayable], EventName = [@EventName], EventDate = [@EventDate], SurchargeTitle = [@SurchargeTitle], Surcharge = [@Surcharge], DefaultPercentage = [@DefaultPercentage] WHERE ComanyID = [@CompanyID];

Create proc Companies_Select as PARAMETERS [@CompanyID] Long; SELECT [ComanyID] AS Id, [Organization] AS Name, [Address1], [Address2], [City], [State], [Zip], [Phone], [TaxStatement], [TaxID], [CheckPayable], [EventName], [EventDate], [SurchargeTitle], [Surcharge], [DefaultPercentage] FROM Company WHERE [ComanyID] = [@CompanyID];

Create proc Companies_SelectCount as PARAMETERS [@Organization] Text ( 255 ); SELECT COUNT([ComanyID]) AS ToTalRecord FROM Company WHERE [Organization] = [@Organization];

Create proc ItemsCompanies_SelectIdentity as SELECT @@IDENTITY AS NewId FROM Company;

Create proc CustomFields_Select as PARAMETERS [@ModuleId] Long; SELECT [ModuleId] AS ID, [ModuleName], [CustomField1], [CustomField2], [CustomField3], [CustomField4] FROM CustomFields WHERE [ModuleId] = [@ModuleId];

Create proc CustomFields_Update as PARAMETERS [@ModuleName] Text ( 64 ), [@CustomField1] Text ( 64 ), [@CustomField2] Text ( 64 ), [@CustomField3] Text ( 64 ), [@CustomField4] Text ( 64 ), [@ModuleId] Long; UPDATE CustomFields SET ModuleName = [@ModuleName], CustomField1 = [@CustomField1], CustomField2 = [@CustomField2], CustomField3 = [@CustomField3], CustomField4 = [@CustomField4] WHERE ModuleId = [@ModuleId];

Create proc NonCatalog_Insert as PARAMETERS [@PaddleNumber] Long, [@Amount] Currency, [@ItemName] Text ( 60 ), [@InvoiceValue] Text ( 10 ); INSERT INTO NonCatalog (PaddleNumber, Amount, ItemName, InvoiceValue) VALUES ([@PaddleNumber], [@Amount], [@ItemName], [@InvoiceValue]);

Create proc NonCatalog_Update as PARAMETERS [@PaddleNumber] Long, [@Amount] Currency, [@ItemName] Text ( 60 ), [@InvoiceValue] Text ( 10 ), [@NonCatalogID] Long; UPDATE NonCatalog SET PaddleNumber = [@PaddleNumber], Amount = [@Amount], ItemName = [@ItemName], InvoiceValue = [@InvoiceValue] WHERE NonCatalogID = [@NonCatalogID];

Create proc NonCatalog_Select as PARAMETERS [@Id] Long; SELECT NonCatalog.NonCatalogID AS Id, NonCatalog.PaddleNumber AS PaddleNumber, NonCatalog.Amount AS Amount, NonCatalog.ItemName AS ItemName, NonCatalog.InvoiceValue AS InvoiceValue, Customers.FirstName AS FirstName, Customers.LastName AS LastName FROM NonCatalog INNER JOIN Customers ON Customers.PaddleNumber = NonCatalog.PaddleNumber WHERE ([@Id] IS NULL OR NonCatalog.NonCatalogID = [@Id]);

Create proc NonCatalog_SelectAllPaged as PARAMETERS [@PageSize] Short, [@PageNumber] Short; SELECT * FROM (SELECT NonCatalog.NonCatalogID AS Id, NonCatalog.PaddleNumber AS PaddleNumber, NonCatalog.Amount AS Amount, NonCatalog.ItemName AS ItemName, NonCatalog.InvoiceValue AS InvoiceValue, Customers.FirstName AS FirstName, Customers.LastName AS LastName FROM NonCatalog INNER JOIN Customers ON Customers.PaddleNumber = NonCatalog.PaddleNumber) AS Resultset;

Create proc NonCatalog_SelectCount as SELECT COUNT([NonCatalogID]) AS ToTalRecord FROM NonCatalog WHERE PaddleNumber IN ( SELECT PaddleNumber FROM Customers );

Create proc NonCatalog_Delete as PARAMETERS [@NonCatalogID] Long; DELETE * FROM NonCatalog WHERE [NonCatalogID] = [@NonCatalogID];

Create proc NonCatalog_SelectIdentity as SELECT @@IDENTITY AS NewId FROM NonCatalog;

Create proc OtherBid_TotalAmount as SELECT SUM(Amount) AS TotalAmount FROM NonCatalog WHERE PaddleNumber IN ( SELECT PaddleNumber FROM Customers );

Create proc Payment_Insert as PARAMETERS [@CustomerID] Long, [@Method] Text ( 50 ), [@InvoiceNumber] Long, [@Amount] Currency; INSERT INTO Payments (CustomerID, Method, InvoiceNumber, Amount) VALUES ([@CustomerID], [@Method], [@InvoiceNumber], [@Amount]);

Create proc Payment_Update as PARAMETERS [@CustomerID] Long, [@Method] Text ( 50 ), [@InvoiceNumber] Long, [@Amount] Currency, [@Id] Long; UPDATE Payments SET CustomerID = [@CustomerID], Method = [@Method], InvoiceNumber = [@InvoiceNumber], Amount = [@Amount] WHERE PaymentID = [@Id];

Create proc Payment_Select as PARAMETERS [@PaymentID] Long; SELECT Payments.PaymentID AS Id, Payments.CustomerID AS CustomerID, Payments.Method AS Method, Payments.InvoiceNumber AS InvoiceNumber, Payments.Amount AS Amount, Customers.PaddleNumber AS PaddleNumber, Customers.FirstName AS FirstName, Customers.LastName AS LastName, Customers.IfExpress AS Express FROM Customers INNER JOIN Payments ON Customers.CustomerID = Payments.CustomerID WHERE Payments.PaymentID = [@PaymentID];

Create proc Payment_SelectPaged as PARAMETERS [@PageSize] Short, [@PageNumber] Short; SELECT * FROM (SELECT Payments.PaymentID AS Id, Payments.CustomerID AS CustomerID, Payments.Method AS Method, Payments.InvoiceNumber AS InvoiceNumber, Payments.Amount AS Amount, Customers.PaddleNumber AS PaddleNumber, Customers.FirstName AS FirstName, Customers.LastName AS LastName, Customers.IfExpress AS Express FROM Customers INNER JOIN Payments ON Customers.CustomerID = Payments.CustomerID) AS Resultset;

Create proc Payment_Delete as PARAMETERS [@Id] Long; DELETE * FROM Payments WHERE [PaymentID] = [@Id];

Create proc Payment_SelectIdentity as SELECT @@IDENTITY AS NewId FROM Payments;

Create proc Receipts_Insert as PARAMETERS [@ItemName] Text ( 60 ), [@InvoiceValue] Bit, [@Amount] Currency; INSERT INTO Receipts (ItemName, InvoiceValue, Amount) VALUES ([@ItemName], [@InvoiceValue], [@Amount]);

Create proc Receipts_Update as PARAMETERS [@ItemName] Text ( 60 ), [@InvoiceValue] Bit, [@Amount] Currency, [@Id] Long; UPDATE Receipts SET ItemName = [@ItemName], InvoiceValue = [@InvoiceValue], Amount = [@Amount] WHERE [Id] = [@Id];

Create proc Receipts_Select as PARAMETERS [@Id] Long; SELECT [Id], [ItemName], [Amount], [InvoiceValue] FROM Receipts WHERE [Id] = [@Id];

Create proc Receipts_SelectPaged as PARAMETERS [@PageSize] Short, [@PageNumber] Short; SELECT * FROM (SELECT [Id], [ItemName], [Amount], [InvoiceValue] FROM Receipts) AS Resultset;

Create proc Receipts_SelectCount as SELECT COUNT([Id]) AS ToTalRecord FROM Receipts;

Create proc Receipts_Delete as PARAMETERS [@Id] Long; DELETE * FROM Receipts WHERE [Id] = [@Id];

Create proc Receipts_SelectIdentity as SELECT @@IDENTITY AS NewId FROM Receipts;

Create proc Types_Insert as PARAMETERS [@Type] Text ( 30 ); INSERT INTO Types ([Type]) VALUES ([@Type]);

Create proc Types_SelectAll as SELECT 0 AS Id, [Type] AS Name FROM Types;

Create proc Types_SelectCount as PARAMETERS [@Type] Text ( 30 ); SELECT COUNT([Type]) AS ToTalRecord FROM Types WHERE [Type] = [@Type];

Create proc ItemsZip_SelectAll as PARAMETERS [@PageSize] Short, [@PageNumber] Short; SELECT * FROM (SELECT [Zip], [ID] FROM ZipItems WHERE Zip is not null) AS Resultset;

Create proc ItemsZip_SelectCount as SELECT COUNT([Zip]) AS ToTalRecord FROM ZipItems;

Create proc ItemsZip_Select as PARAMETERS [@Id] Long; SELECT [Zip], [ID] FROM ZipItems WHERE [ID] = [@Id];

Create proc ItemsZip_Insert as PARAMETERS [@Zip] Text ( 254 ); INSERT INTO ZipItems (Zip) VALUES ([@Zip]);

Create proc ItemsZip_Update as PARAMETERS [@Zip] Text ( 254 ), [@Id] Long; UPDATE ZipItems SET Zip = [@Zip] WHERE [ID] = [@Id];

Create proc ItemsZip_Delete as PARAMETERS [@Id] Long; DELETE * FROM ZipItems WHERE [ID] = [@Id];

Create proc ItemsZip_SelectIdentity as SELECT @@IDENTITY AS NewId FROM ZipItems;

create proc ListCharges as SELECT Customers.CustomerID, Customers.PaddleNumber, LastName, FirstName, MiddleName, IfExpress,Bids.Price + iif(IfSurcharge = true AND Surcharge Is Not Null, Bids.Price * Surcharge , 0) AS Price FROM  Company, Items INNER JOIN (Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID) ON Items.ItemID = Bids.ItemID UNION ALL SELECT Customers.CustomerID, Customers.PaddleNumber, LastName, FirstName, MiddleName, IfExpress,NonCatalog.Amount AS Price FROM (Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber) ORDER BY PaddleNumber;

Create proc SumCharges as SELECT ListCharges.CustomerID, ListCharges.PaddleNumber, ListCharges.LastName, ListCharges.FirstName, ListCharges.MiddleName, ListCharges.IfExpress, Sum(ListCharges.Price) AS SumOfPrice FROM ListCharges GROUP BY ListCharges.CustomerID, ListCharges.PaddleNumber, ListCharges.LastName, ListCharges.FirstName, ListCharges.MiddleName, ListCharges.IfExpress;
