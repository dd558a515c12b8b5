-- Run once as MariaDB's root: mariadb < db/BrineTo.sql
CREATE DATABASE IF NOT EXISTS BrineTo CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
CREATE USER IF NOT EXISTS 'brineto'@'localhost' IDENTIFIED BY 'brineto';
GRANT ALL PRIVILEGES ON BrineTo.* TO 'brineto'@'localhost';
USE BrineTo;
CREATE TABLE IF NOT EXISTS TblDegree (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    degree VARCHAR(50),
    reshte VARCHAR(100)
);
CREATE TABLE IF NOT EXISTS TblLogin (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    fname VARCHAR(50),
    lname VARCHAR(50),
    username VARCHAR(50),
    password VARCHAR(50)
);
