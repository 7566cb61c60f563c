using System;

namespace FileUtils_PPC
{
	/// <summary>
	/// Version class.
	/// Change the version string to a unique identifier for this code version.
	/// </summary>
	public class Version
	{

		public Version()
		{
		}
		public static string version = "demo";
	}
}
