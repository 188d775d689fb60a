/*
 * Holds the settings handed in through the page's InitParams. Load copies five named entries into
 * private strings and puts an empty string where a name is missing. The getters and the two checks
 * then read those strings. Before Load runs, every value is empty, so HasPassword and IsExpired
 * are both false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SilverlightControls
{
    /// <summary>
    /// The settings that the page's InitParams hand in; a missing one is empty.
    /// </summary>
    public class Config
    {
        private string str1 = "";
        private string str2 = "";
        private string fbVersion = "";
        private string password = "";
        private string expiry = "";

        public string Str1
        {
            get { return str1; }
        }

        public string Str2
        {
            get { return str2; }
        }

        public string FBVersion
        {
            get { return fbVersion; }
        }

        public bool HasPassword
        {
            // A Password entry that is present but empty counts as no password.
            get { return password.Length > 0; }
        }

        /// <summary>
        /// The expiry date is yyyy-MM-dd; it has passed from the day after it.
        /// </summary>
        public bool IsExpired
        {
            // ParseExact gives midnight of the expiry day, and Today gives midnight of the local
            // current day, so the comparison is by whole days. A non-empty value not in that exact
            // form throws FormatException on every read.
            get { return expiry.Length > 0 && DateTime.ParseExact(expiry, "yyyy-MM-dd", CultureInfo.InvariantCulture) < DateTime.Today; }
        }

        public bool CheckPassword(string text)
        {
            // This is an exact, case-sensitive match, so with no password set only empty text
            // passes.
            return text == password;
        }

        internal void Load(IDictionary<string, string> initParams)
        {
            str1 = Get(initParams, "Str1");
            str2 = Get(initParams, "Str2");
            fbVersion = Get(initParams, "FBVersion");
            password = Get(initParams, "Password");
            expiry = Get(initParams, "Expiry");
        }

        private static string Get(IDictionary<string, string> initParams, string name)
        {
            string value;
            // A key that is present keeps its value as given, including any spaces.
            return initParams.TryGetValue(name, out value) ? value : "";
        }
    }
}
