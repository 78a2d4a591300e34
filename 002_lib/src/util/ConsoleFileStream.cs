/*
 * Duplicates every byte written through Write or WriteByte to the process's standard output before
 * writing it to the file.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace lib.util {
    public class ConsoleFileStream:FileStream {
        //标准输出
        private Stream stdoutStream;

        /// <summary>
        /// 获取指定文件名、文件模式的文件流
        /// </summary>
        /// <param name="a_file">文件名称</param>
        /// <param name="a_mode">文件模式</param>
        public ConsoleFileStream(String a_file,FileMode a_mode):base(a_file,a_mode) {
            // The standard output stream is opened once here and reused for every later write on
            // this instance.
            stdoutStream = Console.OpenStandardOutput();
        }

        //写入字节数组，既写入文件又输出到控制台
        public override void Write(Byte[] array,int offset,int count) {
            // Console output comes first, so if it throws, the file write below is skipped.
            stdoutStream.Write(array,offset,count);
            base.Write(array,offset,count);
        }

        //写入字节，既写入文件又输出到控制台
        public override void WriteByte(Byte value) {
            stdoutStream.WriteByte(value);
            base.WriteByte(value);
        }
    }
}
