-- The templates and materials database (Templates.sdf), as the program's installer creates it:
-- the tables that the program reads and writes, the preset templates and the print settings of
-- each cover material for each foil. install.sh beside this file makes the database from it.
-- Sizes and positions are in printer dots (300 per inch).

CREATE TABLE Template (
    Name nvarchar(100),
    Type nvarchar(10),       -- type_1A, type_1B or type_2A
    Material nvarchar(20),   -- CARDBOARD, LEATHER, PLASTIC or UNKNOWN
    Softness nvarchar(10),   -- HARD or SOFT
    Creator nvarchar(20),    -- 'Alreza': preset, 'User': the user's own, 'Veldetro': reserved name
    Serial int               -- order of the presets
);

CREATE TABLE Template1A (
    Name nvarchar(100),
    Length float, FrontWidth float, BackWidth float, SpineWidth float,
    FrontTopMargin float, FrontRightMargin float, FrontBottomMargin float, FrontLeftMargin float,
    SpineTopMargin float, SpineRightMargin float, SpineBottomMargin float, SpineLeftMargin float,
    BackTopMargin float, BackRightMargin float, BackBottomMargin float, BackLeftMargin float
);

CREATE TABLE Template1B (
    Name nvarchar(100),
    Length float, FrontWidth float, BackWidth float, SpineWidth float,
    NumberOfWindows int,
    FrontTopMargin float, FrontRightMargin float, FrontBottomMargin float, FrontLeftMargin float,
    SpineTopMargin float, SpineRightMargin float, SpineBottomMargin float, SpineLeftMargin float,
    BackTopMargin float, BackRightMargin float, BackBottomMargin float, BackLeftMargin float
);

CREATE TABLE Template2A (
    Name nvarchar(100),
    Length float, FrontWidth float,
    FrontTopMargin float, FrontRightMargin float, FrontBottomMargin float, FrontLeftMargin float
);

-- The windows of 1B templates, placed from the cover's top left corner.
CREATE TABLE Windows (
    TemplateName nvarchar(100),
    XPos float, YPos float, Width float, Height float,
    LeftMargin float, TopMargin float, RightMargin float, BottomMargin float
);

-- FoilType is the first letter of a layer's name (A to E). A material added by the user starts
-- with the default settings.
CREATE TABLE MaterialPrintSettings (
    MaterialType nvarchar(100),
    FoilType nvarchar(10),
    Torque int DEFAULT 120,           -- 0 to 240
    TorqueSpine int DEFAULT 100,      -- 0 to 240
    BurnTime int DEFAULT 1000,        -- 300 to 2500
    PrintSpeed int DEFAULT 15,        -- 5 to 25
    MotorSpeed int DEFAULT 50,        -- 10 to 90
    TempAlpha int DEFAULT 500,        -- 0 to 1000
    TempCenter int DEFAULT 50,        -- 0 to 100
    UsePrintheadCalibration int DEFAULT 0  -- 1: on
);

-- Margins: 19 mm (224) on hard covers, 8 mm (94) on soft ones, 3 mm (35) at the spine's sides,
-- 5 mm (59) on business card sheets and around windows.
INSERT INTO Template (Name, Type, Material, Softness, Creator, Serial) VALUES
('A5 Hardcover', 'type_1A', 'CARDBOARD', 'HARD', 'Alreza', 1),
('A4 Softcover', 'type_1A', 'PLASTIC', 'SOFT', 'Alreza', 2),
('A5 Hardcover with window', 'type_1B', 'LEATHER', 'HARD', 'Alreza', 3),
('A4 Hardcover with window', 'type_1B', 'CARDBOARD', 'HARD', 'Alreza', 4),
('8 Business cards on A4 portrait', 'type_2A', 'CARDBOARD', 'SOFT', 'Alreza', 5),
('8 Business Cards on LS portrait', 'type_2A', 'CARDBOARD', 'SOFT', 'Alreza', 6);

INSERT INTO Template1A VALUES
('A5 Hardcover', 2480, 1748, 1748, 177, 224, 224, 224, 224, 224, 35, 224, 35, 224, 224, 224, 224),
('A4 Softcover', 3508, 2480, 2480, 118, 94, 94, 94, 94, 94, 35, 94, 35, 94, 94, 94, 94);

INSERT INTO Template1B VALUES
('A5 Hardcover with window', 2480, 1748, 1748, 177, 1, 224, 224, 224, 224, 224, 35, 224, 35, 224, 224, 224, 224),
('A4 Hardcover with window', 3508, 2480, 2480, 236, 1, 224, 224, 224, 224, 224, 35, 224, 35, 224, 224, 224, 224);

INSERT INTO Windows VALUES
('A5 Hardcover with window', 2326, 600, 945, 591, 59, 59, 59, 59),
('A4 Hardcover with window', 3365, 700, 1181, 709, 59, 59, 59, 59);

INSERT INTO Template2A VALUES
('8 Business cards on A4 portrait', 3508, 2480, 59, 59, 59, 59),
('8 Business Cards on LS portrait', 3300, 2550, 59, 59, 59, 59);

-- Every material that the program names, for each foil.
INSERT INTO MaterialPrintSettings (MaterialType, FoilType, Torque, TorqueSpine, BurnTime, PrintSpeed, MotorSpeed, TempAlpha, TempCenter, UsePrintheadCalibration) VALUES
('Aluminium', 'A', 120, 100, 1000, 15, 50, 500, 50, 0),
('Graphite', 'A', 120, 100, 1000, 15, 50, 500, 50, 0),
('Quartz', 'A', 120, 100, 1000, 15, 50, 500, 50, 0),
('Azur', 'A', 120, 100, 1000, 15, 50, 500, 50, 0),
('Ruby', 'A', 120, 100, 1000, 15, 50, 500, 50, 0),
('Gold', 'A', 120, 100, 1000, 15, 50, 500, 50, 0),
('Bordeaux', 'A', 120, 100, 1000, 15, 50, 500, 50, 0),
('DarkGreen', 'A', 120, 100, 1000, 15, 50, 500, 50, 0),
('DarkBlue', 'A', 120, 100, 1000, 15, 50, 500, 50, 0),
('Black', 'A', 120, 100, 1000, 15, 50, 500, 50, 0),
('PUCoatedMaterial', 'A', 120, 100, 1000, 15, 50, 500, 50, 0),
('Leather', 'A', 120, 100, 1000, 15, 50, 500, 50, 0),
('Matt', 'A', 120, 100, 1000, 15, 50, 500, 50, 0),
('Custom', 'A', 120, 100, 1000, 15, 50, 500, 50, 0),
('Aluminium', 'B', 120, 100, 1100, 15, 50, 500, 50, 0),
('Graphite', 'B', 120, 100, 1100, 15, 50, 500, 50, 0),
('Quartz', 'B', 120, 100, 1100, 15, 50, 500, 50, 0),
('Azur', 'B', 120, 100, 1100, 15, 50, 500, 50, 0),
('Ruby', 'B', 120, 100, 1100, 15, 50, 500, 50, 0),
('Gold', 'B', 120, 100, 1100, 15, 50, 500, 50, 0),
('Bordeaux', 'B', 120, 100, 1100, 15, 50, 500, 50, 0),
('DarkGreen', 'B', 120, 100, 1100, 15, 50, 500, 50, 0),
('DarkBlue', 'B', 120, 100, 1100, 15, 50, 500, 50, 0),
('Black', 'B', 120, 100, 1100, 15, 50, 500, 50, 0),
('PUCoatedMaterial', 'B', 120, 100, 1100, 15, 50, 500, 50, 0),
('Leather', 'B', 120, 100, 1100, 15, 50, 500, 50, 0),
('Matt', 'B', 120, 100, 1100, 15, 50, 500, 50, 0),
('Custom', 'B', 120, 100, 1100, 15, 50, 500, 50, 0),
('Aluminium', 'C', 120, 100, 1200, 12, 50, 500, 50, 0),
('Graphite', 'C', 120, 100, 1200, 12, 50, 500, 50, 0),
('Quartz', 'C', 120, 100, 1200, 12, 50, 500, 50, 0),
('Azur', 'C', 120, 100, 1200, 12, 50, 500, 50, 0),
('Ruby', 'C', 120, 100, 1200, 12, 50, 500, 50, 0),
('Gold', 'C', 120, 100, 1200, 12, 50, 500, 50, 0),
('Bordeaux', 'C', 120, 100, 1200, 12, 50, 500, 50, 0),
('DarkGreen', 'C', 120, 100, 1200, 12, 50, 500, 50, 0),
('DarkBlue', 'C', 120, 100, 1200, 12, 50, 500, 50, 0),
('Black', 'C', 120, 100, 1200, 12, 50, 500, 50, 0),
('PUCoatedMaterial', 'C', 120, 100, 1200, 12, 50, 500, 50, 0),
('Leather', 'C', 120, 100, 1200, 12, 50, 500, 50, 0),
('Matt', 'C', 120, 100, 1200, 12, 50, 500, 50, 0),
('Custom', 'C', 120, 100, 1200, 12, 50, 500, 50, 0),
('Aluminium', 'D', 110, 90, 900, 15, 50, 500, 50, 0),
('Graphite', 'D', 110, 90, 900, 15, 50, 500, 50, 0),
('Quartz', 'D', 110, 90, 900, 15, 50, 500, 50, 0),
('Azur', 'D', 110, 90, 900, 15, 50, 500, 50, 0),
('Ruby', 'D', 110, 90, 900, 15, 50, 500, 50, 0),
('Gold', 'D', 110, 90, 900, 15, 50, 500, 50, 0),
('Bordeaux', 'D', 110, 90, 900, 15, 50, 500, 50, 0),
('DarkGreen', 'D', 110, 90, 900, 15, 50, 500, 50, 0),
('DarkBlue', 'D', 110, 90, 900, 15, 50, 500, 50, 0),
('Black', 'D', 110, 90, 900, 15, 50, 500, 50, 0),
('PUCoatedMaterial', 'D', 110, 90, 900, 15, 50, 500, 50, 0),
('Leather', 'D', 110, 90, 900, 15, 50, 500, 50, 0),
('Matt', 'D', 110, 90, 900, 15, 50, 500, 50, 0),
('Custom', 'D', 110, 90, 900, 15, 50, 500, 50, 0),
('Aluminium', 'E', 130, 110, 1400, 10, 50, 500, 50, 0),
('Graphite', 'E', 130, 110, 1400, 10, 50, 500, 50, 0),
('Quartz', 'E', 130, 110, 1400, 10, 50, 500, 50, 0),
('Azur', 'E', 130, 110, 1400, 10, 50, 500, 50, 0),
('Ruby', 'E', 130, 110, 1400, 10, 50, 500, 50, 0),
('Gold', 'E', 130, 110, 1400, 10, 50, 500, 50, 0),
('Bordeaux', 'E', 130, 110, 1400, 10, 50, 500, 50, 0),
('DarkGreen', 'E', 130, 110, 1400, 10, 50, 500, 50, 0),
('DarkBlue', 'E', 130, 110, 1400, 10, 50, 500, 50, 0),
('Black', 'E', 130, 110, 1400, 10, 50, 500, 50, 0),
('PUCoatedMaterial', 'E', 130, 110, 1400, 10, 50, 500, 50, 0),
('Leather', 'E', 130, 110, 1400, 10, 50, 500, 50, 0),
('Matt', 'E', 130, 110, 1400, 10, 50, 500, 50, 0),
('Custom', 'E', 130, 110, 1400, 10, 50, 500, 50, 0);
