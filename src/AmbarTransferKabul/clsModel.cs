/*
 * Plain property bag for one material line, with no logic. Sekil, Yuzey, CapKalinlik and EnEt
 * match the inputs formulGetir takes, and DETAYLAR carries the line's clsLot entries. Nothing here
 * fills or checks these values.
 */
using System;
using System.Collections.Generic;
using MyLibrary;

namespace VALSAVIO.AmbarTransferKabul
{
    public class clsModel
    {
        public int ID { get; set; }
        public string UrunKodu { get; set; }
        public string Tedarikci { get; set; }
        public string Mensei { get; set; }
        public string Sekil { get; set; }
        public string Yuzey { get; set; }
        public string Kalite { get; set; }
        public Double EnEt { get; set; }
        public Double CapKalinlik { get; set; }
        public Double ToplamAgirlik { get; set; }
        public Double TahminiBoyAraligi { get; set; }
        public bool Lot { get; set; }
        public List<clsLot> DETAYLAR { get; set; }
        public bool ONAYLANDIMI { get; set; }
    }
}
