/*
 * Paces raw byte frames out through ser2net.sendRAW from a loop that a one-shot 5 ms timer starts.
 * start sets running and gaan and arms the timer. The loop then runs inside the timer callback for
 * as long as gaan stays true: it sends one queued frame per 5 ms pass, sends a single byte on
 * every fourth idle pass, and ends itself after 41 idle passes in a row. stop, the idle timeout
 * and any exception all clear both flags, so start can arm the timer again.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;
using System.Timers;
using Newtonsoft.Json;
using ObjCRuntime;

namespace BlueDV
{
	public class WomenQueue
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
		public WomenQueue ()
		{

		}


		/// <summary>
		/// With more than 400 frames pending, the backlog is dropped before the new frame is added.
		/// Only Clear and the idle timeout create cq, so Clear must run before the first call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void addQueue(byte [] voice)
		{
			if (cq.Count > 400) cq = new ConcurrentQueue<byte[]>();
			cq.Enqueue(voice);
			if (gaan == true && cq.Count > 1) Console.WriteLine ("queue size:" + cq.Count);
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
                    // The timer is created once and reused; with AutoReset off, each Start fires
                    // the callback a single time.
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
		private static async void OnTimeEvent(Object source, ElapsedEventArgs e)
		{
			nint lastBeat = 0;

			try
			{
				while (gaan == true)
				{
					if (!cq.IsEmpty)
					{
						if (cq.TryDequeue (out outQUEUE))
							ser2net.sendRAW(outQUEUE);
						nEventsFired = 0;
						lastBeat = 0;
					}
					else
					{
						// nEventsFired and lastBeat count consecutive idle passes, and a sent
						// frame resets both. With no frames arriving, 0x18 goes out on passes 4,
						// 8, ... 40, and pass 41 ends the loop after at least 40 delays of 5 ms.
						nEventsFired += 1;
						lastBeat += 1;

						if (nEventsFired > 40 && gaan == true) //void when PTT not released
						{
							cq = new ConcurrentQueue<byte[]>();
							gaan = false;
							running = false;
	                        System.Diagnostics.Debug.WriteLine ("hit timer while 30!");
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

					await System.Threading.Tasks.Task.Delay(5);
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
			// start must have run once, since aTimer is created there.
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
		

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void queuerRunner()
		{
		}
	}
}
