/*
 * Buffers byte-array frames in a shared concurrent queue capped by a drop-all rule, and lets a
 * caller wait until that queue has emptied.
 */
using System.Collections.Concurrent;

namespace BlueDV
{
	public class upQueue
	{
		static volatile ConcurrentQueue<byte[]> cq = new ConcurrentQueue<byte[]>();
		static bool holdme;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public upQueue()
		{

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void addQueue(byte[] voice)
		{
			// With more than 300 frames pending, the whole backlog is dropped.
			if (cq.Count > 300) cq = new ConcurrentQueue<byte[]>();
			cq.Enqueue(voice);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void hold()
		{
            // Spins without sleeping until cq is empty, then clears holdme; returns at once when
            // holdme is false.
            while (holdme == true)
            {
               if (cq.IsEmpty)
                 holdme = false;
            }
		}
	}
}
