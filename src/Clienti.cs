/*
 * Holds one customer row of the context's Clienti set; the model's insert and update upper-case
 * the name, tax code, address fields and birthplace, and blank Pagamento and idxGruppo, before
 * saving.
 */
using System;

namespace MedAP_data
{
    public class Clienti
    {
        public int idxCli { get; set; }
        public string RagSoc { get; set; }
        public string Sesso { get; set; }
        public string POBirth { get; set; }
        public System.DateTime DOBirth { get; set; }
        public string P_iva { get; set; }
        public string C_Fisc { get; set; }
        public string Via { get; set; }
        public string Località { get; set; }
        public string Cap { get; set; }
        public string Provincia { get; set; }
        public string Pagamento { get; set; }
        public string Note { get; set; }
        public string idxGruppo { get; set; }
        public string email { get; set; }
        public string tel { get; set; }
    }
}
