/*
 * Holds an array of object strings, one parameter string and one ID, with no behaviour of its own.
 */
using System.Web;
using System.Web.Mvc;

namespace AlertUpdate.Models
{
    public class MMObjects
    {
        public string[] ObjectsForMm { get; set; }
        public string ObjectParameter { get; set; }
        public string ObjectID { get; set; }

    }
}
