/*
 * Entry point of a Windows Forms client. It sets a wait cursor, starts GC detection, runs the
 * startup object, then enters a message loop without a main form, and reports any exception raised
 * along the way.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using lib.util;
using mts.order;
using obmeno.ui;

namespace obmeno
{
    class StartClient
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //GC探测
                GCDetector.start();

                // 加载配置信息
                GTSLiteClientStartup start = new GTSClientStartup();
                start.startup();

                // Application.Run with no form keeps the message loop running until
                // Application.Exit is called.
                Application.Run();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Only the message reaches the user; the full exception, including its stack
                // trace, goes to the console.
                MessageBox.Show(e.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void testCancel(DSOrders a_order)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void testUpdate(DSOrders a_order)
        {


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DSOrders testAdd()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void testLogin()
        {
        }
    }
}
