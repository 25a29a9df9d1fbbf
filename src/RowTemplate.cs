/*
 * Row shape whose decimal amounts are not Nullable, so unset values read as 0 rather than null.
 */
namespace MedAP_data
{
    public class RowTemplate
    {
        public int IdxRigheFatt { get; set; }
        public string Descrizione { get; set; }
        public decimal importo { get; set; }
        public decimal netto { get; set; }
        public decimal iva { get; set; }
    }
}
