/*
 * Key and value pair returned by the model's list-values stored procedure.
 */
namespace MedAP_data
{
    public class KVPlist
    {
        public string strKey { get; set; }
        public string strVal { get; set; }
    }
}
