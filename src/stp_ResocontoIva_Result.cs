/*
 * Result row in which every field except the long RN is Nullable; the double iva needs a cast
 * before it can be combined with the decimal amounts.
 */
using System;

namespace MedAP_data
{
    public class stp_ResocontoIva_Result
    {
        public long RN { get; set; }
        public Nullable<int> Idxfatt { get; set; }
        public Nullable<double> iva { get; set; }
        public Nullable<decimal> imponibile { get; set; }
        public Nullable<decimal> imposta { get; set; }
        public Nullable<decimal> totale { get; set; }
    }
}
