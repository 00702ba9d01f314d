-- ElreRia database (MariaDB). Shared by ElreRia, ObdaVel, FenreTor, QueryDB and GetRidOfDeletedMembers.
-- Tables and columns are those the programs' SQL reads and writes. Types follow how the code reads
-- each column through ODBC (CSGlobals.DBMS 3): (int) -> INT, (short) Multiplier -> SMALLINT,
-- (bool) flags -> BIT(1); dates are yyyyMMdd and times HHmmss integers, money is in cents.
-- The server runs with lower_case_table_names=1. Safe to load more than once.

-- SQL Server's LEN, which the given SQL calls.
DROP FUNCTION IF EXISTS len;
CREATE FUNCTION len(s TEXT) RETURNS INT DETERMINISTIC RETURN CHAR_LENGTH(RTRIM(s));

CREATE TABLE IF NOT EXISTS `AccessControl` (
  `Byte1` INT NOT NULL DEFAULT 0,
  `Byte10` INT NOT NULL DEFAULT 0,
  `Byte11` INT NOT NULL DEFAULT 0,
  `Byte12` INT NOT NULL DEFAULT 0,
  `Byte13` INT NOT NULL DEFAULT 0,
  `Byte14` INT NOT NULL DEFAULT 0,
  `Byte15` INT NOT NULL DEFAULT 0,
  `Byte16` INT NOT NULL DEFAULT 0,
  `Byte17` INT NOT NULL DEFAULT 0,
  `Byte18` INT NOT NULL DEFAULT 0,
  `Byte19` INT NOT NULL DEFAULT 0,
  `Byte2` INT NOT NULL DEFAULT 0,
  `Byte20` INT NOT NULL DEFAULT 0,
  `Byte21` INT NOT NULL DEFAULT 0,
  `Byte22` INT NOT NULL DEFAULT 0,
  `Byte23` INT NOT NULL DEFAULT 0,
  `Byte24` INT NOT NULL DEFAULT 0,
  `Byte25` INT NOT NULL DEFAULT 0,
  `Byte3` INT NOT NULL DEFAULT 0,
  `Byte4` INT NOT NULL DEFAULT 0,
  `Byte5` INT NOT NULL DEFAULT 0,
  `Byte6` INT NOT NULL DEFAULT 0,
  `Byte7` INT NOT NULL DEFAULT 0,
  `Byte8` INT NOT NULL DEFAULT 0,
  `Byte9` INT NOT NULL DEFAULT 0,
  `Port` VARCHAR(255) NOT NULL DEFAULT '',
  `StationID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `AccountsReceivable` (
  `AccountsReceivableID` INT NOT NULL AUTO_INCREMENT,
  `Amount` INT NOT NULL DEFAULT 0,
  `ClubID` INT NOT NULL DEFAULT 0,
  `DueDate` INT NOT NULL DEFAULT 0,
  `GeneralLedgerID` INT NOT NULL DEFAULT 0,
  `InvoiceID` INT NOT NULL DEFAULT 0,
  `Lifetime` INT NOT NULL DEFAULT 0,
  `LinkedTableID` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `PaymentMethodID` INT NOT NULL DEFAULT 0,
  `PaymentOptionsID` INT NOT NULL DEFAULT 0,
  `SalesTypeID` INT NOT NULL DEFAULT 0,
  `TableToLinkTo` INT NOT NULL DEFAULT 0,
  `Tax` INT NOT NULL DEFAULT 0,
  `TransactionID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`AccountsReceivableID`)
);

CREATE TABLE IF NOT EXISTS `ActivityLog` (
  `LinkedTableId` INT NOT NULL DEFAULT 0,
  `LogAction` INT NOT NULL DEFAULT 0,
  `LogDate` INT NOT NULL DEFAULT 0,
  `LogDescription` VARCHAR(255) NOT NULL DEFAULT '',
  `LogEmployeeID` INT NOT NULL DEFAULT 0,
  `LogStationID` INT NOT NULL DEFAULT 0,
  `LogTime` INT NOT NULL DEFAULT 0,
  `TableToLinkTo` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `AmountTendered` (
  `PaymentAmount` INT NOT NULL DEFAULT 0,
  `PaymentMethodID` INT NOT NULL DEFAULT 0,
  `TransactionID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `BankInformation` (
  `AccountNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `AccountType` VARCHAR(255) NOT NULL DEFAULT '',
  `Address` VARCHAR(255) NOT NULL DEFAULT '',
  `BankInformationID` INT NOT NULL AUTO_INCREMENT,
  `BankName` VARCHAR(255) NOT NULL DEFAULT '',
  `BankNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `City` VARCHAR(255) NOT NULL DEFAULT '',
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `MemberID` INT NOT NULL DEFAULT 0,
  `NameOnAccount` VARCHAR(255) NOT NULL DEFAULT '',
  `Phone` VARCHAR(255) NOT NULL DEFAULT '',
  `PrimaryBank` BIT(1) NOT NULL DEFAULT b'0',
  `RoutingNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `State` VARCHAR(255) NOT NULL DEFAULT '',
  `Token` VARCHAR(255) NOT NULL DEFAULT '',
  `Zip` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`BankInformationID`)
);

CREATE TABLE IF NOT EXISTS `BatchProcessing` (
  `ClubID` INT NOT NULL DEFAULT 0,
  `DailyUpdateStationID` INT NOT NULL DEFAULT 0,
  `DeclineDays` INT NOT NULL DEFAULT 0,
  `PostAcctRecAuto` INT NOT NULL DEFAULT 0,
  `PostAcctRecStationID` INT NOT NULL DEFAULT 0,
  `PostAcctRecTime` INT NOT NULL DEFAULT 0,
  `PrintInvoiceAuto` INT NOT NULL DEFAULT 0,
  `PrintInvoiceStationID` INT NOT NULL DEFAULT 0,
  `SendEftAuto` INT NOT NULL DEFAULT 0,
  `SendEftStationID` INT NOT NULL DEFAULT 0,
  `SendEmailAuto` INT NOT NULL DEFAULT 0,
  `SendEmailStationID` INT NOT NULL DEFAULT 0,
  `SendNachaAuto` INT NOT NULL DEFAULT 0,
  `SendNachaStationID` INT NOT NULL DEFAULT 0,
  `SumAllInvoices` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `BatchProcessingActions` (
  `BatchDate` INT NOT NULL DEFAULT 0,
  `BatchTime` INT NOT NULL DEFAULT 0,
  `BatchType` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `Status` VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS `Campaigns` (
  `CampaignID` INT NOT NULL AUTO_INCREMENT,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`CampaignID`)
);

CREATE TABLE IF NOT EXISTS `CancelledMemberships` (
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `MembershipID` INT NOT NULL DEFAULT 0,
  `RefundGiven` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `CardTransaction` (
  `AcquirerReference` VARCHAR(255) NOT NULL DEFAULT '',
  `ApprovalCode` VARCHAR(255) NOT NULL DEFAULT '',
  `BatchID` VARCHAR(255) NOT NULL DEFAULT '',
  `CardAmount` INT NOT NULL DEFAULT 0,
  `CardHolderName` VARCHAR(255) NOT NULL DEFAULT '',
  `CardNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `CardTransactionID` INT NOT NULL AUTO_INCREMENT,
  `CardType` VARCHAR(255) NOT NULL DEFAULT '',
  `ccInfoID` INT NOT NULL DEFAULT 0,
  `CreditCardAmount` INT NOT NULL DEFAULT 0,
  `CurrentStatus` INT NOT NULL DEFAULT 0,
  `DeviceID` INT NOT NULL DEFAULT 0,
  `ExpirationDate` VARCHAR(255) NOT NULL DEFAULT '',
  `MemberID` INT NOT NULL DEFAULT 0,
  `ProcessData` TEXT NOT NULL DEFAULT '',
  `ReferenceNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `Response` TEXT NOT NULL DEFAULT '',
  `Settled` INT NOT NULL DEFAULT 0,
  `Token` VARCHAR(255) NOT NULL DEFAULT '',
  `TransactionID` INT NOT NULL DEFAULT 0,
  `TransactionType` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`CardTransactionID`)
);

CREATE TABLE IF NOT EXISTS `Checkin` (
  `CheckinID` INT NOT NULL AUTO_INCREMENT,
  `CheckinStatusID` INT NOT NULL DEFAULT 0,
  `ClubID` INT NOT NULL DEFAULT 0,
  `DateIn` INT NOT NULL DEFAULT 0,
  `DateOut` INT NOT NULL DEFAULT 0,
  `Display` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `MembershipID` INT NOT NULL DEFAULT 0,
  `PlanID` INT NOT NULL DEFAULT 0,
  `StationID` INT NOT NULL DEFAULT 0,
  `TimeIn` INT NOT NULL DEFAULT 0,
  `TimeOut` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`CheckinID`)
);

CREATE TABLE IF NOT EXISTS `CheckinDuration` (
  `CheckinDuration` INT NOT NULL DEFAULT 0,
  `CheckinDurationID` INT NOT NULL AUTO_INCREMENT,
  `MembershipPlanID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`CheckinDurationID`)
);

CREATE TABLE IF NOT EXISTS `CheckinInfo` (
  `MemberID` INT NOT NULL DEFAULT 0,
  `NextMeasureDate` INT NOT NULL DEFAULT 0,
  `TotalVisits` INT NOT NULL DEFAULT 0,
  `VisitsThisMonth` INT NOT NULL DEFAULT 0
);

-- Column order: CSMaintenance inserts a birthday as VALUES(MemberID, 1, 1).
CREATE TABLE IF NOT EXISTS `CheckinResults` (
  `MemberID` INT NOT NULL DEFAULT 0,
  `CheckinStatusID` INT NOT NULL DEFAULT 0,
  `Active` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `CheckinSettings` (
  `AllowDuplicateCheckin` INT NOT NULL DEFAULT 0,
  `AlwaysShowMembersPicture` INT NOT NULL DEFAULT 0,
  `AutoCheckout` INT NOT NULL DEFAULT 0,
  `DenyCheckinWhenFrozen` INT NOT NULL DEFAULT 0,
  `DisplaySeconds` INT NOT NULL DEFAULT 0,
  `GuestNameRequired` INT NOT NULL DEFAULT 0,
  `ShowMembersBalance` INT NOT NULL DEFAULT 0,
  `StationID` INT NOT NULL DEFAULT 0,
  `UnattendedCheckin` INT NOT NULL DEFAULT 0,
  `UsingAutoFamilyCheckin` INT NOT NULL DEFAULT 0,
  `UsingFrontDesk` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `CheckinStatus` (
  `CheckinImage` VARCHAR(255) NOT NULL DEFAULT '',
  `CheckinMessage` TEXT NOT NULL DEFAULT '',
  `CheckinSound` VARCHAR(255) NOT NULL DEFAULT '',
  `CheckinStatusID` INT NOT NULL AUTO_INCREMENT,
  `IsActive` INT NOT NULL DEFAULT 0,
  `Severity` INT NOT NULL DEFAULT 0,
  `StatusID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`CheckinStatusID`)
);

-- The check-in results the code reads by number (CSConstants.CHECKIN_STATUS_*, Set Warnings' 1-10
-- and 23); CheckinStatusID = StatusID. Severity 1 information, 2 warning, 3 denied: a row whose
-- CheckinSound is red.wav refuses the check-in (CheckInScreen.ShowCheckinResults).
INSERT IGNORE INTO CheckinStatus (CheckinStatusID, StatusID, CheckinMessage, Severity, IsActive, CheckinImage, CheckinSound) VALUES
  (1, 1, 'Happy Birthday', 1, 1, 'enter.jpg', 'green.wav'),
  (2, 2, 'Membership expires in less than 30 days', 2, 1, 'warning.jpg', 'yellow.wav'),
  (3, 3, 'Membership expires in less than 60 days', 2, 1, 'warning.jpg', 'yellow.wav'),
  (4, 4, 'No memberships found', 3, 1, 'NoMembership.jpg', 'red.wav'),
  (5, 5, 'Membership has expired', 3, 1, 'denied.jpg', 'red.wav'),
  (6, 6, 'Invoice 30 days past due', 2, 1, 'warning.jpg', 'yellow.wav'),
  (7, 7, 'Invoice 60 days past due', 2, 1, 'warning.jpg', 'yellow.wav'),
  (8, 8, 'Invoice 90 days past due', 3, 1, 'denied.jpg', 'red.wav'),
  (9, 9, 'You have messages', 1, 1, 'enter.jpg', 'green.wav'),
  (10, 10, 'Membership not started yet', 3, 1, 'denied.jpg', 'red.wav'),
  (11, 11, 'Guest of a member', 1, 1, 'enter.jpg', 'green.wav'),
  (12, 12, 'Membership has been cancelled', 3, 1, 'denied.jpg', 'red.wav'),
  (13, 13, 'No visits remaining', 3, 1, 'denied.jpg', 'red.wav'),
  (14, 14, 'Membership is not allowed at this station', 3, 1, 'denied.jpg', 'red.wav'),
  (15, 15, 'Please see the manager', 3, 1, 'denied.jpg', 'red.wav'),
  (16, 16, 'No minutes remaining', 3, 1, 'denied.jpg', 'red.wav'),
  (17, 17, 'You cannot check in at this time', 3, 1, 'denied.jpg', 'red.wav'),
  (18, 18, 'Already checked in', 3, 1, 'denied.jpg', 'red.wav'),
  (19, 19, 'Membership is frozen', 3, 1, 'denied.jpg', 'red.wav'),
  (20, 20, 'Open invoice', 2, 1, 'warning.jpg', 'yellow.wav'),
  (21, 21, 'Member is under the minimum check in age', 2, 1, 'warning.jpg', 'yellow.wav'),
  (22, 22, 'No show', 1, 1, 'enter.jpg', 'green.wav'),
  (23, 23, 'Unpaid Invoice', 2, 1, 'warning.jpg', 'yellow.wav');

CREATE TABLE IF NOT EXISTS `Class` (
  `ClassID` INT NOT NULL AUTO_INCREMENT,
  `ClassName` VARCHAR(255) NOT NULL DEFAULT '',
  `Deleted` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `LocationID` INT NOT NULL DEFAULT 0,
  `MaxCount` INT NOT NULL DEFAULT 0,
  `MaxInstructor` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`ClassID`)
);

CREATE TABLE IF NOT EXISTS `ClassList` (
  `ClassID` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `Status` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `CloseBatch` (
  `BatchNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `CheckAmount` INT NOT NULL DEFAULT 0,
  `CheckCount` INT NOT NULL DEFAULT 0,
  `CreditAmount` INT NOT NULL DEFAULT 0,
  `CreditCount` INT NOT NULL DEFAULT 0,
  `DebitAmount` INT NOT NULL DEFAULT 0,
  `DebitCount` INT NOT NULL DEFAULT 0,
  `TimeDateStamp` VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS `ClubInformation` (
  `Address1` VARCHAR(255) NOT NULL DEFAULT '',
  `Address2` VARCHAR(255) NOT NULL DEFAULT '',
  `City` VARCHAR(255) NOT NULL DEFAULT '',
  `ClubID` INT NOT NULL DEFAULT 0,
  `DefaultBillingDOM` INT NOT NULL DEFAULT 0,
  `Email` VARCHAR(255) NOT NULL DEFAULT '',
  `Fax` VARCHAR(255) NOT NULL DEFAULT '',
  `Name` VARCHAR(255) NOT NULL DEFAULT '',
  `Phone1` VARCHAR(255) NOT NULL DEFAULT '',
  `Phone2` VARCHAR(255) NOT NULL DEFAULT '',
  `State` VARCHAR(255) NOT NULL DEFAULT '',
  `Zip` VARCHAR(255) NOT NULL DEFAULT '',
  `ZipPlusFour` VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS `Colors` (
  `ColorID` INT NOT NULL AUTO_INCREMENT,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`ColorID`)
);

CREATE TABLE IF NOT EXISTS `Commissions` (
  `Amount` INT NOT NULL DEFAULT 0,
  `CommissionsID` INT NOT NULL AUTO_INCREMENT,
  `CommissionType` VARCHAR(255) NOT NULL DEFAULT '',
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`CommissionsID`)
);

CREATE TABLE IF NOT EXISTS `Contacts` (
  `ContactID` INT NOT NULL AUTO_INCREMENT,
  `Email` VARCHAR(255) NOT NULL DEFAULT '',
  `Name` VARCHAR(255) NOT NULL DEFAULT '',
  `PhoneOne` VARCHAR(255) NOT NULL DEFAULT '',
  `PhoneTwo` VARCHAR(255) NOT NULL DEFAULT '',
  `VendorID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`ContactID`)
);

CREATE TABLE IF NOT EXISTS `CreditCardInfo` (
  `Address` VARCHAR(255) NOT NULL DEFAULT '',
  `CreditCardCode` VARCHAR(255) NOT NULL DEFAULT '',
  `CreditCardInfoID` INT NOT NULL AUTO_INCREMENT,
  `CreditCardNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `CreditCardType` VARCHAR(255) NOT NULL DEFAULT '',
  `ExpirationDate` VARCHAR(255) NOT NULL DEFAULT '',
  `MemberID` INT NOT NULL DEFAULT 0,
  `NameOnCard` VARCHAR(255) NOT NULL DEFAULT '',
  `PrimaryCard` BIT(1) NOT NULL DEFAULT b'0',
  `RefNum` VARCHAR(255) NOT NULL DEFAULT '',
  `VaultID` VARCHAR(255) NOT NULL DEFAULT '',
  `ZipCode` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`CreditCardInfoID`)
);

CREATE TABLE IF NOT EXISTS `CreditCardTypes` (
  `CardType` VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS `CSBackup` (
  `BackupDestinationOne` VARCHAR(255) NOT NULL DEFAULT '',
  `BackupDestinationThree` VARCHAR(255) NOT NULL DEFAULT '',
  `BackupDestinationTwo` VARCHAR(255) NOT NULL DEFAULT '',
  `BackupInterval` INT NOT NULL DEFAULT 0,
  `ClubID` INT NOT NULL DEFAULT 0,
  `DateOfLastBackup` INT NOT NULL DEFAULT 0,
  `StationID` INT NOT NULL DEFAULT 0,
  `TimeOfLastBackup` INT NOT NULL DEFAULT 0,
  `TimeToBackup` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `CustomLabels` (
  `LabelCustom` VARCHAR(255) NOT NULL DEFAULT '',
  `LabelName` VARCHAR(255) NOT NULL DEFAULT '',
  `RegionID` INT NOT NULL DEFAULT 0,
  `ScreenID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `CustomMemberCard` (
  `MemberCardName` VARCHAR(255) NOT NULL DEFAULT '',
  `PlanID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `DeletedMembers` (
  `DateDeleted` INT NOT NULL DEFAULT 0,
  `DeletedMemberID` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `SalesPersonID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `Departments` (
  `ClubID` INT NOT NULL DEFAULT 0,
  `Deleted` INT NOT NULL DEFAULT 0,
  `DepartmentID` INT NOT NULL AUTO_INCREMENT,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`DepartmentID`)
);

CREATE TABLE IF NOT EXISTS `EDetailCategory` (
  `EDetailCategory` VARCHAR(255) NOT NULL DEFAULT '',
  `EDetailCategoryID` INT NOT NULL AUTO_INCREMENT,
  `EDetailNameID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`EDetailCategoryID`)
);

CREATE TABLE IF NOT EXISTS `EDetailName` (
  `EDetailName` VARCHAR(255) NOT NULL DEFAULT '',
  `EDetailNameID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`EDetailNameID`)
);

CREATE TABLE IF NOT EXISTS `EftRequest` (
  `CurDate` INT NOT NULL DEFAULT 0,
  `CurTime` INT NOT NULL DEFAULT 0,
  `EftID` INT NOT NULL DEFAULT 0,
  `EftRequestID` INT NOT NULL AUTO_INCREMENT,
  `EmployeeID` INT NOT NULL DEFAULT 0,
  `RequestType` INT NOT NULL DEFAULT 0,
  `ResultCode` VARCHAR(255) NOT NULL DEFAULT '',
  `ResultMessage` TEXT NOT NULL DEFAULT '',
  `Status` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`EftRequestID`)
);

CREATE TABLE IF NOT EXISTS `EFTtransactions` (
  `Amount` INT NOT NULL DEFAULT 0,
  `ApprovalNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `Approved` INT NOT NULL DEFAULT 0,
  `EftID` INT NOT NULL AUTO_INCREMENT,
  `LinkedTableID` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `Status` VARCHAR(255) NOT NULL DEFAULT '',
  `TableToLinkTo` INT NOT NULL DEFAULT 0,
  `TransactionID` INT NOT NULL DEFAULT 0,
  `TransactionNumber` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`EftID`)
);

CREATE TABLE IF NOT EXISTS `EmailSettings` (
  `AccountName` VARCHAR(255) NOT NULL DEFAULT '',
  `BlindCopyAddress` VARCHAR(255) NOT NULL DEFAULT '',
  `Body` TEXT NOT NULL DEFAULT '',
  `ClubID` INT NOT NULL DEFAULT 0,
  `CopyAddress` VARCHAR(255) NOT NULL DEFAULT '',
  `FromAddress` VARCHAR(255) NOT NULL DEFAULT '',
  `Port` VARCHAR(255) NOT NULL DEFAULT '',
  `PWD` VARCHAR(255) NOT NULL DEFAULT '',
  `SMTPserver` VARCHAR(255) NOT NULL DEFAULT '',
  `SubjectLine` VARCHAR(255) NOT NULL DEFAULT '',
  `UsedFor` INT NOT NULL DEFAULT 0,
  `UsingAuthentication` INT NOT NULL DEFAULT 0,
  `UsingSSL` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `EmergencyContacts` (
  `CellPhone` VARCHAR(255) NOT NULL DEFAULT '',
  `CodeWord` VARCHAR(255) NOT NULL DEFAULT '',
  `Deleted` INT NOT NULL DEFAULT 0,
  `EmergencyContactID` INT NOT NULL AUTO_INCREMENT,
  `FirstName` VARCHAR(255) NOT NULL DEFAULT '',
  `HomePhone` VARCHAR(255) NOT NULL DEFAULT '',
  `LastName` VARCHAR(255) NOT NULL DEFAULT '',
  `LinkTableID` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `Priority` SMALLINT NOT NULL DEFAULT 0,
  `Relationship` VARCHAR(255) NOT NULL DEFAULT '',
  `WorkExt` VARCHAR(255) NOT NULL DEFAULT '',
  `WorkPhone` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`EmergencyContactID`)
);

CREATE TABLE IF NOT EXISTS `Employee` (
  `Active` INT NOT NULL DEFAULT 0,
  `Deleted` INT NOT NULL DEFAULT 0,
  `EmployeeGroupID` INT NOT NULL DEFAULT 0,
  `EmployeeID` INT NOT NULL AUTO_INCREMENT,
  `EmployeeNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `FirstName` VARCHAR(255) NOT NULL DEFAULT '',
  `LastName` VARCHAR(255) NOT NULL DEFAULT '',
  `PWD` VARCHAR(255) NOT NULL DEFAULT '',
  `UserID` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`EmployeeID`)
);

CREATE TABLE IF NOT EXISTS `EmployeeDetails` (
  `AddressOne` VARCHAR(255) NOT NULL DEFAULT '',
  `AddressTwo` VARCHAR(255) NOT NULL DEFAULT '',
  `AlternatePhone` VARCHAR(255) NOT NULL DEFAULT '',
  `CellPhone` VARCHAR(255) NOT NULL DEFAULT '',
  `City` VARCHAR(255) NOT NULL DEFAULT '',
  `DateOfBirth` INT NOT NULL DEFAULT 0,
  `Email` VARCHAR(255) NOT NULL DEFAULT '',
  `EmployeeID` INT NOT NULL DEFAULT 0,
  `Gender` VARCHAR(255) NOT NULL DEFAULT '',
  `HomePhone` VARCHAR(255) NOT NULL DEFAULT '',
  `SSN` VARCHAR(255) NOT NULL DEFAULT '',
  `StartDate` INT NOT NULL DEFAULT 0,
  `State` VARCHAR(255) NOT NULL DEFAULT '',
  `Zip` VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS `EmployeeHasClass` (
  `ClassDate` INT NOT NULL DEFAULT 0,
  `ClassID` INT NOT NULL DEFAULT 0,
  `EmployeeID` INT NOT NULL DEFAULT 0,
  `EndTime` INT NOT NULL DEFAULT 0,
  `StartTime` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `EmployeeLogin` (
  `ClubID` INT NOT NULL DEFAULT 0,
  `DateIn` INT NOT NULL DEFAULT 0,
  `DateOut` INT NOT NULL DEFAULT 0,
  `DepartmentID` INT NOT NULL DEFAULT 0,
  `EmployeeID` INT NOT NULL DEFAULT 0,
  `StationID` INT NOT NULL DEFAULT 0,
  `TimeIn` INT NOT NULL DEFAULT 0,
  `TimeOut` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `Employees` (
  `EmployeeID` INT NOT NULL AUTO_INCREMENT,
  `EmployeeNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `SecurityID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`EmployeeID`)
);

CREATE TABLE IF NOT EXISTS `EmployeeSecurity` (
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `ScreenID` INT NOT NULL DEFAULT 0,
  `SecurityID` INT NOT NULL DEFAULT 0,
  `SecurityLevelEight` INT NOT NULL DEFAULT 0,
  `SecurityLevelEleven` INT NOT NULL DEFAULT 0,
  `SecurityLevelFive` INT NOT NULL DEFAULT 0,
  `SecurityLevelFour` INT NOT NULL DEFAULT 0,
  `SecurityLevelNine` INT NOT NULL DEFAULT 0,
  `SecurityLevelOne` INT NOT NULL DEFAULT 0,
  `SecurityLevelSeven` INT NOT NULL DEFAULT 0,
  `SecurityLevelSix` INT NOT NULL DEFAULT 0,
  `SecurityLevelTen` INT NOT NULL DEFAULT 0,
  `SecurityLevelThree` INT NOT NULL DEFAULT 0,
  `SecurityLevelTwelve` INT NOT NULL DEFAULT 0,
  `SecurityLevelTwo` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `EMVTransactions` (
  `Desc1` VARCHAR(255) NOT NULL DEFAULT '',
  `Desc10` VARCHAR(255) NOT NULL DEFAULT '',
  `Desc2` VARCHAR(255) NOT NULL DEFAULT '',
  `Desc3` VARCHAR(255) NOT NULL DEFAULT '',
  `Desc4` VARCHAR(255) NOT NULL DEFAULT '',
  `Desc5` VARCHAR(255) NOT NULL DEFAULT '',
  `Desc6` VARCHAR(255) NOT NULL DEFAULT '',
  `Desc7` VARCHAR(255) NOT NULL DEFAULT '',
  `Desc8` VARCHAR(255) NOT NULL DEFAULT '',
  `Desc9` VARCHAR(255) NOT NULL DEFAULT '',
  `EftID` INT NOT NULL DEFAULT 0,
  `TransactionID` INT NOT NULL DEFAULT 0,
  `Value1` VARCHAR(255) NOT NULL DEFAULT '',
  `Value10` VARCHAR(255) NOT NULL DEFAULT '',
  `Value2` VARCHAR(255) NOT NULL DEFAULT '',
  `Value3` VARCHAR(255) NOT NULL DEFAULT '',
  `Value4` VARCHAR(255) NOT NULL DEFAULT '',
  `Value5` VARCHAR(255) NOT NULL DEFAULT '',
  `Value6` VARCHAR(255) NOT NULL DEFAULT '',
  `Value7` VARCHAR(255) NOT NULL DEFAULT '',
  `Value8` VARCHAR(255) NOT NULL DEFAULT '',
  `Value9` VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS `Fees` (
  `Amount` INT NOT NULL DEFAULT 0,
  `ClubID` INT NOT NULL DEFAULT 0,
  `Department` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `FeeID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`FeeID`)
);

-- The late fee: the Daily Update's late fees charge the fee with FeeID 1, and none while its
-- amount is 0 (Billing Settings > Edit Fee sets it).
INSERT IGNORE INTO Fees (FeeID, Amount, ClubID, Department, Description) VALUES (1, 0, 1, 0, 'Late Fee');

CREATE TABLE IF NOT EXISTS `FreezeDates` (
  `FromDate` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `ToDate` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `FreezeOptions` (
  `ClubID` INT NOT NULL DEFAULT 0,
  `ExtendExpirationDate` INT NOT NULL DEFAULT 0,
  `ExtendGuestPassExpiration` INT NOT NULL DEFAULT 0,
  `ExtendMonthlyFees` INT NOT NULL DEFAULT 0,
  `FreezeFee` INT NOT NULL DEFAULT 0,
  `MaximumFreezeDays` INT NOT NULL DEFAULT 0,
  `MaximumFreezeDaysTotal` INT NOT NULL DEFAULT 0,
  `MinimumDaysBeforeAllowed` INT NOT NULL DEFAULT 0,
  `MinimumFreezeDays` INT NOT NULL DEFAULT 0,
  `MonthlyFreezeFee` INT NOT NULL DEFAULT 0,
  `PlanID` INT NOT NULL DEFAULT 0,
  `SuspendMonthlyFees` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `FrontDeskCheckin` (
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `FrontDeskCheckinID` INT NOT NULL AUTO_INCREMENT,
  `Jpeg` VARCHAR(255) NOT NULL DEFAULT '',
  `MemberID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`FrontDeskCheckinID`)
);

CREATE TABLE IF NOT EXISTS `FrontDeskFamilyCheckin` (
  `CardNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `FamilyCheckinID` INT NOT NULL AUTO_INCREMENT,
  `MemberID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`FamilyCheckinID`)
);

CREATE TABLE IF NOT EXISTS `GeneralLedger` (
  `Amount` INT NOT NULL DEFAULT 0,
  `ClubID` INT NOT NULL DEFAULT 0,
  `DatePosted` INT NOT NULL DEFAULT 0,
  `DateSold` INT NOT NULL DEFAULT 0,
  `DepartmentID` INT NOT NULL DEFAULT 0,
  `GeneralLedgerID` INT NOT NULL AUTO_INCREMENT,
  `InvoiceID` INT NOT NULL DEFAULT 0,
  `LinkedTableID` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `PaymentAmount` INT NOT NULL DEFAULT 0,
  `PaymentMethodID` INT NOT NULL DEFAULT 0,
  `Posted` INT NOT NULL DEFAULT 0,
  `Quantity` INT NOT NULL DEFAULT 0,
  `SalesPersonID` INT NOT NULL DEFAULT 0,
  `SalesTypeID` INT NOT NULL DEFAULT 0,
  `StationID` INT NOT NULL DEFAULT 0,
  `Status` INT NOT NULL DEFAULT 0,
  `TableToLinkTo` INT NOT NULL DEFAULT 0,
  `TotalAmount` INT NOT NULL DEFAULT 0,
  `TransactionID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`GeneralLedgerID`)
);

CREATE TABLE IF NOT EXISTS `GiftCardActions` (
  `ActionAmount` INT NOT NULL DEFAULT 0,
  `ActionDate` INT NOT NULL DEFAULT 0,
  `ActionTime` INT NOT NULL DEFAULT 0,
  `ActionType` VARCHAR(255) NOT NULL DEFAULT '',
  `GiftCardID` INT NOT NULL DEFAULT 0,
  `Response` TEXT NOT NULL DEFAULT '',
  `Token` VARCHAR(255) NOT NULL DEFAULT '',
  `TransactionID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `GiftCards` (
  `CardNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `CurrentAmount` INT NOT NULL DEFAULT 0,
  `CustomerID` INT NOT NULL DEFAULT 0,
  `ExpirationDate` INT NOT NULL DEFAULT 0,
  `GiftCardID` INT NOT NULL AUTO_INCREMENT,
  `ItemID` INT NOT NULL DEFAULT 0,
  `OriginalAmount` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`GiftCardID`)
);

CREATE TABLE IF NOT EXISTS `GuestCheckin` (
  `ClubID` INT NOT NULL DEFAULT 0,
  `DateIn` INT NOT NULL DEFAULT 0,
  `DateOut` INT NOT NULL DEFAULT 0,
  `GuestCheckinID` INT NOT NULL AUTO_INCREMENT,
  `GuestPassesUsed` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `MembershipID` INT NOT NULL DEFAULT 0,
  `ProspectID` INT NOT NULL DEFAULT 0,
  `StationID` INT NOT NULL DEFAULT 0,
  `TimeIn` INT NOT NULL DEFAULT 0,
  `TimeOut` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`GuestCheckinID`)
);

CREATE TABLE IF NOT EXISTS `GuestPasses` (
  `ExpirationDate` INT NOT NULL DEFAULT 0,
  `GuestPassUnitID` INT NOT NULL AUTO_INCREMENT,
  `MemberID` INT NOT NULL DEFAULT 0,
  `MembershipID` INT NOT NULL DEFAULT 0,
  `OrigQtyUnits` INT NOT NULL DEFAULT 0,
  `UnitsExpired` INT NOT NULL DEFAULT 0,
  `UnitsRemaining` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`GuestPassUnitID`)
);

CREATE TABLE IF NOT EXISTS `GuestPassSettings` (
  `Duration` VARCHAR(255) NOT NULL DEFAULT '',
  `Multiplier` INT NOT NULL DEFAULT 0,
  `UnitCost` INT NOT NULL DEFAULT 0
);
-- The row frmSetGuestPassUnitCost makes for a club that has none (units expire after a year);
-- CSUtilities.PostGuestPasses reads it when passes are added.
INSERT INTO GuestPassSettings (UnitCost, Multiplier, Duration) SELECT 0, 1, 'Y' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM GuestPassSettings);

CREATE TABLE IF NOT EXISTS `IDTypes` (
  `Active` INT NOT NULL DEFAULT 1,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `IDType` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`IDType`)
);

CREATE TABLE IF NOT EXISTS `InformationMessages` (
  `DontShow` INT NOT NULL DEFAULT 0,
  `MessageID` INT NOT NULL DEFAULT 0,
  `MessageTextBottom` TEXT NOT NULL DEFAULT '',
  `MessageTextTop` TEXT NOT NULL DEFAULT '',
  `MessageTitle` VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS `InventoryActions` (
  `DateOfAction` INT NOT NULL DEFAULT 0,
  `InventoryActionsID` INT NOT NULL AUTO_INCREMENT,
  `InventoryItemID` INT NOT NULL DEFAULT 0,
  `PricePerUnit` INT NOT NULL DEFAULT 0,
  `Quantity` INT NOT NULL DEFAULT 0,
  `SalesPersonID` INT NOT NULL DEFAULT 0,
  `TypeOfOccurance` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`InventoryActionsID`)
);

CREATE TABLE IF NOT EXISTS `InventoryItems` (
  `Active` INT NOT NULL DEFAULT 0,
  `ClubID` INT NOT NULL DEFAULT 0,
  `Deleted` INT NOT NULL DEFAULT 0,
  `DepartmentID` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `ItemID` INT NOT NULL AUTO_INCREMENT,
  `ItemType` VARCHAR(255) NOT NULL DEFAULT '',
  `MinOnHand` INT NOT NULL DEFAULT 0,
  `OnHand` INT NOT NULL DEFAULT 0,
  `ParentID` INT NOT NULL DEFAULT 0,
  `Price` INT NOT NULL DEFAULT 0,
  `SKU` VARCHAR(255) NOT NULL DEFAULT '',
  `TaxRateID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`ItemID`)
);

CREATE TABLE IF NOT EXISTS `InventoryLinks` (
  `ItemID` INT NOT NULL DEFAULT 0,
  `ParentID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `InvoiceActions` (
  `ActionDate` INT NOT NULL DEFAULT 0,
  `ActionID` INT NOT NULL DEFAULT 0,
  `ActionType` VARCHAR(255) NOT NULL DEFAULT '',
  `InvoiceID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `InvoiceDetails` (
  `Amount` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `GeneralLedgerID` INT NOT NULL DEFAULT 0,
  `InvoiceDetailsID` INT NOT NULL AUTO_INCREMENT,
  `InvoiceID` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `PostedDate` INT NOT NULL DEFAULT 0,
  `Quantity` INT NOT NULL DEFAULT 0,
  `Tax` INT NOT NULL DEFAULT 0,
  `Total` INT NOT NULL DEFAULT 0,
  `TransactionDate` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`InvoiceDetailsID`)
);

CREATE TABLE IF NOT EXISTS `Invoices` (
  `ActiveInvoice` INT NOT NULL DEFAULT 0,
  `BalanceForwarded` INT NOT NULL DEFAULT 0,
  `CurrentStatus` INT NOT NULL DEFAULT 0,
  `DueDate` INT NOT NULL DEFAULT 0,
  `FromDate` INT NOT NULL DEFAULT 0,
  `GrandTotal` INT NOT NULL DEFAULT 0,
  `InvoiceID` INT NOT NULL AUTO_INCREMENT,
  `LateDate` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `PreviousBalance` INT NOT NULL DEFAULT 0,
  `PrintedDate` INT NOT NULL DEFAULT 0,
  `RemainingBalance` INT NOT NULL DEFAULT 0,
  `Tax` INT NOT NULL DEFAULT 0,
  `ToDate` INT NOT NULL DEFAULT 0,
  `Total` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`InvoiceID`)
);

CREATE TABLE IF NOT EXISTS `InvoiceTerms` (
  `ClubID` INT NOT NULL DEFAULT 0,
  `DiscountDays` INT NOT NULL DEFAULT 0,
  `DiscountPercent` INT NOT NULL DEFAULT 0,
  `FinanceMinimum` INT NOT NULL DEFAULT 0,
  `FinancePercent` INT NOT NULL DEFAULT 0,
  `GraceDays` INT NOT NULL DEFAULT 0,
  `LateFeeID` INT NOT NULL DEFAULT 0,
  `NetDays` INT NOT NULL DEFAULT 0,
  `ReturnedCheckFeeID` INT NOT NULL DEFAULT 0
);

-- The club's terms row, which Billing Settings > Edit Terms updates and invoicing and late fees
-- read (net and grace days 0 until the club sets them).
INSERT INTO InvoiceTerms (ClubID) SELECT 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM InvoiceTerms WHERE ClubID = 1);

CREATE TABLE IF NOT EXISTS `LetterHolder` (
  `Body` TEXT NOT NULL DEFAULT '',
  `MemberID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `Letters` (
  `Body` TEXT NOT NULL DEFAULT '',
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `LetterID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`LetterID`)
);

CREATE TABLE IF NOT EXISTS `Locations` (
  `ClubID` INT NOT NULL DEFAULT 0,
  `Location` VARCHAR(255) NOT NULL DEFAULT '',
  `LocationID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`LocationID`)
);

CREATE TABLE IF NOT EXISTS `LockerNumber` (
  `Available` INT NOT NULL DEFAULT 0,
  `LockerNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `LockerNumberID` INT NOT NULL AUTO_INCREMENT,
  `LockerTypeID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`LockerNumberID`)
);

CREATE TABLE IF NOT EXISTS `LockerType` (
  `Cost` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `Duration` INT NOT NULL DEFAULT 0,
  `DurationMultiplier` INT NOT NULL DEFAULT 0,
  `ExpiresWithMembership` INT NOT NULL DEFAULT 0,
  `LockerTypeID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`LockerTypeID`)
);

CREATE TABLE IF NOT EXISTS `Maintenance` (
  `CheckinStatusUpdate` INT NOT NULL DEFAULT 0,
  `ClubID` INT NOT NULL DEFAULT 0,
  `InvoicesPrintedUpdate` INT NOT NULL DEFAULT 0,
  `LastUpdateUpdate` INT NOT NULL DEFAULT 0,
  `MembershipExpiresUpdate` INT NOT NULL DEFAULT 0,
  `VisitsRemainingUpdate` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `MeasuresDescription` (
  `Active` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `DisplayAtCheckin` INT NOT NULL DEFAULT 0,
  `Frequency` VARCHAR(255) NOT NULL DEFAULT '',
  `MeasuresID` INT NOT NULL AUTO_INCREMENT,
  `Multiplier` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`MeasuresID`)
);

CREATE TABLE IF NOT EXISTS `MeasuresTaken` (
  `Measure` INT NOT NULL DEFAULT 0,
  `MeasureDate` INT NOT NULL DEFAULT 0,
  `MeasureID` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `MeasuresTakenID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`MeasuresTakenID`)
);

CREATE TABLE IF NOT EXISTS `MemberDetails` (
  `Address1` VARCHAR(255) NOT NULL DEFAULT '',
  `Address2` VARCHAR(255) NOT NULL DEFAULT '',
  `BillingDOM` INT NOT NULL DEFAULT 0,
  `CellPhone` VARCHAR(255) NOT NULL DEFAULT '',
  `City` VARCHAR(255) NOT NULL DEFAULT '',
  `CreditLimit` INT NOT NULL DEFAULT 0,
  `DateJoined` INT NOT NULL DEFAULT 0,
  `DOB` INT NOT NULL DEFAULT 0,
  `Email` VARCHAR(255) NOT NULL DEFAULT '',
  `FaxNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `HomePhone` VARCHAR(255) NOT NULL DEFAULT '',
  `IdentificationID` VARCHAR(255) NOT NULL DEFAULT '',
  `IdentificationType` INT NOT NULL DEFAULT 0,
  `InvoiceDelivery` VARCHAR(255) NOT NULL DEFAULT '',
  `LockerExpires` INT NOT NULL DEFAULT 0,
  `LockerNumber` INT NOT NULL DEFAULT 0,
  `Male` BIT(1) NOT NULL DEFAULT b'0',
  `MemberID` INT NOT NULL DEFAULT 0,
  `MemberTypeID` INT NOT NULL DEFAULT 0,
  `ReferredByCampaign` INT NOT NULL DEFAULT 0,
  `ReferredByEmployeeID` INT NOT NULL DEFAULT 0,
  `ReferredByMemberID` INT NOT NULL DEFAULT 0,
  `ResponsibleMemberID` INT NOT NULL DEFAULT 0,
  `SSN` VARCHAR(255) NOT NULL DEFAULT '',
  `State` VARCHAR(255) NOT NULL DEFAULT '',
  `WorkExtension` VARCHAR(255) NOT NULL DEFAULT '',
  `WorkPhone` VARCHAR(255) NOT NULL DEFAULT '',
  `Zip` VARCHAR(255) NOT NULL DEFAULT '',
  `ZipPlusFour` VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS `MemberIDTypes` (
  `Deleted` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `IDType` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `MemberIDTypes` INT NOT NULL AUTO_INCREMENT,
  `Prospect` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`MemberIDTypes`)
);

CREATE TABLE IF NOT EXISTS `Members` (
  `CardNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `CheckinStatus` INT NOT NULL DEFAULT 0,
  `ClubID` INT NOT NULL DEFAULT 0,
  `Deleted` BIT(1) NOT NULL DEFAULT b'0',
  `FirstName` VARCHAR(255) NOT NULL DEFAULT '',
  `HasMessage` INT NOT NULL DEFAULT 0,
  `LastName` VARCHAR(255) NOT NULL DEFAULT '',
  `LastVisit` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL AUTO_INCREMENT,
  `Middle` VARCHAR(255) NOT NULL DEFAULT '',
  `PrimaryMembership` INT NOT NULL DEFAULT 0,
  `Prospect` BIT(1) NOT NULL DEFAULT b'0',
  PRIMARY KEY (`MemberID`)
);

CREATE TABLE IF NOT EXISTS `MembershipPlan` (
  `Allowed` INT NOT NULL DEFAULT 0,
  `BillWhenFrozen` BIT(1) NOT NULL DEFAULT b'0',
  `ClubID` INT NOT NULL DEFAULT 0,
  `Deleted` INT NOT NULL DEFAULT 0,
  `Duration` VARCHAR(255) NOT NULL DEFAULT '',
  `EndDate` INT NOT NULL DEFAULT 0,
  `ExtendExpirationWhenFrozen` BIT(1) NOT NULL DEFAULT b'0',
  `GuestFee` INT NOT NULL DEFAULT 0,
  `GuestPasses` INT NOT NULL DEFAULT 0,
  `InitiationFee` INT NOT NULL DEFAULT 0,
  `IsForSale` BIT(1) NOT NULL DEFAULT b'0',
  `MemberTypeID` INT NOT NULL DEFAULT 0,
  `Multiplier` SMALLINT NOT NULL DEFAULT 0,
  `Name` VARCHAR(255) NOT NULL DEFAULT '',
  `OfferExpires` VARCHAR(255) NOT NULL DEFAULT '',
  `PayAsYouGo` INT NOT NULL DEFAULT 0,
  `PayPerVisitCost` INT NOT NULL DEFAULT 0,
  `PlanID` INT NOT NULL AUTO_INCREMENT,
  `SpecialPlanType` INT NOT NULL DEFAULT 0,
  `StartDate` INT NOT NULL DEFAULT 0,
  `TaxInitiationFee` INT NOT NULL DEFAULT 0,
  `TaxRateID` INT NOT NULL DEFAULT 0,
  `Visits` INT NOT NULL DEFAULT 0,
  `WarningDuration` VARCHAR(255) NOT NULL DEFAULT '',
  `WarningMultiplier` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`PlanID`)
);

CREATE TABLE IF NOT EXISTS `MembershipPlanAdditionalCost` (
  `ActivateDate` INT NOT NULL DEFAULT 0,
  `CostOne` INT NOT NULL DEFAULT 0,
  `CostThree` INT NOT NULL DEFAULT 0,
  `CostTwo` INT NOT NULL DEFAULT 0,
  `CostUnlimitedAllowed` INT NOT NULL DEFAULT 0,
  `ExpirationDate` INT NOT NULL DEFAULT 0,
  `FromOne` INT NOT NULL DEFAULT 0,
  `FromThree` INT NOT NULL DEFAULT 0,
  `FromTwo` INT NOT NULL DEFAULT 0,
  `JoinDate` INT NOT NULL DEFAULT 0,
  `PlanID` INT NOT NULL DEFAULT 0,
  `RenewalOne` INT NOT NULL DEFAULT 0,
  `RenewalThree` INT NOT NULL DEFAULT 0,
  `RenewalTwo` INT NOT NULL DEFAULT 0,
  `RenewalUnlimited` INT NOT NULL DEFAULT 0,
  `ToOne` INT NOT NULL DEFAULT 0,
  `ToThree` INT NOT NULL DEFAULT 0,
  `ToTwo` INT NOT NULL DEFAULT 0,
  `UnlimitedAllowed` INT NOT NULL DEFAULT 0,
  `VisitsRemaining` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `MembershipPlanEntry` (
  `Allowed` INT NOT NULL DEFAULT 0,
  `PlanID` INT NOT NULL DEFAULT 0,
  `StationID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `MembershipPlanRestrictionDetails` (
  `Allowed` INT NOT NULL DEFAULT 0,
  `DayOfWeek` INT NOT NULL DEFAULT 0,
  `PermittedFrom` INT NOT NULL DEFAULT 0,
  `PermittedTo` INT NOT NULL DEFAULT 0,
  `PlanID` INT NOT NULL DEFAULT 0,
  `RestrictionsID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `MembershipPlanRestrictions` (
  `FamilyAsOne` INT NOT NULL DEFAULT 0,
  `MembershipPlanID` INT NOT NULL DEFAULT 0,
  `MembershipPlanRestrictionID` INT NOT NULL AUTO_INCREMENT,
  `Quantity` INT NOT NULL DEFAULT 0,
  `TypeOfRestriction` INT NOT NULL DEFAULT 0,
  `WarningLimit` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`MembershipPlanRestrictionID`)
);

CREATE TABLE IF NOT EXISTS `Memberships` (
  `ActivateDate` INT NOT NULL DEFAULT 0,
  `Cancelled` INT NOT NULL DEFAULT 0,
  `ContractID` INT NOT NULL DEFAULT 0,
  `DateCancelled` INT NOT NULL DEFAULT 0,
  `ExpirationDate` INT NOT NULL DEFAULT 0,
  `GuestRemaining` INT NOT NULL DEFAULT 0,
  `JoinDate` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `MembershipID` INT NOT NULL AUTO_INCREMENT,
  `PaymentPlanID` INT NOT NULL DEFAULT 0,
  `PlanID` INT NOT NULL DEFAULT 0,
  `RecurringFrequency` VARCHAR(255) NOT NULL DEFAULT '',
  `RecurringPayment` INT NOT NULL DEFAULT 0,
  `RenewalFee` INT NOT NULL DEFAULT 0,
  `SalesPersonID` INT NOT NULL DEFAULT 0,
  `TransactionID` INT NOT NULL DEFAULT 0,
  `VisitsPending` INT NOT NULL DEFAULT 0,
  `VisitsRemaining` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`MembershipID`)
);

CREATE TABLE IF NOT EXISTS `MemberType` (
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `MemberTypeID` INT NOT NULL AUTO_INCREMENT,
  `priority` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`MemberTypeID`)
);

CREATE TABLE IF NOT EXISTS `MemEDetails` (
  `DateAcheived` INT NOT NULL DEFAULT 0,
  `DisplayAtCheckin` INT NOT NULL DEFAULT 0,
  `EDetailID` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `MerchantInfo` (
  `AllowCashBack` INT NOT NULL DEFAULT 0,
  `ApplicationID` VARCHAR(255) NOT NULL DEFAULT '',
  `ClubID` INT NOT NULL DEFAULT 0,
  `DisplaySignature` INT NOT NULL DEFAULT 0,
  `EftType` INT NOT NULL DEFAULT 0,
  `HttpURI` VARCHAR(255) NOT NULL DEFAULT '',
  `Login1` VARCHAR(255) NOT NULL DEFAULT '',
  `Login2` VARCHAR(255) NOT NULL DEFAULT '',
  `MaxCashBack` INT NOT NULL DEFAULT 0,
  `MerchantID` INT NOT NULL AUTO_INCREMENT,
  `PWD` VARCHAR(255) NOT NULL DEFAULT '',
  `Region` INT NOT NULL DEFAULT 0,
  `SignatureMinimum` INT NOT NULL DEFAULT 0,
  `SignatureRequired` INT NOT NULL DEFAULT 0,
  `Station` INT NOT NULL DEFAULT 0,
  `StoreID` VARCHAR(255) NOT NULL DEFAULT '',
  `StoreKey` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`MerchantID`)
);

CREATE TABLE IF NOT EXISTS `Messages` (
  `DateEntered` INT NOT NULL DEFAULT 0,
  `DateRead` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `Message` TEXT NOT NULL DEFAULT '',
  `MessagesID` INT NOT NULL AUTO_INCREMENT,
  `TimeEntered` INT NOT NULL DEFAULT 0,
  `TimeRead` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`MessagesID`)
);

CREATE TABLE IF NOT EXISTS `MiscSettings` (
  `ClubID` INT NOT NULL DEFAULT 0,
  `MinimumAgeCheckin` INT NOT NULL DEFAULT 0,
  `OpenCashDrawerOnChargedSales` INT NOT NULL DEFAULT 0,
  `PrintNoSaleReceipt` INT NOT NULL DEFAULT 0,
  `PrintVisitVoucher` INT NOT NULL DEFAULT 0,
  `SellMembershipsFromSalesScreen` INT NOT NULL DEFAULT 0,
  `StationID` INT NOT NULL DEFAULT 0,
  `UseF12Key` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `MultiClubAddedNote` (
  `ClubID` INT NOT NULL DEFAULT 0,
  `CurrentStatus` VARCHAR(255) NOT NULL DEFAULT '',
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `NoteID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `MultiClubAlteredMembers` (
  `ClubID` INT NOT NULL DEFAULT 0,
  `CurrentStatus` VARCHAR(255) NOT NULL DEFAULT '',
  `DateUpdated` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `MemberID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `MultiClubAlteredMemberships` (
  `ClubID` INT NOT NULL DEFAULT 0,
  `CurrentStatus` VARCHAR(255) NOT NULL DEFAULT '',
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `MemberID` INT NOT NULL DEFAULT 0,
  `MembershipID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `MultiClubCheckin` (
  `CheckinID` INT NOT NULL DEFAULT 0,
  `CurrentStatus` VARCHAR(255) NOT NULL DEFAULT '',
  `Description` VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS `MultiClubMembershipPurchase` (
  `ClubID` INT NOT NULL DEFAULT 0,
  `CurrentStatus` VARCHAR(255) NOT NULL DEFAULT '',
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `MemberID` INT NOT NULL DEFAULT 0,
  `MembershipID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `MultiClubSettings` (
  `ClubID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `MultiClubUpdates` (
  `AddedMember` INT NOT NULL DEFAULT 0,
  `CurrentStatus` VARCHAR(255) NOT NULL DEFAULT '',
  `MultiClubUpdatesID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`MultiClubUpdatesID`)
);

CREATE TABLE IF NOT EXISTS `NachaFile` (
  `CreationDate` VARCHAR(255) NOT NULL DEFAULT '',
  `CreationTime` VARCHAR(255) NOT NULL DEFAULT '',
  `NachaFileID` INT NOT NULL AUTO_INCREMENT,
  `TotalCredit` INT NOT NULL DEFAULT 0,
  `TotalDebit` INT NOT NULL DEFAULT 0,
  `TotalRecords` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`NachaFileID`)
);

CREATE TABLE IF NOT EXISTS `NachaInformation` (
  `BankRequiresOffset` INT NOT NULL DEFAULT 0,
  `ClubAccountNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `ClubBankName` VARCHAR(255) NOT NULL DEFAULT '',
  `ClubBusinessName` VARCHAR(255) NOT NULL DEFAULT '',
  `ClubID` INT NOT NULL DEFAULT 0,
  `ClubIDNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `ClubRoutingNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `DestinationBankName` VARCHAR(255) NOT NULL DEFAULT '',
  `DestinationRoutingNumber` VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS `NextAvailableNumber` (
  `NextAvailableNumber` INT NOT NULL DEFAULT 0,
  `nextID` INT NOT NULL AUTO_INCREMENT,
  `UsingCSLogic` BIT(1) NOT NULL DEFAULT b'0',
  PRIMARY KEY (`nextID`)
);

CREATE TABLE IF NOT EXISTS `NoSale` (
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `EmployeeID` INT NOT NULL DEFAULT 0,
  `NoSaleDate` INT NOT NULL DEFAULT 0,
  `NoSaleID` INT NOT NULL AUTO_INCREMENT,
  `NoSaleTime` INT NOT NULL DEFAULT 0,
  `StationID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`NoSaleID`)
);

CREATE TABLE IF NOT EXISTS `Notes` (
  `Body` TEXT NOT NULL DEFAULT '',
  `DateEntered` INT NOT NULL DEFAULT 0,
  `Deleted` INT NOT NULL DEFAULT 0,
  `DisplayAtCheckin` INT NOT NULL DEFAULT 0,
  `LinkedToTable` INT NOT NULL DEFAULT 0,
  `LinkID` INT NOT NULL DEFAULT 0,
  `NoteID` INT NOT NULL AUTO_INCREMENT,
  `Subject` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`NoteID`)
);

CREATE TABLE IF NOT EXISTS `NotificationDelivery` (
  `DateSent` INT NOT NULL DEFAULT 0,
  `LetterID` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `NotificationDeliveryMethod` (
  `MemberID` INT NOT NULL DEFAULT 0,
  `TypeOfDelivery` VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS `PaymentOptions` (
  `AddFirstPaymentToRenewal` INT NOT NULL DEFAULT 0,
  `ClubID` INT NOT NULL DEFAULT 0,
  `Deleted` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `FirstPaymentAmount` INT NOT NULL DEFAULT 0,
  `FirstRecurringStarts` INT NOT NULL DEFAULT 0,
  `FreeGuestPasses` INT NOT NULL DEFAULT 0,
  `GuestPassesExpireWithMembership` BIT(1) NOT NULL DEFAULT b'0',
  `InEffectFrom` INT NOT NULL DEFAULT 0,
  `InEffectTo` INT NOT NULL DEFAULT 0,
  `InitiationFee` INT NOT NULL DEFAULT 0,
  `LastPaymentAmount` INT NOT NULL DEFAULT 0,
  `LinkedTableID` INT NOT NULL DEFAULT 0,
  `LinkedToTable` INT NOT NULL DEFAULT 0,
  `NumberOfPayments` INT NOT NULL DEFAULT 0,
  `OfferPriority` INT NOT NULL DEFAULT 0,
  `PaymentOptionsID` INT NOT NULL AUTO_INCREMENT,
  `PaymentsAmount` INT NOT NULL DEFAULT 0,
  `Prorate` INT NOT NULL DEFAULT 0,
  `RecurringFrequency` VARCHAR(255) NOT NULL DEFAULT '',
  `RenewalFee` INT NOT NULL DEFAULT 0,
  `TotalCost` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`PaymentOptionsID`)
);

CREATE TABLE IF NOT EXISTS `Prospects` (
  `FirstName` VARCHAR(255) NOT NULL DEFAULT '',
  `LastName` VARCHAR(255) NOT NULL DEFAULT '',
  `ProspectID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`ProspectID`)
);

CREATE TABLE IF NOT EXISTS `QuickBooksAccountNames` (
  `AssetAcctName` VARCHAR(255) NOT NULL DEFAULT '',
  `COGSAcctName` VARCHAR(255) NOT NULL DEFAULT '',
  `IncomeAcctName` VARCHAR(255) NOT NULL DEFAULT '',
  `InventoryItem` INT NOT NULL DEFAULT 0,
  `LinkedTableID` INT NOT NULL DEFAULT 0,
  `LinkID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `QuickBooksInfo` (
  `CompanyFileName` VARCHAR(255) NOT NULL DEFAULT '',
  `DateToStart` INT NOT NULL DEFAULT 0,
  `PWD` VARCHAR(255) NOT NULL DEFAULT '',
  `UserID` VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS `QuickBooksInserted` (
  `ClubID` INT NOT NULL DEFAULT 0,
  `CurrentStatus` VARCHAR(255) NOT NULL DEFAULT '',
  `DateUpdated` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `LinkedTableID` INT NOT NULL DEFAULT 0,
  `LinkID` INT NOT NULL DEFAULT 0,
  `QuickBooksInsertedID` INT NOT NULL AUTO_INCREMENT,
  `Status` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`QuickBooksInsertedID`)
);

CREATE TABLE IF NOT EXISTS `Receipt` (
  `Amount` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `LineType` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `Qty` INT NOT NULL DEFAULT 0,
  `ReceiptID` INT NOT NULL AUTO_INCREMENT,
  `TotalAmount` INT NOT NULL DEFAULT 0,
  `TransactionID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`ReceiptID`)
);

CREATE TABLE IF NOT EXISTS `ReceiptMessage` (
  `Message` TEXT NOT NULL DEFAULT '',
  `StationID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `RecentUpdates` (
  `AddedMember` INT NOT NULL DEFAULT 0,
  `RestartNeeded` INT NOT NULL DEFAULT 0,
  `SoldMembership` INT NOT NULL DEFAULT 0,
  `StationID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `Rental` (
  `DateRented` INT NOT NULL DEFAULT 0,
  `DateReturned` INT NOT NULL DEFAULT 0,
  `ItemID` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `TimeRented` INT NOT NULL DEFAULT 0,
  `TimeReturned` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `Reports` (
  `ModuleID` INT NOT NULL DEFAULT 0,
  `ModuleName` VARCHAR(255) NOT NULL DEFAULT '',
  `Name` VARCHAR(255) NOT NULL DEFAULT '',
  `ReportID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`ReportID`)
);

-- The Reports tab's list (ReportsScreen): a row for each report it opens. ModuleID picks the
-- permission group and the handler (Crystal.ReportModuleIDs, or ReportsScreen's own dialogs);
-- ModuleName is the report file in the report folder, or the name ReportsScreen opens a dialog for.
INSERT IGNORE INTO Reports (ReportID, ModuleID, Name, ModuleName) VALUES
  (1, 1, 'Mailing Labels (Avery 5351)', 'MailingLabels5351.rpt'),
  (2, 4, 'Mailing Labels (Avery 8160)', 'MailingLabels8160.rpt'),
  (3, 2, 'Members by Join Date', 'JoinDate.rpt'),
  (4, 25, 'Members by Join Month', 'JoinMonth.rpt'),
  (5, 3, 'Members Without Pictures', 'MembersWithoutPictures.rpt'),
  (6, 10, 'Check Ins by Member', 'CheckinByMember.rpt'),
  (7, 11, 'Check Ins by Program', 'CheckinByProgram.rpt'),
  (8, 15, 'Check Ins by Date', 'CheckinByDate.rpt'),
  (9, 16, 'Check Ins by Day of Week', 'CheckinByDayOfWeek.rpt'),
  (10, 17, 'Check Ins by Hour of Day', 'CheckinByHourOfDay.rpt'),
  (11, 18, 'Notes', 'Notes.rpt'),
  (12, 19, 'Check Ins by Month of Year', 'CheckinByMonthOfYear.rpt'),
  (13, 20, 'Guest Check Ins', 'GuestCheckin.rpt'),
  (14, 21, 'Members by Age', 'MembersByAge.rpt'),
  (15, 22, 'Birthdays by Month', 'BirthdaysBymonth.rpt'),
  (16, 23, 'Guest Pass Usage', 'GuestPassUsage.rpt'),
  (17, 27, 'Prospects', 'Prospects.rpt'),
  (18, 29, 'Emergency Contacts', 'EmergencyContacts.rpt'),
  (19, 30, 'Expiring Memberships', 'ExpiringMemberships.rpt'),
  (20, 32, 'Demographics', 'Demographics.rpt'),
  (21, 34, 'Campaigns', 'Campaigns.rpt'),
  (22, 35, 'Cancelled Memberships', 'CancelledMemberships.rpt'),
  (23, 36, 'Expired Memberships', 'ExpiredMemberships.rpt'),
  (24, 37, 'Employee Logins', 'EmployeeLogin.rpt'),
  (25, 41, 'Remaining Limits', 'RemainingLimits.rpt'),
  (26, 42, 'Weights and Measures', 'WeightsAndMeasures.rpt'),
  (27, 43, 'Next Measure Date', 'NextMeasureDate.rpt'),
  (28, 45, 'No Sales', 'NoSale.rpt'),
  (29, 46, 'Frozen Members', 'FrozenMembers.rpt'),
  (30, 48, 'Inventory History', 'InventoryHistory.rpt'),
  (31, 49, 'Member Application', 'MemberApplication.rpt'),
  (32, 50, 'Membership Renewal Form', 'MembershipRenewalForm.rpt'),
  (33, 101, 'Membership Sales (Cash)', 'MembershipSalesCash.rpt'),
  (34, 102, 'Membership Sales (Accrual)', 'MembershipSalesAccrual.rpt'),
  (35, 103, 'Daily Sales', 'DailySales.rpt'),
  (36, 104, 'Member Card', 'MemberCardAndPicture.rpt'),
  (37, 105, 'Sales Tax', 'SalesTax.rpt'),
  (38, 107, 'Inventory', 'InventoryReport.rpt'),
  (39, 108, 'Daily Sales Details', 'DailySalesDetails.rpt'),
  (40, 110, 'Member Referrals', 'MemberReferral.rpt'),
  (41, 112, 'Time Clock', 'TimeClock.rpt'),
  (42, 116, 'Sales by Hour', 'SalesByHour.rpt'),
  (43, 150, 'Assigned Lockers', 'AssignedLockers.rpt'),
  (44, 151, 'Available Lockers', 'AvailableLockers.rpt'),
  (45, 201, 'Invoice', 'invoice.rpt'),
  (46, 204, 'Past Invoice', 'past_invoice.rpt'),
  (47, 205, 'Members by Billing Day of Month', 'BillingDOM.rpt'),
  (48, 206, 'EFT Invoices', 'EFTinvoice.rpt'),
  (49, 207, 'EFT Current', 'EFTcurrent.rpt'),
  (50, 208, 'Current Amount Due', 'CurrentAmountDue.rpt'),
  (51, 301, 'Expiring Credit Cards', 'ExpiringCreditCards.rpt'),
  (52, 9, 'Check In Report', ''),
  (53, 12, 'Active Memberships', ''),
  (54, 14, 'Active Members', ''),
  (55, 33, 'Member Export', ''),
  (56, 47, 'Guest Export', ''),
  (57, 106, 'Duplicate Receipt', ''),
  (58, 109, 'Cash Drawer Reconciliation', ''),
  (59, 118, 'Members by Payment Plan', ''),
  (60, 202, 'Accounts Receivable', ''),
  (61, 203, 'Account History', ''),
  (62, 209, 'Current Accounts Receivable', ''),
  (63, 210, 'Transaction Details', ''),
  (64, 211, 'Payment Declines', ''),
  (65, 24, 'Occupancy by Hour', 'OccupancyByHour.rpt'),
  (66, 111, 'Sales by Item', 'SalesByItem.rpt'),
  (67, 113, 'Sales by Employee', 'SalesByEmployee.rpt'),
  (68, 210, 'Sales by Member', 'SalesByMember.rpt');

CREATE TABLE IF NOT EXISTS `rptAccountsReceivable` (
  `CardNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `Charges` INT NOT NULL DEFAULT 0,
  `FirstName` VARCHAR(255) NOT NULL DEFAULT '',
  `InvoiceAmount` INT NOT NULL DEFAULT 0,
  `InvoiceDate` INT NOT NULL DEFAULT 0,
  `LastName` VARCHAR(255) NOT NULL DEFAULT '',
  `MemberID` INT NOT NULL DEFAULT 0,
  `PaymentsAndCredits` INT NOT NULL DEFAULT 0,
  `TotalBalance` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `Sales` (
  `Amount` INT NOT NULL DEFAULT 0,
  `DateSold` INT NOT NULL DEFAULT 0,
  `GeneralLedgerID` INT NOT NULL DEFAULT 0,
  `LinkedTableID` INT NOT NULL DEFAULT 0,
  `SalesTypeID` INT NOT NULL DEFAULT 0,
  `TableToLinkTo` INT NOT NULL DEFAULT 0,
  `TransactionID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `SavedGeneralLedger` (
  `Amount` INT NOT NULL DEFAULT 0,
  `ClubID` INT NOT NULL DEFAULT 0,
  `CurrentStatus` INT NOT NULL DEFAULT 0,
  `DateSold` INT NOT NULL DEFAULT 0,
  `DepartmentID` INT NOT NULL DEFAULT 0,
  `LinkedTableID` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `Qty` INT NOT NULL DEFAULT 0,
  `SalesPersonID` INT NOT NULL DEFAULT 0,
  `SalesTypeID` INT NOT NULL DEFAULT 0,
  `SavedGeneralLedgerID` INT NOT NULL AUTO_INCREMENT,
  `SavedIdentification` VARCHAR(255) NOT NULL DEFAULT '',
  `SavedTransactionID` INT NOT NULL DEFAULT 0,
  `StationID` INT NOT NULL DEFAULT 0,
  `TableToLinkTo` INT NOT NULL DEFAULT 0,
  `Tax` INT NOT NULL DEFAULT 0,
  `TotalAmount` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`SavedGeneralLedgerID`)
);

CREATE TABLE IF NOT EXISTS `SavedReceipt` (
  `Amount` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `LineType` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `Qty` INT NOT NULL DEFAULT 0,
  `SavedTransactionID` INT NOT NULL DEFAULT 0,
  `TotalAmount` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `SavedTransactionID` (
  `SavedGeneralLedgerID` INT NOT NULL DEFAULT 0,
  `SavedTransactionGroupID` INT NOT NULL DEFAULT 0,
  `SavedTransactionID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`SavedTransactionID`)
);

CREATE TABLE IF NOT EXISTS `SessionInfo` (
  `DayOfWeek` INT NOT NULL DEFAULT 0,
  `EndTime` INT NOT NULL DEFAULT 0,
  `SessionID` INT NOT NULL DEFAULT 0,
  `StartTime` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `Sessions` (
  `Deleted` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `Duration` INT NOT NULL DEFAULT 0,
  `EmployeeID` INT NOT NULL DEFAULT 0,
  `LocationID` INT NOT NULL DEFAULT 0,
  `SessionID` INT NOT NULL AUTO_INCREMENT,
  `SessionName` VARCHAR(255) NOT NULL DEFAULT '',
  `SessionType` INT NOT NULL DEFAULT 0,
  `TotalTime` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`SessionID`)
);

CREATE TABLE IF NOT EXISTS `SessionScheduleAssigned` (
  `EndTime` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `SessionDate` INT NOT NULL DEFAULT 0,
  `SessionID` INT NOT NULL DEFAULT 0,
  `StartTime` INT NOT NULL DEFAULT 0,
  `Status` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `SessionScheduleException` (
  `DayOfWeek` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `EndTime` INT NOT NULL DEFAULT 0,
  `ExceptionDate` INT NOT NULL DEFAULT 0,
  `SessionID` INT NOT NULL DEFAULT 0,
  `StartTime` INT NOT NULL DEFAULT 0,
  `SUNDAY` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `Settings` (
  `CashDrawer` INT NOT NULL DEFAULT 0,
  `CheckinDisplayTime` INT NOT NULL DEFAULT 0,
  `CheckinInputDevice` INT NOT NULL DEFAULT 0,
  `ClubID` INT NOT NULL DEFAULT 0,
  `CutReceiptPaperCode` VARCHAR(255) NOT NULL DEFAULT '',
  `DefaultStartupScreen` VARCHAR(255) NOT NULL DEFAULT '',
  `DocsDirectory` VARCHAR(255) NOT NULL DEFAULT '',
  `EmployeeLogIn` INT NOT NULL DEFAULT 0,
  `EmployeeSignIn` INT NOT NULL DEFAULT 0,
  `FirstTimeStartup` INT NOT NULL DEFAULT 0,
  `ImagesDirectory` VARCHAR(255) NOT NULL DEFAULT '',
  `LicenseExpires` INT NOT NULL DEFAULT 0,
  `MaxMembers` INT NOT NULL DEFAULT 0,
  `MemberCardPrinter` VARCHAR(255) NOT NULL DEFAULT '',
  `MemberCardType` INT NOT NULL DEFAULT 0,
  `MembersCardReport` INT NOT NULL DEFAULT 0,
  `OpenCashDrawerCode` VARCHAR(255) NOT NULL DEFAULT '',
  `PhoneMask` VARCHAR(255) NOT NULL DEFAULT '',
  `PicturesDirectory` VARCHAR(255) NOT NULL DEFAULT '',
  `PictureSize` VARCHAR(255) NOT NULL DEFAULT '',
  `PrintExtraWhenCharging` INT NOT NULL DEFAULT 0,
  `PrintReceipts` INT NOT NULL DEFAULT 0,
  `Prorate` INT NOT NULL DEFAULT 0,
  `QtyOfReceipts` INT NOT NULL DEFAULT 0,
  `ReceiptPrinter` VARCHAR(255) NOT NULL DEFAULT '',
  `ReceiptPrinterFontSize` VARCHAR(255) NOT NULL DEFAULT '',
  `ReceiptPrinterWidth` INT NOT NULL DEFAULT 0,
  `RegionalSettings` INT NOT NULL DEFAULT 0,
  `RegistrationID` VARCHAR(255) NOT NULL DEFAULT '',
  `ReportPrinter` VARCHAR(255) NOT NULL DEFAULT '',
  `Scanner1` VARCHAR(255) NOT NULL DEFAULT '',
  `StationID` INT NOT NULL DEFAULT 0,
  `UseSecurity` INT NOT NULL DEFAULT 0,
  `UsingAutoCheckOut` INT NOT NULL DEFAULT 0,
  `UsingUnattendedCheckin` INT NOT NULL DEFAULT 0,
  `WebCamResolution` VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS `Sizes` (
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `SizeID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`SizeID`)
);

CREATE TABLE IF NOT EXISTS `SponsoredMembership` (
  `CanUseGuestPasses` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `MembershipID` INT NOT NULL DEFAULT 0,
  `SponsoredMemberID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `States` (
  `State` VARCHAR(255) NOT NULL DEFAULT '',
  `StateID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`StateID`)
);

CREATE TABLE IF NOT EXISTS `Stations` (
  `DeclineDays` INT NOT NULL DEFAULT 0,
  `DepartmentID` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `PostAcctRecTime` INT NOT NULL DEFAULT 0,
  `StationID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`StationID`)
);

CREATE TABLE IF NOT EXISTS `TaxExempt` (
  `MemberID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `TaxRates` (
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `TaxRate` INT NOT NULL DEFAULT 0,
  `TaxRateID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`TaxRateID`)
);

CREATE TABLE IF NOT EXISTS `TempMemberIDs` (
  `MemberID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `tempTable` (
  `field1` INT NOT NULL DEFAULT 0,
  `field2` INT NOT NULL DEFAULT 0,
  `field3` INT NOT NULL DEFAULT 0,
  `field4` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `TimeClock` (
  `ClubID` INT NOT NULL DEFAULT 0,
  `DateIn` INT NOT NULL DEFAULT 0,
  `DateOut` INT NOT NULL DEFAULT 0,
  `DepartmentID` INT NOT NULL DEFAULT 0,
  `EmployeeID` INT NOT NULL DEFAULT 0,
  `Hours` INT NOT NULL DEFAULT 0,
  `Minutes` INT NOT NULL DEFAULT 0,
  `TimeIn` INT NOT NULL DEFAULT 0,
  `TimeOut` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `TransactionID` (
  `GeneralLedgerID` INT NOT NULL DEFAULT 0,
  `TransactionGroupID` INT NOT NULL DEFAULT 0,
  `TransactionID` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`TransactionID`)
);

CREATE TABLE IF NOT EXISTS `TransactionPayments` (
  `CheckNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `PaymentAmount` INT NOT NULL DEFAULT 0,
  `PaymentMethodID` INT NOT NULL DEFAULT 0,
  `TransactionID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `Transactions` (
  `Amount` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NOT NULL DEFAULT '',
  `Quantity` INT NOT NULL DEFAULT 0,
  `TotalAmount` INT NOT NULL DEFAULT 0,
  `TransactionDetailsID` INT NOT NULL DEFAULT 0,
  `TransactionID` INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS `TransactionsDetails` (
  `DateOfTransaction` INT NOT NULL DEFAULT 0,
  `DepartmentID` INT NOT NULL DEFAULT 0,
  `LinkedTableID` INT NOT NULL DEFAULT 0,
  `MemberID` INT NOT NULL DEFAULT 0,
  `SalesPersonID` INT NOT NULL DEFAULT 0,
  `TableToLinkTo` INT NOT NULL DEFAULT 0,
  `TimeOfTransaction` INT NOT NULL DEFAULT 0,
  `TransactionID` INT NOT NULL DEFAULT 0,
  `transactionsDetailsID` INT NOT NULL AUTO_INCREMENT,
  `WorkStationID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`transactionsDetailsID`)
);

CREATE TABLE IF NOT EXISTS `Vendors` (
  `AddressOne` VARCHAR(255) NOT NULL DEFAULT '',
  `AddressTwo` VARCHAR(255) NOT NULL DEFAULT '',
  `City` VARCHAR(255) NOT NULL DEFAULT '',
  `CustomerNumber` VARCHAR(255) NOT NULL DEFAULT '',
  `Fax` VARCHAR(255) NOT NULL DEFAULT '',
  `Name` VARCHAR(255) NOT NULL DEFAULT '',
  `PhoneOne` VARCHAR(255) NOT NULL DEFAULT '',
  `PhoneTwo` VARCHAR(255) NOT NULL DEFAULT '',
  `PreferredContactID` INT NOT NULL DEFAULT 0,
  `State` VARCHAR(255) NOT NULL DEFAULT '',
  `VendorID` INT NOT NULL AUTO_INCREMENT,
  `WebSite` VARCHAR(255) NOT NULL DEFAULT '',
  `ZipCode` VARCHAR(255) NOT NULL DEFAULT '',
  `ZipPlusFour` VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (`VendorID`)
);

CREATE TABLE IF NOT EXISTS `WorkstationMessages` (
  `DateRead` INT NOT NULL DEFAULT 0,
  `DateSent` INT NOT NULL DEFAULT 0,
  `FromStationID` INT NOT NULL DEFAULT 0,
  `Message` TEXT NOT NULL DEFAULT '',
  `MessageID` INT NOT NULL AUTO_INCREMENT,
  `TimeSent` INT NOT NULL DEFAULT 0,
  `ToStationID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`MessageID`)
);

CREATE TABLE IF NOT EXISTS `WorkStationSecurity` (
  `ScreenID` INT NOT NULL DEFAULT 0,
  `SecurityLevelEight` INT NOT NULL DEFAULT 0,
  `SecurityLevelEleven` INT NOT NULL DEFAULT 0,
  `SecurityLevelFive` INT NOT NULL DEFAULT 0,
  `SecurityLevelFour` INT NOT NULL DEFAULT 0,
  `SecurityLevelNine` INT NOT NULL DEFAULT 0,
  `SecurityLevelOne` INT NOT NULL DEFAULT 0,
  `SecurityLevelSeven` INT NOT NULL DEFAULT 0,
  `SecurityLevelSix` INT NOT NULL DEFAULT 0,
  `SecurityLevelTen` INT NOT NULL DEFAULT 0,
  `SecurityLevelThree` INT NOT NULL DEFAULT 0,
  `SecurityLevelTwelve` INT NOT NULL DEFAULT 0,
  `SecurityLevelTwo` INT NOT NULL DEFAULT 0,
  `WorkstationID` INT NOT NULL DEFAULT 0
);

-- Rows startup needs (club 1, station 1). The copy stays unregistered: RegistrationID is the
-- code's own demo value, which CSGlobals.SetRegistration runs in demo mode.
INSERT INTO ClubInformation (ClubID, Name, Address1, Address2, City, State, Zip, ZipPlusFour, Phone1, Phone2, Fax, Email, DefaultBillingDOM)
SELECT 1, 'Club One', '', '', '', '', '', '', '', '', '', '', 1 FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM ClubInformation WHERE ClubID = 1);

INSERT INTO Settings (ClubID, StationID, RegistrationID, MaxMembers, DefaultStartupScreen, PicturesDirectory, ImagesDirectory,
  DocsDirectory, UseSecurity, CheckinDisplayTime, ReceiptPrinter, ReportPrinter, MemberCardPrinter, OpenCashDrawerCode,
  CutReceiptPaperCode, ReceiptPrinterWidth, ReceiptPrinterFontSize, CheckinInputDevice, PrintReceipts, MemberCardType,
  QtyOfReceipts, PrintExtraWhenCharging, CashDrawer, EmployeeSignIn, PhoneMask, RegionalSettings, MembersCardReport,
  EmployeeLogIn, FirstTimeStartup)
SELECT 1, 1, 'DEMO-DEMO-DEMO-DEMO-DEMO', 1000, 'CHECKIN', 'pictures', 'images',
  'Docs', 1, 10, 'NONE', 'NONE', 'NONE', '0',
  '0', 42, '10', 1, 0, 0,
  1, 0, 0, 0, '(###)###-####', 1, 0,
  0, 0 FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM Settings WHERE ClubID = 1 AND StationID = 1);

INSERT IGNORE INTO Departments (DepartmentID, ClubID, Description, Deleted) VALUES (1, 1, 'Front Desk', 0);
INSERT IGNORE INTO Stations (StationID, Description, DepartmentID) VALUES (1, 'Station 1', 1);
-- Card numbers for new members: CSUtilities.GenerateDefaultCardNumber reads the first row.
INSERT IGNORE INTO NextAvailableNumber (nextID, NextAvailableNumber, UsingCSLogic) VALUES (1, 1, 0);

-- Login (CSCurrentUser.Login compares UserID and PWD as stored): user admin, password admin, in the
-- employee group whose SecurityID is the admin group (99).
INSERT IGNORE INTO Employees (EmployeeID, SecurityID, EmployeeNumber) VALUES (1, 99, '1');
INSERT IGNORE INTO Employee (EmployeeID, EmployeeGroupID, EmployeeNumber, FirstName, LastName, UserID, PWD, Active, Deleted)
VALUES (1, 1, '1', 'Club', 'Admin', 'admin', 'admin', 1, 0);
