/*
 * Frame clock built on a Stopwatch: Start resets the counters and restarts the watch, then each
 * Update advances frameCount and measures time and deltaTime in elapsed seconds.
 */
using System.Diagnostics;

namespace V
{
	public sealed class Time
	{
		private static Stopwatch watch = new Stopwatch();

		public static int captureFramerate;
		public static float deltaTime;
		public static int frameCount;
		public static float time;
		private static float lastTime;

		public static void Start()
		{
			frameCount = 0;
			lastTime = 0;
			watch.Reset();
			watch.Start();
		}
		public static void Update()
		{
			frameCount++;
			time = (float)watch.Elapsed.TotalSeconds;
			deltaTime = time - lastTime;
			lastTime = time;
		}
	}
}
