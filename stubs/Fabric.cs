// Stand-in for the audio middleware (Fabric): keeps each posted event in order and prints it, as
// nothing is played here.
using System;
using System.Collections.Generic;

namespace Fabric
{
	public enum EventAction { PlaySound, StopSound }

	public class EventManager
	{
		public static EventManager Instance { get; } = new EventManager();
		public List<string> Posted = new List<string>();

		public bool PostEvent(string eventName)
		{
			return PostEvent(eventName, EventAction.PlaySound);
		}

		/// <summary>Prints "sound: NAME ACTION" unless it repeats the event just before.</summary>
		public bool PostEvent(string eventName, EventAction action)
		{
			string line = eventName + " " + action;
			if (Posted.Count == 0 || Posted[Posted.Count - 1] != line)
				Console.WriteLine("sound: " + line);
			Posted.Add(line);
			return true;
		}

		internal void Reset()
		{
			Posted.Clear();
		}
	}
}
