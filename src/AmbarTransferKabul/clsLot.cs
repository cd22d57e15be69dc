/*
 * Plain property bag for one lot, with no logic of its own. clsModel keeps a list of these in
 * DETAYLAR.
 */
using System;

namespace VALSAVIO.AmbarTransferKabul
{
    public class clsLot
    {
        public int ID { get; set; }
        public string LotNo { get; set; }
        public Double ReelBoy { get; set; }
        public Double ReelKilo { get; set; }
        public Double KantarKg { get; set; }
        public bool Yaz { get; set; }
        public bool YazDirildiMi { get; set; }
        public int ADET { get; set; }
    }
}
