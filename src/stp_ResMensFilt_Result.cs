/*
 * Result row holding anno, mese, a count and three decimal totals; every field except anno may be
 * null.
 */
using System;

namespace MedAP_data
{
    public class stp_ResMensFilt_Result
    {
        public int anno { get; set; }
        public Nullable<int> mese { get; set; }
        public Nullable<int> numDoc { get; set; }
        public Nullable<decimal> totNetto { get; set; }
        public Nullable<decimal> totIva { get; set; }
        public Nullable<decimal> totImporto { get; set; }
    }
}
