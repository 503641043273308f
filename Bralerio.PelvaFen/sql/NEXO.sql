-- Rejestr VAT programu NEXO, z którego InformatorNEXO czyta faktury (TypEwidencji 1) i wydatki (2).
-- SQL Server trzyma tabelę w schemacie ModelDanychContainer; w MariaDB ten schemat jest bazą.
CREATE DATABASE IF NOT EXISTS ModelDanychContainer;
CREATE TABLE IF NOT EXISTS ModelDanychContainer.BazoweZapisyWEwidencjiVAT (
  Id INT NOT NULL AUTO_INCREMENT,
  TypEwidencji INT NOT NULL,
  DataWystawienia DATETIME NOT NULL,
  NumerDokumentu VARCHAR(100) NULL,
  PreviewNip VARCHAR(50) NULL,
  PreviewPodmiotNazwa VARCHAR(254) NULL,
  PreviewNetto DECIMAL(12,2) NOT NULL DEFAULT 0,
  PreviewVat DECIMAL(12,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (Id)
);
