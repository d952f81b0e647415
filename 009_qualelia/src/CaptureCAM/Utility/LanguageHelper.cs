using System;
using System.Globalization;
using System.Threading;

namespace qualelia.CaptureCAM.Utility
{
    public static class LanguageHelper
    {
        /// <summary>
        /// Run this method to set the language based on command line arguments
        /// The thread language is only set when a "/LANG:" argument is found
        /// </summary>       
        public static void SetupLanguage(string[] args)
        {
            string tryLanguage;
            for (int i = 0; i < args.Length; i++)
            {
                string check = args[i].ToUpper();
                if (check.StartsWith("/LANG:"))
                {
                    tryLanguage = args[i].Substring(6, check.Length - 6);
                    SetupLanguage(tryLanguage);
                    break;
                }
            }
        }

        /// <summary>
        /// Set the thread UI culture based on a 2 letter language abbreviation
        /// </summary>
        public static bool SetupLanguage(string language)
        {
            if (string.IsNullOrEmpty(language))
                return false;
            language = language.ToLower();
            if (language.IndexOf('-') < 0)
            {
                if (language == "en")
                    language = "en-us"; //make sure the US flavor of English gets correct formats
                else
                    language += "-" + language; //suppose that culture name equals language name
            }
            //try to set threadlanguage, this will thrown an exception if not succesful
            try
            {
                CultureInfo p = new CultureInfo(language);
                Thread.CurrentThread.CurrentUICulture = p;                
                CultureInfo.DefaultThreadCurrentUICulture = p;
                return true;
            }
            catch (Exception)
            {
                //ignore any language setup probs
            }
            return false;
        }
    }
}
