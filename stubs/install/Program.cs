// Stand-in for the main application's installer: creates the application's key and stores its start path.
using Microsoft.Win32;
using WC7WordButtonAddin;

namespace Install
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string appKeyPath = WCRegistry.RegSoftware + "\\" + WCRegistry.RegistryMainKey + "\\" + WCRegistry.RegistryAppName;
            using (RegistryKey appKey = Registry.CurrentUser.CreateSubKey(appKeyPath))
            {
                appKey.SetValue(WCRegistry.RegistryValueWCStartPath, args[0]);
            }
        }
    }
}
