namespace VALSAVIO.MalSevkiyatYonetimi
{
    /// <summary>
    /// Slip types (FBASLIK.TUR) that clsStokFisiIslemleri names. The values are those the other
    /// FisEkle copies write as literals; the members whose lots get G_C = 0 (stock in) are in
    /// their G_C = 0 list (1, 2, 3, 19).
    /// </summary>
    public enum FisTipi
    {
        /// <summary>DVR slip (YeniDevirFisNo), a stock entry.</summary>
        Giris = 1,
        /// <summary>URT slip (YeniUretimFisNo), output of production.</summary>
        Cikis = 2,
        /// <summary>SAI slip, the receipt booked against an order (frmMalKabulBasla).</summary>
        Siparis = 3,
        /// <summary>The entry half of the project pair 18/19 (1819).</summary>
        Proje = 19,
        /// <summary>Line type of a warehouse transfer's lines.</summary>
        KonsinyeCikis = 51,
        /// <summary>ATP slip (YeniAmbarTransferFisNo): lines 51, mirror lines 52.</summary>
        AmbarTransfer = 5152,
        /// <summary>Lines take their order header ID as TURU and keep no order link.</summary>
        TeklifSiparisTransferFormu = 1819,
        UretimTuketim = 1819,
    }
}
