/*
 * Appends trace messages, one line each, to a shared static StringBuilder while saveText is true.
 */
using System;

namespace SilverlightControls
{
    public class Log
    {
        public static bool saveText = true;
        public static System.Text.StringBuilder text = new System.Text.StringBuilder();

        public static void Info(string s, params object[] args)
        {
            // Formatting happens here, so placeholders that don't match args throw
            // FormatException.
            Info(String.Format(s, args));
        }

        public static void Info(string s)
        {
            Trace(s);
        }

        public static void Exception(Exception ex)
        {
            // Keeps only the message, not the exception type or stack trace.
            Trace(ex.Message);
        }

        private static void Trace(string s)
        {
            if (saveText)
                text.AppendLine(s);
        }
    }
}
