/*
 * Exercises the stock-slip writers without any form. Slips are built as clsFisB objects with lines
 * and lots, saved with FisEkle, and checked by counting rows in the header, line and lot tables.
 * Say passes MyConnect.Instance.exp as its out argument, so every call replaces the last error,
 * and the failure tests therefore read exp before calling Say again. Those tests compare
 * whole-table counts before and after the save, which relies on xUnit running the Veritabani
 * collection's tests one at a time.
 */
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using VALSAVIO.Genel;
using VALSAVIO.MalKabulYonetimi;
using Xunit;
using Iade = VALSAVIO.IadeYonetim;
using Rezerv = VALSAVIO.Rezerv;
using Sevk = VALSAVIO.MalSevkiyatYonetimi;

namespace VALSAVIO.Tests.MalKabulYonetimi
{
    [Collection("Veritabani")]
    public class StokFisiTestleri
    {
        /// <summary>
        /// Builds a TUR 3 slip for depot 1, dated today and added by the signed-in user, carrying
        /// the given lines.
        /// </summary>
        static clsFisB Fis(string fisNo, params clsSiparisSatir[] satirlar)
        {
            return new clsFisB { TUR = 3, FIS_NO = fisNo, TARIH = DateTime.Today, AMBAR_ID1 = 1, EKLEYEN_ID = clsGenel.User.ID, EKLEYEN_TARIHI = DateTime.Today, Satirlar = new List<clsSiparisSatir>(satirlar) };
        }

        static int Say(string sql)
        {
            // Puts the firm code in place of {0}, runs the query as text with a timeout of 60, and
            // returns the scalar as an int.
            return MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, sql.Replace("{0}", clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp);
        }

        /// <summary>
        /// The header total is quantity × price without VAT: 250 × 2 = 500.
        /// </summary>
        [Fact]
        public void FisEkle_BaslikSatirVeLotlariYazar_SonrakiNumaraBirFazladir()
        {
            var islem = clsStokFisiIslemleri.Instance;
            // The number is taken before the save, which uses it, so the next call must return it
            // plus one.
            string fisNo = islem.YeniFisNo();
            var satir = new clsSiparisSatir
            {
                ItemID = 7, BirimID = 1, Miktar = 250, Fiyat = 2, KdvOran = 20, visi = true, SeriLot = true,
                SeriLotlar = new List<clsSeriLot>
                {
                    new clsSeriLot { LotNo = "L-1", Miktar = 150, ReelBoy = 6000, TahMiktar = 148, ReelMiktar = 150, YuklenecekMiktar = 3 },
                    new clsSeriLot { LotNo = "L-2", Miktar = 100, ReelBoy = 4000, TahMiktar = 99, ReelMiktar = 100, YuklenecekMiktar = 2 }
                }
            };

            int id = islem.FisEkle(Fis(fisNo, satir));

            // If no ID came back, the saved error's message is shown with the failure.
            Assert.True(id > 0, MyConnect.Instance.exp?.Message);
            Assert.Equal(1, Say("SELECT COUNT(*) FROM LANRERO_{0}_FBASLIK WHERE ID = " + id + " AND TUR = 3 AND AKTARILSIN = 1 AND TOPLAM = 500 AND FIS_NO = '" + fisNo + "'"));
            int satirId = Say("SELECT ID FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = " + id + " AND TURU = 3 AND ITEM_ID = 7 AND MIKTAR = 250");
            Assert.True(satirId > 0);
            Assert.Equal(2, Say("SELECT COUNT(*) FROM LANRERO_{0}_SERILOT WHERE SATIR_ID = " + satirId + " AND G_C = 0 AND LOT_NO IN ('L-1', 'L-2')"));
            // The next number keeps the three-letter prefix and adds one to the rest, padded to
            // six digits, so SAI000041 is followed by SAI000042.
            Assert.Equal(fisNo.Substring(0, 3) + (int.Parse(fisNo.Substring(3)) + 1).ToString("000000"), islem.YeniFisNo());
        }

        [Fact]
        public void KdvToplam_SilinecekSatirinKdvsiToplamaVeNeteGirmez()
        {
            // A kept line 10 × 10 at 20 % and a line marked for deletion (visi false): VAT 20, Net 120 on each slip class.
            var kabul = new clsFisB { Satirlar = new List<clsSiparisSatir> { new clsSiparisSatir { Miktar = 10, Fiyat = 10, KdvOran = 20, visi = true }, new clsSiparisSatir { Miktar = 10, Fiyat = 10, KdvOran = 20 } } };
            var iade = new Iade.clsFisB { Satirlar = new List<Iade.clsSiparisSatir> { new Iade.clsSiparisSatir { Miktar = 10, Fiyat = 10, KdvOran = 20, visi = true }, new Iade.clsSiparisSatir { Miktar = 10, Fiyat = 10, KdvOran = 20 } } };
            var sevk = new Sevk.clsFisB { Satirlar = new List<Sevk.clsSiparisSatir> { new Sevk.clsSiparisSatir { Miktar = 10, Fiyat = 10, KdvOran = 20, visi = true }, new Sevk.clsSiparisSatir { Miktar = 10, Fiyat = 10, KdvOran = 20 } } };
            var rezerv = new Rezerv.clsFisB { Satirlar = new List<Rezerv.clsSiparisSatirs> { new Rezerv.clsSiparisSatirs { Miktar = 10, Fiyat = 10, KdvOran = 20, visi = true }, new Rezerv.clsSiparisSatirs { Miktar = 10, Fiyat = 10, KdvOran = 20 } } };
            // visi is left false on each second line, so only 10 × 10 = 100 at 20 % counts, in all
            // four slip classes.
            Assert.Equal(new[] { 20.0, 120.0 }, new[] { kabul.KdvToplam, kabul.Net });
            Assert.Equal(new[] { 20.0, 120.0 }, new[] { iade.KdvToplam, iade.Net });
            Assert.Equal(new[] { 20.0, 120.0 }, new[] { sevk.KdvToplam, sevk.Net });
            Assert.Equal(new[] { 20.0, 120.0 }, new[] { rezerv.KdvToplam, rezerv.Net });
        }

        [Fact]
        public void RezervFisEkle_UretimTuketimFisininLotuKendiSatirinaBaglanir()
        {
            // A 1819 slip stores its line's TURU as the line's SIPARIS_BASLIK_ID (here 20).
            int birim = Yardimci.Sql("INSERT INTO LANRERO_{0}_MALZEME_BIRIMI (ITEM_ID, KODU, ANABIRIM, CARPAN1, CARPAN2) VALUES (7, 'KG', 1, 1, 1); SELECT SCOPE_IDENTITY()");
            var satir = new Rezerv.clsSiparisSatirs { ItemID = 7, BirimID = birim, Miktar = 50, visi = true, SeriLot = true, SIPARIS_BASLIK_ID = 20, SeriLotlar = new List<Rezerv.clsSeriLot> { new Rezerv.clsSeriLot { LotNo = "U-1", Miktar = 50 } } };

            // The slip is saved with false as the second argument, and the returned value is the
            // header ID.
            int id = Rezerv.clsRezervIslemleri.Instance.FisEkle(new Rezerv.clsFisB { TUR = 1819, FIS_NO = "URT999999", TARIH = DateTime.Today, AMBAR_ID1 = 1, Satirlar = new List<Rezerv.clsSiparisSatirs> { satir } }, false);

            Assert.True(id > 0, MyConnect.Instance.exp?.Message);
            // The lot is found through a line whose TURU is 20, which shows it was attached to
            // this slip's own line.
            Assert.Equal(1, Say("SELECT COUNT(*) FROM LANRERO_{0}_SERILOT AS SL INNER JOIN LANRERO_{0}_FSATIR AS FS ON SL.SATIR_ID = FS.ID WHERE FS.BASLIK_ID = " + id + " AND FS.TURU = 20 AND SL.LOT_NO = 'U-1'"));
        }

        /// <summary>
        /// A second line that can't be stored, because of a 5000-character customer stock code,
        /// fails the whole save: no ID comes back, the error is kept, and no header or first line
        /// is left.
        /// </summary>
        [Fact]
        public void FisEkle_SatirYazilamazsa_HicbirSeyBirakmaz()
        {
            // Whole-table counts are taken before the save, and they must be the same after it.
            int oncekiBaslik = Say("SELECT COUNT(*) FROM LANRERO_{0}_FBASLIK");
            int oncekiSatir = Say("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR");
            var iyi = new clsSiparisSatir { ItemID = 7, BirimID = 1, Miktar = 5, visi = true };
            var bozuk = new clsSiparisSatir { ItemID = 8, BirimID = 1, Miktar = 5, visi = true, MusteriStokKodu = new string('X', 5000) };

            int id = clsStokFisiIslemleri.Instance.FisEkle(Fis("SAI999999", iyi, bozuk));

            Assert.Equal(0, id);
            Assert.NotNull(MyConnect.Instance.exp);
            Assert.Equal(oncekiBaslik, Say("SELECT COUNT(*) FROM LANRERO_{0}_FBASLIK"));
            Assert.Equal(oncekiSatir, Say("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR"));
        }

        /// <summary>
        /// A 500-character lot number that follows a good lot fails the save, and the header, the
        /// line and the first lot are all rolled back.
        /// </summary>
        [Fact]
        public void FisEkle_LotYazilamazsa_HicbirSeyBirakmaz()
        {
            int oncekiBaslik = Say("SELECT COUNT(*) FROM LANRERO_{0}_FBASLIK");
            int oncekiSatir = Say("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR");
            int oncekiLot = Say("SELECT COUNT(*) FROM LANRERO_{0}_SERILOT");
            var satir = new clsSiparisSatir
            {
                ItemID = 7, BirimID = 1, Miktar = 250, visi = true, SeriLot = true,
                SeriLotlar = new List<clsSeriLot> { new clsSeriLot { LotNo = "L-1", Miktar = 150 }, new clsSeriLot { LotNo = new string('L', 500), Miktar = 100 } }
            };

            int id = clsStokFisiIslemleri.Instance.FisEkle(Fis("SAI999998", satir));

            Assert.Equal(0, id);
            Assert.NotNull(MyConnect.Instance.exp);
            Assert.Equal(oncekiBaslik, Say("SELECT COUNT(*) FROM LANRERO_{0}_FBASLIK"));
            Assert.Equal(oncekiSatir, Say("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR"));
            Assert.Equal(oncekiLot, Say("SELECT COUNT(*) FROM LANRERO_{0}_SERILOT"));

            // The dispatch note's slip, the same way.
            var sevkSatiri = new Sevk.clsSiparisSatir
            {
                ItemID = 7, BirimID = 1, Miktar = 250, visi = true, SeriLot = true,
                SeriLotlar = new List<Sevk.clsSeriLot> { new Sevk.clsSeriLot { LotNo = "L-1", Miktar = 150 }, new Sevk.clsSeriLot { LotNo = new string('L', 500), Miktar = 100 } }
            };
            // The dispatch-note writer also returns 0 and leaves all three counts as they were.
            Assert.Equal(0, Sevk.clsStokFisiIslemleri.Instance.FisEkle(new Sevk.clsFisB { TUR = 7, FIS_NO = "IRS999998", TARIH = DateTime.Today, AMBAR_ID1 = 1, Satirlar = new List<Sevk.clsSiparisSatir> { sevkSatiri } }));
            Assert.Equal(oncekiBaslik, Say("SELECT COUNT(*) FROM LANRERO_{0}_FBASLIK"));
            Assert.Equal(oncekiSatir, Say("SELECT COUNT(*) FROM LANRERO_{0}_FSATIR"));
            Assert.Equal(oncekiLot, Say("SELECT COUNT(*) FROM LANRERO_{0}_SERILOT"));
        }
    }
}
