using System;

namespace FileUtils_PPC
{
	/// <summary>
	/// Device class.
	/// The folder that stands in for the device's root, read from DEVICE_ROOT; on the device
	/// itself it is empty, so "\" stays the root.
	/// </summary>
	public class Device
	{

		public Device()
		{
		}
		public static string root = Environment.GetEnvironmentVariable("DEVICE_ROOT");
	}
}
