/*
 * Holds one order in memory: a header, its lines and each line's lot references, plus the discount
 * and tax arithmetic for them. Each line's net amount comes from Hesap, which applies either a
 * percentage or a fixed discount to quantity times price. The header totals add up only the lines
 * whose visi flag is true, so a line can stay in the list while being left out of the sums. Net is
 * that line total plus the tax on each counted line at that line's own rate.
 */
using MyLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using static MyLibrary.MyConnect;

namespace VALSAVIO.IadeYonetim
{
    public class clsSiparisS
    {
        public int ID { get; set; }
        public int CariID { get; set; }
        public int SevkiyatID { get; set; }
        public string FisKodu { get; set; }
        public string BelgeNo { get; set; }
        public string Aciklamasi { get; set; }
        public DateTime Tarih { get; set; }
        public int Saat { get; set; }
        public int GecerlilikSuresi { get; set; }
        public int AmbarID { get; set; }
        public int Tur { get; set; }
        public string MusteriSiparisNo { get; set; }
        public DateTime TeslimTarihi { get; set; }
        public int EkleyenID { get; set; }
        public DateTime EkleyenTarih { get; set; }
        public int EklenmeSaati { get; set; }
        public int GuncelleyenID { get; set; }
        public DateTime GuncellenenTarih { get; set; }
        public int Mail_Status { get; set; }
        public int GuncellenenSaati { get; set; }
        /// <summary>
        /// Sums Hesap over lines with visi true only. Satirlar must be assigned before this is
        /// read, because Where on a null list throws.
        /// </summary>
        public double Toplam { get { return Satirlar.Where(x => x.visi).Sum(x => x.Hesap); } }
        /// <summary>
        /// Currently the same value as Toplam; Net builds on this property rather than on Toplam
        /// directly.
        /// </summary>
        public double GenelToplam { get { return Toplam; } }
        /// <summary>
        /// Tax is worked out per line at that line's rate, e.g. Hesap 200 at KdvOran 18 adds 36.
        /// When Toplam is zero or negative the loop is skipped and 0 is returned, even if some
        /// lines would carry tax.
        /// </summary>
        public double KdvToplam { get { double kdv = 0; if (Toplam > 0) { foreach (var item in Satirlar.Where(x => x.visi).ToList()) { kdv += item.Hesap * item.KdvOran / 100; } } return kdv; } }
        /// <summary>
        /// Gross amount: the discounted line total plus the tax. With one line of Hesap 200 at 18
        /// percent this gives 236.
        /// </summary>
        public double Net { get { return GenelToplam + KdvToplam; } }
        public int projeID { get; set; }
        public List<clsSiparisSatirS> Satirlar { get; set; }

        /// <summary>
        /// The contact, currency and payment fields below can be set only from inside this
        /// assembly; SiparisGetir fills them from the header row.
        /// </summary>
        public string Mail1 { get; internal set; }
        public string Mail2 { get; internal set; }
        public bool Mail1Chk { get; internal set; }
        public bool Mail2Chk { get; internal set; }
        public string Yetkili2 { get; internal set; }
        public string Yetkili1 { get; internal set; }
        public string Telefon { get; internal set; }


        public string Kur { get; internal set; }
        public double KurOran { get; internal set; }
        public int PesinatOrani { get; internal set; }
        public double PesinatTutari { get; internal set; }
        public DateTime PesinatTarihi { get; internal set; }
        public int BakiyeOdemesi { get; internal set; }
        public string MiktarToleransi { get; internal set; }
        public int TeslimSekli { get; internal set; }
        public string PersonelMesaji { get; internal set; }

        /// <summary>
        /// Cancellation details of the order: who cancelled it, the date, the time as an integer
        /// and the reason.
        /// </summary>
        public int IptalEden { get; set; }
        public DateTime IptalTarihi { get; set; }
        public int IptalSaati { get; set; }
        public string IptalNedeni { get; set; }
        /// <summary>
        /// Deletion details, kept in the same shape as the cancellation fields.
        /// </summary>
        public int Silen { get; set; }
        public DateTime SilmeTarihi { get; set; }
        public int SilmeSaati { get; set; }
        public string SilmeNedeni { get; set; }

        public int UltrasonId { get; set; }
        public int SATICI_ID { get; internal set; }
    }
    public class clsSiparisSatirS
    {
        public int ID { get; set; }
        public int ItemID { get; set; }
        public int BirimID { get; set; }
        public double YuklenenMiktar { get; set; }
        public string Kalite { get; set; }
        public string Kodu { get; set; }
        public string Aciklamasi { get; set; }
        public double Miktar { get; set; }
        public string Birim { get; set; }
        public double Fiyat { get; set; }
        public bool IndirimCesidi { get; set; }
        public double Indirim { get; set; }
        public double KdvOran { get; set; }
        /// <summary>
        /// Tax on this line alone; Hesap 200 at rate 8 gives 16.
        /// </summary>
        public double KdvTutar { get { return Hesap * KdvOran / 100; } }
        /// <summary>
        /// Line amount including tax: Hesap 200 at rate 18 gives 200 * 118 / 100 = 236.
        /// </summary>
        public double Tutar { get { return Hesap * (KdvOran + 100) / 100; } }
        public string MusteriStokKodu { get; set; }
        public DateTime TeslimTarihi { get; set; }
        /// <summary>
        /// When false, the line is left out of Toplam and KdvToplam and Islem reports it as
        /// "Silinecek".
        /// </summary>
        public bool visi { get; set; }
        /// <summary>
        /// Lines with ItemID 0 get an empty label; the others are labelled by visi.
        /// </summary>
        public string Islem => ItemID == 0 ? string.Empty : visi ? "Kaydedilecek." : "Silinecek";
        /// <summary>
        /// Net line amount after the discount. With Miktar 10 and Fiyat 20 the base is 200: a
        /// percentage discount of 10 gives 180, while a fixed discount of 10 gives 190. Nothing
        /// clamps the result, so a fixed discount above 200 makes it negative.
        /// </summary>
        public double Hesap
        {
            get
            {
                double sonuc = 0;
                // IndirimCesidi true means Indirim is a percentage of the line base; false means
                // it is an amount subtracted once from the whole line.
                if (IndirimCesidi)
                    sonuc = (Miktar * Fiyat) - (Miktar * Fiyat) * Indirim / 100;
                else
                    sonuc = (Miktar * Fiyat) - Indirim;
                return sonuc;
            }
        }

        public string UreticiKodu { get; set; }
        public string Ozellik { get; set; }
        public int SatirNo { get; set; }
        public bool Arizalimi { get; set; }
        /// <summary>
        /// Display text for Arizalimi: "EVET" when true, "HAYIR" when false.
        /// </summary>
        public string ArizaliMi { get { return Arizalimi ? "EVET" : "HAYIR"; } }
        public string Tedarikci { get; set; }
        public string Mensei { get; set; }
        public string Sekil { get; set; }
        public string Yuzey { get; set; }
        public double EnEt { get; set; }
        public double CapKalinlik { get; set; }
        public double CikisAdet { get; set; }
        public double SatirKuru { get; set; }
        public int CikilacakLotAdedi { get; set; }
        public string Gui { get; set; }
        public bool SeriLot { get; set; }
        public int adetHafiza { get; set; }
        public string IlaveNot { get; set; }
        public bool TamBoy { get; set; }
        /// <summary>
        /// Lot references for this line. SiparisGetir creates an empty list for each line and then
        /// adds the rows it finds.
        /// </summary>
        public List<clsLot_> REFERANS_LOTLARI { get; set; }
        public string BOYMUKESIMMI { get; set; }
        public string MUSTERIDEISLEMGORDUMU { get; set; }
        public string NAKLIYEODENDIMI { get; set; }
    }
    /// <summary>
    /// One lot reference attached to an order line, with the lot's length and weight and the length
    /// and weight to be taken from it.
    /// </summary>
    public class clsLot_
    {
        public int ID { get; set; }
        public string LotNo { get; set; }
        public double LotBoy { get; set; }
        public double LotKilo { get; set; }
        public double CikilacakBoy { get; set; }
        public double CikilacakKilo { get; set; }
        public int Adet { get; set; }
        /// <summary>
        /// Selection flag; SiparisGetir never sets it, so loaded lots start unselected.
        /// </summary>
        public bool Sec { get; set; }
        public string Gui { get; set; }
    }
}
