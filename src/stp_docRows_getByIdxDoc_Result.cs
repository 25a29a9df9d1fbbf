/*
 * Result row with the same property names and types as RigheDoc, so values copy across one-to-one
 * without conversion; only IdxRigheFatt and the strings are non-Nullable.
 */
using System;

namespace MedAP_data
{
    public class stp_docRows_getByIdxDoc_Result
    {
        public int IdxRigheFatt { get; set; }
        public Nullable<int> IdxFatt { get; set; }
        public Nullable<int> idxDoc { get; set; }
        public string Descrizione { get; set; }
        public string um { get; set; }
        public Nullable<decimal> prezzoUm { get; set; }
        public Nullable<int> qta { get; set; }
        /// <summary>
        /// This is a float, unlike the double iva and the decimal amounts.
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
