-- Discovery tables of the product's database, for PostgreSQL (see ValteMex.Orion.Core.Common/SqlHelper.cs for how
-- the code's SQL reaches it). Names are unquoted, so they fold to lower case as the rewritten statements do.
-- Safe to run again: nothing that exists is dropped.

SET client_min_messages = warning;

DO $$ BEGIN CREATE DOMAIN datetime AS timestamp; EXCEPTION WHEN duplicate_object THEN NULL; END $$;

-- DATEDIFF(unit, start, end) of the product's SQL: seconds (ss), minutes (mi), hours (hh) or days (dd).
CREATE OR REPLACE FUNCTION datediff(unit text, startdate timestamp, enddate timestamp) RETURNS bigint AS $$
    SELECT CAST(floor(extract(epoch FROM enddate - startdate) /
        CASE lower(unit) WHEN 'mi' THEN 60 WHEN 'hh' THEN 3600 WHEN 'dd' THEN 86400 ELSE 1 END) AS bigint)
$$ LANGUAGE sql IMMUTABLE;

-- Bit columns compared with 0 and 1, as the product's SQL does.
CREATE OR REPLACE FUNCTION bool_eq_int(boolean, integer) RETURNS boolean AS 'SELECT $1 = ($2 <> 0)' LANGUAGE sql IMMUTABLE;
DO $$ BEGIN CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = bool_eq_int);
EXCEPTION WHEN duplicate_function THEN NULL; END $$;

CREATE TABLE IF NOT EXISTS DiscoveryProfiles (
    ProfileID serial PRIMARY KEY,
    Name varchar(200) NOT NULL,
    Description varchar(1000),
    RunTimeInSeconds int NOT NULL DEFAULT 0,
    LastRun timestamp,
    EngineID int NOT NULL,
    Status int NOT NULL,
    StatusDescription varchar(1000),
    JobID uuid,
    SIPPort int NOT NULL,
    HopCount smallint NOT NULL,
    SearchTimeout smallint NOT NULL,
    SNMPTimeout smallint NOT NULL,
    SNMPRetries smallint NOT NULL,
    CronSchedule text,
    RepeatInterval bigint NOT NULL,
    Active boolean NOT NULL,
    DuplicateNodes boolean NOT NULL,
    ImportUpInterface boolean NOT NULL,
    ImportDownInterface boolean NOT NULL,
    ImportShutdownInterface boolean NOT NULL,
    SelectionMethod int NOT NULL,
    JobTimeout int NOT NULL,
    ScheduleRunAtTime timestamp,
    ScheduleRunFrequency int,
    PollESX boolean,
    PluginConfigurations text,
    SNMPOnly boolean,
    IsHidden boolean,
    IsAutoImport boolean
);

CREATE TABLE IF NOT EXISTS DiscoveryProfileSearchRanges (
    RangeID serial PRIMARY KEY,
    ProfileID int NOT NULL REFERENCES DiscoveryProfiles ON DELETE CASCADE,
    RangeBegin varchar(50) NOT NULL,
    RangeEnd varchar(50) NOT NULL
);

CREATE TABLE IF NOT EXISTS DiscoveryProfileSubnets (
    ProfileID int NOT NULL REFERENCES DiscoveryProfiles ON DELETE CASCADE,
    SubnetIP varchar(50) NOT NULL,
    SubnetMask varchar(50) NOT NULL,
    Selected boolean NOT NULL
);

CREATE TABLE IF NOT EXISTS DiscoveryProfileIPBulk (
    ProfileID int NOT NULL REFERENCES DiscoveryProfiles ON DELETE CASCADE,
    Host varchar(200) NOT NULL
);

CREATE TABLE IF NOT EXISTS DiscoveryProfileOptions (
    ProfileID int NOT NULL REFERENCES DiscoveryProfiles ON DELETE CASCADE,
    OptionID int NOT NULL
);

CREATE TABLE IF NOT EXISTS DiscoverySNMPCredentials (
    ID serial PRIMARY KEY,
    Version int NOT NULL,
    Community varchar(200) NOT NULL
);

CREATE TABLE IF NOT EXISTS DiscoverySNMPCredentialsV3 (
    ID serial PRIMARY KEY,
    UserName varchar(200) NOT NULL,
    Context varchar(200),
    AuthPassword varchar(200),
    PrivPassword varchar(200),
    AuthLevel int NOT NULL,
    AuthMethod int NOT NULL,
    PrivMethod int NOT NULL,
    AuthIsKey boolean NOT NULL,
    PrivIsKey boolean NOT NULL
);

CREATE TABLE IF NOT EXISTS DiscoveryProfileCredentials (
    ProfileID int NOT NULL REFERENCES DiscoveryProfiles ON DELETE CASCADE,
    CredentialID int NOT NULL REFERENCES DiscoverySNMPCredentials,
    Selected boolean NOT NULL,
    OrderID int NOT NULL
);

CREATE TABLE IF NOT EXISTS DiscoveryProfileCredentialsV3 (
    ProfileID int NOT NULL REFERENCES DiscoveryProfiles ON DELETE CASCADE,
    CredentialID int NOT NULL REFERENCES DiscoverySNMPCredentialsV3,
    Selected boolean NOT NULL,
    OrderID int NOT NULL
);

CREATE TABLE IF NOT EXISTS DiscoveryProfileEvteToCredentials (
    ProfileID int NOT NULL REFERENCES DiscoveryProfiles ON DELETE CASCADE,
    OrderID int NOT NULL,
    UserName varchar(200) NOT NULL,
    Password varchar(200)
);

-- Results of a discovery: nodes (core plug-in), volumes, interfaces (network plug-in), ignore lists.
CREATE TABLE IF NOT EXISTS DiscoveryIgnoredNodes (
    ID serial PRIMARY KEY,
    EngineID int NOT NULL,
    IPAddress varchar(50) NOT NULL,
    IsIgnored smallint NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS DiscoveredNodes (
    ProfileID int NOT NULL REFERENCES DiscoveryProfiles ON DELETE CASCADE,
    NodeID int NOT NULL,
    IPAddress varchar(50) NOT NULL,
    Hostname varchar(255),
    SysName varchar(255),
    SysObjectID varchar(255),
    SysDescription varchar(1000),
    MachineType varchar(255),
    Vendor varchar(255),
    VendorIcon varchar(255),
    IgnoredNodeID int,
    PRIMARY KEY (ProfileID, NodeID)
);

CREATE TABLE IF NOT EXISTS DiscoveredNetObjectStatuses (
    ProfileID int NOT NULL REFERENCES DiscoveryProfiles ON DELETE CASCADE,
    DiscoveredObjectID int NOT NULL,
    DiscoveredObjectType varchar(10) NOT NULL,
    ManagedNetObjectID int,
    ImportStatus int
);

CREATE TABLE IF NOT EXISTS DiscoveredVolumes (
    ProfileID int NOT NULL REFERENCES DiscoveryProfiles ON DELETE CASCADE,
    DiscoveredNodeID int NOT NULL,
    VolumeIndex int NOT NULL,
    VolumeType int NOT NULL,
    VolumeDescription varchar(500),
    IgnoredVolumeID int
);

CREATE TABLE IF NOT EXISTS DiscoveredInterfaces (
    ProfileID int NOT NULL REFERENCES DiscoveryProfiles ON DELETE CASCADE,
    DiscoveredNodeID int NOT NULL,
    DiscoveredInterfaceID int NOT NULL,
    InterfaceIndex int NOT NULL,
    InterfaceName varchar(500),
    IfName varchar(500),
    InterfaceAlias varchar(500),
    InterfaceType int NOT NULL,
    InterfaceSubType int NOT NULL,
    PhysicalAddress varchar(100),
    AdminStatus int NOT NULL,
    OperStatus int NOT NULL,
    Pollers text,
    IsSelected boolean NOT NULL,
    IgnoredInterfaceID int
);

-- Monitored objects.
CREATE TABLE IF NOT EXISTS Nodes (
    NodeID serial PRIMARY KEY,
    EngineID int NOT NULL,
    Caption varchar(255),
    IPAddress varchar(50) NOT NULL,
    SysObjectID varchar(255),
    Description varchar(1000)
);

CREATE TABLE IF NOT EXISTS Volumes (
    VolumeID serial PRIMARY KEY,
    NodeID int NOT NULL,
    VolumeDescription varchar(500)
);

CREATE TABLE IF NOT EXISTS Interfaces (
    InterfaceID serial PRIMARY KEY,
    NodeID int NOT NULL,
    InterfaceIndex int NOT NULL,
    InterfaceSubType int NOT NULL DEFAULT 0,
    InterfaceName varchar(500),
    IfName varchar(500),
    InterfaceAlias varchar(500),
    Caption varchar(500),
    InterfaceType int NOT NULL DEFAULT 0,
    InterfaceTypeName varchar(100),
    InterfaceTypeDescription varchar(200),
    InterfaceIcon varchar(100),
    ObjectSubType varchar(20),
    PhysicalAddress varchar(100),
    AdminStatus int NOT NULL DEFAULT 0,
    OperStatus int NOT NULL DEFAULT 0,
    PollInterval int NOT NULL DEFAULT 120,
    StatCollection smallint NOT NULL DEFAULT 9,
    RediscoveryInterval int NOT NULL DEFAULT 30,
    CollectAvailability boolean NOT NULL DEFAULT true,
    InBps double precision,
    OutBps double precision,
    InPps double precision,
    OutPps double precision
);

CREATE TABLE IF NOT EXISTS FibreChannelUnits (
    NodeID int NOT NULL,
    ConnUnitID varchar(100) NOT NULL,
    Name varchar(255)
);

CREATE TABLE IF NOT EXISTS InterfaceTypes (
    IfType int PRIMARY KEY,
    Name varchar(100) NOT NULL,
    Description varchar(200) NOT NULL
);

INSERT INTO InterfaceTypes (IfType, Name, Description) VALUES
    (1, 'other', 'Other'),
    (6, 'ethernetCsmacd', 'Ethernet'),
    (24, 'softwareLoopback', 'Software Loopback'),
    (53, 'propVirtual', 'Virtual'),
    (71, 'ieee80211', 'Wireless'),
    (131, 'tunnel', 'Tunnel'),
    (135, 'l2vlan', 'VLAN')
ON CONFLICT (IfType) DO NOTHING;

CREATE TABLE IF NOT EXISTS Settings (
    SettingID varchar(200) PRIMARY KEY,
    CurrentValue varchar(1000)
);
