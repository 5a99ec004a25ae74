/*
 * Distinct exception type with no message, data or inner exception.
 */
namespace Common
{
    using System;

    public class ScanNotInQueueException : Exception
    {
        public ScanNotInQueueException() { }
    }
}
