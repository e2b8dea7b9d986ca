-- Stand-in for the Datahub configuration database (SQL Server): the two mapping tables that
-- BcClientStateService reads, on PostgreSQL, and a few rows for the README's example.
CREATE SCHEMA "MappingSheet";

CREATE TABLE "MappingSheet"."BcCompanyMapping" (
    "ID" integer PRIMARY KEY,
    "ClientState" text NOT NULL,
    "DatabaseName" text NOT NULL,
    "CompanyID" text NOT NULL,
    "SalesEntity" text,
    "IsHQClientState" boolean NOT NULL DEFAULT false,
    "Environment" text NOT NULL,
    "KlaviyoSite" text,
    "Active" integer NOT NULL DEFAULT 1
);

CREATE TABLE "MappingSheet"."BcCompanyMappingReturnMarkets" (
    "ID" integer PRIMARY KEY,
    "BcCompanyMapping_ID" integer NOT NULL REFERENCES "MappingSheet"."BcCompanyMapping" ("ID"),
    "MarketName" text NOT NULL,
    "MarketCode" text NOT NULL,
    "Active" integer NOT NULL DEFAULT 1
);

INSERT INTO "MappingSheet"."BcCompanyMapping"
    ("ID", "ClientState", "DatabaseName", "CompanyID", "SalesEntity", "IsHQClientState", "Environment", "KlaviyoSite")
VALUES
    (1, 'ProductionDKSales-dksales', 'ProductionDKSales', '4fc8b938-3e6a-ed11-8c34-0022489c8271', 'DK Sales', false, 'Production', 'dk'),
    (2, 'TESTProdDKSales-TestDKSales', 'TEST-ProdDKSales', '4fc8b938-3e6a-ed11-8c34-0022489c8271', 'DK Sales', false, 'Development', 'dk');

INSERT INTO "MappingSheet"."BcCompanyMappingReturnMarkets" ("ID", "BcCompanyMapping_ID", "MarketName", "MarketCode")
VALUES (1, 1, 'Denmark', 'DK'), (2, 2, 'Denmark', 'DK');
