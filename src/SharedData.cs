/*
 * Exposes one static Hashtable shared across the assembly, initially null.
 */
using System.Collections;

internal class SharedData
{
	internal static Hashtable Table;
}
