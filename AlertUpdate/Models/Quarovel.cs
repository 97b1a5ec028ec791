/*
 * Encrypts and decrypts short strings with Triple DES keyed by an MD5 hash of a passphrase, and
 * uses that decryption to read a hyphen-separated license key into a numeric code and an expiry
 * date. CheckLicense and GetLicenseExpire read the stored key from SiteGlobal.Splinter, while
 * InstallKey checks a key passed in and also compares ScomObjects.GetAgentCount with a limit
 * chosen by the code. Codes 1 to 99 are Trial and must not be past expiry; codes 100 to 4001 are
 * Full and stay valid for a 30-day allowance after expiry.
 */
using Microsoft.EnterpriseManagement;
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Mvc;


namespace AlertUpdate.Models
{
    public class Quarovel
    {
        public string LicenseType { get; set; }
        public DateTime DateExpires { get; set; }
        public int NumberOfAgents { get; set; }
        public string LicenseKey { get; set; }
        public int NumberKey { get; set; }
        public bool LicenseValid { get; set; }
        /// <summary>
        /// Whole days until DateExpires, rounded up: 1.2 days ahead gives 2, 0.5 days past gives 0,
        /// and 1.5 days past gives -1.
        /// </summary>
        public int NumberOfDayRemaining { get; set; }


        /// <summary>
        /// The 16-byte MD5 digest of Key serves as a two-key Triple DES key, and the provider's
        /// default padding fills the last 8-byte block. Characters outside ASCII become '?' when
        /// encoded, so they do not survive a round trip through TurtleOut.
        /// </summary>
        public static string TurtleIn(string Plaintext, string Key)
        {
            byte[] keyArray = new byte[0];
            byte[] resultArray = new byte[0];

            TripleDESCryptoServiceProvider des3 = new TripleDESCryptoServiceProvider();
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            des3.Key = hashmd5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(Key));
            des3.Mode = CipherMode.ECB;

            ICryptoTransform cTransform = des3.CreateEncryptor();
            keyArray = System.Text.Encoding.ASCII.GetBytes(Plaintext);
            resultArray = cTransform.TransformFinalBlock(keyArray, 0, keyArray.Length);
            //Return the encrypted data into unreadable string format
            return Convert.ToBase64String(resultArray);
        }


        /// <summary>
        /// Reverses TurtleIn only when given the same Key. Bad Base64 throws FormatException, and a
        /// wrong Key or damaged text normally fails the padding check with CryptographicException,
        /// so license parsing fails with an exception rather than a blank value.
        /// </summary>
        public static string TurtleOut(string base64Text, string Key)
        {

            byte[] keyArray = new byte[0];
            byte[] resultArray = new byte[0];

            TripleDESCryptoServiceProvider des3 = new TripleDESCryptoServiceProvider();
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            des3.Key = hashmd5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(Key));
            des3.Mode = CipherMode.ECB;

            ICryptoTransform cTransform = des3.CreateDecryptor();
            keyArray = Convert.FromBase64String(base64Text);
            resultArray = cTransform.TransformFinalBlock(keyArray, 0, keyArray.Length);
            return System.Text.Encoding.ASCII.GetString(resultArray);

        }


        /// <summary>
        /// Checks the stored key without counting agents and reports an invalid result to the
        /// Windows event logs rather than as an alert. An empty key leaves the Trial and invalid
        /// defaults, and a code outside 1 to 4001 stays invalid without throwing, unlike
        /// InstallKey.
        /// </summary>
        public static Quarovel CheckLicense()
        {
            Quarovel rrr = new Quarovel();
            rrr.LicenseKey = SiteGlobal.Splinter;
            rrr.LicenseValid = false;
            rrr.LicenseType = "Trial";

            if (rrr.LicenseKey != "")
            {
                // The culture is set for the whole current thread, so the decrypted date is read
                // with US conventions and later formatting on this thread also uses en-US.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // parts[0] holds the encrypted code and parts[1] the encrypted date; splitting on
                // '-' works because Base64 output never contains a hyphen, and a key with no
                // hyphen throws at parts[1].
                string[] parts = rrr.LicenseKey.Split('-');
                rrr.NumberKey = Convert.ToInt32(Quarovel.TurtleOut(parts[0], "ENCRYPTION_KEY_PLACEHOLDER"));
                rrr.DateExpires = Convert.ToDateTime(Quarovel.TurtleOut(parts[1], "ENCRYPTION_KEY_PLACEHOLDER"));
                rrr.NumberOfDayRemaining = Convert.ToInt32(Math.Ceiling((rrr.DateExpires - DateTime.Now).TotalDays));
                // Example: code 42 with 3 days left is a valid Trial, but with 0 left it is not;
                // code 500 stays a valid Full license at -29 days but not at -30.
                if (rrr.NumberKey >= 1 && rrr.NumberKey < 100)
                {
                    rrr.LicenseType = "Trial";
                    if (rrr.NumberOfDayRemaining > 0)
                    {
                        rrr.LicenseValid = true;
                    }
                }
                else if (rrr.NumberKey >= 100 && rrr.NumberKey <= 4001)
                {
                    rrr.LicenseType = "Full";
                    if (rrr.NumberOfDayRemaining > -30)
                    {   
                        rrr.LicenseValid = true;
                    }
                }
            }

            // Lets not bog down the SCOM environment with alerts about the license, using the windows application logs will suffice
            if (rrr.LicenseValid == false)
            {
                CreateErrorEventLog("SCOM To ServiceNow Connector License Expired. Go to http://www.vendor-shop.example/shop to purchase or renew license", 999);
                Common.LogEvent("SCOM To ServieNow Connector License Expired. Alerts are no longer being processed.  Go to http://www.vendor-shop.example/shop to purchase or renew license",
                  System.Diagnostics.EventLogEntryType.Error, 99);

            }

            return rrr;
        }


        /// <summary>
        /// Registers the source in the Application log the first time, which needs administrative
        /// rights, then writes an error entry with the given event id.
        /// </summary>
        public static void CreateErrorEventLog(string eventInfo, int eventNumber)

        {
            string sLogName = "Application";
            string sSourceName = "SCOM To ServiceNow Connector";

            if (!System.Diagnostics.EventLog.SourceExists(sSourceName))
                System.Diagnostics.EventLog.CreateEventSource(sSourceName,
                                         sLogName);

            System.Diagnostics.EventLog.WriteEntry(sSourceName, eventInfo,
                                     System.Diagnostics.EventLogEntryType.Error,
                                     eventNumber);



        }

        /// <summary>
        /// Runs the same parse as CheckLicense with no type or validity check. An empty key returns
        /// 0, the int default, which Settings.GetSettings shows as 0 days left.
        /// </summary>
        public static int GetLicenseExpire()
        {
            Quarovel rrr = new Quarovel();
            rrr.LicenseKey = SiteGlobal.Splinter;

            if (rrr.LicenseKey != "")
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                string[] parts = rrr.LicenseKey.Split('-');
                rrr.NumberKey = Convert.ToInt32(Quarovel.TurtleOut(parts[0], "ENCRYPTION_KEY_PLACEHOLDER"));
                rrr.DateExpires = Convert.ToDateTime(Quarovel.TurtleOut(parts[1], "ENCRYPTION_KEY_PLACEHOLDER"));
                rrr.NumberOfDayRemaining = Convert.ToInt32(Math.Ceiling((rrr.DateExpires - DateTime.Now).TotalDays));
            }

            return rrr.NumberOfDayRemaining;
        }



        /// <summary>
        /// Returns the result without storing the key. Null or empty input gives an invalid Trial
        /// without querying agents; a code below 1 or above 4001 throws.
        /// </summary>
        public static Quarovel InstallKey(string Key)
        {
            Quarovel rrr = new Quarovel();
            rrr.LicenseKey = Key;
            rrr.LicenseValid = false;
            rrr.LicenseType = "Trial";

            if (!String.IsNullOrEmpty(rrr.LicenseKey))
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                string[] parts = rrr.LicenseKey.Split('-');
                rrr.NumberKey = Convert.ToInt32(Quarovel.TurtleOut(parts[0], "ENCRYPTION_KEY_PLACEHOLDER"));
                rrr.DateExpires = Convert.ToDateTime(Quarovel.TurtleOut(parts[1], "ENCRYPTION_KEY_PLACEHOLDER"));
                rrr.NumberOfDayRemaining = Convert.ToInt32(Math.Ceiling((rrr.DateExpires - DateTime.Now).TotalDays));


                rrr.NumberOfAgents = ScomObjects.GetAgentCount();


                if (rrr.NumberKey >= 1 && rrr.NumberKey < 100)
                {
                    rrr.LicenseType = "Trial";
                    if (rrr.NumberOfDayRemaining > 0)
                    {

                        rrr.LicenseValid = true;
                    }
                }
                else if (rrr.NumberKey >= 100 && rrr.NumberKey <= 4001)
                {
                    rrr.LicenseType = "Full";
                    if (rrr.NumberOfDayRemaining > -30)
                    {
                        // These tiers are separate ifs, so a code in two ranges passes if either
                        // limit is met: code 2001 with 3000 agents fails the <1500 tier but passes
                        // the <5000 one.
                        if (rrr.NumberKey >= 100 && rrr.NumberKey <= 1000)
                        {
                            if (rrr.NumberOfAgents < 500)
                            {
                                rrr.LicenseValid = true;
                            }
                        }


                        if (rrr.NumberKey >= 1001 && rrr.NumberKey <= 2001)
                        {
                            if (rrr.NumberOfAgents < 1500)
                            {

                                rrr.LicenseValid = true;
                            }
                        }

                        if (rrr.NumberKey >= 2001 && rrr.NumberKey <= 3001)
                        {
                            if (rrr.NumberOfAgents < 5000)
                            {

                                rrr.LicenseValid = true;
                            }
                        }

                        if (rrr.NumberKey >= 3001 && rrr.NumberKey <= 4001)
                        {
                            if (rrr.NumberOfAgents < 20000)
                            {

                                rrr.LicenseValid = true;
                            }
                        }

                    }
                }
                else
                {
                    throw new Exception("Error! Issue with License.");
                }
            }


            return rrr;
        }
    }
}
