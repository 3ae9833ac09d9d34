-- The notes server's schema: the database, its user and the users table that SaveSql reads and
-- writes. Load it once as the MariaDB root user: mysql < 008_StickTops/schema.sql
CREATE DATABASE IF NOT EXISTS notes_db;

CREATE USER IF NOT EXISTS 'notes_user'@'localhost' IDENTIFIED BY 'notes_password';
CREATE USER IF NOT EXISTS 'notes_user'@'127.0.0.1' IDENTIFIED BY 'notes_password';
GRANT SELECT, INSERT, UPDATE ON notes_db.* TO 'notes_user'@'localhost';
GRANT SELECT, INSERT, UPDATE ON notes_db.* TO 'notes_user'@'127.0.0.1';

CREATE TABLE IF NOT EXISTS notes_db.users (
    id INT UNSIGNED NOT NULL AUTO_INCREMENT PRIMARY KEY,
    username VARCHAR(64) NOT NULL UNIQUE,
    password VARCHAR(64) NOT NULL,
    md5 VARCHAR(64) NOT NULL,
    sticktop MEDIUMTEXT NOT NULL
) DEFAULT CHARSET = utf8mb4;
