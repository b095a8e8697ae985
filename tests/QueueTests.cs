using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BlueDV;
using Xunit;

namespace Tests
{
	/// <summary>ser2net and the queues are shared static state.</summary>
	[CollectionDefinition ("network")]
	public class NetworkCollection
	{
	}

	[Collection ("network")]
	public class QueueTests : IDisposable
	{
		readonly TcpListener listener = new TcpListener (IPAddress.Loopback, 0);
		readonly List<byte> received = new List<byte> ();

		/// <summary>Connects ser2net to a listener on this machine and collects what reaches it.</summary>
		public QueueTests ()
		{
			// The app's tests beside these hold pool threads for seconds; a queue's timer must not wait for one.
			ThreadPool.SetMinThreads (16, 16);
			listener.Start ();
			ser2net.connect ("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
			var peer = listener.AcceptSocket ();
			new Thread (() => {
				var buffer = new byte [4096];
				int count;
				try {
					while ((count = peer.Receive (buffer)) > 0)
						lock (received) received.AddRange (buffer.Take (count));
				} catch (SocketException) {
				}
			}) { IsBackground = true }.Start ();
			App.WaitFor (() => ser2net.clientSocket.Connected);
		}

		/// <summary>
		/// The link is left open: closing it ends its pending receive later on a pool thread, which
		/// reads ser2net.clientSocket while StartBeforeTheLink of the next test may hold it null.
		/// </summary>
		public void Dispose ()
		{
			listener.Stop ();
		}

		byte [] Received ()
		{
			lock (received) return received.ToArray ();
		}

		/// <summary>Starts a queue while the link is not made yet, so that its first send throws and its loop ends.</summary>
		static void StartBeforeTheLink (Action start, Action add)
		{
			var socket = ser2net.clientSocket;
			ser2net.clientSocket = null;
			start ();
			add ();
			Thread.Sleep (300);
			ser2net.clientSocket = socket;
		}

		/// <summary>
		/// Runs a voice queue: a start after a failed send sends again, three frames in order, pings
		/// while idle, then the loop ends and a later start sends again.
		/// </summary>
		void VoiceQueueSendsFramesPingsAndEnds (Action start, Action<byte []> add, Action stop)
		{
			StartBeforeTheLink (start, () => add (new byte [] { 0xA0 }));
			start ();
			add (new byte [] { 0xA1, 0xA1 });
			add (new byte [] { 0xA2 });
			add (new byte [] { 0xA3, 0xA3, 0xA3 });
			App.WaitFor (() => Received ().SkipWhile (b => b == 0x18).Skip (6).Contains ((byte)0x18));
			Assert.Equal (new byte [] { 0xA1, 0xA1, 0xA2, 0xA3, 0xA3, 0xA3 }, Received ().Where (b => b != 0x18));

			Thread.Sleep (1000);
			int count = Received ().Length;
			Thread.Sleep (300);
			Assert.Equal (count, Received ().Length);

			start ();
			add (new byte [] { 0xA4 });
			App.WaitFor (() => Received ().Contains ((byte)0xA4));
			stop ();
			Thread.Sleep (50);
		}

		[Fact]
		public void Ser2netSendsTextAndRawBytes ()
		{
			ser2net.send ("CQ");
			App.WaitFor (() => Received ().Length == 2);
			ser2net.sendRAW (new byte [] { 0x00, 0xFF });
			App.WaitFor (() => Received ().Length == 4);
			Assert.Equal (new byte [] { (byte)'C', (byte)'Q', 0x00, 0xFF }, Received ());
		}

		[Fact]
		public void Ser2netReportsARefusedConnection ()
		{
			var closed = new TcpListener (IPAddress.Loopback, 0);
			closed.Start ();
			int port = ((IPEndPoint)closed.LocalEndpoint).Port;
			closed.Stop ();
			var output = new System.IO.StringWriter ();
			var console = Console.Out;
			Console.SetOut (output);
			try {
				ser2net.connect ("127.0.0.1", port);
				App.WaitFor (() => { lock (Console.Out) return output.ToString ().Contains ("SocketException"); });
			} finally {
				Console.SetOut (console);
			}
		}

		[Fact]
		public void OutQueueDstarSendsFramesPingsAndEnds ()
		{
			outQueueDSTAR.Clear ();
			VoiceQueueSendsFramesPingsAndEnds (outQueueDSTAR.start, outQueueDSTAR.addQueue, outQueueDSTAR.stop);
		}

		[Fact]
		public void WomenQueueSendsFramesPingsAndEnds ()
		{
			WomenQueue.Clear ();
			VoiceQueueSendsFramesPingsAndEnds (WomenQueue.start, WomenQueue.addQueue, WomenQueue.stop);
		}

		[Fact]
		public void FusionQueueSendsEveryTextFrameInOrder ()
		{
			StartBeforeTheLink (FusionQueueNG.start, () => FusionQueueNG.addQueue (Encoding.ASCII.GetBytes ("lost")));
			FusionQueueNG.start ();
			foreach (var frame in new [] { "one ", "two ", "three" })
				FusionQueueNG.addQueue (Encoding.ASCII.GetBytes (frame));
			App.WaitFor (() => Received ().Length == 13);
			FusionQueueNG.stop ();
			Assert.Equal ("one two three", Encoding.ASCII.GetString (Received ()));
		}

		[Fact]
		public void UpQueueTakesFrames ()
		{
			upQueue.addQueue (new byte [] { 0x01 });
			upQueue.hold ();
		}
	}
}
