/*
 * Per-document VAT summary rows; the model filters them by Idxfatt when given a positive id and
 * sorts them by RN.
 */
using System;

namespace MedAP_data
{
    public class ResocontoIvaFatt
    {
        public long RN { get; set; }
        public Nullable<int> Idxfatt { get; set; }
        public Nullable<double> iva { get; set; }
        public Nullable<decimal> imponibile { get; set; }
        public Nullable<decimal> imposta { get; set; }
        public Nullable<decimal> totale { get; set; }
    }
}
