/*
 * Holds one string key and value pair.
 */
using System.Web;


namespace AlertUpdate.Models
{
    public class SnowAlert
    {
        public string snowKey { get; set; }
        public string snowValue { get; set; }
    }
}
