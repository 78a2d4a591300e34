/*
 * Wraps each piece of data handed to this SocketReader subclass in a
 * DataFeedMessageSocketReaderEventArgs and raises one of two events. processMessage raises
 * MessageReceived for each message that parseMessage accepts, and the socketDisconnected override
 * raises SocketDisconnected. Both paths copy status, connection info, header and data from the
 * SocketReaderInfo and call the subscribers. Any exception a subscriber throws is printed, and the
 * same args object then goes to Write and after that to Dispose. headerSize and formatMethod are
 * plain settable properties that start at 4 and Binary.
 */
using System;
using System.ComponentModel;

namespace lib.streaming
{
    public class DataFeedMessageSocketReader : SocketReader
    {
        //デリゲートの定義
        public delegate void DataFeedMessageSocketReaderEventHandler(object sender, DataFeedMessageSocketReaderEventArgs e);

        // events
        //データ取得時のイベント
        public event DataFeedMessageSocketReaderEventHandler MessageReceived
        {
            add { mMessageReceived += value; }
            remove { mMessageReceived -= value; }
        }
        /// <summary>
        /// Backing delegate for MessageReceived; the explicit add/remove lets the class null-check
        /// and invoke it directly. Handlers combine into one multicast delegate, so if one throws,
        /// the handlers after it in the list are not called.
        /// </summary>
        private DataFeedMessageSocketReaderEventHandler mMessageReceived;

        //切断時のイベント
        public event DataFeedMessageSocketReaderEventHandler SocketDisconnected
        {
            add { mSocketDisconnected += value; }
            remove { mSocketDisconnected -= value; }
        }
        private DataFeedMessageSocketReaderEventHandler mSocketDisconnected;

        //private, protected members
        private int p_header_size = 4;//long vs int
        private int offset;//long vs int
        private MessageFormatMethod p_formatMethod = MessageFormatMethod.Binary;

        // Required designer variable.
        private System.ComponentModel.Container components = null;


        /// <summary>
        /// Runs the parameterless constructor first, then adds this component to the container so
        /// it is disposed with it; a null container throws NullReferenceException.
        /// </summary>
        public DataFeedMessageSocketReader(System.ComponentModel.IContainer container)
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
        public DataFeedMessageSocketReader()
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
        /// DefaultValue only tells the designer which value needs no serializing; the real starting
        /// values come from the field initializers (4 and Binary), so the attributes and
        /// initializers must stay equal.
        /// </summary>
        [System.ComponentModel.DefaultValue(MessageFormatMethod.Binary)]
        public MessageFormatMethod formatMethod
        {
            set { p_formatMethod = value; }
            get { return p_formatMethod; }
        }


        /// <summary>
        /// Builds args with status SocketClosed plus a_info's header and data. With no subscriber
        /// attached, nothing is built, written or disposed.
        /// </summary>
        protected override void socketDisconnected(SocketReaderInfo a_info)
        {
            if (mSocketDisconnected != null)
            {
                DataFeedMessageSocketReaderEventArgs e = new DataFeedMessageSocketReaderEventArgs();

                // Message for Write()
                e.status = DataFeedMessageSocketReaderEventArgs.Status.SocketClosed;
                e.connectionInfo = this.getConnectionInfo();
                e.header = a_info.header;
                e.data = a_info.data;

                // A subscriber's exception is only printed to the console, so Write and Dispose
                // still run for the same args.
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
        /// parseMessage returns true for every input, so each a_info reaches the subscriber check;
        /// without a MessageReceived subscriber the message is neither written nor disposed.
        /// </summary>
        protected override void processMessage(SocketReaderInfo a_info)
        {
            if (!parseMessage(a_info))
            {
                return;
            }


            if (mMessageReceived != null)
            {
                DataFeedMessageSocketReaderEventArgs e = new DataFeedMessageSocketReaderEventArgs();

                e.status = DataFeedMessageSocketReaderEventArgs.Status.Start;
                e.connectionInfo = this.getConnectionInfo();
                e.header = a_info.header;
                e.data = a_info.data;

                try
                {
                    mMessageReceived(this, e);
                }
                catch(Exception ee)
                {
                    Console.WriteLine(ee + "");
                }

                // Same order as the disconnect path: subscribers first, then Write, then Dispose,
                // all on one args object.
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
