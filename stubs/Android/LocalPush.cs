// Stand-in for the Java plugin com.simple.customactivity.LocalPush, which schedules Android local
// notifications: it keeps the scheduled ones by id and prints each schedule and cancel.
using System;
using System.Collections.Generic;

namespace com.simple.customactivity
{
	public class LocalPush
	{
		public class Notification
		{
			public int seconds;
			public string title;
			public string message;
		}

		static readonly LocalPush s_instance = new LocalPush();

		/// <summary>The notifications scheduled now, by id; a new one under the same id replaces the old.</summary>
		public readonly SortedDictionary<int, Notification> pending = new SortedDictionary<int, Notification>();

		public static LocalPush GetInstance() { return s_instance; }

		public void LocalNotification(object activity, int seconds, string title, string message, int id)
		{
			pending[id] = new Notification { seconds = seconds, title = title, message = message };
			Console.WriteLine("LocalPush: schedule #" + id + " in " + seconds + " s (" + TimeSpan.FromSeconds(seconds) + "): " + title + " - " + message);
		}

		public void CancelNotification(object activity, int id)
		{
			bool had = pending.Remove(id);
			Console.WriteLine("LocalPush: cancel #" + id + (had ? "" : " (none pending)"));
		}
	}
}
