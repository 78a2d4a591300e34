/*
 * Entry point; it passes its command-line arguments unchanged to
 * lib.util.ServiceStartup.startService.
 */
using System;

namespace server
{
    class StartServer
    {
        [STAThread]
        static void Main(string[] args)
        {
            lib.util.ServiceStartup.startService(args);
        }
    }
}
