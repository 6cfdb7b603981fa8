-- Creates the database and the table that MainWindow.SaveToDB inserts into and
-- LoginForm.CheckLOT selects from. Every value is written as text.
IF DB_ID(N'DB_S-Tracker') IS NULL
    CREATE DATABASE [DB_S-Tracker];
GO

USE [DB_S-Tracker];
GO

IF OBJECT_ID(N'dbo.JobOrder', N'U') IS NULL
    CREATE TABLE dbo.JobOrder (
        JobOrder_Maker           NVARCHAR(50),
        JobOrder_Operator        NVARCHAR(50),
        JobOrder_Production_Date NVARCHAR(50),
        JobOrder_Line_No         NVARCHAR(10),
        JobOrder_Lot_No          NVARCHAR(50),
        JobOrder_Quantity        NVARCHAR(50),
        JobOrder_Type            NVARCHAR(50),
        JobOrder_ColorNo         NVARCHAR(10),
        JobOrder_Domation        NVARCHAR(10),
        JobOrder_SKU             NVARCHAR(50),
        JobOrder_Result          NVARCHAR(10),
        JobOrder_CSV_File        NVARCHAR(260)
    );
GO
