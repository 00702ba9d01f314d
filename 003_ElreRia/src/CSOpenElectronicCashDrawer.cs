/*
 * Opens the cash drawer either by simulating a function-key press or by calling a native drawer
 * library, as global settings choose.
 */
using System;
using System.Runtime.InteropServices;
using WindowsInput;

namespace ElreRia
{
    class CSOpenElectronicCashDrawer
    {
        [DllImport("MSPOS_USB.dll")]
        static extern uint GetDrawerHandle(byte drawer_number);
        [DllImport("MSPOS_USB.dll")]
        static extern Int32 OpenDrawer(uint handle);

        /// <summary>
        /// Charged sales skip the drawer when OpenCashDrawerOnChargedSale is 0. A
        /// UseFKeyToOpenCashDrawer value from 1 to 12 presses that F key. Any other non-zero value
        /// presses nothing, and in both cases the method returns without touching the native
        /// library.
        /// </summary>
        public void OpenCashDrawer(bool chargedSale)
        {

            // if this is a charged sale and we don't need to open drwr, exit
            if (chargedSale && CSGlobals.OpenCashDrawerOnChargedSale == 0)
                return;

            try
            {
                // open using F keys
                if (CSGlobals.UseFKeyToOpenCashDrawer != 0)
                {
                    switch(CSGlobals.UseFKeyToOpenCashDrawer)
                    {
                        case 1: InputSimulator.SimulateKeyPress(VirtualKeyCode.F1); break;
                        case 2: InputSimulator.SimulateKeyPress(VirtualKeyCode.F2); break;
                        case 3: InputSimulator.SimulateKeyPress(VirtualKeyCode.F3); break;
                        case 4: InputSimulator.SimulateKeyPress(VirtualKeyCode.F4); break;
                        case 5: InputSimulator.SimulateKeyPress(VirtualKeyCode.F5); break;
                        case 6: InputSimulator.SimulateKeyPress(VirtualKeyCode.F6); break;
                        case 7: InputSimulator.SimulateKeyPress(VirtualKeyCode.F7); break;
                        case 8: InputSimulator.SimulateKeyPress(VirtualKeyCode.F8); break;
                        case 9: InputSimulator.SimulateKeyPress(VirtualKeyCode.F9); break;
                        case 10: InputSimulator.SimulateKeyPress(VirtualKeyCode.F10); break;
                        case 11: InputSimulator.SimulateKeyPress(VirtualKeyCode.F11); break;
                        case 12: InputSimulator.SimulateKeyPress(VirtualKeyCode.F12); break;
                    }

                    return;
                }

                //Gets handle and passes pulse nessesary to open drawer
                uint electronic_cash_drawer_handle = GetDrawerHandle(0);
                OpenDrawer(electronic_cash_drawer_handle);
            }
            catch (Exception)
            { }
        }
    }
}
