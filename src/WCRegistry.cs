/*
 * Reads and writes Word Cleaner 7 settings stored under
 * HKEY_CURRENT_USER\SOFTWARE\Velmevio\WordCleaner7. Each getter and setter first opens the
 * application key through GetWCMainKey, which shows a message box and returns null when that key
 * is absent, and closes the key after a single read or write. A missing key or value is reported
 * as an empty string, so callers treat empty as "not set". Booleans are written through SetValue,
 * which stores them as the strings "True" or "False", and are read back by comparing with "True".
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;


namespace WC7WordButtonAddin
{
    public class WCRegistry
    {
        public static string RegSoftware = "SOFTWARE";
        public static string RegistryMainKey = "Velmevio";
        public static string RegistryAppName = "WordCleaner7";
        public static string RegistryValueWCStartPath = "WCStartPath";
        public static string RegistryValueAddinTemplate = "AddinTemplate";
        public static string RegistryValueAddinConvertMessageBox = "AddinConvertMessageBox";
        public static string RegistryValueAddinClipboardMessageBox = "AddinClipboardMessageBox";
        public static string WordCleaner = "Word Cleaner 7";

        /// <summary>
        /// Opens each level writable and closes the parent once the child is open; the caller owns
        /// the returned key and must Close it.
        /// </summary>
        public RegistryKey GetWCMainKey()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(RegSoftware, true);
            RegistryKey mainKey = key.OpenSubKey(RegistryMainKey, true);
            key.Close();
            if (mainKey != null)
            {
                RegistryKey appKey = mainKey.OpenSubKey(RegistryAppName, true);
                mainKey.Close();
                if (appKey != null)
                {
                    return appKey;
                }
            }

            MessageBox.Show(WordCleaner + " not installed.", WordCleaner);
            return null;
        }

        public string GetWCRegistryKey(string keyName)
        {
            RegistryKey wcKey = GetWCMainKey();

            if (wcKey != null)
            {
                // A value that does not exist comes back as null here, which falls through to the
                // empty-string result.
                string keyValue = (string)wcKey.GetValue(keyName);
                wcKey.Close();
                if (keyValue != null)
                {
                    return keyValue;
                }
            }

            // An empty result covers both a missing application key and a missing value, so
            // callers cannot tell the two apart.
            return string.Empty;
        }

        public string GetWCStartPath()
        {
            string startPath = GetWCRegistryKey(RegistryValueWCStartPath);
            if (startPath == string.Empty)
            {
                // If the application key itself is missing, the user sees two message boxes: "not
                // installed" first, then this one.
                MessageBox.Show(WordCleaner + " registry start path setting not found. Please reinstall " + WordCleaner, WordCleaner);
                return string.Empty;
            }

            return startPath;
        }

        public string GetAddinTemplate()
        {
            // On the first read with no stored value, the default is written to the registry and
            // returned, so later reads find it.
            string template = GetWCRegistryKey(WCRegistry.RegistryValueAddinTemplate);
            if (template == string.Empty)
            {
                // no template value set yet so set the default
                RegistryKey wcKey = GetWCMainKey();
                if (wcKey != null)
                {
                    // default template...
                    string defaultTemplate = "Convert to HTML";
                    wcKey.SetValue(WCRegistry.RegistryValueAddinTemplate, defaultTemplate);
                    wcKey.Close();

                    return defaultTemplate;
                }

                return string.Empty;
            }
            else
            {
                return template;
            }
        }

        public void SetAddinTempalte(string template)
        {
            RegistryKey wcKey = GetWCMainKey();
            if (wcKey != null)
            {
                wcKey.SetValue(WCRegistry.RegistryValueAddinTemplate, template);
                wcKey.Close();
            }
        }

        public void SetRegistryKeyBool(string keyName, bool value)
        {
            RegistryKey wcKey = GetWCMainKey();
            if (wcKey != null)
            {
                wcKey.SetValue(keyName, value);
                wcKey.Close();
            }
        }

        public bool GetRegistryKeyBool(string keyName)
        {
            string val = GetWCRegistryKey(keyName);
            // The match is exact and case-sensitive, so "true", a missing value or an empty string
            // all give false.
            if (val == "True")
            {
                return true;
            }

            return false;
        }


    }
}
