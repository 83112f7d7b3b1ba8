-- The tables that DBMeasure names, for MariaDB (MySQL). Column 0 is the generated id;
-- arve_rida.arve_id holds the id of its arve row. No foreign key: the MySQL branches truncate
-- arve without dropping one.
CREATE TABLE IF NOT EXISTS arve (
  arve_id INT AUTO_INCREMENT PRIMARY KEY,
  klient VARCHAR(40),
  kuupaev DATE,
  summa DOUBLE
);
CREATE TABLE IF NOT EXISTS arve_rida (
  arve_rida_id INT AUTO_INCREMENT PRIMARY KEY,
  arve_id INT,
  toode VARCHAR(40),
  kogus INT,
  hind DOUBLE
);
