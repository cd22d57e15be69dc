/*
 * Loads material records for the current user's company and maps each result row into clsUrun
 * objects by column position. The material table is joined four times to the same category table,
 * once each under the aliases KALITE, TEDARIKCI, MENSEI and SEKIL, to pick up a description for
 * each category ID. A shared instance exposes two UrunGetir overloads: one returns every material,
 * and the other returns one material by ID together with its units from a second query. Table
 * names are built from clsGenel.User.firmaBilgileri.FirmaKodu, so that user must be set before
 * either call. Every query passes MyConnect.Instance.exp as its out argument, so each call
 * overwrites that shared field.
 */
using System;
using System.Collections.Generic;
using MyLibrary;
using System.Data;
using VALSAVIO.Genel;

namespace VALSAVIO.IadeYonetim
{
    public sealed class clsUrunler
    {
        /// <summary>
        /// Lazy creates the object on the first read of Instance. With its default thread-safety
        /// mode, concurrent first reads still receive the same object.
        /// </summary>
        private static readonly Lazy<clsUrunler> lazy = new Lazy<clsUrunler>(() => new clsUrunler());
        public static clsUrunler Instance
        {
            get
            {
                return lazy.Value;
            }
        }

        /// <summary>
        /// Returns every row of the company's material table as a clsUrun, with no filter.
        /// </summary>
        internal List<clsUrun> UrunGetir()
        {
            List<clsUrun> items = new List<clsUrun>();
            DataTable urunTablosu = new DataTable();
            // The company code replaces {0} in every table name. The left outer joins keep
            // materials that have no matching category row, and their description columns come
            // back null. MZ.ID is placed last, at index 39, so indexes 0 to 38 match the
            // single-item query below.
            urunTablosu = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT MZ.KATEGORI_ID, MZ.ANABIRIM_ID, MZ.BIRIMSETKODU, MZ.DURUMU, MZ.KODU, MZ.ACIKLAMASI, MZ.URETICIKODU, MZ.OZELKODU1, MZ.OZELKODU2, " +
                "MZ.OZELKODU3, MZ.OZELKODU4, MZ.OZELKODU5, MZ.OZELKODU6, MZ.OZELKODU7, MZ.OZELKODU8, KDV, UZUN_ACIKLAMASI, SERI_LOT, TURU, KRITIK_STOK, OZELLIK, MAL_KABUL_ADRES_ID, TEDARIKCI_ID, MENSEI_ID, " +
                "SEKIL_ID, YUZEY, EN_ET, CAP_KALINLIK, KALITE.ACIKLAMA, TEDARIKCI.ACIKLAMA, MENSEI.ACIKLAMA, SEKIL.ACIKLAMA, MZ.LOGO_KODU, CAP_T, KALINLIK_T, ENET_T, BOT_T, MZ.KALITE, MZ.RENK_KODU,MZ.ID " +
                "FROM LANRERO_{0}_MALZEME AS MZ LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS KALITE ON MZ.KATEGORI_ID = KALITE.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_KATEGORI AS TEDARIKCI ON MZ.TEDARIKCI_ID = TEDARIKCI.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS MENSEI ON MZ.MENSEI_ID = MENSEI.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_KATEGORI AS SEKIL ON MZ.SEKIL_ID = SEKIL.ID ", 
                clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 0, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]);
            // Fields are read by ordinal, so the order of the SELECT list must stay in step with
            // these indexes. Inserting a column anywhere before the end shifts every later index.
            foreach (DataRow item in urunTablosu.Rows)
            {
                items.Add(new clsUrun
                {
                    ID = item[39]._ToIntegerR(),
                    KATEGORI_ID = item[0]._ToIntegerR(),
                    ANABIRIM_ID = item[1]._ToIntegerR(),
                    BIRIM_SETI = item[2].ToString(),
                    DURUMU = item[3]._ToIntegerR(),
                    MALZEME_KODU = item[4].ToString(),
                    MALZEME_ACIKLAMASI = item[5].ToString(),
                    URETICI_KODU = item[6].ToString(),
                    OZEL_KODU1 = item[7].ToString(),
                    OZEL_KODU2 = item[8].ToString(),
                    OZEL_KODU3 = item[9].ToString(),
                    OZEL_KODU4 = item[10].ToString(),
                    OZEL_KODU5 = item[11].ToString(),
                    OZEL_KODU6 = item[12].ToString(),
                    OZEL_KODU7 = item[13].ToString(),
                    OZEL_KODU8 = item[14].ToString(),
                    KDV = item[15]._ToIntegerR(),
                    UZUN_ACIKLAMASI = item[16].ToString(),
                    SERI_LOT = item[17]._ToBooleanR(),
                    URUN_TURU = item[18]._ToIntegerR(),
                    KritikStok = item[19]._ToBooleanR(),
                    Ozellik = item[20]._ToBooleanR(),
                    MalKabulAdresID = item[21]._ToIntegerR(),
                    TedarikciID = item[22]._ToIntegerR(),
                    MenseiID = item[23]._ToIntegerR(),
                    SekilID = item[24]._ToIntegerR(),
                    Yuzey = item[25]._ToString(),
                    EnEt = item[26]._ToDoubleR(),
                    CapKalinlik = item[27]._ToDoubleR(),
                    KATEGORI_ACIKLAMASI = item[28]._ToString(),
                    Tedarikci = item[29]._ToString(),
                    Mensei = item[30]._ToString(),
                    Sekil = item[31]._ToString(),
                    LogoReferansKodu = item[32]._ToString(),
                    CapToleransi = item[33]._ToDoubleR(),
                    KalinlikToleransi = item[34]._ToDoubleR(),
                    EnEtToleransi = item[35]._ToDoubleR(),
                    BotToleransi = item[36]._ToDoubleR(),
                    Kalite = item[37]._ToString(),
                    Renk_Kodu = item[38]._ToIntegerR()
                });
            }
            // items is created at the top and is never reassigned, so this returns items itself.
            // An empty table gives an empty list.
            return items == null ? new List<clsUrun>() : items;
        }

        /// <summary>
        /// Returns the material whose MZ.ID equals ID, with its unit list filled from the unit
        /// table.
        /// </summary>
        internal clsUrun UrunGetir(int ID)
        {
            // If no row matches, this default object is returned with an empty BIRIMLER list.
            // Units are still queried for that ID.
            clsUrun urun = new clsUrun();
            urun.BIRIMLER = new List<clsBirim>();
            DataTable dt = new DataTable();
            // This query omits MZ.ID. The ID property is taken from the parameter, which the WHERE
            // clause guarantees is the same value.
            dt = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT MZ.KATEGORI_ID, MZ.ANABIRIM_ID, MZ.BIRIMSETKODU, MZ.DURUMU, MZ.KODU, MZ.ACIKLAMASI, MZ.URETICIKODU, MZ.OZELKODU1, MZ.OZELKODU2, " +
                "MZ.OZELKODU3, MZ.OZELKODU4, MZ.OZELKODU5, MZ.OZELKODU6, MZ.OZELKODU7, MZ.OZELKODU8, KDV, UZUN_ACIKLAMASI, SERI_LOT, TURU, KRITIK_STOK, OZELLIK, MAL_KABUL_ADRES_ID, TEDARIKCI_ID, MENSEI_ID, " +
                "SEKIL_ID, YUZEY, EN_ET, CAP_KALINLIK, KALITE.ACIKLAMA, TEDARIKCI.ACIKLAMA, MENSEI.ACIKLAMA, SEKIL.ACIKLAMA, MZ.LOGO_KODU, CAP_T, KALINLIK_T, ENET_T, BOT_T, MZ.KALITE, MZ.RENK_KODU " +
                "FROM LANRERO_{0}_MALZEME AS MZ LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS KALITE ON MZ.KATEGORI_ID = KALITE.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_KATEGORI AS TEDARIKCI ON MZ.TEDARIKCI_ID = TEDARIKCI.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS MENSEI ON MZ.MENSEI_ID = MENSEI.ID LEFT OUTER JOIN " +
                "LANRERO_{0}_KATEGORI AS SEKIL ON MZ.SEKIL_ID = SEKIL.ID WHERE MZ.ID={1}", clsGenel.User.firmaBilgileri.FirmaKodu, ID), CommandType.Text, 0, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]);
            foreach (DataRow item in dt.Rows)
            {
                // This replaces the object created above, so the BIRIMLER list assigned earlier no
                // longer belongs to urun.
                urun = new clsUrun
                {
                    ID = ID,
                    KATEGORI_ID = item[0]._ToIntegerR(),
                    ANABIRIM_ID = item[1]._ToIntegerR(),
                    BIRIM_SETI = item[2].ToString(),
                    DURUMU = item[3]._ToIntegerR(),
                    MALZEME_KODU = item[4].ToString(),
                    MALZEME_ACIKLAMASI = item[5].ToString(),
                    URETICI_KODU = item[6].ToString(),
                    OZEL_KODU1 = item[7].ToString(),
                    OZEL_KODU2 = item[8].ToString(),
                    OZEL_KODU3 = item[9].ToString(),
                    OZEL_KODU4 = item[10].ToString(),
                    OZEL_KODU5 = item[11].ToString(),
                    OZEL_KODU6 = item[12].ToString(),
                    OZEL_KODU7 = item[13].ToString(),
                    OZEL_KODU8 = item[14].ToString(),
                    KDV = item[15]._ToIntegerR(),
                    UZUN_ACIKLAMASI = item[16].ToString(),
                    SERI_LOT = item[17]._ToBooleanR(),
                    URUN_TURU = item[18]._ToIntegerR(),
                    KritikStok = item[19]._ToBooleanR(),
                    Ozellik = item[20]._ToBooleanR(),
                    MalKabulAdresID = item[21]._ToIntegerR(),
                    TedarikciID = item[22]._ToIntegerR(),
                    MenseiID = item[23]._ToIntegerR(),
                    SekilID = item[24]._ToIntegerR(),
                    Yuzey = item[25]._ToString(),
                    EnEt = item[26]._ToDoubleR(),
                    CapKalinlik = item[27]._ToDoubleR(),
                    KATEGORI_ACIKLAMASI = item[28]._ToString(),
                    Tedarikci = item[29]._ToString(),
                    Mensei = item[30]._ToString(),
                    Sekil = item[31]._ToString(),
                    LogoReferansKodu = item[32]._ToString(),
                    CapToleransi = item[33]._ToDoubleR(),
                    KalinlikToleransi = item[34]._ToDoubleR(),
                    EnEtToleransi = item[35]._ToDoubleR(),
                    BotToleransi = item[36]._ToDoubleR(),
                    Kalite = item[37]._ToString(),
                    Renk_Kodu = item[38]._ToIntegerR()
                };
                // Only the first matching row is used. Any further rows with the same ID are
                // ignored.
                break;
            }
            // The list is assigned again because the loop may have swapped in a new clsUrun. Units
            // must be added to the object that is returned.
            urun.BIRIMLER = new List<clsBirim>();
            DataTable birimTablosu = new DataTable();
            // Units are matched on ITEM_ID, using the same ID that selected the material. This
            // query passes 60 in the argument slot where the material queries pass 0.
            birimTablosu = MyConnect.Instance.ExecuteReader(clsGenel.MyConnect, string.Format("SELECT ID, KODU, ANABIRIM, CARPAN1, CARPAN2 FROM LANRERO_{0}_MALZEME_BIRIMI AS MZ " +
                "WHERE MZ.ITEM_ID = {1}", clsGenel.User.firmaBilgileri.FirmaKodu,ID), CommandType.Text, 60, out MyConnect.Instance.exp, new MyConnect.KomutArgumanlari[0]);
            // Each unit row becomes one clsBirim, read by ordinal in the order ID, KODU, ANABIRIM,
            // CARPAN1, CARPAN2. A material with no unit rows keeps an empty list.
            foreach (DataRow birim in birimTablosu.Rows)
            {
                urun.BIRIMLER.Add(new clsBirim
                {
                    ID=birim[0]._ToIntegerR(),
                    Kodu = birim[1].ToString(),
                    AnaBirim = birim[2]._ToBooleanR(),
                    Carpan1 = birim[3]._ToDoubleR(),
                    Carpan2 = birim[4]._ToDoubleR()
                });
            }
            // urun is always assigned an object before this line, so the method returns urun
            // itself.
            return urun == null ? new clsUrun() : urun;
        }
    }
}
