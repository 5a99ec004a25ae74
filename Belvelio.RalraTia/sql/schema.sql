-- Tables the DAL (Belvelio.RalraTia) reads and writes, for SQL Server. The main database holds all
-- of them; the audit trail database (connection CxAudit) needs only the Audit_* tables at the end.

-- Users, teams and roles
CREATE TABLE [Users] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [UserName] NVARCHAR(256) NOT NULL, [Password] NVARCHAR(256), [ValidationKey] NVARCHAR(256),
  [FirstName] NVARCHAR(256), [LastName] NVARCHAR(256), [Email] NVARCHAR(256), [JobTitle] NVARCHAR(256), [Phone] NVARCHAR(64), [CellPhone] NVARCHAR(64),
  [Skype] NVARCHAR(256), [Company] NVARCHAR(256), [Country] NVARCHAR(256), [Language] SMALLINT NOT NULL DEFAULT 1033, [DateCreated] DATETIME,
  [ExpirationDate] DATETIME, [IsAdmin] BIT NOT NULL DEFAULT 0, [IsActive] BIT NOT NULL DEFAULT 1, [IsBusinessUnitAdmin] BIT NOT NULL DEFAULT 0,
  [BusinessUnitID] INT, [FullPath] NVARCHAR(MAX), [UPN] NVARCHAR(256), [TeamId] NVARCHAR(64), [SerializedRoles] NVARCHAR(MAX), [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [UsersTeams] ([UserId] BIGINT NOT NULL, [TeamId] NVARCHAR(64) NOT NULL, PRIMARY KEY ([UserId], [TeamId]));
CREATE TABLE [PendingUsers] ([ID] INT IDENTITY(1,1) PRIMARY KEY, [UserName] NVARCHAR(256), [Password] NVARCHAR(256), [FirstName] NVARCHAR(256),
  [LastName] NVARCHAR(256), [JobTitle] NVARCHAR(256), [Phone] NVARCHAR(64), [CellPhone] NVARCHAR(64), [Skype] NVARCHAR(256), [Country] NVARCHAR(256),
  [Company] NVARCHAR(64), [DateCreated] DATETIME);
CREATE TABLE [ForgotPasswords] ([UserID] BIGINT NOT NULL, [Date] DATETIME, [Token] NVARCHAR(256), [Is_Deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [Teams] ([TeamsTree] NTEXT);
CREATE TABLE [TeamsHierarchy] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [TeamId] NVARCHAR(64) NOT NULL, [Name] NVARCHAR(256), [ParentTeamId] NTEXT,
  [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [Permissions] ([TeamId] NVARCHAR(64), [ViewPreScanActions] BIT, [ViewPostScanActions] BIT);
CREATE TABLE [Roles] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [Name] NVARCHAR(256), [Code] NVARCHAR(256), [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [Role_Privileges] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [RoleId] BIGINT, [Item] INT, [CreateAction] INT, [DeleteAction] INT,
  [UpdateAction] INT, [ViewAction] INT, [RunAction] INT, [InvestigateAction] INT, [is_deprecated] BIT NOT NULL DEFAULT 0);

-- Presets, configurations, tasks, projects and the scan queue
CREATE TABLE [Presets] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [Name] NVARCHAR(256), [Owner] NVARCHAR(256), [Owning_Team] NVARCHAR(64),
  [Is_Public] BIT NOT NULL DEFAULT 0, [Is_ForCompile] BIT NOT NULL DEFAULT 0, [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [Preset_Details] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [PresetId] BIGINT, [QueryId] BIGINT, [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [Configurations] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [Name] NVARCHAR(256), [Owner] NVARCHAR(256), [Owning_Team] NVARCHAR(64),
  [Is_Public] BIT NOT NULL DEFAULT 0, [is_deprecated] BIT NOT NULL DEFAULT 0,
  [ACCESS_CONNECTION_STRING] NVARCHAR(MAX), [ENCODING] NVARCHAR(256), [REFLECTOR_PATH] NVARCHAR(MAX),
  [ALL_MEMBERS] BIT, [START_PATH_FROM_MEMBERS] BIT, [IS_JAVA_SCRIPT_ENABLED] BIT, [JAVA_ENUM_ENABLED] BIT, [LOAD_CDG_GRAPHS] BIT, [LOAD_CFG_GRAPHS] BIT,
  [LOAD_DFG_GRAPHS] BIT, [LOAD_NODE_TO_GRAPH] BIT, [LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS] BIT, [PROCESS_ASCX] BIT, [PROCESS_ASPX] BIT,
  [GLOBAL_VARIABLES] BIT, [SKIP_DEAD_END] BIT, [MAX_PATH_ALGORITHM] BIT, [PROCESS_RESOLVE] BIT, [PROCESS_UNCOMPILED_FILES] BIT,
  [FLOW_CACHE_LEVEL] BIGINT, [MAX_BAD_LINES] BIGINT, [MAX_DOM_METHODS_TO_PROCESS] BIGINT, [MAX_LINES_IN_A_ROW] BIGINT, [MAX_METHODS_TO_PROCESS] BIGINT,
  [MAX_PATH_LENGTH] BIGINT, [MAX_PERSISTENT_OBJECTS] BIGINT, [MAX_QUERY_TIME] BIGINT, [MAX_QUERY_TIME_PER_100K] BIGINT, [MAXIMUM_PROCESSING_TIME] BIGINT,
  [MAXIMUM_VIRTUAL_MEMORY] BIGINT, [MEMORY_LIMIT] BIGINT, [MINIMUM_AVAILABLE_MEMORY] BIGINT, [DFGTimeout] BIGINT, [BULK_SIZE] BIGINT,
  [MAX_CFG_SIZE] BIGINT, [INCLUDE_LEVEL] BIGINT, [INCREMENTAL_DEPTH] BIGINT, [MAX_NUMBER_OF_QUERIES] INT, [FLOW_CACHE_CLEAR_FREQUENCY] INT);
CREATE TABLE [Tasks] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [ProjectId] BIGINT, [PresetId] BIGINT, [ConfigurationId] BIGINT, [TimeScheduled] DATETIME,
  [Enabled] BIT NOT NULL DEFAULT 1, [TaskType] INT, [Monday] BIT, [Tuesday] BIT, [Wednesday] BIT, [Thursday] BIT, [Friday] BIT, [Saturday] BIT, [Sunday] BIT,
  [TaskName] NVARCHAR(256), [SessionId] NVARCHAR(256), [SourceId] NVARCHAR(256), [OpenedBy] NVARCHAR(256), [Owner] NVARCHAR(256), [Owning_Team] NVARCHAR(64),
  [Is_Public] BIT NOT NULL DEFAULT 0, [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [Projects] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [Name] NVARCHAR(256), [Owner] NVARCHAR(256), [Owning_Team] NVARCHAR(64),
  [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [ProjectSources] ([ProjectId] BIGINT PRIMARY KEY, [SourceCode] NVARCHAR(MAX));
CREATE TABLE [PostScanActions] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [Condition] BIGINT, [Action] BIGINT, [Data] NVARCHAR(MAX), [TaskId] BIGINT,
  [Owner] NVARCHAR(256), [Owning_Team] NVARCHAR(64), [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [PostTaskActions] ([TaskId] BIGINT, [SourceId] NVARCHAR(256), [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [Queue] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [SessionId] NVARCHAR(256), [RunId] NVARCHAR(256), [SourceId] NVARCHAR(256), [TaskId] BIGINT,
  [ProjectId] BIGINT, [TimeScheduled] DATETIME, [TimeQueued] DATETIME, [TimeBeginWorking] DATETIME, [TimeFinished] DATETIME, [TicksScheduled] BIGINT,
  [Request] INT, [CurrentStatus] INT, [Details] NVARCHAR(MAX), [Inner_Details] NVARCHAR(MAX), [ResultId] BIGINT, [PresetId] BIGINT, [ConfigurationId] BIGINT,
  [ProjectName] NVARCHAR(256), [TaskName] NVARCHAR(256), [Query] NVARCHAR(MAX), [isAudit] BIT NOT NULL DEFAULT 0, [Is_Active] BIT NOT NULL DEFAULT 1,
  [ScanId] BIGINT NOT NULL DEFAULT 0, [Owner] NVARCHAR(256), [is_Incremental] BIT NOT NULL DEFAULT 0, [is_deprecated] BIT NOT NULL DEFAULT 0);

-- Scans and their results
CREATE TABLE [TaskScans] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [ProjectId] BIGINT, [TaskId] BIGINT, [ResultId] BIGINT, [SourceId] NVARCHAR(256),
  [VersionDate] DATETIME, [StartTime] DATETIME, [FinishTime] DATETIME, [IsAudit] BIT NOT NULL DEFAULT 0, [Owner] NVARCHAR(256), [Owning_Team] NVARCHAR(64),
  [High] INT, [Medium] INT, [Low] INT, [Information] INT, [RiskLevel] INT, [QuantityLevel] INT, [Comment] NVARCHAR(MAX),
  [is_Incremental] BIT NOT NULL DEFAULT 0, [is_deprecated] BIT NOT NULL DEFAULT 0,
  [TopQuery1] NVARCHAR(256), [TopQuery2] NVARCHAR(256), [TopQuery3] NVARCHAR(256), [TopQuery4] NVARCHAR(256), [TopQuery5] NVARCHAR(256),
  [TopQuery1Count] INT, [TopQuery2Count] INT, [TopQuery3Count] INT, [TopQuery4Count] INT, [TopQuery5Count] INT,
  [TopQuery1Severity] INT, [TopQuery2Severity] INT, [TopQuery3Severity] INT, [TopQuery4Severity] INT, [TopQuery5Severity] INT);
CREATE TABLE [TaskScanEnvironment] ([RunId] NVARCHAR(256), [ScanId] BIGINT, [ProjectName] NVARCHAR(256), [PresetName] NVARCHAR(256), [Path] NVARCHAR(MAX),
  [TeamName] NVARCHAR(256), [ProductVersion] NVARCHAR(64), [LOC] BIGINT, [FilesCount] BIGINT, [ForceScan] BIT NOT NULL DEFAULT 0, [PresetId] BIGINT,
  [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [ScansReports] ([ScanID] BIGINT NOT NULL, [ReportTypeID] INT NOT NULL, [ReportStatusID] INT, [ReportPath] NVARCHAR(MAX), [ReportTime] DATETIME,
  [ContainsAllResults] BIT NOT NULL DEFAULT 0, PRIMARY KEY ([ScanID], [ReportTypeID]));
CREATE TABLE [ResultCollection] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [Date] DATETIME, [SourceId] NVARCHAR(256), [RunId] NVARCHAR(256), [ProjectId] BIGINT,
  [TaskId] BIGINT, [ProjectType] INT, [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [PathResults] ([Id] BIGINT NOT NULL, [Path_Id] BIGINT NOT NULL, [Query_Id] BIGINT, [Result_Hash] BIGINT, [Similarity_Hash] BIGINT,
  [Compilation_Msgs] NVARCHAR(MAX), [Debug_Msgs] NVARCHAR(MAX), [Run_Id] NVARCHAR(256), [Date] DATETIME, PRIMARY KEY ([Id], [Path_Id]));
CREATE TABLE [NodeResults] ([Id] BIGINT NOT NULL, [Path_Id] BIGINT NOT NULL, [Node_Id] BIGINT NOT NULL, [Col] INT, [Line] INT, [Length] INT, [Method_Line] INT,
  [File_Name] NVARCHAR(MAX), [Full_Name] NVARCHAR(MAX), [Short_Name] NVARCHAR(MAX), [Remarks] NVARCHAR(MAX), [DOM_Id] BIGINT,
  PRIMARY KEY ([Id], [Path_Id], [Node_Id]));
CREATE TABLE [Auxiliary_ResultCollection] ([Id] BIGINT PRIMARY KEY, [Date] DATETIME, [SourceId] NVARCHAR(256), [RunId] NVARCHAR(256), [ProjectId] BIGINT,
  [TaskId] BIGINT, [ProjectType] INT, [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [Auxiliary_PathResults] ([Id] BIGINT NOT NULL, [Path_Id] BIGINT NOT NULL, [Query_Id] BIGINT, [Result_Hash] BIGINT, [Similarity_Hash] BIGINT,
  [Compilation_Msgs] NVARCHAR(MAX), [Debug_Msgs] NVARCHAR(MAX), [Run_Id] NVARCHAR(256), [Date] DATETIME, PRIMARY KEY ([Id], [Path_Id]));
CREATE TABLE [Auxiliary_NodeResults] ([Id] BIGINT NOT NULL, [Path_Id] BIGINT NOT NULL, [Node_Id] BIGINT NOT NULL, [Col] INT, [Line] INT, [Length] INT,
  [Method_Line] INT, [File_Name] NVARCHAR(MAX), [Full_Name] NVARCHAR(MAX), [Short_Name] NVARCHAR(MAX), [Remarks] NVARCHAR(MAX), [DOM_Id] BIGINT,
  PRIMARY KEY ([Id], [Path_Id], [Node_Id]));
CREATE TABLE [Results_Labels] ([ID] BIGINT IDENTITY(1,1) PRIMARY KEY, [ResultId] BIGINT, [PathID] BIGINT, [SimilarityId] BIGINT, [LabelType] INT);
CREATE TABLE [Results_Label_Details] ([ID] BIGINT NOT NULL, [SeqID] BIGINT NOT NULL, [DateCreated] DATETIME, [CreatedBy] NVARCHAR(256), [Data] NTEXT,
  [Remarks] NVARCHAR(MAX), PRIMARY KEY ([ID], [SeqID]));
CREATE TABLE [ResultState] ([Id] BIGINT NOT NULL, [Name] NVARCHAR(256), [LanguageId] INT NOT NULL, [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [QueryForIncrementalScan] ([ProjectId] BIGINT NOT NULL, [SourceId] NVARCHAR(256) NOT NULL, [QueryIds] NVARCHAR(MAX));
CREATE TABLE [Auxiliary_Files] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [ProjectId] BIGINT, [SourceId] NVARCHAR(256), [FileName] NVARCHAR(MAX), [FileType] INT);

-- Queries
CREATE TABLE [Query] ([QueryId] BIGINT PRIMARY KEY, [Name] NVARCHAR(256), [Source] NTEXT, [DraftSource] NTEXT, [Cwe] BIGINT, [isExecutable] BIT NOT NULL DEFAULT 0,
  [isEncrypted] BIT NOT NULL DEFAULT 0, [Comments] NVARCHAR(MAX), [Severity] INT, [IsCompiled] BIT NOT NULL DEFAULT 0, [PackageId] BIGINT);
CREATE TABLE [QueryGroup] ([PackageId] BIGINT PRIMARY KEY, [Name] NVARCHAR(256), [Language] INT, [LanguageName] NVARCHAR(256), [PackageType] INT,
  [PackageTypeName] NVARCHAR(256), [FileName] NVARCHAR(MAX), [Description] NVARCHAR(MAX), [Severity] INT, [isReadOnly] BIT NOT NULL DEFAULT 0,
  [isEncrypted] BIT NOT NULL DEFAULT 0, [Project_Id] BIGINT NOT NULL DEFAULT 0, [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [Auxiliary_Query] ([QueryId] BIGINT PRIMARY KEY, [Name] NVARCHAR(256), [Source] NTEXT, [DraftSource] NTEXT, [Cwe] BIGINT,
  [isExecutable] BIT NOT NULL DEFAULT 0, [isEncrypted] BIT NOT NULL DEFAULT 0, [IsCheckOut] BIT NOT NULL DEFAULT 0, [IsCompiled] BIT NOT NULL DEFAULT 0,
  [Comments] NVARCHAR(MAX), [Severity] INT, [UpdateTime] DATETIME, [CurrentUserName] NVARCHAR(256), [PackageId] BIGINT, [is_deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [GenQueryExtResults] ([GenQueryId] BIGINT, [QueryId] BIGINT, [Position] INT, [Language] INT);
CREATE TABLE [Cwe] ([CweId] BIGINT NOT NULL, [Description] NTEXT, [LanguageId] INT NOT NULL DEFAULT 1033);

-- Engines, settings, languages, analytics and SaaS packages
CREATE TABLE [EngineServers] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [ServerURI] NVARCHAR(MAX), [ServerName] NVARCHAR(256), [Active] BIT NOT NULL DEFAULT 1,
  [MAX_SCANS] INT);
CREATE TABLE [EngineSessionToServer] ([SessionId] NVARCHAR(256), [ServerId] BIGINT, [ScanTime] DATETIME);
CREATE TABLE [SystemSettings] ([Parameter] NVARCHAR(256) NOT NULL, [Value] NVARCHAR(MAX), [AdditionalValue1] NVARCHAR(MAX));
CREATE TABLE [SystemMessages] ([Id] INT NOT NULL, [Language] INT NOT NULL, [Message] NVARCHAR(MAX), PRIMARY KEY ([Id], [Language]));
CREATE TABLE [Languages] ([Id] SMALLINT PRIMARY KEY, [IsDefault] BIT NOT NULL DEFAULT 0);
CREATE TABLE [PivotLayouts] ([Id] BIGINT IDENTITY(1,1) PRIMARY KEY, [Name] NVARCHAR(256), [SerializedData] NTEXT, [Owner] BIGINT, [ChartType] NVARCHAR(256),
  [Is_Deprecated] BIT NOT NULL DEFAULT 0, [Is_System] BIT NOT NULL DEFAULT 0, [ViewID] BIGINT, [Is_Public] BIT NOT NULL DEFAULT 0, [Owner_Team] UNIQUEIDENTIFIER);
CREATE TABLE [SaasPackages] ([Id] BIGINT PRIMARY KEY, [Name] NVARCHAR(256), [Users] BIGINT, [Languages] INT, [LOC] BIGINT, [Presets] INT, [Free] BIT,
  [SourceControlEnabled] BIT, [CreatePDFEnabled] BIT, [OnlineViewerEnabled] BIT, [PluginsEnabled] BIT, [System] BIT, [Is_Deprecated] BIT NOT NULL DEFAULT 0,
  [ScansToDisplay] INT);
CREATE TABLE [SaasTeamPackages] ([PackageId] BIGINT, [TeamId] NVARCHAR(64), [Languages] BIGINT, [Is_Deprecated] BIT NOT NULL DEFAULT 0);
CREATE TABLE [SaasPackagesPresetes] ([PackageId] BIGINT, [PresetId] BIGINT);

-- Install data the portal reads: the result states (1 = not exploitable, as the result readers count it)
-- and the system pivot layouts (the pivot page opens on the first).
INSERT INTO [ResultState] ([Id], [Name], [LanguageId]) VALUES (0, 'To Verify', 1033);
INSERT INTO [ResultState] ([Id], [Name], [LanguageId]) VALUES (1, 'Not Exploitable', 1033);
INSERT INTO [ResultState] ([Id], [Name], [LanguageId]) VALUES (2, 'Confirmed', 1033);
INSERT INTO [PivotLayouts] ([Name], [SerializedData], [Owner], [ChartType], [Is_System], [ViewID]) VALUES ('Weekly', '', 0, 'Bar', 1, 3);
INSERT INTO [PivotLayouts] ([Name], [SerializedData], [Owner], [ChartType], [Is_System], [ViewID]) VALUES ('Last scans', 'QueryName|System.String	RowArea	0	True', 0, 'Pie', 1, 2);

-- Audit trail (audit database)
CREATE TABLE [Audit_Logins] ([OwnerId] BIGINT, [OwnerName] NVARCHAR(256), [TimeStamp] DATETIME, [Event] NVARCHAR(64), [Client] NVARCHAR(256),
  [IsSuccessfull] BIT, [ErrorMessage] NVARCHAR(MAX));
CREATE TABLE [Audit_Users] ([OwnerId] BIGINT, [OwnerName] NVARCHAR(256), [TimeStamp] DATETIME, [Event] NVARCHAR(64), [UserId] BIGINT, [UserName] NVARCHAR(256));
CREATE TABLE [Audit_Projects] ([OwnerId] BIGINT, [OwnerName] NVARCHAR(256), [TimeStamp] DATETIME, [Event] NVARCHAR(64), [ProjectId] BIGINT,
  [ProjectName] NVARCHAR(256), [Client] NVARCHAR(256));
CREATE TABLE [Audit_Scans] ([OwnerId] BIGINT, [OwnerName] NVARCHAR(256), [TimeStamp] DATETIME, [Event] NVARCHAR(64), [ProjectId] BIGINT,
  [ProjectName] NVARCHAR(256), [Client] NVARCHAR(256), [ScanID] BIGINT, [UpdateType] NVARCHAR(64));
CREATE TABLE [Audit_Presets] ([OwnerId] BIGINT, [OwnerName] NVARCHAR(256), [TimeStamp] DATETIME, [Event] NVARCHAR(64), [PresetId] BIGINT, [PresetName] NVARCHAR(256));
CREATE TABLE [Audit_Queries] ([OwnerId] BIGINT, [OwnerName] NVARCHAR(256), [TimeStamp] DATETIME, [Event] NVARCHAR(64), [QueryId] BIGINT);
CREATE TABLE [Audit_Reports] ([OwnerId] BIGINT, [OwnerName] NVARCHAR(256), [TimeStamp] DATETIME, [ScanID] BIGINT, [ReportTypeID] INT, [ReportType] NVARCHAR(64));
