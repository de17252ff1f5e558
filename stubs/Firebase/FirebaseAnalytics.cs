// Stand-in for Firebase Analytics (Firebase.Analytics): every logged event is kept in Events and printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
	public class Parameter
	{
		public Parameter(string parameterName, string parameterValue) { Name = parameterName; Value = parameterValue; }
		public Parameter(string parameterName, long parameterValue) { Name = parameterName; Value = parameterValue; }

		public string Name { get; }
		public object Value { get; }

		public override string ToString() { return Name + "=" + Value; }
	}

	public static class FirebaseAnalytics
	{
		/// <summary>What was logged, in order (name and parameters); cleared when the host resets.</summary>
		public static readonly List<(string Name, Parameter[] Parameters)> Events = new List<(string, Parameter[])>();

		static FirebaseAnalytics() { EngineHost.OnReset += () => Events.Clear(); }

		public static string EventEarnVirtualCurrency => "earn_virtual_currency";
		public static string EventSpendVirtualCurrency => "spend_virtual_currency";
		public static string ParameterCurrency => "currency";
		public static string ParameterItemName => "item_name";
		public static string ParameterLevelName => "level_name";
		public static string ParameterValue => "value";
		public static string ParameterVirtualCurrencyName => "virtual_currency_name";

		public static void LogEvent(string name) { LogEvent(name, new Parameter[0]); }
		public static void LogEvent(string name, string parameterName, string parameterValue) { LogEvent(name, new Parameter(parameterName, parameterValue)); }
		public static void LogEvent(string name, string parameterName, int parameterValue) { LogEvent(name, new Parameter(parameterName, parameterValue)); }

		public static void LogEvent(string name, params Parameter[] parameters)
		{
			// Nothing is sent in this stub: the event is only kept in Events and written to the
			// log, whereas Firebase Analytics uploads it.
			Events.Add((name, parameters));
			Debug.Log("[Firebase] " + name + " " + string.Join(", ", parameters.Select(p => p.ToString())));
		}
	}
}
