// Stand-in for the Firebase SDK core (Firebase.App): the dependency check always answers Available.
using System.Threading.Tasks;

namespace Firebase
{
	public enum DependencyStatus
	{
		Available
	}

	public enum LogLevel
	{
		Debug
	}

	public sealed class FirebaseApp
	{
		private static FirebaseApp defaultInstance;

		public static FirebaseApp DefaultInstance
		{
			get { return defaultInstance ?? (defaultInstance = new FirebaseApp()); }
		}

		public static LogLevel LogLevel { get; set; }

		public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
		{
			return Task.FromResult(DependencyStatus.Available);
		}
	}
}
