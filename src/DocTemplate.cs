/*
 * Carries the rows the model lists from the context's DocTemplate set, ordered by Descrizione; its
 * eighteen fields match the first eighteen of Documenti, without the customer address, tax codes,
 * payment and note that Documenti adds.
 */
using System;

namespace MedAP_data
{
    public class DocTemplate
    {
        public int idxDoc { get; set; }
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
    }
}
