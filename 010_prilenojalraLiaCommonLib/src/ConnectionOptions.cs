/*
 * Holds connection settings as public fields, each paired with a Boolean flag declared just before
 * it; both integer values start at -1 and Console starts false.
 */
using System;
using System.Windows.Forms;

using prileno.CommonLib;
using prileno.CommonLib.Helper;


namespace prileno.jalraLiaCommonLib
{
	public class ConnectionOptions 
	{
		public Boolean SetCreds;
		public Int32 CredId = -1;

		public Boolean SetConsole;
		public Boolean Console = false;

		public Boolean SetProtocol;
		public Params.ConnectionProtocol Protocol;

		public Boolean SetMonitor;
		public Int32 Monitor = -1;

		public Boolean SetPlace;
		public Params.ConnectionPlace Place;
	}
}
