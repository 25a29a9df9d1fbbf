/*
 * Key/value pair of strings; either one may be null when unset.
 */
namespace MedAP_data
{
    public class stp_listValues_getValidValuesTrad_Result
    {
        public string strKey { get; set; }
        public string strVal { get; set; }
    }
}
