/*
 * Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Pocket PC's on-screen keyboard: a device
 * part that is not rebuilt here. It holds only the one member the program uses; setting Enabled
 * shows or hides nothing on this machine.
 */
namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		private bool enabled = false;

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}
	}
}
