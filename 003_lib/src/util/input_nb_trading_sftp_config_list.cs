/*
 * Holds SFTP settings as public string fields, the port included, with separate up and down hosts
 * and private key file details. QuataDorSftpConfigList keeps an array of them with a current index
 * and a count. As shown, getCurrent and getNext return null and Count returns 0.
 */
using lib.info;
using lib.util;
using System;
using System.Runtime.CompilerServices;
using System.Web;

namespace lib.util
{
    public class QuataDorSftpConfig
    {
        public String _sftpUsername;
        public String _sftpPassword;
        /// <summary>
        /// Kept as a string, so any conversion to a number happens wherever the port is used.
        /// </summary>
        public String _sftpPort;
        public String _sftpPrivateKeyFilePath;
        public String _sftpPrivateKeyFilePassPhrase;
        public String _sftphostdown;
        public String _sftphostup;

    }

    public class QuataDorSftpConfigList
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void init()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void reload()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public QuataDorSftpConfig getCurrent()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public QuataDorSftpConfig getNext()
        {
            return null;
        }

        public int Count { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; } }

        private String siteId;
        public QuataDorSftpConfig[] _QuataDorSftpConfig;
        private int _currentIndex;
        private int _count = 0;
    }
}
