/*
 * Builds a static about screen at fixed pixel positions: a small icon and a bold title across the
 * top, three description labels, a bold web address, and a larger picture at the bottom. Both
 * pictures are loaded from the form's resource file. The form has no logic of its own.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FileUtils_PPC
{
	/// <summary>
	/// Summary description for AboutForm.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// pictureBox1 and pictureBox3 get their images from the form's resources under keys
		/// matching their field names, so renaming a field means renaming its resource key too.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Label label5;

		public AboutForm()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();

			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(48, 8);
			this.label1.Size = new System.Drawing.Size(184, 24);
			this.label1.Text = "FileUtils PPC 1.0";
			
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Size = new System.Drawing.Size(224, 48);
			this.label2.Text = "A swiss army knife of file manipulation utilities in your PocketPC.";
			
			this.label3.Location = new System.Drawing.Point(8, 104);
			this.label3.Size = new System.Drawing.Size(224, 48);
			this.label3.Text = "A version of this software is also available for the different Windows desktop operating systems.";
			
			this.label4.Location = new System.Drawing.Point(8, 160);
			this.label4.Size = new System.Drawing.Size(224, 16);
			this.label4.Text = "More information can be found at:";
			
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.label5.Location = new System.Drawing.Point(16, 176);
			this.label5.Size = new System.Drawing.Size(224, 16);
			this.label5.Text = "http://www.vendor.example";
			
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(64, 198);
			this.pictureBox3.Size = new System.Drawing.Size(111, 70);
			
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Text = "About FileUtils PPC";
			this.Load += new System.EventHandler(this.AboutForm_Load);
			
		}
		#endregion

		private void AboutForm_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
