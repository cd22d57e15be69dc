using System.Collections.Generic;
using System.Linq;

namespace VALSAVIO.Model
{
    /// <summary>
    /// Bir siparişin sevk edilecek hazır parçaları; clsCikisIslemleri.FisOlustur bundan irsaliye yazar.
    /// Toplamlar MalSevkiyatYonetimi.clsFisB gibi hesaplanır (ekstra yok, GenelToplam = Toplam).
    /// </summary>
    public class SevkiyataHazirlar
    {
        /// <summary>Sipariş başlığının ID'si (SIPARIS_B.ID).</summary>
        public int ID { get; set; }
        /// <summary>Yazılan irsaliyenin FBASLIK.ID'si; 0 ise yazılamadı.</summary>
        public int KayitID { get; set; }
        public string SiparisNo { get; set; }
        public string Musteri { get; set; }
        public string PersonelAciklamasi { get; set; }
        public List<HazirdaBekleyenler> Satirlar { get; set; }

        public decimal Toplam { get { return Satirlar.Sum(x => x.Hesap); } }
        public decimal GenelToplam { get { return Toplam; } }
        public decimal KdvToplam { get { return Satirlar.Sum(x => x.KdvTutar); } }
        public decimal Net { get { return GenelToplam + KdvToplam; } }
    }
}
