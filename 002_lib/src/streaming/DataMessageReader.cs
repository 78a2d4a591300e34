/*
 * A designer-ready Component that exposes MessageReceived and SocketDisconnected events with
 * byte-array arguments, plus headerSize and formatMethod settings that start at 4 and Binary. It
 * has no socket field of its own; socketDisconnected and processMessage are protected virtual
 * hooks for derived classes, and of these only socketDisconnected raises an event here.
 */
using System.ComponentModel;
using System.Timers;

using lib.util;

namespace lib.streaming
{
    /// <summary>
    /// TCP/SSLでraw dataを受け取るクラス
    /// </summary>
    public class DataMessageReader : System.ComponentModel.Component
    {
        //デリゲートの定義
        public delegate void DataMessageReaderEventHandler(object sender, DataMessageReaderEventArgs e);

        // events
        //データ取得時のイベント
        public event DataMessageReaderEventHandler MessageReceived
        {
            add { mMessageReceived += value; }
            remove { mMessageReceived -= value; }
        }
        /// <summary>
        /// Invoked only through the events' backing fields; a throwing handler stops the rest of
        /// the multicast list.
        /// </summary>
        private DataMessageReaderEventHandler mMessageReceived;

        //切断時のイベント
        public event DataMessageReaderEventHandler SocketDisconnected
        {
            add { mSocketDisconnected += value; }
            remove { mSocketDisconnected -= value; }
        }
        private DataMessageReaderEventHandler mSocketDisconnected;

        //private, protected members
        private int p_header_size = 4;
        private MessageFormatMethod p_formatMethod = MessageFormatMethod.Binary;

        // Required designer variable.
        private System.ComponentModel.Container components = null;



        /// <summary>
        /// Chains to the parameterless constructor, then registers with the container so the
        /// container disposes it; a null container throws.
        /// </summary>
        public DataMessageReader(System.ComponentModel.IContainer container)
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
        public DataMessageReader()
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
        /// The DefaultValue attributes inform the designer only; the field initializers set the
        /// real values.
        /// </summary>
        [System.ComponentModel.DefaultValue(MessageFormatMethod.Binary)]
        public MessageFormatMethod formatMethod
        {
            set { p_formatMethod = value; }
            get { return p_formatMethod; }
        }

     



        // callbacks
        protected virtual void socketDisconnected()
        {
            // The args carry a null message, and there is no try/catch here, so an exception from
            // a subscriber propagates to whoever called socketDisconnected.
            if (mSocketDisconnected != null)
            {
                DataMessageReaderEventArgs e = new DataMessageReaderEventArgs(null);
                mSocketDisconnected(this, e);
            }
        }

        /// <summary>
        /// Returns true whatever a_data holds.
        /// </summary>
        private bool parseMessage(byte[] a_data)
        {
            return true;
        }

        private void debugOut(object a_msg, params object[] a_param)
        {
        }

        /// <summary>
        /// Virtual with an empty body, so a message passed here is dropped unless a derived class
        /// overrides it.
        /// </summary>
        protected virtual void processMessage(byte[] a_data)
        {
        }
    }
}
