-- Stand-in for the Logo ERP database (a second SQL Server in production), created by stubs/mariadb.sh
-- as database valsavio_logo: only what SevkiyatSorumlusu/YoneticiOnayi/clsCariler.cs reads.
-- Logo firm 001 (LANRERO_ENT_PRM_GO.LOGO_FRM_NO), period 01. No rows: customers' risk and totals and
-- the exchange rates are entered by hand (or by tests).

-- Customer cards; CODE matches LANRERO_<firm>_CARILER.KODU.
CREATE TABLE LG_001_CLCARD (
  LOGICALREF INT AUTO_INCREMENT PRIMARY KEY,
  CODE VARCHAR(100)
);

-- Risk figures of a card.
CREATE TABLE LG_001_01_CLRNUMS (
  CLCARDREF INT,
  ACCRISKLIMIT DECIMAL(18,4),
  ACCRISKTOTAL DECIMAL(18,4),
  CSTCSCIRORISKTOTAL DECIMAL(18,4),
  CSTCSOWNRISKTOTAL DECIMAL(18,4)
);

-- Monthly debit/credit totals of a card, read through the LV_ view below.
CREATE TABLE LG_001_01_CLTOTFIL (
  CARDREF INT,
  TOTTYP INT,
  MONTH_ INT,
  BRANCH INT,
  DEBIT DECIMAL(18,4),
  CREDIT DECIMAL(18,4)
);

CREATE VIEW LV_001_01_CLTOTFIL AS
SELECT CARDREF, TOTTYP, MONTH_, BRANCH, DEBIT, CREDIT FROM LG_001_01_CLTOTFIL;

-- Daily exchange rates; CRTYPE is Logo's numeric currency type (1 USD, 20 EUR).
CREATE TABLE LG_EXCHANGE_001 (
  CRTYPE INT,
  EDATE DATETIME,
  RATES2 DECIMAL(18,4)
);
