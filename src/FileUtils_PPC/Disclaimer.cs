/*
 * Shows a fixed disclaimer screen: a bold centred heading above one tall label that holds the
 * whole warranty text, both at fixed positions. The form has no handlers or logic of its own.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FileUtils_PPC
{
	/// <summary>
	/// Summary description for Disclaimer.
	/// </summary>
	public class Disclaimer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Sized 224 by 224 pixels so the long text wraps to fit; text longer than that area would
		/// be cut off.
		/// </summary>
		private System.Windows.Forms.Label label2;

		public Disclaimer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(224, 24);
			this.label1.Text = "Disclaimer";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Size = new System.Drawing.Size(224, 224);
			this.label2.Text = "By your use of this product, you recognize and agree that the software is provided 'as is' without warranty of any kind. The author does not make any warranties, expressed or implied, including but not limited to implied warranties of merchantability and fitness for any particular purpose, with respect to this software. In no event shall the author be liable for any incidental, consequential, or other damages what so ever (including without limitation, damages for loss of data, loss of profit, interruption of business, etc.) arising from the use or inability to use this software.";
			
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Text = "Disclaimer";
		}
		#endregion
	}
}
