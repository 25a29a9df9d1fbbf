/*
 * Result row with the same totals as stp_ResMensFilt_Result plus a giorno date; only anno is
 * non-Nullable, so every other field may be null.
 */
using System;

namespace MedAP_data
{
    public class stp_ResGiornFilt_Result
    {
        public int anno { get; set; }
        public Nullable<int> mese { get; set; }
        public Nullable<System.DateTime> giorno { get; set; }
        public Nullable<int> numDoc { get; set; }
        public Nullable<decimal> totNetto { get; set; }
        public Nullable<decimal> totIva { get; set; }
        public Nullable<decimal> totImporto { get; set; }
    }
}
