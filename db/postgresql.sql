-- The tables that DBMeasure names, for PostgreSQL. Column 0 is the generated id;
-- arve_rida.arve_id holds the id of its arve row, through fk_arve_rida_arve, which the truncate
-- jobs drop and add back.
CREATE TABLE IF NOT EXISTS arve (
  arve_id SERIAL PRIMARY KEY,
  klient VARCHAR(40),
  kuupaev DATE,
  summa DOUBLE PRECISION
);
CREATE TABLE IF NOT EXISTS arve_rida (
  arve_rida_id SERIAL PRIMARY KEY,
  arve_id INT,
  toode VARCHAR(40),
  kogus INT,
  hind DOUBLE PRECISION,
  CONSTRAINT fk_arve_rida_arve FOREIGN KEY (arve_id) REFERENCES arve(arve_id) ON DELETE CASCADE
);
