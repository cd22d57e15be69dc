-- Rows the start needs: the signed-in user (ID 1, depot worker) and its depot (ID 1, firm 1).
INSERT INTO LANRERO_AMBARLAR (ID, KODU, ACIKLAMASI, FIRMA_ID, TYPE, ADRESLEMELI_TAKIP) VALUES (1, '01', 'MERKEZ DEPO', 1, 0, 0);
INSERT INTO LANRERO_KULLANICILAR (ID, UNVAN, TURU, DURUMU, DEPO_ID) VALUES (1, 'DEPO SORUMLUSU', 5, 1, 1);
-- Logo ERP connection of firm 001 (stubs/logo, database valsavio_logo), encrypted as clsCariler.LogoParametreleri reads it.
INSERT INTO LANRERO_ENT_PRM_GO (CNN, LOGO_FRM_NO, TORMEVIO_FRM_NO) VALUES ('+8Tusy5JZKvEaM3GZVdCbp3YdPiR8hAF+BVRbFdsum2GRKdXjiGw4JuHxeBTo1BLTR9v3aJAX3K4HMli/Qs5TD0sU+weUwATVNs+0alw8s7bHts1Ph/dwLdZXLsQlU6pWhpFTXAfGE2ZBYD2s2Vnhw==', '001', '001');
