using MyLibrary;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VALSAVIO.Genel;

namespace VALSAVIO
{
    /// <summary>
    /// Arta kalan lot paketi: iki frmArtikLotPaketleri formunun gridindeki bir satır.
    /// Formlar sütunlara sırayla eriştiği için özelliklerin sırası önemlidir (0 UrunID ... 12 SekilId).
    /// </summary>
    public class clsArtikLotModal
    {
        public int UrunID { get; set; }
        public int BirimID { get; set; }
        public bool Isaret { get; set; }
        public string Sekil { get; set; }
        public string Yuzey { get; set; }
        public string Kalite { get; set; }
        public double CapKalinlik { get; set; }
        public double EnEt { get; set; }
        public string LotNo { get; set; }
        public double Miktar { get; set; }
        public double Boy { get; set; }
        public double Adet { get; set; }
        public int SekilId { get; set; }

        /// <summary>
        /// Bir irsaliyeden çıkan ve stokta kalanı olan lotlar (clsDepoLotBalans), rafa geri konacak paketler olarak.
        /// </summary>
        public static List<clsArtikLotModal> IrsaliyeninKalanLotlari(int irsaliyeID)
        {
            return MalSevkiyatYonetimi.clsDepoLotBalans.instance.VeriGetir(irsaliyeID).Select(x => new clsArtikLotModal
            {
                UrunID = x.ID,
                BirimID = x.BirimID,
                Sekil = x.Sekil,
                Yuzey = x.Yuzey,
                Kalite = x.Kalite,
                CapKalinlik = x.CapKalinlik,
                EnEt = x.EnEt,
                LotNo = x.LotNo,
                Miktar = x.Kilo,
                Boy = x.Boy,
                Adet = 1,
                SekilId = MyConnect.Instance.ExecuteScalar_Int(clsGenel.MyConnect, string.Format("SELECT SEKIL_ID FROM LANRERO_{0}_MALZEME WHERE ID = @ID", clsGenel.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, out MyConnect.Instance.exp,
                    new MyConnect.KomutArgumanlari { Parametre = x.ID, ParametreAdi = "@ID" })
            }).ToList();
        }
    }
}
