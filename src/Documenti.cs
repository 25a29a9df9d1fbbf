/*
 * Carries one row of the context's Documenti set, with the customer's address and tax data beside
 * the totals; the model reads whole rows, but its insert and update stored procedures receive only
 * idxDoc, anno, num, idxCli, tipo, emesso and ritenuta.
 */
using System;

namespace MedAP_data
{
    public class Documenti
    {
        public int idxDoc { get; set; }
        /// <summary>
        /// DocumentiGiorno matches this by equality with the DateTime it is given, so a row whose
        /// stored time of day differs is left out.
        /// </summary>
        public Nullable<System.DateTime> emesso { get; set; }
        public string Gruppo { get; set; }
        public string RagSoc { get; set; }
        public int num { get; set; }
        public int anno { get; set; }
        public Nullable<int> Trim { get; set; }
        public Nullable<int> Mese { get; set; }
        public decimal netto { get; set; }
        public decimal iva { get; set; }
        public decimal importo { get; set; }
        public string tipo { get; set; }
        public int idxCli { get; set; }
        public decimal totPagato { get; set; }
        public decimal totScadenze { get; set; }
        public string Descrizione { get; set; }
        public double ritenuta { get; set; }
        public decimal CostiAss { get; set; }
        public string indirizzo { get; set; }
        public string localita { get; set; }
        public string Cap { get; set; }
        public string prov { get; set; }
        public string CF { get; set; }
        public string pIva { get; set; }
        public string Pagamento { get; set; }
        public string Note { get; set; }
    }
}
