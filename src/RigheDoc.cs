/*
 * Mutable record for one row with no behavior; apart from IdxRigheFatt and the strings, every
 * field is Nullable and reads as null when unset.
 */
using System;

namespace MedAP_data
{
    public class RigheDoc
    {
        public int IdxRigheFatt { get; set; }
        public Nullable<int> IdxFatt { get; set; }
        public Nullable<int> idxDoc { get; set; }
        public string Descrizione { get; set; }
        public string um { get; set; }
        public Nullable<decimal> prezzoUm { get; set; }
        public Nullable<int> qta { get; set; }
        /// <summary>
        /// The float sconto and the double iva need explicit casts before they can be mixed with
        /// the decimal amounts.
        /// </summary>
        public Nullable<float> sconto { get; set; }
        public Nullable<int> c_iva { get; set; }
        public Nullable<bool> no_ritenuta { get; set; }
        public Nullable<double> iva { get; set; }
        public Nullable<decimal> netto { get; set; }
        public Nullable<decimal> quotaIva { get; set; }
        public Nullable<decimal> importo { get; set; }
    }
}
