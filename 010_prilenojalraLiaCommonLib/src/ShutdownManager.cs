using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

using prileno.jalraLiaCommonLib.Helper;

namespace prileno.jalraLiaCommonLib
{
	/// <summary>
	/// Shuts down or restarts computers, logs off sessions and sends messages to them, in the
	/// background. Each computer is reached through its IPC$ share with the connection's
	/// credentials (ServerConnectionPool). Every item ends with one OperationCompleted, raised on
	/// the thread that started the operation when it has a synchronization context.
	/// </summary>
	public class ShutdownManager
	{
		/// <summary>
		/// How long a restarted computer may take to stop answering and to answer again.
		/// </summary>
		private const int RESTART_DOWN_TIMEOUT_MS = 120000;
		private const int RESTART_UP_TIMEOUT_MS = 600000;
		private const int MB_ICONINFORMATION = 0x40;

		public event OperationCompletedDelegate OperationCompleted;

		/// <summary>
		/// Connections with an operation not yet completed.
		/// </summary>
		private List<int> m_RequestedConnIds = new List<int>();

		public bool IsAlreadyRequested(int connId)
		{
			lock (m_RequestedConnIds)
				return m_RequestedConnIds.Contains(connId);
		}

		/// <summary>
		/// Starts the items; the items of one connection run one after the other, the last of them
		/// is reported with lastItem set.
		/// </summary>
		public void DoOperation(List<SMConnectionItem> connItemList)
		{
			SynchronizationContext context = SynchronizationContext.Current;
			Dictionary<int, List<SMConnectionItem>> itemsByConnection = new Dictionary<int, List<SMConnectionItem>>();
			foreach (SMConnectionItem item in connItemList)
			{
				if (!itemsByConnection.ContainsKey(item.Id))
					itemsByConnection.Add(item.Id, new List<SMConnectionItem>());
				itemsByConnection[item.Id].Add(item);
			}

			foreach (KeyValuePair<int, List<SMConnectionItem>> pair in itemsByConnection)
			{
				lock (m_RequestedConnIds)
					m_RequestedConnIds.Add(pair.Key);
				List<SMConnectionItem> items = pair.Value;
				Thread worker = new Thread(delegate() { Run(items, context); });
				worker.IsBackground = true;
				worker.Start();
			}
		}

		private void Run(List<SMConnectionItem> items, SynchronizationContext context)
		{
			for (int i = 0; i < items.Count; i++)
			{
				SMConnectionItem item = items[i];
				string errorMessage;
				SMReturnCode retCode = Execute(item, out errorMessage);
				bool lastItem = (i == items.Count - 1);
				// The connection is free again before its last result is handled.
				if (lastItem)
				{
					lock (m_RequestedConnIds)
						m_RequestedConnIds.Remove(item.Id);
				}

				OperationCompletedDelegate handler = OperationCompleted;
				if (handler == null)
					continue;
				if (context != null)
					context.Post(delegate { handler(item.Id, item.ItemName, item.Operation, retCode, errorMessage, item.NeedConnect, lastItem); }, null);
				else
					handler(item.Id, item.ItemName, item.Operation, retCode, errorMessage, item.NeedConnect, lastItem);
			}
		}

		private SMReturnCode Execute(SMConnectionItem item, out string errorMessage)
		{
			// Without credentials the operation runs with the rights of the current user.
			string connectMessage = string.Empty;
			bool connected = false;
			if (item.UserName != string.Empty)
			{
				SCPResult result = ServerConnectionPool.Connect(item.ServerName, item.UserName, item.Password, out connectMessage);
				if (result == SCPResult.Fail)
				{
					errorMessage = (connectMessage != string.Empty) ? connectMessage : string.Format(Properties.Resources.ServerConnectionPool_Error_Connect, item.ServerName);
					return SMReturnCode.Error;
				}
				// With another account already connected the operation runs with that account's
				// rights; its message is only reported if the operation fails.
				connected = true;
			}
			errorMessage = string.Empty;
			try
			{
				switch (item.Operation)
				{
					case SMOperation.Shutdown:
					case SMOperation.Restart:
						if (!AdvapiWrapper.InitiateSystemShutdownEx(item.ServerName, null, 0, true, item.Operation == SMOperation.Restart,
							ShutdownReason.SHTDN_REASON_MAJOR_OTHER | ShutdownReason.SHTDN_REASON_MINOR_OTHER | ShutdownReason.SHTDN_REASON_FLAG_PLANNED))
							throw new Win32Exception(Marshal.GetLastWin32Error());
						break;
					case SMOperation.LogOff:
					case SMOperation.SendMessage:
						SessionOperation(item);
						break;
				}
			}
			catch (Exception ex)
			{
				errorMessage = (connectMessage != string.Empty ? connectMessage + Environment.NewLine : string.Empty) + ex.Message;
				return SMReturnCode.Error;
			}
			finally
			{
				if (connected)
					ServerConnectionPool.Disconnect(item.ServerName);
			}

			if (item.Operation == SMOperation.Restart && item.NeedConnect)
				return WaitForRestart(item.ServerName);
			return SMReturnCode.OK;
		}

		private static void SessionOperation(SMConnectionItem item)
		{
			IntPtr hServer = WtsApiWrapper.WTSOpenServer(item.ServerName);
			if (hServer == IntPtr.Zero)
				throw new Win32Exception(Marshal.GetLastWin32Error());
			try
			{
				bool ok;
				if (item.Operation == SMOperation.LogOff)
				{
					ok = WtsApiWrapper.WTSLogoffSession(hServer, item.SessionID, true);
				}
				else
				{
					int response;
					string title = item.MessageTexts[0];
					string message = item.MessageTexts[1];
					ok = WtsApiWrapper.WTSSendMessage(hServer, item.SessionID, title, Encoding.Default.GetByteCount(title), message, Encoding.Default.GetByteCount(message), MB_ICONINFORMATION, 0, out response, false);
				}
				if (!ok)
					throw new Win32Exception(Marshal.GetLastWin32Error());
			}
			finally
			{
				WtsApiWrapper.WTSCloseServer(hServer);
			}
		}

		/// <summary>
		/// Waits until the computer stops answering pings and then answers again, so it can be
		/// connected to after the restart.
		/// </summary>
		private static SMReturnCode WaitForRestart(string serverName)
		{
			if (!WaitForPingState(serverName, false, RESTART_DOWN_TIMEOUT_MS))
				return SMReturnCode.WaitTimeOut;
			if (!WaitForPingState(serverName, true, RESTART_UP_TIMEOUT_MS))
				return SMReturnCode.WaitTimeOut;
			return SMReturnCode.OK;
		}

		private static bool WaitForPingState(string serverName, bool answering, int timeout)
		{
			DateTime end = DateTime.Now.AddMilliseconds(timeout);
			using (Ping ping = new Ping())
			{
				while (DateTime.Now < end)
				{
					bool answers;
					try
					{
						answers = ping.Send(serverName, 1000).Status == IPStatus.Success;
					}
					catch (PingException)
					{
						answers = false;
					}
					if (answers == answering)
						return true;
					Thread.Sleep(2000);
				}
			}
			return false;
		}
	}
}
