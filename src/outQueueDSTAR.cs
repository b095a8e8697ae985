/*
 * Paces raw byte frames out through ser2net.sendRAW from a loop that a one-shot 5 ms timer starts.
 * It works like WomenQueue but has a smaller backlog cap and a longer idle timeout. The loop runs
 * synchronously in the timer callback and sleeps its thread between passes, so it holds a pool
 * thread until gaan turns false. start, stop and the idle timeout change running and gaan
 * together; holdTimer sets only gaan.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;
using System.Timers;
using Newtonsoft.Json;
using ObjCRuntime;

namespace BlueDV
{
	public class outQueueDSTAR
	{
		static volatile ConcurrentQueue<byte[]> cq;
		static bool running;
		static byte [] outQUEUE;
		private static Thread q;
		static private int statusCounter;
		static System.Timers.Timer aTimer;
		static DateTime previousTime;
		static int nEventsFired;
		static bool gaan;
		static long lastMillis;
		static nint taskID;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public outQueueDSTAR()
		{

		}

		/// <summary>
		/// Setting gaan while a loop is still running keeps the loop going after a stop it has not
		/// yet seen. It does not rearm the timer, so a loop that has already returned stays
		/// stopped.
		/// </summary>
		public static void holdTimer()
		{
			gaan = true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void addQueue(byte [] voice)
		{
			// With more than 200 frames pending, the backlog is dropped first. Clear must have
			// created cq before the first call.
			if (cq.Count > 200) cq = new ConcurrentQueue<byte[]>();
			cq.Enqueue (voice);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void start()
		{
            if (running == false)
            {
                running = true;
                gaan = true;
                if (aTimer == null)
                {
                    aTimer = new System.Timers.Timer(5);
                    aTimer.AutoReset = false;
                    aTimer.Elapsed += OnTimeEvent;
                }
                aTimer.Start();
            }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Clear()
		{
			cq = new ConcurrentQueue<byte[]>();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void stop()
		{
            
            if (running)
            {
                running = false;
				nEventsFired = 0;
                gaan = false;
            }
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void OnTimeEvent(Object source, ElapsedEventArgs e)
		{
			nint lastBeat = 0;

			try
			{
				while (gaan == true)
				{
					if (!cq.IsEmpty)
					{
						if (cq.TryDequeue(out outQUEUE))
							ser2net.sendRAW(outQUEUE);
						nEventsFired = 0;
						lastBeat = 0;
					}
					else
					{
						nEventsFired += 1;
						lastBeat += 1;

						// With no frames arriving, 0x18 goes out on idle passes 4, 8, ... 68. Pass
						// 71 ends the loop and replaces cq with an empty queue.
						if (nEventsFired > 70 && gaan == true) //void when PTT not released
						{
							cq = new ConcurrentQueue<byte[]>();
							gaan = false;
							running = false;
	                        System.Diagnostics.Debug.WriteLine ("hit timer while 70!");
	                        return;
						}

						if(lastBeat == 4)
						{
							byte[] pingByte = new byte[1];
							pingByte[0] = 0x18;
							ser2net.sendRAW(pingByte); //keepalive ping to prevent connection shutdown!!
							lastBeat = 0;
						}
					}
					// Blocks the callback thread, so passes are at least 5 ms apart.
					Thread.Sleep(5);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Exception:" + ex);
				gaan = false;
				running = false;
			}
		}

		public static void goBackground()
		{
			aTimer.Enabled = false;
		}

		private static class CurrentMillis
		{
			private static readonly DateTime Jan1St1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
         
			/// <summary>
			/// Get extra long current timestamp
			/// </summary>
			public static long Millis { get { return (long)((DateTime.UtcNow - Jan1St1970).TotalMilliseconds); } }
		}
	}

}
