/*
 * Static lists of render queues, renderers and behaviours, plus the current app settings, are held
 * together in one static class.
 */
using System.Collections.Generic;

namespace V
{
	public static class VEngineCommon
	{
		public static readonly List<int> renderQueues = new List<int>();
		public static readonly List<Renderer> renderers = new List<Renderer>();
		public static List<MonoBehaviour> behaviors = new List<MonoBehaviour>();
		public static AppSettings currentApp = new AppSettings();
	}
	public class AppSettings
	{

	}
}
