/*
 * Unpacks e-mail send requests from byte arrays and passes them to an IEmailService with true as
 * the first argument. Each handler reads its arguments in sequence from an InputParamBlock and
 * calls sendEmail or sendEmails. It then returns a marshaled OutputParamBlock with no values, so
 * the caller gets an acknowledgement but no result. Readable entry points such as sendEmail_2
 * forward to hex-named methods that hold the work.
 */
using System.Runtime.CompilerServices;
using lib.service;
using lib.util;
using lib.cor;

namespace lib.proxy
{
	public class EmailServiceImpl : EmailServiceProxy, ISecureService
	{
		/// <summary>
		/// Target of every handler, fixed at construction.
		/// </summary>
		IEmailService service;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EmailServiceImpl(IEmailService a_service)
		{
			service = a_service;
		} //EmailServiceImpl

		/// <summary>
		/// Does nothing with its arguments, so the calls below produce no output.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void debugOut(object a_msg, params object[] a_param)
		{
		} //debugOut

		/// <summary>
		/// The smallest request: one Email object, sent with the service's default settings
		/// overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a7482891a1a0fc6b1ebf86bcd649b4f24_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("sendEmail");
			InputParamBlock inBlock = new InputParamBlock(__data, "sendEmail_1");
			Email a_email = (Email)inBlock.getAt<Email>();
			service.sendEmail(true, a_email);
			OutputParamBlock outBlock = new OutputParamBlock("sendEmail_1");
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			sendEmail_1(byte[] __data, out byte[] __outdata)
		{
			a7482891a1a0fc6b1ebf86bcd649b4f24_1(__data, out __outdata);
		}

		/// <summary>
		/// Reads a single EmailSender rather than an Email and passes it to sendEmails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a7e0ce08036b7aa75903947a598acf66d_1(byte[] __data, out byte[] __outdata)
		{
			debugOut("sendEmails");
			InputParamBlock inBlock = new InputParamBlock(__data, "sendEmails_1");
			EmailSender a_t0 = (EmailSender)inBlock.getAt<EmailSender>();
			service.sendEmails(true, a_t0);
			OutputParamBlock outBlock = new OutputParamBlock("sendEmails_1");
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			sendEmails_1(byte[] __data, out byte[] __outdata)
		{
			a7e0ce08036b7aa75903947a598acf66d_1(__data, out __outdata);
		}

		/// <summary>
		/// Reads an SMTPConfiguration after the Email and calls the sendEmail overload that takes
		/// it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a7482891a1a0fc6b1ebf86bcd649b4f24_2(byte[] __data, out byte[] __outdata)
		{
			debugOut("sendEmail");
			InputParamBlock inBlock = new InputParamBlock(__data, "sendEmail_2");
			Email a_email = (Email)inBlock.getAt<Email>();
			SMTPConfiguration a_config = (SMTPConfiguration)inBlock.getAt<SMTPConfiguration>();
			service.sendEmail(true, a_email, a_config);
			OutputParamBlock outBlock = new OutputParamBlock("sendEmail_2");
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			sendEmail_2(byte[] __data, out byte[] __outdata)
		{
			a7482891a1a0fc6b1ebf86bcd649b4f24_2(__data, out __outdata);
		}

		/// <summary>
		/// Adds an SMTPConfiguration after the EmailSender; the reply is empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a7e0ce08036b7aa75903947a598acf66d_2(byte[] __data, out byte[] __outdata)
		{
			debugOut("sendEmails");
			InputParamBlock inBlock = new InputParamBlock(__data, "sendEmails_2");
			EmailSender a_t0 = (EmailSender)inBlock.getAt<EmailSender>();
			SMTPConfiguration a_config = (SMTPConfiguration)inBlock.getAt<SMTPConfiguration>();
			service.sendEmails(true, a_t0, a_config);
			OutputParamBlock outBlock = new OutputParamBlock("sendEmails_2");
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			sendEmails_2(byte[] __data, out byte[] __outdata)
		{
			a7e0ce08036b7aa75903947a598acf66d_2(__data, out __outdata);
		}

		/// <summary>
		/// Payload order is Email, SMTPConfiguration, encryption flag, key string. All four are
		/// passed through to the five-argument sendEmail.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a7482891a1a0fc6b1ebf86bcd649b4f24_4(byte[] __data, out byte[] __outdata)
		{
			debugOut("sendEmail");
			InputParamBlock inBlock = new InputParamBlock(__data, "sendEmail_4");
			Email a_email = (Email)inBlock.getAt<Email>();
			SMTPConfiguration a_config = (SMTPConfiguration)inBlock.getAt<SMTPConfiguration>();
			bool a_isAlertEncrypted = (bool)inBlock.getAt<bool>();
			string a_PGPEncryptionKey = (string)inBlock.getAt<string>();
			service.sendEmail(true, a_email, a_config, a_isAlertEncrypted, a_PGPEncryptionKey);
			OutputParamBlock outBlock = new OutputParamBlock("sendEmail_4");
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			sendEmail_4(byte[] __data, out byte[] __outdata)
		{
			a7482891a1a0fc6b1ebf86bcd649b4f24_4(__data, out __outdata);
		}

		/// <summary>
		/// Same four-value payload as sendEmail_4, but led by an EmailSender and routed to
		/// sendEmails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			a7e0ce08036b7aa75903947a598acf66d_4(byte[] __data, out byte[] __outdata)
		{
			debugOut("sendEmails");
			InputParamBlock inBlock = new InputParamBlock(__data, "sendEmails_4");
			EmailSender a_t0 = (EmailSender)inBlock.getAt<EmailSender>();
			SMTPConfiguration a_config = (SMTPConfiguration)inBlock.getAt<SMTPConfiguration>();
			bool a_isAlertEncrypted = (bool)inBlock.getAt<bool>();
			string a_PGPEncryptionKey = (string)inBlock.getAt<string>();
			service.sendEmails(true, a_t0, a_config, a_isAlertEncrypted, a_PGPEncryptionKey);
			OutputParamBlock outBlock = new OutputParamBlock("sendEmails_4");
			__outdata = outBlock.marshal();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void
			sendEmails_4(byte[] __data, out byte[] __outdata)
		{
			a7e0ce08036b7aa75903947a598acf66d_4(__data, out __outdata);
		}
	} //class EmailServiceImpl


} //namespace proxy
