using lib.service;
using lib.proxy;

namespace lib.proxy
{
	/// <summary>
	/// Report, file-transfer, script and SFTP endpoints. Every override follows the byte-array-in,
	/// byte-array-out contract of ReportServiceProxy.
	/// </summary>
	public class ReportServiceImpl : ReportServiceProxy, ISecureService
	{
		/// <summary>
		/// Report service used by these handlers. It is left unassigned by the constructor shown,
		/// so it is null for the life of the instance.
		/// </summary>
		private IReportService service;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ReportServiceImpl(IReportService a_service)
		: base()
		{
		}
		/// <summary>
		/// debugOut has an empty body, so calls to it produce no output.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void debugOut(object a_msg, params object[] a_param)
		{
		}
		/// <summary>
		/// The same hashed stem appears with suffixes _1 and _3. They are distinct overrides and
		/// must not be merged or renamed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a284fad311f920a4d9d9f8d48f88d39af_1(byte[] __data, out byte[] __outdata)
		{
			// Assignment of the out parameter is required by the compiler. A null reply is
			// returned for every input.
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getReport_1(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a305f2cda34e34be38c8e875e162ae128_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void generateReportToFile_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a284fad311f920a4d9d9f8d48f88d39af_3(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getReport_3(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a58ee7aa4d44e7743e7df8f9b499f1031_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		/// <summary>
		/// No file content is returned. The reply is always null, and the path in the request is
		/// never read.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void downloadFile_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void aaa5c387cecc98c0ac5f5576539593f6b_1(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void findFirstFile_1(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a43f3e9110689badcdb549c08827d0479_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getDirectories_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a083e74a4bdc329b3b73937aaa21c897a_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getFiles_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void adacad21e8239dde84b7300a9f6f261d7_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getServerInterfaceDirectory_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a03240680191ec36e3c50d5c9fe9c3535_3(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		/// <summary>
		/// The uploaded bytes in __data are not read or written anywhere by this method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void uploadFile_3(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a17c9e4fbd9992d9d03c12a9d6cb8dde5_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		/// <summary>
		/// No script runs from this handler. It only sets a null reply.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void runFoxScript_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a7db5958e29824df41cae40df5a7eff08_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void runInterfaceScript_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a8237b11b1f9d64af12817f4290238532_1(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void runAdhocReportSchedule_1(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a1787bc5d9568d18b8ccf1e97d2c4d280_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getServerDirectories_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a9bedbc95a66d4ecc22923ccca3b8d182_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getServerFiles_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ad194dfdf2d072c20b66ef30a349a1ff9_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void downloadServerFile_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ae419cdc1da41e2c9afebc036dbe75fae_1(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		/// <summary>
		/// No SFTP connection is opened here. The method returns null without reading __data, so
		/// empty, null or malformed requests all behave the same.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getBcanFileFromSftp_1(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a3dfdccca2b2a924efa90b8f430bcfa95_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void exportBcanFileToSftp_2(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a57d475619a53305d7eb6b62134c89bf9_9(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		/// <summary>
		/// Both SFTP export handlers and the SFTP fetch handler share the _9 suffix, and each must
		/// match its base declaration exactly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void exportFileToSftp_9(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void a0a2c06b519834b725c7040d7bf5f58e9_9(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void getFileFromSftp_9(byte[] __data, out byte[] __outdata)
		{
			__outdata = null;
		}
	}
}
