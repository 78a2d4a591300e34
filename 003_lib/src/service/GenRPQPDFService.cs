/*
 * Declares a service that turns client RPQ results into PDFs, set up with a site and an RPQ URL
 * through setRPQInfo. genRQPPDFAysnc takes an account code and name plus the answer, total score
 * and risk level. SentProcessInfo carries those same five values as public strings. generatePDF
 * takes a single object state, which matches the shape of a WaitCallback.
 */
using System;
using System.ComponentModel;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;

using lib.exception;
using lib.info;
using lib.util;
using lib.proxy;

namespace lib.service {
	public class GenRPQPDFService {
		private System.ComponentModel.IContainer components;
		private string generateRPQUrl;
		private string l_site;

		/// <summary>
		/// A plain holder with public string fields and no checks, so any field may be null or
		/// empty.
		/// </summary>
		public class SentProcessInfo {
			public string client_acc_code;
			public string client_acc_name;
			public string rpq_answer;
			public string rpq_total_score;
			public string rpq_risk_level;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public SentProcessInfo(){}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public GenRPQPDFService() {
			InitializeComponent();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void setRPQInfo(string a_site, string a_rpqurl) {
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void InitializeComponent() {
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void genRQPPDFAysnc(string client_acc_code, string client_acc_name, string rpq_answer, string rpq_total_score, string rpq_risk_level) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void generatePDF(Object state) {
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void debugOut(object a_msg, params object[] a_param) {}
	}
}
