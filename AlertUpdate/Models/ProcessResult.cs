/*
 * Pairs a success flag with a message to report the outcome of an operation.
 */
using System.Web;

namespace AlertUpdate.Models
{
    public class ProcessResult
    {

        public bool Successful { get; set; }
        public string Message { get; set; }

    }
}
