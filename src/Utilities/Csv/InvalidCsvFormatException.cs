/*
 * Exception raised when text does not match the expected CSV layout, optionally wrapping the
 * underlying cause.
 */
using System;

namespace Soltera.Utilities.Csv
{
    public class InvalidCsvFormatException : Exception
    {
        public InvalidCsvFormatException(string message) 
            : base(message)
        {
        }

        public InvalidCsvFormatException(string message, Exception ex) 
            : base(message, ex)
        {
        }
    }
}
