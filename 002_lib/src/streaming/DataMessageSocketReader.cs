/*
 * Raw-data counterpart of DataFeedMessageSocketReader on the same SocketReader base. Each accepted
 * message becomes a DataMessageSocketReaderEventArgs with status Start, connection info and data,
 * and is raised through MessageReceived. The socketDisconnected override raises SocketDisconnected
 * with status SocketClosed. In both paths subscriber exceptions are printed, then Write and
 * Dispose are called on the args. Unlike the data-feed reader, it never copies a header into the
 * args.
 */
using System;
using System.ComponentModel;

namespace lib.streaming
{
    /// <summary>
    /// TCP/SSLでraw dataを受け取るクラス
    /// </summary>
    public class DataMessageSocketReader : SocketReader
    {
        //デリゲートの定義
        public delegate void DataMessageSocketReaderEventHandler(object sender, DataMessageSocketReaderEventArgs e);

        // events
        //データ取得時のイベント
        public event DataMessageSocketReaderEventHandler MessageReceived
        {
            add { mMessageReceived += value; }
            remove { mMessageReceived -= value; }
        }
        /// <summary>
        /// Single multicast delegate behind MessageReceived; if one handler throws, later handlers
        /// are skipped.
        /// </summary>
        private DataMessageSocketReaderEventHandler mMessageReceived;

        //切断時のイベント
        public event DataMessageSocketReaderEventHandler SocketDisconnected
        {
            add { mSocketDisconnected += value; }
            remove { mSocketDisconnected -= value; }
        }
        private DataMessageSocketReaderEventHandler mSocketDisconnected;

        //private, protected members
        private int p_header_size = 4;//long vs int
        private int offset;//long vs int
        private MessageFormatMethod p_formatMethod = MessageFormatMethod.Binary;

        // Required designer variable.
        private System.ComponentModel.Container components = null;


        /// <summary>
        /// this() runs first, then the container takes ownership for disposal; the container must
        /// not be null.
        /// </summary>
        public DataMessageSocketReader(System.ComponentModel.IContainer container)
            :
            this()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///            
            container.Add(this);
        }

        /// <summary>
        /// コード中に明示的に記述する場合はこちらを使用
        /// </summary>
        public DataMessageSocketReader()
        {
            init();
        }

        private void init()
        {
        }



        #region 

        // Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        //以下データ取得プロパティ
        [System.ComponentModel.DefaultValue(4)]
        public int headerSize
        {
            get { return p_header_size; }
            set { p_header_size = value; }
        }

        /// <summary>
        /// DefaultValue only shapes designer serialization; keep it equal to the field initializer.
        /// </summary>
        [System.ComponentModel.DefaultValue(MessageFormatMethod.Binary)]
        public MessageFormatMethod formatMethod
        {
            set { p_formatMethod = value; }
            get { return p_formatMethod; }
        }


        /// <summary>
        /// Only data is copied from a_info, so e.header stays null here. Nothing happens at all
        /// when SocketDisconnected has no subscriber.
        /// </summary>
        protected override void socketDisconnected(SocketReaderInfo a_info)
        {
            if (mSocketDisconnected != null)
            {
                DataMessageSocketReaderEventArgs e = new DataMessageSocketReaderEventArgs();

                // Message for Write()
                e.status = DataMessageSocketReaderEventArgs.Status.SocketClosed;
                e.connectionInfo = this.getConnectionInfo();
                e.data = a_info.data;

                // Catching here keeps a failing handler from skipping Write and Dispose.
                try
                {
                    mSocketDisconnected(this, e);
                }
                catch(Exception ee)
                {
                    Console.WriteLine(ee + "");
                }

                Write(e);

                Dispose(e);
            }
        }


        private void debugOut(object a_msg, params object[] a_param)
        {
        }


        /// <summary>
        /// parseMessage accepts every a_info, so the only filter is whether MessageReceived has a
        /// subscriber.
        /// </summary>
        protected override void processMessage(SocketReaderInfo a_info)
        {
            if (!parseMessage(a_info))
            {
                return;
            }


            if (mMessageReceived != null)
            {
                DataMessageSocketReaderEventArgs e = new DataMessageSocketReaderEventArgs();

                e.status = DataMessageSocketReaderEventArgs.Status.Start;
                e.connectionInfo = this.getConnectionInfo();
                // Header is not set, so handlers see e.header as null and e.messageSize as 0.
                e.data = a_info.data;

                try
                {
                    mMessageReceived(this, e);
                }
                catch(Exception ee)
                {
                    Console.WriteLine(ee + "");
                }

                // Write then Dispose, after all subscribers have returned or failed.
                Write(e);

                Dispose(e);
            }
        }

        private bool parseMessage(SocketReaderInfo a_info)
        {
            return true;
        }
    }
}
