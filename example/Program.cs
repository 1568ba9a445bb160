/*
 * Prints the add-in's stored start path and template, first storing the template named by an
 * optional first argument. It then shows the conversion notice unless its do-not-show flag is set.
 */
using System;
using WC7WordButtonAddin;

namespace Example
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            WCRegistry registry = new WCRegistry();
            if (args.Length > 0)
            {
                // This is stored before the reads below, so they print the new value.
                registry.SetAddinTempalte(args[0]);
            }

            Console.WriteLine("Start path: " + registry.GetWCStartPath());
            Console.WriteLine("Template: " + registry.GetAddinTemplate());
            if (!registry.GetRegistryKeyBool(WCRegistry.RegistryValueAddinConvertMessageBox))
            {
                new MessageBoxForm().ShowMessageBox("The document was converted.", WCRegistry.RegistryValueAddinConvertMessageBox);
            }
        }
    }
}
