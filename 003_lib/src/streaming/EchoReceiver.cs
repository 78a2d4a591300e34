/*
 * A designer-compatible streaming source built on AbstractStreamingSource. The container
 * constructor adds it to a component container, and debugOut writes to the default logger after
 * naming an unnamed calling thread. Its init, socket-creation override and reader handlers have
 * empty bodies.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Net;

using lib.service;

namespace lib.streaming
{
	public class EchoReceiver : AbstractStreamingSource
	{
		//
		// Required designer variable
		//
		private System.ComponentModel.IContainer components = null;

		public EchoReceiver( System.ComponentModel.IContainer container )
		{
			// Adding this component to the container means disposing the container also disposes
			// it.
			container.Add( this );
			InitializeComponent();
		}
		
		public EchoReceiver()
		{
		}
		
		private RawMessageSocketReader msgReader = null;
		private Dictionary<string, System.Net.IPEndPoint> socketIpMap;
		
		public void init()
		{
		}
		
		
		#region Component Designer generated code

		private void InitializeComponent()
		{
		}
		#endregion
		
		/// <summary>
		/// Protected so subclasses log the same way; the thread is named only if it has no name
		/// yet, because a name can be set only once.
		/// </summary>
		protected void debugOut( object a_msg, params object[] a_param )
		{
			if ( System.Threading.Thread.CurrentThread.Name == null )
				System.Threading.Thread.CurrentThread.Name = "EchoReceiver";
			Logger.Default.WriteLn( a_msg, a_param );
		}



		
		/// <summary>
		/// intercept when socket sender connected to echo receiver
		/// </summary>
		protected override void onSocketCreated(StreamingSourceEventArgs e)
		{
		}

		private void msgReader_MessageReceived( object sender, SocketReaderEventArgs e )
		{
		}
		
		private void msgReader_SocketDisconnected( object sender, SocketReaderEventArgs e )
		{
		}
	}
}
