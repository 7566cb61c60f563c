#pragma warning disable 1591

namespace OpenNETCF.Win32 {
	
	
	/// <summary>
	/// Kind of data stored in a registry value.
	/// </summary>
	public  enum RegistryValueKind
	{
		
		/// <summary>
		/// This constant indicates that the type of the registry entry is unknown.
		/// </summary>
		Unknown = 0,
		
		/// <summary>
		/// This constant indicates that the registry entry represents a sequence of characters.
		/// </summary>
		String = 1,
		
		/// <summary>
		/// This constant indicates that the registry entry represents a sequence of characters including environment variables.
		/// </summary>
		ExpandString = 2,
		
		/// <summary>
		/// This constant indicates that the registry entry represents binary data.
		/// </summary>
		Binary = 3,
		
		/// <summary>
		/// This constant indicates that the registry entry represents a 32-bit decimal number.
		/// </summary>
		DWord = 4,
		
		/// <summary>
		/// This constant indicates that the registry entry represents an array of strings.
		/// </summary>
		MultiString = 7,
	}
	
	/// <summary>
	/// The 32-bit root registry keys predefined on WinCE.
	/// </summary>
	internal  enum RootKeys : uint
	{
		
		/// <summary>
		/// The values for the native operating system.
		/// </summary>
		ClassesRoot = 0x80000000,
		
		/// <summary>
		/// The preferences of the user currently logged on.
		/// </summary>
		CurrentUser = 0x80000001,
		
		/// <summary>
		/// Hardware and operating system information.
		/// </summary>
		LocalMachine = 0x80000002,
		
		/// <summary>
		/// The default system user and work environment.
		/// </summary>
		Users = 0x80000003,
	}
}
#pragma warning restore 1591
