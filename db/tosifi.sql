-- The program's database, its login and the school status table (VersionNumber is added by the program itself).
CREATE DATABASE IF NOT EXISTS tosifi;
CREATE USER IF NOT EXISTS 'tosifi'@'localhost' IDENTIFIED BY 'tosifi';
GRANT ALL PRIVILEGES ON tosifi.* TO 'tosifi'@'localhost';
USE tosifi;
CREATE TABLE IF NOT EXISTS RprSystemStatus_Telvalix (status_Code int, TimeYear int, TimeDore int);
