/*
 * Declares a virtual method for each remote call of the report service. Each method takes request
 * bytes and writes reply bytes through an out parameter. There are 38 methods in 19 pairs, with
 * each pair sharing a numeric suffix. Every method ignores its input and writes null, so only a
 * subclass override produces a reply. Overrides must match each name and suffix exactly, because a
 * mistyped name marked override fails to compile instead of replacing the method.
 */
using lib.remote;

namespace lib.proxy
{
    /// <summary>
    /// The remote endpoint of the service behind ReportServiceImpl: each method takes a request's bytes and
    /// writes the reply's bytes; this base replies with nothing.
    /// </summary>
    public class ReportServiceProxy : AbstractServiceImpl
    {
        /// <summary>
        /// This stem recurs below with suffix _3, alongside getReport_1 and getReport_3. The suffix
        /// alone tells the two pairs apart, and each must be overridden separately.
        /// </summary>
        public virtual void a284fad311f920a4d9d9f8d48f88d39af_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getReport_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a305f2cda34e34be38c8e875e162ae128_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void generateReportToFile_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a284fad311f920a4d9d9f8d48f88d39af_3(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getReport_3(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a58ee7aa4d44e7743e7df8f9b499f1031_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        /// <summary>
        /// downloadFile_2 and downloadServerFile_2 further down are distinct methods; overriding
        /// one leaves the other writing null.
        /// </summary>
        public virtual void downloadFile_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void aaa5c387cecc98c0ac5f5576539593f6b_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void findFirstFile_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a43f3e9110689badcdb549c08827d0479_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getDirectories_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a083e74a4bdc329b3b73937aaa21c897a_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getFiles_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void adacad21e8239dde84b7300a9f6f261d7_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getServerInterfaceDirectory_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        /// <summary>
        /// This pair and the getReport_3 pair are the only ones with suffix _3.
        /// </summary>
        public virtual void a03240680191ec36e3c50d5c9fe9c3535_3(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void uploadFile_3(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a17c9e4fbd9992d9d03c12a9d6cb8dde5_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        /// <summary>
        /// Both script calls, runFoxScript_2 and runInterfaceScript_2, reply null here, so a caller
        /// gets no script result unless a subclass overrides them.
        /// </summary>
        public virtual void runFoxScript_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a7db5958e29824df41cae40df5a7eff08_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void runInterfaceScript_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a8237b11b1f9d64af12817f4290238532_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        /// <summary>
        /// runAdhocReportSchedule_1 writes null like the rest, so this class does no scheduling
        /// itself.
        /// </summary>
        public virtual void runAdhocReportSchedule_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a1787bc5d9568d18b8ccf1e97d2c4d280_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getServerDirectories_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a9bedbc95a66d4ecc22923ccca3b8d182_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getServerFiles_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void ad194dfdf2d072c20b66ef30a349a1ff9_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void downloadServerFile_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void ae419cdc1da41e2c9afebc036dbe75fae_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        /// <summary>
        /// The SFTP methods from here on come in get and export pairs, with suffixes _1 and _2 for
        /// the Bcan methods and _9 for the general ones.
        /// </summary>
        public virtual void getBcanFileFromSftp_1(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a3dfdccca2b2a924efa90b8f430bcfa95_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void exportBcanFileToSftp_2(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a57d475619a53305d7eb6b62134c89bf9_9(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        /// <summary>
        /// Suffix _9 is the highest in this class and appears only on the last two pairs.
        /// </summary>
        public virtual void exportFileToSftp_9(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void a0a2c06b519834b725c7040d7bf5f58e9_9(byte[] __data, out byte[] __outdata)
        {
            __outdata = null;
        }

        public virtual void getFileFromSftp_9(byte[] __data, out byte[] __outdata)
        {
            // An override must still set the out parameter on every path, as C# requires.
            __outdata = null;
        }
    }
}
