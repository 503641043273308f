-- Numeracja NewID.NewId: ostatni nadany numer ID dla każdej tabeli K_<nazwa>.
CREATE TABLE IF NOT EXISTS K_IDENT (
  ID INT NOT NULL,
  DATABAZA VARCHAR(30) NOT NULL,
  PRIMARY KEY (DATABAZA)
);
