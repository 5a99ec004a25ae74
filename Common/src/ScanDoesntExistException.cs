/*
 * Exception type carrying no message or data; only its type distinguishes it.
 */
namespace Common
{
    using System;

    public class ScanDoesntExistException : Exception
    {
        public ScanDoesntExistException() { }
    }
}
