/*
 * Keeps one TCP client connection and sends byte arrays or ASCII strings over it without waiting.
 * connect starts an asynchronous connect, and its callback starts a receive loop. That loop reuses
 * one 8096-byte buffer and keeps reading until the peer closes or a socket error occurs. Each send
 * method starts an asynchronous send only while the socket reports it is connected, and SendData
 * completes it.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Text;

namespace BlueDV
{
	public class ser2net
	{
		public static Socket clientSocket;
		static byte[] data;
		static int size;
		static long lastTime;
		static long TIMEOUT;
		static bool loggedin;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void connect(string hostname, int port)
		{
			// IPAddress.Parse accepts only a literal address, so a host name raises
			// FormatException here; the socket created below is IPv4.
			IPAddress ipAddress = System.Net.IPAddress.Parse(hostname);
			IPEndPoint remoteEP = new IPEndPoint(ipAddress, port);

			clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			clientSocket.BeginConnect(remoteEP, new AsyncCallback(Connected), null);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void sendRAW(byte[] message)
		{
				// connect must have run so that clientSocket is set; while the socket is not
				// connected, the message is dropped with no error.
				if (clientSocket.Connected)  // we are ok
				{
					clientSocket.BeginSend(message, 0, message.Length, 0, new AsyncCallback(SendData), null);
				}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void send(String sendingString)
		{
				if (clientSocket.Connected)  // we are ok
				{
					// Encoding.ASCII turns each character outside ASCII into '?'.
					byte[] message = Encoding.ASCII.GetBytes(sendingString);
					clientSocket.BeginSend(message, 0, message.Length, 0, new AsyncCallback(SendData), null);
				}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void sendAPRS(String sendingString)
		{
				 
				if (clientSocket.Connected)  // we are ok
				{
					byte[] message = Encoding.ASCII.GetBytes(sendingString);
					clientSocket.BeginSend(message, 0, message.Length, 0, new AsyncCallback(SendData), null);
				}
			 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void Connected(IAsyncResult iar)
		{
			try
			{
				clientSocket.EndConnect(iar);

				data = new byte[8096];
				clientSocket.BeginReceive(data, 0, data.Length, SocketFlags.None, new AsyncCallback(onReceive), clientSocket);
			}
			catch (SocketException ex)
			{
				Console.WriteLine("Exception:" + ex);
			}
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void onReceive(IAsyncResult iar)
		{
			int recv = 0;
			try
			{
				recv = clientSocket.EndReceive(iar);
			}
			catch (SocketException ex)
			{
			}
			// A socket error leaves recv at 0, so an error and a closed connection both end the
			// loop. Received bytes are not kept, because the next read overwrites data.
			if (recv == 0)
			{
				return;
			}
			clientSocket.BeginReceive(data, 0, data.Length, SocketFlags.None, new AsyncCallback(onReceive), clientSocket);
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void SendData(IAsyncResult iar)
		{
			try
			{
				// EndSend completes each BeginSend; any error is reported here and never reaches
				// the sender.
				clientSocket.EndSend(iar);
			}
			catch (Exception ex)
			{
				Console.WriteLine("Exception:" + ex);
			}
		}





	}
}
