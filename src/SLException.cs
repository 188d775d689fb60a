/*
 * Exception type passing a message, and optionally the causing exception, to the base class.
 */
using System;

namespace SilverlightControls
{
    public class SLException : System.Exception
    {
        public SLException(string message) : base(message)
        {
        }

        public SLException(string message, Exception ex) : base(message, ex)
        {
            
        }
    }
}
