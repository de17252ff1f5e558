// Stand-in for DisneyMobile.CoreUnitySDK's local file store (AANC, V4): a text file per key under Application.persistentDataPath.
using System.IO;
using UnityEngine;

namespace DisneyMobile.CoreUnitySDK
{
	public static class V4
	{
		public static string DataResource = "DataResource";
	}

	public static class AANC
	{
		public static void writeLocalFile(string folder, string key, string text)
		{
			string dir = Path.Combine(Application.persistentDataPath, folder);
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, key), text);
		}

		/// <summary>The text written under key, or "" when there is none.</summary>
		public static string readLocalFile(string folder, string key)
		{
			string path = Path.Combine(Application.persistentDataPath, folder, key);
			return File.Exists(path) ? File.ReadAllText(path) : "";
		}
	}
}
