/*
 * Stand-in for OpenNETCF.Win32.Registry and RegistryKey, which no package registry serves. Only the
 * members that Form1.demoRegistry calls are here, and they hand on to Mono's own Microsoft.Win32
 * registry, which keeps its keys in files, so what the program writes is there at its next start.
 * ClassesRoot is kept under the current user (Software\Classes), as Mono's machine-wide one lies
 * in a system folder that only root may write.
 */
namespace OpenNETCF.Win32
{
	public sealed class Registry
	{
		private Registry()
		{
		}

		public static RegistryKey ClassesRoot
		{
			get { return new RegistryKey(Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Classes")); }
		}
	}

	public sealed class RegistryKey : System.IDisposable
	{
		private Microsoft.Win32.RegistryKey key;

		internal RegistryKey(Microsoft.Win32.RegistryKey key)
		{
			this.key = key;
		}

		/// <summary>
		/// Returns null when the sub-key does not exist.
		/// </summary>
		public RegistryKey OpenSubKey(string name)
		{
			Microsoft.Win32.RegistryKey sub = key.OpenSubKey(name, true);
			return sub == null ? null : new RegistryKey(sub);
		}

		public RegistryKey CreateSubKey(string subkey)
		{
			return new RegistryKey(key.CreateSubKey(subkey));
		}

		/// <summary>
		/// Returns null when the value does not exist.
		/// </summary>
		public object GetValue(string name)
		{
			return key.GetValue(name);
		}

		public void SetValue(string name, object value, RegistryValueKind valueKind)
		{
			// Both enums give each kind the same number.
			key.SetValue(name, value, (Microsoft.Win32.RegistryValueKind)valueKind);
		}

		public void Flush()
		{
			key.Flush();
		}

		public void Close()
		{
			key.Close();
		}

		public void Dispose()
		{
			key.Close();
		}
	}
}
