/*
 * Sends queued byte arrays as ASCII text through ser2net.sendAPRS from a background polling loop.
 * start creates a fresh queue and launches the loop once. addQueue feeds the queue, and stop ends
 * the loop on its next pass. Any exception in the loop stops it and clears running, so start can
 * launch it again.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Concurrent;

namespace BlueDV
{
	public class FusionQueueNG
	{
		static volatile ConcurrentQueue<byte[]> cq;
		static byte [] outQUEUE;
		static bool running;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public FusionQueueNG()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Clear()
		{
			cq = new ConcurrentQueue<byte[]>();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void start()
		{
				if (running == false)
				{
					cq = new ConcurrentQueue<byte[]>();
					running = true;
					StartTimer();
				}
			 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void stop()
		{
				if (running)
				{
					running = false;
				}
		}

		/// <summary>
		/// start or Clear must run first, since cq stays null until one of them creates it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void addQueue(byte[] voice)
		{
				cq.Enqueue(voice);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static async void StartTimer()
		{
			try
			{
				while (running == true)
				{
					if (!cq.IsEmpty)
					{
						if (cq.TryDequeue(out outQUEUE))
							ser2net.sendAPRS(System.Text.ASCIIEncoding.ASCII.GetString(outQUEUE));
					}
					// Polls about once a millisecond and sends at most one frame per pass.
					await Task.Delay(1);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception:" + e);
				running = false;
			}
		}

	}
}
