// Stand-in for the analytics service (GA), which can't be had here: it keeps the events it is sent.
using System.Collections.Generic;

namespace GA
{
	public static class API
	{
		public static class Quality
		{
			public static readonly List<string> events = new List<string>();

			public static void NewEvent(string eventName)
			{
				events.Add(eventName);
			}
		}
	}
}
