/*
 * Rate record in which iva is a double and the two flags default to false.
 */
namespace MedAP_data
{
    public class VAT
    {
        public int C_iva { get; set; }
        public double iva { get; set; }
        public string descrizione { get; set; }
        public bool enabled { get; set; }
        public bool splitPay { get; set; }
    }
}
