using System;
using Dymo;

namespace Examples
{
    /// <summary>
    /// 006_Dymo: opens a member card label and picks the printer, as a label caller does; without
    /// the Dymo label software the add-in cannot be created and the example says so.
    /// </summary>
    public static class DymoLabel
    {
        public static void Run()
        {
            try
            {
                IDymoAddIn4 addIn = new DymoAddInClass();
                Console.WriteLine("Label opened: " + addIn.Open("MemberCard.label"));
                Console.WriteLine("Printers: " + addIn.GetDymoPrinters());
            }
            catch (Exception e)
            {
                Console.WriteLine("No Dymo label software here (" + e.GetType().Name + ": " + e.Message + ")");
            }
        }
    }
}
