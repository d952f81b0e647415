using System;
using System.Net.Sockets;
using qualelia.CaptureCAM.Utility;

namespace qualelia.Capture.Utility
{
	public static class SocketEx
	{
		public static void SetTcpKeepAlive(this Socket socket, int keepAliveTimeInMs, int keepAliveIntervalInMs)
		{
			Action action = () =>
			{
				// The 12 bytes hold three 32-bit fields: the on flag at offset 0, the idle time at
				// 4 and the probe interval at 8.
				byte[] SIO_KEEPALIVE_VALS = new byte[12];
				// Enable keep-alive
				byte[] bytesToBuffer = BitConverter.GetBytes((uint)1);
				bytesToBuffer.CopyTo(SIO_KEEPALIVE_VALS, 0);
				// Timelimit (Millisecond)
				bytesToBuffer = BitConverter.GetBytes(keepAliveTimeInMs);
				bytesToBuffer.CopyTo(SIO_KEEPALIVE_VALS, 4);
				//Interval (Millisecond)
				bytesToBuffer = BitConverter.GetBytes(keepAliveIntervalInMs);
				bytesToBuffer.CopyTo(SIO_KEEPALIVE_VALS, 8);
				// IOControl with KeepAliveValues is Windows specific and applies to this socket
				// only.
				socket.IOControl(IOControlCode.KeepAliveValues, SIO_KEEPALIVE_VALS, null);
			};
			// setting the KeepAliveValues can throw very sporadic System.Net.Internals.SocketExceptionFactory+ExtendedSocketException (10042), "Ein unbekannter, ungültiger oder nicht unterstützter optionaler Parameter wurde übergeben."
			CCLogger.SafeExecute(action, CCLoggerFlag.None, null);
			// the implementation through filling the Linger structure also does not help: http://msdn.microsoft.com/en-us/library/6zyct477.aspx
		}

		public static void CloseSafely(this Socket socket, int timeOut = 2000)
		{
			// Shutdown on a socket that is not connected throws, so it runs only while Connected.
			if (socket.Connected)
				CCLogger.SafeSilentExecute(() => socket.Shutdown(SocketShutdown.Both));
			// Close with a timeout lingers up to timeOut ms (default 2000) to send data still
			// queued.
			CCLogger.SafeSilentExecute(() => socket.Close(timeOut));
		}
	}
}
