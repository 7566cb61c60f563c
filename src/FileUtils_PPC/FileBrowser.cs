/*
 * Shows a folder tree of the whole device and lists the files of the chosen folder so the user can
 * select one or more of them. The tree is filled once on Load by walking every folder recursively,
 * and each tree selection refills the file list. A Closing handler checks the selection and builds
 * full paths into files, unless the Cancel button set the cancel flag first. The caller reads
 * files after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace FileUtils_PPC
{
	/// <summary>
	/// Summary description for FileBrowser.
	/// </summary>
	public class FileBrowser : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TreeView dirTree;
		private System.Windows.Forms.ListView fileList;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button button1;
        
		/// <summary>
		/// Full paths of the selected files, filled only when the dialog closes with at least one
		/// file selected and was not cancelled; it stays null otherwise.
		/// </summary>
		public string[] files;
		/// <summary>
		/// Set only by the Cancel button so that the Closing handler skips validation.
		/// </summary>
		private bool cancel = false;
		/// <summary>
		/// Only changes the window title.
		/// </summary>
		private bool split = false;

		public FileBrowser(bool split)
		{
			InitializeComponent();
			this.split = split;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileBrowser));
			this.dirTree = new System.Windows.Forms.TreeView();
			this.imageList2 = new System.Windows.Forms.ImageList();
			this.fileList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.button1 = new System.Windows.Forms.Button();
			// 
			// dirTree
			// 
			this.dirTree.ImageList = this.imageList2;
			this.dirTree.Location = new System.Drawing.Point(8, 8);
			this.dirTree.SelectedImageIndex = 1;
			this.dirTree.Size = new System.Drawing.Size(224, 112);
			this.dirTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.dirTree_AfterSelect);
			// 
			// imageList2
			// 
			this.imageList2.Images.Add(((System.Drawing.Bitmap)(resources.GetObject("resource"))));
			this.imageList2.Images.Add(((System.Drawing.Bitmap)(resources.GetObject("resource1"))));
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// fileList
			// 
			this.fileList.Columns.Add(this.columnHeader1);
			this.fileList.Location = new System.Drawing.Point(8, 128);
			this.fileList.Size = new System.Drawing.Size(224, 96);
			this.fileList.SmallImageList = this.imageList1;
			this.fileList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "File name";
			this.columnHeader1.Width = 201;
			// 
			// imageList1
			// 
			this.imageList1.Images.Add(((System.Drawing.Bitmap)(resources.GetObject("resource2"))));
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(8, 232);
			this.button1.Size = new System.Drawing.Size(88, 24);
			this.button1.Text = "Cancel";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// FileBrowser
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(201)));
			this.Controls.Add(this.button1);
			this.Controls.Add(this.fileList);
			this.Controls.Add(this.dirTree);
			this.Menu = this.mainMenu1;
			this.Text = "Add File";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FileBrowser_Closing);
			this.Load += new System.EventHandler(this.FileBrowser_Load);

		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			cancel = true;
			this.DialogResult = DialogResult.Cancel;
		}

		private void FileBrowser_Load(object sender, System.EventArgs e)
		{
			if (split)
			{
				this.Text = "Open file";
			}
            
            // Processes pending messages so the window can draw before the slow folder scan.
            Application.DoEvents();
            
			Cursor.Current = Cursors.WaitCursor;
			TreeNode rootNode = new TreeNode("My Device");
			this.dirTree.Nodes.Add(rootNode);
			this.dirTree.BeginUpdate();

			addDirs(Device.root + "\\", rootNode);
            
			this.dirTree.EndUpdate();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Recursively adds a child node for every subfolder under path, so the whole device is
		/// read at load time.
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

		private void dirTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Puts the device's root in place of the 9-character "My Device" label, so "My
			// Device\Windows" becomes root + "\Windows\"; the root node alone gives root + "\".
			string path = Device.root + this.dirTree.SelectedNode.FullPath.Substring(9) + "\\";
			DirectoryInfo di = new DirectoryInfo(path);
			FileInfo[] dirFiles = di.GetFiles();
			this.fileList.Items.Clear();
			Cursor.Current = Cursors.WaitCursor;
			
			foreach (FileInfo file in dirFiles)
			{				
				ListViewItem item = new ListViewItem(file.Name);
				item.ImageIndex = 0;
				this.fileList.Items.Add(item);
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Runs on every close; a close that was not cancelled is blocked until at least one file
		/// is selected.
		/// </summary>
		private void FileBrowser_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!cancel)
			{
				if (this.fileList.SelectedIndices.Count <= 0)
				{
					e.Cancel = true;
					MessageBox.Show("No file selected","FileUtils PPC",MessageBoxButtons.OK,MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1);
				}
				else
				{		
					// The array is sized to the selection count, and the loop fills it in list
					// order, so tmp_counter never passes that size.
					files = new string[this.fileList.SelectedIndices.Count];
					int tmp_counter = 0;
					for (int i = 0; i < this.fileList.Items.Count; i++)
					{
						if (this.fileList.Items[i].Selected)
						{
							// Uses the currently selected folder node, so the paths match the
							// folder whose files are listed.
							files[tmp_counter++] = Device.root + this.dirTree.SelectedNode.FullPath.Substring(9) + "\\" + this.fileList.Items[i].Text;
						}
					}
					this.DialogResult = DialogResult.OK;
				}
			}
		}
	}
}
