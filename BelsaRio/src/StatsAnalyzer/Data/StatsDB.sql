-- The template StatsDB.db3 that MigrateStatsDB.HandleMissingDB copies beside the settings on first run.
-- The build turns this script into StatsDB.db3 in the output folder. Only the base tables, as
-- MigrateStatsDB creates them; MigrateStatsDB.EnsureSchemaIsUpToDate adds the other tables and columns
-- at start, and SQLiteDAL makes each project's data tables on import.
CREATE TABLE [AssociatedRadars]([Id] INTEGER Primary Key AUTOINCREMENT, [ProjId] [int] NULL, [RemoteId] [int] NULL, [PortName] [varchar](255) NULL, [SId] [char](12) NULL, [Options] [int] NULL);
CREATE TABLE [DataViews]([Id] INTEGER Primary Key AUTOINCREMENT, [ProjId] [int] NULL, [Name] [varchar](255) NULL, [StartDate] [datetime] NULL, [EndDate] [datetime] NULL, [Comment] [varchar](255) NULL, [ExportFile] [varchar](255) NULL);
CREATE TABLE [Projects]([ProjectId] INTEGER Primary Key AUTOINCREMENT, [Name] [Text] NULL, [Created] [datetime] NOT NULL,[Associated Radar Serial #] [int] NULL);
CREATE TABLE [StatsInfo]([DataId] INTEGER Primary Key AUTOINCREMENT,[ProjectId] [int] NOT NULL,[DataFileName] [Text] NOT NULL,[ImportTime] [datetime] NOT NULL,[NumDataRowsInFile] [int] NOT NULL,[DataStartTime] [datetime] NOT NULL,[DataEndTime] [datetime] NOT NULL,[ImportNotes] [Text] NULL,[NumBins] [int] NOT NULL,[BinIntervals] [int] NULL,[DatasetName] [Text] NULL,[Units] [varchar](10) NULL Default 'Mph',[Dir] [int] NOT NULL Default 0,[RecType] [int] NULL Default 'RECORD_HIST_MPH5', ExportFile Varchar(255));
