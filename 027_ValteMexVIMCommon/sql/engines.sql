-- The polling engines of the product's database, for PostgreSQL (the business-layer proxy of 027 finds the
-- primary engine's host and business-layer port here). Load it with
-- 051_ValteMexOrionCoreDiscovery/sql/orion-db.sh 027_ValteMexVIMCommon/sql/engines.sql. Safe to run again.

SET client_min_messages = warning;

CREATE SCHEMA IF NOT EXISTS dbo;

CREATE TABLE IF NOT EXISTS dbo.Engines (
    EngineID serial PRIMARY KEY,
    ServerName varchar(256) NOT NULL,
    ServerType varchar(50) NOT NULL,
    BusinessLayerPort int NOT NULL,
    KeepAlive timestamp
);
