/*
 * Reports the outcome of a batch of JSON transactions and keeps each failed one with its status
 * code, description and reply text.
 */
using System.Collections.Generic;

namespace MireRio.DataContracts.Maximo
{
    public class MaximoResponse
    {
        public MaximoResponse()
        {
            // Failures starts as an empty list, so callers can add to it without a null check.
            this.Failures = new List<MaximoTransaction>();
        }
        public bool Success { get; set; }
        public string Message { get; set; }
        public List<MaximoTransaction> Failures { get; set; }
    }

    public class MaximoTransaction
    {
        public string TransactionJson { get; set; }
        public int StatusCode { get; set; }
        public string StatusDescription { get; set; }
        public string Response { get; set; }
    }
}
