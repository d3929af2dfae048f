-- Back office database (SQLite standing in for SQL Server). Dates are 'yyyy-MM-dd' text.

CREATE TABLE Branch (
    BranchID INTEGER PRIMARY KEY,
    BranchCode TEXT,
    BranchName TEXT NOT NULL
);

CREATE TABLE Customer (
    CustomerID INTEGER PRIMARY KEY,
    CustomerName TEXT NOT NULL,
    BranchID INTEGER,
    RMID INTEGER,
    CustomerType TEXT,
    Email TEXT,
    IsActive INTEGER NOT NULL DEFAULT 1
);

CREATE TABLE Folio (
    FolioID INTEGER PRIMARY KEY,
    FolioNo TEXT NOT NULL,
    CustomerID INTEGER NOT NULL,
    AMC TEXT,
    SubBrokerID INTEGER,
    KYCStatus TEXT,
    KYCDate TEXT
);

CREATE TABLE Goal (
    GoalID INTEGER PRIMARY KEY,
    CustomerID INTEGER NOT NULL,
    GoalName TEXT NOT NULL,
    TargetAmount REAL
);

CREATE TABLE FolioGoalMapping (
    MappID INTEGER PRIMARY KEY,
    FolioID INTEGER NOT NULL,
    GoalID INTEGER NOT NULL
);

-- Funds, insurance funds and benchmark indices; BenchmarkID names another Scheme row
CREATE TABLE Scheme (
    SchemeID INTEGER PRIMARY KEY,
    SchemeName TEXT NOT NULL,
    AMC TEXT,
    Category TEXT,
    BenchmarkID INTEGER,
    UpfrontRate REAL NOT NULL DEFAULT 0,
    TrailRate REAL NOT NULL DEFAULT 0
);

CREATE TABLE NAV (
    SchemeID INTEGER NOT NULL,
    NAVDate TEXT NOT NULL,
    NAV REAL NOT NULL,
    PRIMARY KEY (SchemeID, NAVDate)
);

CREATE TABLE Holiday (
    HolidayID INTEGER PRIMARY KEY,
    HolidayDate TEXT NOT NULL,
    Description TEXT
);

CREATE TABLE LetterHead (
    LetterHeadID INTEGER PRIMARY KEY,
    LetterHeadName TEXT NOT NULL,
    Address TEXT,
    Phone TEXT,
    Email TEXT
);

CREATE TABLE MFForms (
    FormID INTEGER PRIMARY KEY,
    AMC TEXT,
    FormType TEXT,
    FormName TEXT NOT NULL,
    FilePath TEXT
);

CREATE TABLE ImportLog (
    ImportID INTEGER PRIMARY KEY,
    ImportType TEXT NOT NULL,
    DBName TEXT,
    FileName TEXT,
    ImportDate TEXT NOT NULL,
    Records INTEGER,
    Status TEXT NOT NULL DEFAULT 'Pending'
);

CREATE TABLE AutoTransactionPendingLog (
    LogID INTEGER PRIMARY KEY,
    FolioID INTEGER,
    SchemeID INTEGER,
    TranDate TEXT,
    TranType TEXT,
    Amount REAL,
    Reason TEXT NOT NULL,
    Status TEXT NOT NULL DEFAULT 'Pending',
    SourceType TEXT,
    SourceID INTEGER
);

CREATE TABLE ProfitLossSetting (
    AssetClass TEXT PRIMARY KEY,
    LongTermDays INTEGER NOT NULL,
    CostMethod TEXT NOT NULL
);

-- Units and Amount are signed: negative for redemptions and switch-outs.
-- TranType: Purchase, Redemption, SIP, STP Out, STP In, Dividend, Reversal.
-- SourceType/SourceID name what a row was posted from (SIP, STP, Dividend, Reversal of a TranID).
CREATE TABLE Transactions (
    TranID INTEGER PRIMARY KEY,
    FolioID INTEGER NOT NULL,
    SchemeID INTEGER NOT NULL,
    TranDate TEXT NOT NULL,
    TranType TEXT NOT NULL,
    Amount REAL NOT NULL,
    Units REAL NOT NULL DEFAULT 0,
    NAV REAL,
    SourceType TEXT,
    SourceID INTEGER,
    IsReversed INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE FundPerformance (
    SchemeID INTEGER NOT NULL,
    AsOnDate TEXT NOT NULL,
    NAV REAL,
    Return1M REAL,
    Return3M REAL,
    Return6M REAL,
    Return1Y REAL,
    Return3Y REAL,
    PRIMARY KEY (SchemeID, AsOnDate)
);

-- SIPDay / STPDay: the day of the month an installment falls due
CREATE TABLE SIP (
    SIPID INTEGER PRIMARY KEY,
    FolioID INTEGER NOT NULL,
    SchemeID INTEGER NOT NULL,
    Amount REAL NOT NULL,
    SIPDay INTEGER NOT NULL,
    StartDate TEXT NOT NULL,
    EndDate TEXT,
    Status TEXT NOT NULL DEFAULT 'Active'
);

CREATE TABLE STP (
    STPID INTEGER PRIMARY KEY,
    FolioID INTEGER NOT NULL,
    FromSchemeID INTEGER NOT NULL,
    ToSchemeID INTEGER NOT NULL,
    Amount REAL NOT NULL,
    STPDay INTEGER NOT NULL,
    StartDate TEXT NOT NULL,
    EndDate TEXT,
    Status TEXT NOT NULL DEFAULT 'Active'
);

-- Rate: dividend per unit
CREATE TABLE Dividend (
    DividendID INTEGER PRIMARY KEY,
    SchemeID INTEGER NOT NULL,
    RecordDate TEXT NOT NULL,
    Rate REAL NOT NULL
);

CREATE TABLE Application (
    AppID INTEGER PRIMARY KEY,
    AppCode TEXT NOT NULL,
    Branch TEXT NOT NULL,
    AppType TEXT NOT NULL,
    AppDate TEXT,
    CustomerID INTEGER,
    SchemeID INTEGER,
    Amount REAL,
    Status TEXT NOT NULL DEFAULT 'Pending'
);

CREATE TABLE SubBroker (
    SubBrokerID INTEGER PRIMARY KEY,
    SubBrokerName TEXT NOT NULL,
    SharePercent REAL
);

-- BrokerageType Upfront/Trail/Special, Direction Receivable/Payable;
-- BaseAmount is the purchase amount (upfront) or holding value (trail) that Rate % applies to
CREATE TABLE Brokerage (
    BrokerageID INTEGER PRIMARY KEY,
    BrokerageType TEXT NOT NULL,
    Direction TEXT NOT NULL,
    BatchNo INTEGER,
    FolioID INTEGER,
    SchemeID INTEGER,
    TranID INTEGER,
    SubBrokerID INTEGER,
    FromDate TEXT,
    ToDate TEXT,
    BaseAmount REAL,
    Rate REAL,
    Amount REAL NOT NULL,
    ReceivedAmount REAL,
    IsReconciled INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE Product (
    ProductID INTEGER PRIMARY KEY,
    ProductName TEXT NOT NULL,
    Insurer TEXT,
    PlanType TEXT
);

CREATE TABLE ProductFund (
    ProductID INTEGER NOT NULL,
    SchemeID INTEGER NOT NULL,
    PRIMARY KEY (ProductID, SchemeID)
);

CREATE TABLE PolicyAdminCharges (
    ChargeID INTEGER PRIMARY KEY,
    ProductID INTEGER NOT NULL,
    PolicyYear INTEGER,
    ChargeAmount REAL NOT NULL
);

CREATE TABLE PremiumAllocationCharges (
    ChargeID INTEGER PRIMARY KEY,
    ProductID INTEGER NOT NULL,
    PolicyYear INTEGER,
    ChargePercent REAL NOT NULL
);

-- PremiumFrequency in months; FUPDate: first unpaid premium date
CREATE TABLE Policy (
    PolicyID INTEGER PRIMARY KEY,
    PolicyNo TEXT NOT NULL,
    CustomerID INTEGER NOT NULL,
    ProductID INTEGER,
    Premium REAL,
    PremiumFrequency INTEGER NOT NULL,
    SumAssured REAL,
    FUPDate TEXT NOT NULL,
    Status TEXT NOT NULL DEFAULT 'Active'
);

-- FieldName: the Policy column altered (Premium, PremiumFrequency, SumAssured, Status)
CREATE TABLE PolicyAlteration (
    AlterationID INTEGER PRIMARY KEY,
    PolicyID INTEGER NOT NULL,
    AlterationDate TEXT,
    FieldName TEXT NOT NULL,
    OldValue TEXT,
    NewValue TEXT NOT NULL
);

CREATE TABLE ServiceRequestType (
    RequTypeID INTEGER PRIMARY KEY,
    RequTypeName TEXT NOT NULL,
    SLADays INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE ServiceRequestDocument (
    DocuID INTEGER PRIMARY KEY,
    RequTypeID INTEGER NOT NULL,
    DocuName TEXT NOT NULL
);

CREATE TABLE ServiceRequest (
    ServRequID INTEGER PRIMARY KEY,
    RefCode TEXT NOT NULL,
    Branch TEXT,
    RequTypeID INTEGER NOT NULL,
    CustomerID INTEGER,
    RMID INTEGER,
    RequDate TEXT NOT NULL,
    DueDate TEXT,
    Status TEXT NOT NULL DEFAULT 'Open',
    Remarks TEXT
);

-- The documents of a request, pending until received
CREATE TABLE ServRequDoc (
    ServRequID INTEGER NOT NULL,
    DocuID INTEGER NOT NULL,
    IsReceived INTEGER NOT NULL DEFAULT 0,
    ReceivedDate TEXT,
    PRIMARY KEY (ServRequID, DocuID)
);

CREATE TABLE InwardRegister (
    InwardID INTEGER PRIMARY KEY,
    InwardDate TEXT NOT NULL,
    SenderType TEXT,
    SenderName TEXT NOT NULL,
    Branch TEXT,
    Particulars TEXT
);

CREATE TABLE OutwardRegister (
    OutwardID INTEGER PRIMARY KEY,
    OutwardDate TEXT NOT NULL,
    ReceiverType TEXT,
    ReceiverName TEXT NOT NULL,
    Branch TEXT,
    Particulars TEXT
);

CREATE TABLE ServRemarks (
    RemarkID INTEGER PRIMARY KEY,
    Remarks TEXT NOT NULL
);

-- Status: 0 open, otherwise done or dismissed
CREATE TABLE RelActivity (
    RelactID INTEGER PRIMARY KEY,
    RMID INTEGER NOT NULL,
    CustomerID INTEGER,
    ActivityDate TEXT NOT NULL,
    ActivityType TEXT,
    Description TEXT,
    Status INTEGER NOT NULL DEFAULT 0
);
