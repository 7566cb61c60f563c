/*
 * Lets the user pick a folder from a tree of every folder on the device, built recursively under a
 * "My Device" root node when the form loads. The Cancel button sets a flag and closes the form.
 * Any other close is checked in the Closing handler: it refuses to close while nothing is
 * selected, and otherwise stores the chosen path and the sub-folder choice in public fields for
 * the caller.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OpenNETCF.Windows.Forms;
using System.IO;

#endregion

namespace FileUtils_PPC
{
	/// <summary>
	/// Summary description for DirBrowser.
	/// </summary>
	public class DirBrowser : System.Windows.Forms.Form
	{
		#region Designer Code

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TreeView dirTree;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Written only on a non-cancelled close: the device's root and the selected path without
		/// the root label, ending in a backslash, such as root + "\Windows\".
		/// </summary>
		public string dir;
		public bool subs;
		private System.Windows.Forms.CheckBox checkSubFolders;

		/// <summary>
		/// Set before the form closes so the Closing handler skips its checks.
		/// </summary>
		private bool cancel = false;

		public DirBrowser()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DirBrowser));
			this.dirTree = new System.Windows.Forms.TreeView();
			this.imageList2 = new System.Windows.Forms.ImageList();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.button1 = new System.Windows.Forms.Button();
			this.checkSubFolders = new System.Windows.Forms.CheckBox();

			// 
			// dirTree
			// 
			this.dirTree.ImageList = this.imageList2;
			this.dirTree.Location = new System.Drawing.Point(8, 8);
			this.dirTree.SelectedImageIndex = 1;
			this.dirTree.Size = new System.Drawing.Size(224, 192);

			this.imageList2.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList2.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);

			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);

			this.button1.Location = new System.Drawing.Point(8, 232);
			this.button1.Size = new System.Drawing.Size(88, 24);
			this.button1.Text = "Cancel";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			
			this.checkSubFolders.Location = new System.Drawing.Point(8, 208);
			this.checkSubFolders.Size = new System.Drawing.Size(208, 16);
			this.checkSubFolders.Text = "Include sub folders";
			
			this.BackColor = System.Drawing.Color.FromArgb(214, 214, 201);
			this.Controls.Add(this.checkSubFolders);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.dirTree);
			this.Menu = this.mainMenu1;
			this.Text = "Add Folder";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DirBrowser_Closing);
			this.Load += new System.EventHandler(this.DirBrowser_Load);
		}

		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			cancel = true;
			this.DialogResult = DialogResult.Cancel;
		}

		private void DirBrowser_Load(object sender, System.EventArgs e)
		{
			// Lets the form paint before the whole folder tree is scanned.
			Application.DoEvents();
			Cursor.Current = Cursors.WaitCursor;
			TreeNode parent = new TreeNode("My Device");
			dirTree.Nodes.Add(parent);
			// Stops the tree from redrawing while nodes are added, then redraws once at EndUpdate.
			dirTree.BeginUpdate();
			this.addDirs(Device.root + "\\", parent);
			dirTree.EndUpdate();
			Cursor.Current = Cursors.Default;
		}

		private void addDirs(string path, TreeNode node)
		{
			// Walks depth first, adding one node per sub-folder and recursing into it, so the
			// whole device tree is loaded at once.
			DirectoryInfo dir = new DirectoryInfo(path);
			DirectoryInfo[] dirs = dir.GetDirectories();
			foreach (DirectoryInfo d in dirs)
			{
				TreeNode newNode = new TreeNode(d.Name);
				node.Nodes.Add(newNode);
				this.addDirs(d.FullName, newNode);
			}
		}

		private void DirBrowser_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!cancel)
			{
				// Cancelling the close keeps the form open until a folder is chosen.
				if (dirTree.SelectedNode == null)
				{
					e.Cancel = true;
					MessageBox.Show("No folder selected", "FileUtils PPC", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
				else
				{
					// FullPath joins node texts with backslashes, for example "My
					// Device\Windows\Fonts". Dropping the first 9 characters removes "My Device"
					// and leaves "\Windows\Fonts", stored after the device's root as
					// root + "\Windows\Fonts\". Picking the root node itself gives root + "\".
					this.dir = Device.root + dirTree.SelectedNode.FullPath.Substring(9) + "\\";
					this.subs = checkSubFolders.Checked;
					this.DialogResult = DialogResult.OK;
				}
			}
		}
	}
}
