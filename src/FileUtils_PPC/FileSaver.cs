/*
 * Shows a folder tree of the whole device and a text box for a file name, and joins them into one
 * path when the dialog closes. The tree is filled recursively on Load, and its root node is
 * selected, so a folder is chosen by default. The Closing handler blocks the close while the name
 * is empty or no folder is selected, unless the Cancel button set the cancel flag. The caller
 * reads filepath afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace FileUtils_PPC
{
	/// <summary>
	/// Summary description for FileSaver.
	/// </summary>
	public class FileSaver : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TreeView dirTree;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFileName;
		
		/// <summary>
		/// Stays empty unless a close went past the checks.
		/// </summary>
		public string filepath = "";
		private bool cancel = false;

		public FileSaver()
		{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileSaver));
			this.button1 = new System.Windows.Forms.Button();
			this.dirTree = new System.Windows.Forms.TreeView();
			this.imageList2 = new System.Windows.Forms.ImageList();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(8, 232);
			this.button1.Size = new System.Drawing.Size(88, 24);
			this.button1.Text = "Cancel";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// dirTree
			// 
			this.dirTree.ImageList = this.imageList2;
			this.dirTree.Location = new System.Drawing.Point(8, 56);
			this.dirTree.SelectedImageIndex = 1;
			this.dirTree.Size = new System.Drawing.Size(224, 168);
			// 
			// imageList2
			// 
			this.imageList2.Images.Add(((System.Drawing.Bitmap)(resources.GetObject("resource"))));
			this.imageList2.Images.Add(((System.Drawing.Bitmap)(resources.GetObject("resource1"))));
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// txtFileName
			// 
			this.txtFileName.Location = new System.Drawing.Point(8, 24);
			this.txtFileName.Size = new System.Drawing.Size(224, 20);
			this.txtFileName.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(168, 16);
			this.label1.Text = "File name:";
			// 
			// FileSaver
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(201)));
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtFileName);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.dirTree);
			this.Menu = this.mainMenu1;
			this.Text = "Save file";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FileSaver_Closing);
			this.Load += new System.EventHandler(this.FileSaver_Load);

		}
		#endregion

		private void FileSaver_Load(object sender, System.EventArgs e)
		{
			Application.DoEvents();

			Cursor.Current = Cursors.WaitCursor;
			
			TreeNode rootNode = new TreeNode("My Device");
			this.dirTree.Nodes.Add(rootNode);
			this.dirTree.BeginUpdate();

			addDirs(Device.root + "\\", rootNode);

			this.dirTree.EndUpdate();
			Cursor.Current = Cursors.Default;
			// Selecting the root means the saved path is the device's root, "\" and the name
			// unless the user picks another folder.
			dirTree.Focus();
			dirTree.SelectedNode = rootNode;
		}

		/// <summary>
		/// Recursively adds a node for every subfolder under path.
		/// </summary>
		private void addDirs(string path, TreeNode node)
		{
			DirectoryInfo di = new DirectoryInfo(path);
			DirectoryInfo[] dirs = di.GetDirectories();
			foreach (DirectoryInfo dir in dirs)
			{				
				TreeNode newNode = new TreeNode(dir.Name);
				node.Nodes.Add(newNode);
				addDirs(dir.FullName, newNode);
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			cancel = true;
			this.DialogResult = DialogResult.Cancel;
		}

		private void FileSaver_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!cancel)
			{
				// An empty name blocks the close but does not return, so a missing folder can
				// still show a second message.
				if (this.txtFileName.Text.Length == 0)
				{
					MessageBox.Show("No file name entered","FileUtils PPC",MessageBoxButtons.OK,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1);
					e.Cancel = true;
				}
				if (this.dirTree.SelectedNode == null)
				{
					MessageBox.Show("No folder selected","FileUtils PPC",MessageBoxButtons.OK,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1);
					e.Cancel = true;
					return;
				}
				// Substring(9) drops the "My Device" label, so folder "My Device\Temp" and name
				// "a.txt" give root + "\Temp\a.txt".
				if (!e.Cancel)
				{
					filepath = Device.root + this.dirTree.SelectedNode.FullPath.Substring(9) + "\\" + this.txtFileName.Text;
					this.DialogResult = DialogResult.OK;
				}
			}
		}
	}
}
