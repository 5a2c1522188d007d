// Stand-in for Firebase Analytics and Messaging: events are kept and printed, tokens are made
// here, and a message arrives only through Deliver.
using System;
using System.Collections.Generic;

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public static List<string> Logged = new List<string>();

		public static void LogEvent(string name)
		{
			Logged.Add(name);
			Console.WriteLine("analytics: " + name);
		}

		internal static void Reset()
		{
			Logged.Clear();
		}
	}
}

namespace Firebase.Messaging
{
	public class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; set; }
	}

	public class MessageReceivedEventArgs : EventArgs
	{
		public string From { get; set; }
	}

	public static class FirebaseMessaging
	{
		static EventHandler<MessageReceivedEventArgs> messageHandlers;

		/// <summary>Each handler gets a newly made registration token as it subscribes.</summary>
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived
		{
			add { value(null, new TokenReceivedEventArgs { Token = Guid.NewGuid().ToString("N") }); }
			remove { }
		}

		public static event EventHandler<MessageReceivedEventArgs> MessageReceived
		{
			add { messageHandlers += value; }
			remove { messageHandlers -= value; }
		}

		/// <summary>Raises MessageReceived as if a message had come from the sender.</summary>
		public static void Deliver(string from)
		{
			messageHandlers?.Invoke(null, new MessageReceivedEventArgs { From = from });
		}

		internal static void Reset()
		{
			messageHandlers = null;
		}
	}
}
