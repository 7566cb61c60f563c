/*
 * Provides a set of file tools for a Windows CE device, one tab each: merging files, splitting a
 * file into segments, batch renaming, text replacement, line-ending conversion, file comparison
 * and byte swapping. Each list-based tool keeps an ArrayList of FileInfo entries parallel to a
 * ListView, so entry i and row i describe the same file; the add, remove, reorder and execute
 * handlers update both together. Image buttons built in createButtons and one shared Action menu
 * drive the same handlers, and the menu's labels and enabled states are copied from the current
 * tab's buttons whenever the tab changes or the menu opens. Dispatch from the menu and the home
 * buttons goes by each tab page's Text. Replace and ByteSwap write to a temporary file and then
 * move it over the original, while line-ending conversion reads a whole file into memory and
 * rewrites it. In demo builds Load checks a first-use time kept in the registry, and a counter
 * shows a notice after every seventh completed action.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace FileUtils_PPC
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuFileExit;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MenuItem mnuViewPath;
		private System.Windows.Forms.MenuItem mnuExecute;
		private System.Windows.Forms.MenuItem split1;
		private System.Windows.Forms.MenuItem mnuRemAll;
		private System.Windows.Forms.MenuItem mnuRemFile;
		private System.Windows.Forms.MenuItem split3;
		private System.Windows.Forms.MenuItem mnuAddFile;
		private System.Windows.Forms.MenuItem mnuMergeAction;
		private System.Windows.Forms.MenuItem mnuClear;
		private System.Windows.Forms.MenuItem mnuAddDir;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuHelpAbout;
		private System.Windows.Forms.MenuItem mnuHelpDisclaimer;

		/// <summary>
		/// Rename post-processing switches. renRules_Click hands them to the RenameRules dialog and
		/// takes them back on OK, and applyRenameRules applies them after the rule tokens are
		/// joined. All start off, so new rows keep their joined names unchanged.
		/// </summary>
		private bool removeSpaces = false;
		private bool replaceSpaceUS = false;
		private bool replaceUSSpace = false;
		private bool removeDoubleSpaces = false;
		private bool removeExtraPeriods = false;
		/// <summary>
		/// When lowercase and uppercase are both set, uppercase wins, because applyRenameRules
		/// applies it last.
		/// </summary>
		private bool lowercase = false;
		private bool uppercase = false;

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage Home;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.TabPage tabPage7;
		private System.Windows.Forms.TabPage tabPage8;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBox2;

		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;

		private OpenNETCF.Windows.Forms.ButtonEx homeMerge;
		private OpenNETCF.Windows.Forms.ButtonEx homeSplit;
		private OpenNETCF.Windows.Forms.ButtonEx homeRename;
		private OpenNETCF.Windows.Forms.ButtonEx homeReplace;
		private OpenNETCF.Windows.Forms.ButtonEx homeLFConvert;
		private OpenNETCF.Windows.Forms.ButtonEx homeCompare;
		private OpenNETCF.Windows.Forms.ButtonEx homeByteSwap;

		private System.Windows.Forms.ImageList imglist;

		/// <summary>
		/// Rows here are paired by index with mergeArrayList; the optional full-path display is
		/// switched by mnuViewPath_Click.
		/// </summary>
		private System.Windows.Forms.ListView mergeListView;

		/// <summary>
		/// FileInfo entries in merge order. Entry i matches mergeListView row i, and mergeUp,
		/// mergeDown and mergeRemFile keep the two in step. It is created in Form1_Load, so it is
		/// null before Load runs.
		/// </summary>
		private ArrayList mergeArrayList;

		private OpenNETCF.Windows.Forms.ButtonEx mergeAddFile;
		private OpenNETCF.Windows.Forms.ButtonEx mergeRemFile;
		private OpenNETCF.Windows.Forms.ButtonEx mergeRemAllFile;
		private OpenNETCF.Windows.Forms.ButtonEx mergeUp;
		private OpenNETCF.Windows.Forms.ButtonEx mergeDown;
		private OpenNETCF.Windows.Forms.ButtonEx mergeAction;

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;

		private OpenNETCF.Windows.Forms.ButtonEx splitOpen;
		private OpenNETCF.Windows.Forms.ButtonEx splitClear;
		private OpenNETCF.Windows.Forms.ButtonEx splitAction;
		private OpenNETCF.Windows.Forms.ButtonEx splitPreview;

		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblSplitFileName;
		private System.Windows.Forms.Label lblSplitFileSize;

		/// <summary>
		/// File chosen on the Split tab, or null after splitClear_Click. splitPreview_Click and
		/// splitAction_Click read its Length without checking for null; their buttons stay disabled
		/// while no file is loaded.
		/// </summary>
		private FileInfo splitFile;

		private System.Windows.Forms.ListView splitListView;
		private System.Windows.Forms.RadioButton radioSize;
		private System.Windows.Forms.Label label6;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		private System.Windows.Forms.RadioButton radioCount;

		/// <summary>
		/// FileInfo entries paired by index with renListView rows; renAction_Click takes the new
		/// name for entry i from column 1 of row i.
		/// </summary>
		private ArrayList renArrayList;

		private System.Windows.Forms.NumericUpDown udCount;
		private System.Windows.Forms.NumericUpDown udSize;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;

		private System.Windows.Forms.ListView renListView;
		/// <summary>
		/// Rule tokens returned by the RenameRules dialog. Empty means names stay as they are;
		/// otherwise applyRenameRules reads slots 0 to 5, skipping any slot holding "NIL" and
		/// passing the others to applyRule.
		/// </summary>
		private ArrayList buildArrayList;

		/// <summary>
		/// Text substituted for the "User text" rule token; it goes to and comes back from the
		/// RenameRules dialog together with the tokens.
		/// </summary>
		private string userText;

		private OpenNETCF.Windows.Forms.ButtonEx renAddFile;
		private OpenNETCF.Windows.Forms.ButtonEx renAddDir;
		private OpenNETCF.Windows.Forms.ButtonEx renRemFile;
		private OpenNETCF.Windows.Forms.ButtonEx renRemAllFile;
		private OpenNETCF.Windows.Forms.ButtonEx renRules;
		private OpenNETCF.Windows.Forms.ButtonEx renAction;

		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lblFileA;
		private System.Windows.Forms.Label lblFileB;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.RadioButton radioBin;
		private System.Windows.Forms.RadioButton radioText;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Label lblCmp1;
		private System.Windows.Forms.Label lblCmp2;
		private System.Windows.Forms.Label lblCmp3;
		private System.Windows.Forms.Label lblCmp4;

		/// <summary>
		/// The two files picked on the Compare tab. cmpAction is enabled only after both are set,
		/// and cmpClear_Click sets both back to null together.
		/// </summary>
		private FileInfo cmpFileA;
		private FileInfo cmpFileB;

		private OpenNETCF.Windows.Forms.ButtonEx cmpAddFileA;
		private OpenNETCF.Windows.Forms.ButtonEx cmpAddFileB;
		private OpenNETCF.Windows.Forms.ButtonEx cmpClear;
		private OpenNETCF.Windows.Forms.ButtonEx cmpAction;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.TextBox r3;
		private System.Windows.Forms.TextBox s3;
		private System.Windows.Forms.TextBox r2;
		private System.Windows.Forms.TextBox s2;
		private System.Windows.Forms.TextBox r1;
		private System.Windows.Forms.TextBox s1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ListView replListView;
		private System.Windows.Forms.CheckBox checkCaseSensitive;

		private OpenNETCF.Windows.Forms.ButtonEx replAddFile;
		private OpenNETCF.Windows.Forms.ButtonEx replAddDir;
		private OpenNETCF.Windows.Forms.ButtonEx replRemFile;
		private OpenNETCF.Windows.Forms.ButtonEx replRemAllFile;
		private OpenNETCF.Windows.Forms.ButtonEx replAction;

		/// <summary>
		/// FileInfo entries paired by index with replListView rows, processed in this order by
		/// replAction_Click.
		/// </summary>
		private ArrayList replArrayList;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ComboBox comboGlobTo;
		private System.Windows.Forms.ListView lfListView;
		private System.Windows.Forms.ComboBox comboLocFrom;
		private System.Windows.Forms.ComboBox comboLocTo;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.ListView bsListView;
		private System.Windows.Forms.RadioButton checkSkipFirst;
		private System.Windows.Forms.RadioButton checkSkipLast;
		private System.Windows.Forms.RadioButton checkSkipFile;

		/// <summary>
		/// FileInfo entries paired by index with lfListView rows. Column 1 of a row holds the
		/// detected source style and column 2 the target style, each "dos", "unix", "mac" or "?".
		/// </summary>
		private ArrayList lfArrayList;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;

		private OpenNETCF.Windows.Forms.ButtonEx lfAddFile;
		private OpenNETCF.Windows.Forms.ButtonEx lfAddDir;
		private OpenNETCF.Windows.Forms.ButtonEx lfRemFile;
		private OpenNETCF.Windows.Forms.ButtonEx lfRemAllFile;
		private OpenNETCF.Windows.Forms.ButtonEx lfAction;

		private OpenNETCF.Windows.Forms.ButtonEx bsAddFile;
		private OpenNETCF.Windows.Forms.ButtonEx bsAddDir;
		private OpenNETCF.Windows.Forms.ButtonEx bsRemFile;
		private OpenNETCF.Windows.Forms.ButtonEx bsRemAllFile;
		private OpenNETCF.Windows.Forms.ButtonEx bsAction;

		/// <summary>
		/// FileInfo entries paired by index with bsListView rows; bsAction_Click checks their
		/// lengths for odd sizes before swapping.
		/// </summary>
		private ArrayList bsArrayList;

		/// <summary>
		/// Number of completed actions counted by doDemoAction in demo builds; it runs from 0 up to
		/// 7 and is then reset.
		/// </summary>
		int demoAction = 0;

		/// <summary>
		/// Only the controls declared in InitializeComponent exist after the constructor; the image
		/// buttons and the file lists are created later in Form1_Load.
		/// </summary>
		public Form1()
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

		/// <summary>
		/// Mono raises Load while it creates the window and then goes on to give the window its
		/// menu; when an expired demo has already exited (and so disposed the form) in Load, the
		/// rest of the creation is skipped, so the program ends instead of failing.
		/// </summary>
		protected override void OnCreateControl()
		{
			if(!IsDisposed)
				base.OnCreateControl();
		}

		/// <summary>
		/// Builds the main menu, the tab pages in the order Home, Merge, Split, Rename, LFConvert,
		/// Compare, ByteSwap, Replace, and the labels, list views and option controls on their
		/// panels. The tab Text values set here are the keys that selectTab and every menu dispatch
		/// switch compare against, so renaming a tab means changing those case labels as well. All
		/// six search and replace boxes share the r2 focus handlers, and both split up-downs start
		/// with a minimum and value of 1. The per-file LFConvert combos and all split options begin
		/// disabled until a file is present.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileExit = new System.Windows.Forms.MenuItem();
			this.mnuView = new System.Windows.Forms.MenuItem();
			this.mnuViewPath = new System.Windows.Forms.MenuItem();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.Home = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.panel8 = new System.Windows.Forms.Panel();
			this.comboLocTo = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.comboLocFrom = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.comboGlobTo = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.lfListView = new System.Windows.Forms.ListView();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.tabPage8 = new System.Windows.Forms.TabPage();
			this.panel9 = new System.Windows.Forms.Panel();
			this.panel10 = new System.Windows.Forms.Panel();
			this.lblCmp4 = new System.Windows.Forms.Label();
			this.lblCmp3 = new System.Windows.Forms.Label();
			this.lblCmp2 = new System.Windows.Forms.Label();
			this.lblCmp1 = new System.Windows.Forms.Label();
			this.panel11 = new System.Windows.Forms.Panel();
			this.radioText = new System.Windows.Forms.RadioButton();
			this.radioBin = new System.Windows.Forms.RadioButton();
			this.lblFileB = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.lblFileA = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.panel6 = new System.Windows.Forms.Panel();
			this.checkCaseSensitive = new System.Windows.Forms.CheckBox();
			this.r3 = new System.Windows.Forms.TextBox();
			this.s3 = new System.Windows.Forms.TextBox();
			this.r2 = new System.Windows.Forms.TextBox();
			this.s2 = new System.Windows.Forms.TextBox();
			this.r1 = new System.Windows.Forms.TextBox();
			this.s1 = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.replListView = new System.Windows.Forms.ListView();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.panel4 = new System.Windows.Forms.Panel();
			this.udSize = new System.Windows.Forms.NumericUpDown();
			this.udCount = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.radioCount = new System.Windows.Forms.RadioButton();
			this.radioSize = new System.Windows.Forms.RadioButton();
			this.lblSplitFileSize = new System.Windows.Forms.Label();
			this.lblSplitFileName = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.splitListView = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.mergeListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.panel5 = new System.Windows.Forms.Panel();
			this.renListView = new System.Windows.Forms.ListView();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.panel7 = new System.Windows.Forms.Panel();
			this.imglist = new System.Windows.Forms.ImageList();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.label16 = new System.Windows.Forms.Label();
			this.checkSkipFirst = new System.Windows.Forms.RadioButton();
			this.checkSkipLast = new System.Windows.Forms.RadioButton();
			this.checkSkipFile = new System.Windows.Forms.RadioButton();
			this.bsListView = new System.Windows.Forms.ListView();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.mnuMergeAction = new System.Windows.Forms.MenuItem();
			this.mnuExecute = new System.Windows.Forms.MenuItem();
			this.split1 = new System.Windows.Forms.MenuItem();
			this.mnuRemAll = new System.Windows.Forms.MenuItem();
			this.mnuRemFile = new System.Windows.Forms.MenuItem();
			this.split3 = new System.Windows.Forms.MenuItem();
			this.mnuAddFile = new System.Windows.Forms.MenuItem();
			this.mnuClear = new System.Windows.Forms.MenuItem();
			this.mnuAddDir = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
			this.mnuHelpDisclaimer = new System.Windows.Forms.MenuItem();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.mainMenu1.MenuItems.Add(this.mnuFile);
			this.mainMenu1.MenuItems.Add(this.mnuView);
			this.mainMenu1.MenuItems.Add(this.mnuMergeAction);
			this.mainMenu1.MenuItems.Add(this.mnuHelp);
			this.mnuFile.MenuItems.Add(this.mnuFileExit);
			this.mnuFile.Text = "File";
			this.mnuFileExit.Text = "Exit";
			this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
			this.mnuView.MenuItems.Add(this.mnuViewPath);
			this.mnuView.Text = "View";
			this.mnuViewPath.Text = "Show path";
			this.mnuViewPath.Click += new System.EventHandler(this.mnuViewPath_Click);
			this.tabControl1.Controls.Add(this.Home);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage7);
			this.tabControl1.Controls.Add(this.tabPage8);
			this.tabControl1.Controls.Add(this.tabPage6);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(240, 269);
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			this.Home.Controls.Add(this.panel1);
			this.Home.Location = new System.Drawing.Point(4, 4);
			this.Home.Size = new System.Drawing.Size(232, 243);
			this.Home.Text = "Home";
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(201)));
			this.panel1.Controls.Add(this.label23);
			this.panel1.Controls.Add(this.label22);
			this.panel1.Controls.Add(this.label21);
			this.panel1.Controls.Add(this.label20);
			this.panel1.Controls.Add(this.label19);
			this.panel1.Controls.Add(this.label18);
			this.panel1.Controls.Add(this.label17);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Size = new System.Drawing.Size(290, 300);
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(88, 232);
			this.label2.Size = new System.Drawing.Size(144, 16);
			this.label2.Text = "www.filetools.example";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.Add(this.pictureBox1);
			this.panel2.Controls.Add(this.pictureBox2);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Size = new System.Drawing.Size(280, 74);
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(3, 3);
			this.pictureBox1.Size = new System.Drawing.Size(64, 64);
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(0, 70);
			this.pictureBox2.Size = new System.Drawing.Size(240, 4);
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(80, 24);
			this.label1.Size = new System.Drawing.Size(144, 32);
			this.label1.Text = "FileUtils PPC";
			this.tabPage7.Controls.Add(this.panel8);
			this.tabPage7.Location = new System.Drawing.Point(4, 4);
			this.tabPage7.Size = new System.Drawing.Size(232, 243);
			this.tabPage7.Text = "LFConvert";
			this.panel8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(201)));
			this.panel8.Controls.Add(this.comboLocTo);
			this.panel8.Controls.Add(this.label15);
			this.panel8.Controls.Add(this.comboLocFrom);
			this.panel8.Controls.Add(this.label13);
			this.panel8.Controls.Add(this.label14);
			this.panel8.Controls.Add(this.comboGlobTo);
			this.panel8.Controls.Add(this.label12);
			this.panel8.Controls.Add(this.label11);
			this.panel8.Controls.Add(this.lfListView);
			this.panel8.Size = new System.Drawing.Size(290, 300);
			this.comboLocTo.Enabled = false;
			this.comboLocTo.Items.Add("dos");
			this.comboLocTo.Items.Add("unix");
			this.comboLocTo.Items.Add("mac");
			this.comboLocTo.Location = new System.Drawing.Point(160, 64);
			this.comboLocTo.Size = new System.Drawing.Size(64, 21);
			this.comboLocTo.SelectedIndexChanged += new System.EventHandler(this.comboLocTo_SelectedIndexChanged);
			this.label15.Location = new System.Drawing.Point(128, 67);
			this.label15.Size = new System.Drawing.Size(40, 16);
			this.label15.Text = "To:";
			this.comboLocFrom.Enabled = false;
			this.comboLocFrom.Items.Add("dos");
			this.comboLocFrom.Items.Add("unix");
			this.comboLocFrom.Items.Add("mac");
			this.comboLocFrom.Location = new System.Drawing.Point(56, 64);
			this.comboLocFrom.Size = new System.Drawing.Size(64, 21);
			this.comboLocFrom.SelectedIndexChanged += new System.EventHandler(this.comboLocFrom_SelectedIndexChanged);
			this.label13.Location = new System.Drawing.Point(16, 67);
			this.label13.Size = new System.Drawing.Size(48, 16);
			this.label13.Text = "From:";
			this.label14.Location = new System.Drawing.Point(8, 48);
			this.label14.Size = new System.Drawing.Size(112, 16);
			this.label14.Text = "File specific options";
			this.comboGlobTo.Items.Add("dos");
			this.comboGlobTo.Items.Add("unix");
			this.comboGlobTo.Items.Add("mac");
			this.comboGlobTo.Location = new System.Drawing.Point(56, 24);
			this.comboGlobTo.Size = new System.Drawing.Size(64, 21);
			this.comboGlobTo.SelectedIndexChanged += new System.EventHandler(this.comboGlobTo_SelectedIndexChanged);
			this.label12.Location = new System.Drawing.Point(16, 27);
			this.label12.Size = new System.Drawing.Size(40, 16);
			this.label12.Text = "To:";
			this.label11.Location = new System.Drawing.Point(8, 8);
			this.label11.Size = new System.Drawing.Size(112, 16);
			this.label11.Text = "Global options";
			this.lfListView.Columns.Add(this.columnHeader8);
			this.lfListView.Columns.Add(this.columnHeader9);
			this.lfListView.Columns.Add(this.columnHeader10);
			this.lfListView.FullRowSelect = true;
			this.lfListView.Location = new System.Drawing.Point(0, 96);
			this.lfListView.Size = new System.Drawing.Size(240, 120);
			this.lfListView.SmallImageList = this.imageList1;
			this.lfListView.View = System.Windows.Forms.View.Details;
			this.lfListView.SelectedIndexChanged += new System.EventHandler(this.lfListView_SelectedIndexChanged);
			this.columnHeader8.Text = "File name";
			this.columnHeader8.Width = 125;
			this.columnHeader9.Text = "From";
			this.columnHeader9.Width = 45;
			this.columnHeader10.Text = "To";
			this.columnHeader10.Width = 45;
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.tabPage8.Controls.Add(this.panel9);
			this.tabPage8.Location = new System.Drawing.Point(4, 4);
			this.tabPage8.Size = new System.Drawing.Size(232, 243);
			this.tabPage8.Text = "Compare";
			this.panel9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(201)));
			this.panel9.Controls.Add(this.panel10);
			this.panel9.Controls.Add(this.panel11);
			this.panel9.Controls.Add(this.radioText);
			this.panel9.Controls.Add(this.radioBin);
			this.panel9.Controls.Add(this.lblFileB);
			this.panel9.Controls.Add(this.label10);
			this.panel9.Controls.Add(this.lblFileA);
			this.panel9.Controls.Add(this.label7);
			this.panel9.Size = new System.Drawing.Size(290, 300);
			this.panel10.BackColor = System.Drawing.Color.White;
			this.panel10.Controls.Add(this.lblCmp4);
			this.panel10.Controls.Add(this.lblCmp3);
			this.panel10.Controls.Add(this.lblCmp2);
			this.panel10.Controls.Add(this.lblCmp1);
			this.panel10.Location = new System.Drawing.Point(1, 121);
			this.panel10.Size = new System.Drawing.Size(238, 94);
			this.lblCmp4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold);
			this.lblCmp4.Location = new System.Drawing.Point(8, 76);
			this.lblCmp4.Size = new System.Drawing.Size(216, 16);
			this.lblCmp3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold);
			this.lblCmp3.Location = new System.Drawing.Point(8, 52);
			this.lblCmp3.Size = new System.Drawing.Size(216, 16);
			this.lblCmp2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold);
			this.lblCmp2.Location = new System.Drawing.Point(8, 28);
			this.lblCmp2.Size = new System.Drawing.Size(216, 16);
			this.lblCmp1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold);
			this.lblCmp1.Location = new System.Drawing.Point(8, 4);
			this.lblCmp1.Size = new System.Drawing.Size(216, 16);
			this.panel11.BackColor = System.Drawing.Color.Black;
			this.panel11.Location = new System.Drawing.Point(0, 120);
			this.panel11.Size = new System.Drawing.Size(240, 96);
			this.radioText.Location = new System.Drawing.Point(128, 88);
			this.radioText.Size = new System.Drawing.Size(112, 16);
			this.radioText.Text = "Compare text";
			this.radioBin.Checked = true;
			this.radioBin.Location = new System.Drawing.Point(8, 88);
			this.radioBin.Size = new System.Drawing.Size(112, 16);
			this.radioBin.Text = "Compare binary";
			this.lblFileB.Location = new System.Drawing.Point(16, 64);
			this.lblFileB.Size = new System.Drawing.Size(208, 16);
			this.lblFileB.Text = "< No file selected >";
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.label10.Location = new System.Drawing.Point(8, 48);
			this.label10.Size = new System.Drawing.Size(56, 16);
			this.label10.Text = "File B:";
			this.lblFileA.Location = new System.Drawing.Point(16, 24);
			this.lblFileA.Size = new System.Drawing.Size(208, 16);
			this.lblFileA.Text = "< No file selected >";
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.label7.Location = new System.Drawing.Point(8, 8);
			this.label7.Size = new System.Drawing.Size(56, 16);
			this.label7.Text = "File A:";
			this.tabPage4.Controls.Add(this.panel6);
			this.tabPage4.Location = new System.Drawing.Point(4, 4);
			this.tabPage4.Size = new System.Drawing.Size(232, 243);
			this.tabPage4.Text = "Replace";
			this.panel6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(201)));
			this.panel6.Controls.Add(this.checkCaseSensitive);
			this.panel6.Controls.Add(this.r3);
			this.panel6.Controls.Add(this.s3);
			this.panel6.Controls.Add(this.r2);
			this.panel6.Controls.Add(this.s2);
			this.panel6.Controls.Add(this.r1);
			this.panel6.Controls.Add(this.s1);
			this.panel6.Controls.Add(this.label9);
			this.panel6.Controls.Add(this.label8);
			this.panel6.Controls.Add(this.replListView);
			this.panel6.Size = new System.Drawing.Size(290, 300);
			this.checkCaseSensitive.Location = new System.Drawing.Point(8, 96);
			this.checkCaseSensitive.Size = new System.Drawing.Size(216, 16);
			this.checkCaseSensitive.Text = "Case sensitive";
			this.r3.Location = new System.Drawing.Point(120, 72);
			this.r3.Size = new System.Drawing.Size(104, 20);
			this.r3.Text = "";
			this.r3.LostFocus += new System.EventHandler(this.r2_LostFocus);
			this.r3.GotFocus += new System.EventHandler(this.r2_GotFocus);
			this.s3.Location = new System.Drawing.Point(8, 72);
			this.s3.Size = new System.Drawing.Size(104, 20);
			this.s3.Text = "";
			this.s3.LostFocus += new System.EventHandler(this.r2_LostFocus);
			this.s3.GotFocus += new System.EventHandler(this.r2_GotFocus);
			this.r2.Location = new System.Drawing.Point(120, 48);
			this.r2.Size = new System.Drawing.Size(104, 20);
			this.r2.Text = "";
			this.r2.LostFocus += new System.EventHandler(this.r2_LostFocus);
			this.r2.GotFocus += new System.EventHandler(this.r2_GotFocus);
			this.s2.Location = new System.Drawing.Point(8, 48);
			this.s2.Size = new System.Drawing.Size(104, 20);
			this.s2.Text = "";
			this.s2.LostFocus += new System.EventHandler(this.r2_LostFocus);
			this.s2.GotFocus += new System.EventHandler(this.r2_GotFocus);
			this.r1.Location = new System.Drawing.Point(120, 24);
			this.r1.Size = new System.Drawing.Size(104, 20);
			this.r1.Text = "";
			this.r1.LostFocus += new System.EventHandler(this.r2_LostFocus);
			this.r1.GotFocus += new System.EventHandler(this.r2_GotFocus);
			this.s1.Location = new System.Drawing.Point(8, 24);
			this.s1.Size = new System.Drawing.Size(104, 20);
			this.s1.Text = "";
			this.s1.LostFocus += new System.EventHandler(this.r2_LostFocus);
			this.s1.GotFocus += new System.EventHandler(this.r2_GotFocus);
			this.label9.Location = new System.Drawing.Point(120, 8);
			this.label9.Size = new System.Drawing.Size(96, 16);
			this.label9.Text = "Replace with";
			this.label8.Location = new System.Drawing.Point(8, 8);
			this.label8.Size = new System.Drawing.Size(96, 16);
			this.label8.Text = "Search for";
			this.replListView.Columns.Add(this.columnHeader7);
			this.replListView.Location = new System.Drawing.Point(0, 120);
			this.replListView.Size = new System.Drawing.Size(240, 96);
			this.replListView.SmallImageList = this.imageList1;
			this.replListView.View = System.Windows.Forms.View.Details;
			this.replListView.SelectedIndexChanged += new System.EventHandler(this.replListView_SelectedIndexChanged);
			this.columnHeader7.Text = "File name";
			this.columnHeader7.Width = 210;
			this.tabPage5.Controls.Add(this.panel4);
			this.tabPage5.Location = new System.Drawing.Point(4, 4);
			this.tabPage5.Size = new System.Drawing.Size(232, 243);
			this.tabPage5.Text = "Split";
			this.panel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(201)));
			this.panel4.Controls.Add(this.udSize);
			this.panel4.Controls.Add(this.udCount);
			this.panel4.Controls.Add(this.label6);
			this.panel4.Controls.Add(this.radioCount);
			this.panel4.Controls.Add(this.radioSize);
			this.panel4.Controls.Add(this.lblSplitFileSize);
			this.panel4.Controls.Add(this.lblSplitFileName);
			this.panel4.Controls.Add(this.label5);
			this.panel4.Controls.Add(this.label4);
			this.panel4.Controls.Add(this.label3);
			this.panel4.Controls.Add(this.splitListView);
			this.panel4.Size = new System.Drawing.Size(290, 300);
			this.udSize.Enabled = false;
			this.udSize.Location = new System.Drawing.Point(96, 62);
			this.udSize.Minimum = new System.Decimal(new int[] { 1, 0, 0, 0});
			this.udSize.Size = new System.Drawing.Size(88, 20);
			this.udSize.Value = new System.Decimal(new int[] { 1, 0, 0, 0});
			this.udCount.Enabled = false;
			this.udCount.Location = new System.Drawing.Point(96, 86);
			this.udCount.Minimum = new System.Decimal(new int[] { 1, 0, 0, 0});
			this.udCount.Size = new System.Drawing.Size(88, 20);
			this.udCount.Value = new System.Decimal(new int[] { 1, 0, 0, 0});
			this.label6.Location = new System.Drawing.Point(188, 64);
			this.label6.Size = new System.Drawing.Size(16, 16);
			this.label6.Text = "B";
			this.radioCount.Checked = true;
			this.radioCount.Enabled = false;
			this.radioCount.Location = new System.Drawing.Point(8, 88);
			this.radioCount.Size = new System.Drawing.Size(120, 16);
			this.radioCount.Text = "Seg. count:";
			this.radioCount.CheckedChanged += new System.EventHandler(this.radioSize_CheckedChanged);
			this.radioSize.Enabled = false;
			this.radioSize.Location = new System.Drawing.Point(8, 64);
			this.radioSize.Size = new System.Drawing.Size(96, 16);
			this.radioSize.Text = "Seg. size:";
			this.radioSize.CheckedChanged += new System.EventHandler(this.radioSize_CheckedChanged);
			this.lblSplitFileSize.Location = new System.Drawing.Point(56, 40);
			this.lblSplitFileSize.Size = new System.Drawing.Size(168, 16);
			this.lblSplitFileSize.Text = "< No file selected >";
			this.lblSplitFileName.Location = new System.Drawing.Point(56, 24);
			this.lblSplitFileName.Size = new System.Drawing.Size(168, 16);
			this.lblSplitFileName.Text = "< No file selected >";
			this.label5.Location = new System.Drawing.Point(16, 40);
			this.label5.Size = new System.Drawing.Size(40, 16);
			this.label5.Text = "Size:";
			this.label4.Location = new System.Drawing.Point(16, 24);
			this.label4.Size = new System.Drawing.Size(40, 16);
			this.label4.Text = "Name:";
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.Text = "File to split:";
			this.splitListView.Columns.Add(this.columnHeader3);
			this.splitListView.Columns.Add(this.columnHeader4);
			this.splitListView.Location = new System.Drawing.Point(0, 112);
			this.splitListView.Size = new System.Drawing.Size(240, 104);
			this.splitListView.SmallImageList = this.imageList1;
			this.splitListView.View = System.Windows.Forms.View.Details;
			this.columnHeader3.Text = "Segment";
			this.columnHeader3.Width = 150;
			this.columnHeader4.Text = "Size";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader4.Width = 60;
			this.tabPage2.Controls.Add(this.panel3);
			this.tabPage2.Location = new System.Drawing.Point(4, 4);
			this.tabPage2.Size = new System.Drawing.Size(232, 243);
			this.tabPage2.Text = "Merge";
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(201)));
			this.panel3.Controls.Add(this.mergeListView);
			this.panel3.Size = new System.Drawing.Size(290, 300);
			this.mergeListView.Columns.Add(this.columnHeader1);
			this.mergeListView.Columns.Add(this.columnHeader2);
			this.mergeListView.FullRowSelect = true;
			this.mergeListView.Size = new System.Drawing.Size(240, 216);
			this.mergeListView.SmallImageList = this.imageList1;
			this.mergeListView.View = System.Windows.Forms.View.Details;
			this.mergeListView.SelectedIndexChanged += new System.EventHandler(this.mergeListView_SelectedIndexChanged);
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 119;
			this.columnHeader2.Text = "Size";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader2.Width = 90;
			this.tabPage3.Controls.Add(this.panel5);
			this.tabPage3.Location = new System.Drawing.Point(4, 4);
			this.tabPage3.Size = new System.Drawing.Size(232, 243);
			this.tabPage3.Text = "Rename";
			this.panel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(201)));
			this.panel5.Controls.Add(this.renListView);
			this.panel5.Size = new System.Drawing.Size(290, 300);
			this.renListView.Columns.Add(this.columnHeader5);
			this.renListView.Columns.Add(this.columnHeader6);
			this.renListView.FullRowSelect = true;
			this.renListView.Size = new System.Drawing.Size(240, 216);
			this.renListView.SmallImageList = this.imageList1;
			this.renListView.View = System.Windows.Forms.View.Details;
			this.renListView.SelectedIndexChanged += new System.EventHandler(this.renListView_SelectedIndexChanged);
			this.columnHeader5.Text = "Old name";
			this.columnHeader5.Width = 105;
			this.columnHeader6.Text = "New name";
			this.columnHeader6.Width = 105;
			this.tabPage6.Controls.Add(this.panel7);
			this.tabPage6.Location = new System.Drawing.Point(4, 4);
			this.tabPage6.Size = new System.Drawing.Size(232, 243);
			this.tabPage6.Text = "ByteSwap";
			this.panel7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(201)));
			this.panel7.Controls.Add(this.bsListView);
			this.panel7.Controls.Add(this.checkSkipFile);
			this.panel7.Controls.Add(this.checkSkipLast);
			this.panel7.Controls.Add(this.checkSkipFirst);
			this.panel7.Controls.Add(this.label16);
			this.panel7.Size = new System.Drawing.Size(290, 300);
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource14"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource15"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource16"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource17"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource18"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource19"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource20"))));
			this.imglist.Images.Add(((System.Drawing.Image)(resources.GetObject("resource21"))));
			this.imglist.ImageSize = new System.Drawing.Size(24, 24);
			this.label16.Location = new System.Drawing.Point(8, 8);
			this.label16.Size = new System.Drawing.Size(136, 16);
			this.label16.Text = "Odd byte action";
			this.checkSkipFirst.Location = new System.Drawing.Point(16, 24);
			this.checkSkipFirst.Size = new System.Drawing.Size(96, 16);
			this.checkSkipFirst.Text = "Skip first byte";
			this.checkSkipLast.Location = new System.Drawing.Point(112, 24);
			this.checkSkipLast.Size = new System.Drawing.Size(120, 16);
			this.checkSkipLast.Text = "Skip last byte";
			this.checkSkipFile.Location = new System.Drawing.Point(16, 40);
			this.checkSkipFile.Size = new System.Drawing.Size(88, 16);
			this.checkSkipFile.Text = "Skip file";
			this.bsListView.Columns.Add(this.columnHeader11);
			this.bsListView.Columns.Add(this.columnHeader12);
			this.bsListView.FullRowSelect = true;
			this.bsListView.Location = new System.Drawing.Point(0, 64);
			this.bsListView.Size = new System.Drawing.Size(240, 152);
			this.bsListView.SmallImageList = this.imageList1;
			this.bsListView.View = System.Windows.Forms.View.Details;
			this.bsListView.SelectedIndexChanged += new System.EventHandler(this.bsListView_SelectedIndexChanged);
			this.columnHeader11.Text = "File name";
			this.columnHeader11.Width = 151;
			this.columnHeader12.Text = "Size";
			this.columnHeader12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader12.Width = 60;
			this.mnuMergeAction.MenuItems.Add(this.mnuExecute);
			this.mnuMergeAction.MenuItems.Add(this.split1);
			this.mnuMergeAction.MenuItems.Add(this.mnuClear);
			this.mnuMergeAction.MenuItems.Add(this.mnuRemAll);
			this.mnuMergeAction.MenuItems.Add(this.mnuRemFile);
			this.mnuMergeAction.MenuItems.Add(this.split3);
			this.mnuMergeAction.MenuItems.Add(this.mnuAddDir);
			this.mnuMergeAction.MenuItems.Add(this.mnuAddFile);
			this.mnuMergeAction.Text = "Action";
			this.mnuMergeAction.Popup += new System.EventHandler(this.mnuAction_Popup);
			this.mnuExecute.Text = "Execute";
			this.mnuExecute.Click += new System.EventHandler(this.mnuExecute_Click);
			this.split1.Text = "-";
			this.mnuRemAll.Text = "Remove all files";
			this.mnuRemAll.Click += new System.EventHandler(this.mnuRemAll_Click);
			this.mnuRemFile.Text = "Remove file";
			this.mnuRemFile.Click += new System.EventHandler(this.mnuRemFile_Click);
			this.split3.Text = "-";
			this.mnuAddFile.Text = "Add file...";
			this.mnuAddFile.Click += new System.EventHandler(this.mnuAddFile_Click);
			this.mnuClear.Text = "Clear";
			this.mnuClear.Click += new System.EventHandler(this.mnuClear_Click);
			this.mnuAddDir.Text = "Add directory...";
			this.mnuAddDir.Click += new System.EventHandler(this.mnuAddDir_Click);
			this.mnuHelp.MenuItems.Add(this.mnuHelpAbout);
			this.mnuHelp.MenuItems.Add(this.mnuHelpDisclaimer);
			this.mnuHelp.Text = "Help";
			this.mnuHelpAbout.Text = "About...";
			this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
			this.mnuHelpDisclaimer.Text = "Disclaimer...";
			this.mnuHelpDisclaimer.Click += new System.EventHandler(this.mnuHelpDisclaimer_Click);
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
			this.label17.Location = new System.Drawing.Point(80, 82);
			this.label17.Size = new System.Drawing.Size(152, 16);
			this.label17.Text = "Merge many files to one";
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
			this.label18.Location = new System.Drawing.Point(80, 102);
			this.label18.Size = new System.Drawing.Size(152, 16);
			this.label18.Text = "Split files into segments";
			this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
			this.label19.Location = new System.Drawing.Point(80, 122);
			this.label19.Size = new System.Drawing.Size(152, 16);
			this.label19.Text = "Rename many files at once";
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
			this.label20.Location = new System.Drawing.Point(80, 142);
			this.label20.Size = new System.Drawing.Size(152, 16);
			this.label20.Text = "Replace text in files";
			this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
			this.label21.Location = new System.Drawing.Point(80, 162);
			this.label21.Size = new System.Drawing.Size(152, 16);
			this.label21.Text = "Change line feeds";
			this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
			this.label22.Location = new System.Drawing.Point(80, 182);
			this.label22.Size = new System.Drawing.Size(152, 16);
			this.label22.Text = "Compare files";
			this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
			this.label23.Location = new System.Drawing.Point(80, 202);
			this.label23.Size = new System.Drawing.Size(152, 16);
			this.label23.Text = "Swap bytes";
			this.ClientSize = new System.Drawing.Size(240, 269);
			this.Controls.Add(this.tabControl1);
			this.Menu = this.mainMenu1;
			this.Text = "FileUtils PPC";
			this.Load += new System.EventHandler(this.Form1_Load);
		}

		/// <summary>
		/// Application.Run shows the form and blocks in the message loop until the form closes or
		/// Application.Exit is called.
		/// </summary>
		static void Main()
		{
			Application.Run(new Form1());
		}

		private void mnuFileExit_Click(object sender, System.EventArgs e)
		{
			// Application.Exit ends the message loop and closes all open forms, including any
			// modal dialog.
			Application.Exit();
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Lets pending messages run so the form can be drawn before the slower button creation
			// under a wait cursor.
			Application.DoEvents();
			Cursor.Current = Cursors.WaitCursor;
			// createButtons reads button icons from imglist by index, so it needs the images that
			// InitializeComponent added.
			createButtons();
			// Every tool tab's handlers use these lists; they are created here, after the buttons,
			// and before the demo check can end the program.
			mergeArrayList = new ArrayList();
			replArrayList = new ArrayList();
			renArrayList = new ArrayList();
			buildArrayList = new ArrayList();
			lfArrayList = new ArrayList();
			bsArrayList = new ArrayList();
			Cursor.Current = Cursors.Default;

			// The demo check runs last, after setup is complete; when it ends the program,
			// OnCreateControl skips the rest of window creation because the form is already
			// disposed.
			if(Version.version == "demo")
			{
				demoRegistry();
			}
		}

		/// <summary>
		/// Called at the end of most completed actions. In demo builds each call adds one; the
		/// seventh call pushes the counter above 6, shows the demo notice and resets it to 0, so
		/// the notice appears on every seventh action. Other builds do nothing here.
		/// </summary>
		private void doDemoAction()
		{
			if(Version.version == "demo")
			{
				demoAction++;	
				if(demoAction > 6)
				{
					MessageBox.Show("This is a demo version of FileUtils PPC","DEMO",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
					demoAction = 0;
				}
			}
		}

		/// <summary>
		/// Works out the trial state from a first-use time stored as a tick count string in the
		/// Action value of a key under the classes root. A first run creates the key and reports
		/// the full period; later runs compare the current time with the stored time plus seven
		/// days. An expired trial shows a warning and calls Application.Exit; otherwise the
		/// remaining time is shown.
		/// </summary>
		private void demoRegistry()
		{
			// Check if we already have a registry entry
			OpenNETCF.Win32.RegistryKey rk3 = OpenNETCF.Win32.Registry.ClassesRoot.OpenSubKey(".jbfu");
			
			bool expired = false;

			int infoDays = 0;
			int infoHours = 0;
			int infoMins = 0;

			if(rk3==null)
			{
				// First run: the key and both values are written, and Flush commits them before
				// the key is closed so the stored time survives the session.
				rk3 = OpenNETCF.Win32.Registry.ClassesRoot.CreateSubKey(".jbfu");
				rk3.SetValue("Default",@"jbfufile",OpenNETCF.Win32.RegistryValueKind.String);
				rk3.SetValue("Action",System.DateTime.Now.Ticks.ToString(),OpenNETCF.Win32.RegistryValueKind.String);
				rk3.Flush();
				rk3.Close();
				rk3.Dispose();
				// 8 is a first-run marker; it is turned into the text "7 days" further down
				// instead of being shown as a day count.
				infoDays = 8;
				expired = false;
			}
			else
			{
				string actionString = (string)rk3.GetValue("Action");
				if(actionString == null)
				{
					// A key that exists without an Action value counts as expired.
					expired = true;
				}
				else
				{
					// The stored string is the Ticks of the first-use time, so new DateTime(ticks)
					// gives back that moment.
					long actionConverted = long.Parse(actionString);
					System.DateTime dt = new System.DateTime(actionConverted);
					// Example: a first use at noon on day 0 counts as expired at any time after
					// noon on day 7.
					if(System.DateTime.Now > dt.AddDays(7))
					{
						expired = true;
					}
					else
					{
						// Remaining time until the end of the period; for example 2 days, 3 hours
						// and 15 minutes left gives Days 2, Hours 3 and Minutes 15.
						System.TimeSpan ts = dt.AddDays(7).Subtract(System.DateTime.Now);
						infoDays = ts.Days;
						infoHours = ts.Hours;
						infoMins = ts.Minutes;
						// A stored time lying ahead of the current time makes the remaining span
						// longer than seven days, and more than seven whole days also counts as
						// expired. Example: a stored time two days ahead leaves nine days, so the
						// trial is treated as expired.
						if(infoDays > 7)
							expired = true;
					}
				}

				rk3.Close();
				rk3.Dispose();
				
			}

			if(expired)
			{
				MessageBox.Show("This demo version has expired","DEMO",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
				Application.Exit();
			}
			else
			{
				string info = "";
				// Builds text such as "2 days, 3 hours and 15 minutes"; the day part is left out
				// when it is zero, and the first-run marker replaces the whole text with "7 days".
				if(infoDays>0) info+=infoDays.ToString()+" days, ";
				info+=infoHours.ToString()+" hours and ";
				info+=infoMins.ToString()+" minutes ";
				if(infoDays==8) info = "7 days";
				MessageBox.Show("This demo version will expire in "+info,"DEMO",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Creates the image buttons for every tab in code and places them on the tab panels at
		/// fixed positions. Each gets its Click handler and BringToFront so it draws above the list
		/// view or panel it overlaps, and buttons that depend on state also get a disabled image
		/// and start with Enabled false. Icons are taken from imglist by index, so the order of
		/// images added in InitializeComponent decides which picture each button shows. Buttons
		/// that need a selection or a non-empty list are enabled later by the add, open and
		/// selection handlers.
		/// </summary>
		private void createButtons()
		{
			// HOME BUTTONS
			homeMerge = new OpenNETCF.Windows.Forms.ButtonEx();
			homeMerge.Size = new Size(60,21);
			homeMerge.Location = new Point(8,80);
			// The home buttons share one size, colour and a 20-pixel vertical step, lining up with
			// the description labels 17 to 23 on the same panel.
			homeMerge.BackColor = Color.FromArgb(201,201,184);
			homeMerge.Text = "Merge";
			this.panel1.Controls.Add(homeMerge);
			homeMerge.Click += new System.EventHandler(this.homeMerge_Click);
			homeMerge.BringToFront();

			homeSplit = new OpenNETCF.Windows.Forms.ButtonEx();
			homeSplit.Size = new Size(60,21);
			homeSplit.Location = new Point(8,100);
			homeSplit.BackColor = Color.FromArgb(201,201,184);
			homeSplit.Text = "Split";
			this.panel1.Controls.Add(homeSplit);
			homeSplit.Click += new System.EventHandler(this.homeSplit_Click);
			homeSplit.BringToFront();

			homeRename = new OpenNETCF.Windows.Forms.ButtonEx();
			homeRename.Size = new Size(60,21);
			homeRename.Location = new Point(8,120);
			homeRename.BackColor = Color.FromArgb(201,201,184);
			homeRename.Text = "Rename";
			this.panel1.Controls.Add(homeRename);
			homeRename.Click += new System.EventHandler(this.homeRename_Click);
			homeRename.BringToFront();

			homeReplace = new OpenNETCF.Windows.Forms.ButtonEx();
			homeReplace.Size = new Size(60,21);
			homeReplace.Location = new Point(8,140);
			homeReplace.BackColor = Color.FromArgb(201,201,184);
			homeReplace.Text = "Replace";
			this.panel1.Controls.Add(homeReplace);
			homeReplace.Click += new System.EventHandler(this.homeReplace_Click);
			homeReplace.BringToFront();

			homeLFConvert = new OpenNETCF.Windows.Forms.ButtonEx();
			homeLFConvert.Size = new Size(60,21);
			homeLFConvert.Location = new Point(8,160);
			homeLFConvert.BackColor = Color.FromArgb(201,201,184);
			homeLFConvert.Text = "LFConvert";
			this.panel1.Controls.Add(homeLFConvert);
			homeLFConvert.Click += new System.EventHandler(this.homeLFConvert_Click);
			homeLFConvert.BringToFront();

			homeCompare = new OpenNETCF.Windows.Forms.ButtonEx();
			homeCompare.Size = new Size(60,21);
			homeCompare.Location = new Point(8,180);
			homeCompare.BackColor = Color.FromArgb(201,201,184);
			homeCompare.Text = "Compare";
			this.panel1.Controls.Add(homeCompare);
			homeCompare.Click += new System.EventHandler(this.homeCompare_Click);
			homeCompare.BringToFront();

			homeByteSwap = new OpenNETCF.Windows.Forms.ButtonEx();
			homeByteSwap.Size = new Size(60,20);
			homeByteSwap.Location = new Point(8,200);
			homeByteSwap.BackColor = Color.FromArgb(201,201,184);
			homeByteSwap.Text = "ByteSwap";
			this.panel1.Controls.Add(homeByteSwap);
			homeByteSwap.Click += new System.EventHandler(this.homeByteSwap_Click);
			homeByteSwap.BringToFront();

			// Lets queued messages run and sets the wait cursor again before the remaining tab
			// buttons are built.
			Application.DoEvents();Cursor.Current = Cursors.WaitCursor;Application.DoEvents();

			//MERGE BUTTONS
			mergeAddFile = new OpenNETCF.Windows.Forms.ButtonEx();
			mergeAddFile.Size = new Size(24,24);
			mergeAddFile.Location = new Point(2,219);
			// Index 0 is the add-file picture, used by every tab's add-file button; indices 1, 7,
			// 8 and 9 are likewise shared by the add-directory, remove, remove-all and execute
			// buttons across tabs.
			mergeAddFile.BackgroundImage = imglist.Images[0];
			mergeAddFile.BackgroundImagePressed = imglist.Images[0];
			this.panel3.Controls.Add(mergeAddFile);
			mergeAddFile.Click += new System.EventHandler(this.mergeAddFile_Click);
			mergeAddFile.BringToFront();

			mergeRemFile = new OpenNETCF.Windows.Forms.ButtonEx();
			mergeRemFile.Size = new Size(24,24);
			mergeRemFile.Location = new Point(28,219);
			mergeRemFile.BackgroundImage = imglist.Images[7];
			mergeRemFile.BackgroundImagePressed = imglist.Images[7];
			// Buttons that start disabled carry a separate disabled picture from a later index, so
			// their look follows the Enabled state set by the handlers.
			mergeRemFile.BackgroundImageDisabled = imglist.Images[12];
			this.panel3.Controls.Add(mergeRemFile);
			mergeRemFile.Click += new System.EventHandler(this.mergeRemFile_Click);
			mergeRemFile.BringToFront();
			mergeRemFile.Enabled = false;

			mergeRemAllFile = new OpenNETCF.Windows.Forms.ButtonEx();
			mergeRemAllFile.Size = new Size(24,24);
			mergeRemAllFile.Location = new Point(54,219);
			mergeRemAllFile.BackgroundImage = imglist.Images[8];
			mergeRemAllFile.BackgroundImagePressed = imglist.Images[8];
			mergeRemAllFile.BackgroundImageDisabled = imglist.Images[13];
			this.panel3.Controls.Add(mergeRemAllFile);
			mergeRemAllFile.Click += new System.EventHandler(this.mergeRemAllFile_Click);
			mergeRemAllFile.BringToFront();
			mergeRemAllFile.Enabled = false;

			mergeUp = new OpenNETCF.Windows.Forms.ButtonEx();
			mergeUp.Size = new Size(24,24);
			mergeUp.Location = new Point(80,219);
			mergeUp.BackgroundImage = imglist.Images[6];
			mergeUp.BackgroundImagePressed = imglist.Images[6];
			mergeUp.BackgroundImageDisabled = imglist.Images[11];
			this.panel3.Controls.Add(mergeUp);
			mergeUp.Click += new System.EventHandler(this.mergeUp_Click);
			mergeUp.BringToFront();
			mergeUp.Enabled = false;

			mergeDown = new OpenNETCF.Windows.Forms.ButtonEx();
			mergeDown.Size = new Size(24,24);
			mergeDown.Location = new Point(106,219);
			mergeDown.BackgroundImage = imglist.Images[5];
			mergeDown.BackgroundImagePressed = imglist.Images[5];
			mergeDown.BackgroundImageDisabled = imglist.Images[10];
			this.panel3.Controls.Add(mergeDown);
			mergeDown.Click += new System.EventHandler(this.mergeDown_Click);
			mergeDown.BringToFront();
			mergeDown.Enabled = false;

			mergeAction = new OpenNETCF.Windows.Forms.ButtonEx();
			mergeAction.Size = new Size(24,24);
			mergeAction.Location = new Point(132,219);
			mergeAction.BackgroundImage = imglist.Images[9];
			mergeAction.BackgroundImagePressed = imglist.Images[9];
			mergeAction.BackgroundImageDisabled = imglist.Images[14];
			this.panel3.Controls.Add(mergeAction);
			mergeAction.Click += new System.EventHandler(this.mergeAction_Click);
			mergeAction.BringToFront();
			// Execute waits until the list has at least one file; mergeAddFile_Click enables it.
			mergeAction.Enabled = false;
		
			// SPLIT BUTTONS
			splitOpen = new OpenNETCF.Windows.Forms.ButtonEx();
			splitOpen.Size = new Size(24,24);
			splitOpen.Location = new Point(2,219);
			splitOpen.BackgroundImage = imglist.Images[15];
			splitOpen.BackgroundImagePressed = imglist.Images[15];
			this.panel4.Controls.Add(splitOpen);
			splitOpen.Click += new System.EventHandler(this.splitOpen_Click);
			splitOpen.BringToFront();

			splitClear = new OpenNETCF.Windows.Forms.ButtonEx();
			splitClear.Size = new Size(24,24);
			splitClear.Location = new Point(28,219);
			splitClear.BackgroundImage = imglist.Images[16];
			splitClear.BackgroundImagePressed = imglist.Images[16];
			splitClear.BackgroundImageDisabled = imglist.Images[17];
			this.panel4.Controls.Add(splitClear);
			splitClear.Click += new System.EventHandler(this.splitClear_Click);
			splitClear.BringToFront();
			splitClear.Enabled = false;

			splitAction = new OpenNETCF.Windows.Forms.ButtonEx();
			splitAction.Size = new Size(24,24);
			splitAction.Location = new Point(54,219);
			splitAction.BackgroundImage = imglist.Images[9];
			splitAction.BackgroundImagePressed = imglist.Images[9];
			splitAction.BackgroundImageDisabled = imglist.Images[14];
			this.panel4.Controls.Add(splitAction);
			splitAction.Click += new System.EventHandler(this.splitAction_Click);
			splitAction.BringToFront();
			splitAction.Enabled = false;

			splitPreview = new OpenNETCF.Windows.Forms.ButtonEx();
			splitPreview.Size = new Size(24,24);
			// The preview button sits next to the up-down controls instead of in the bottom button
			// row.
			splitPreview.Location = new Point(205,71);
			splitPreview.BackgroundImage = imglist.Images[18];
			splitPreview.BackgroundImagePressed = imglist.Images[18];
			splitPreview.BackgroundImageDisabled = imglist.Images[19];
			this.panel4.Controls.Add(splitPreview);
			splitPreview.Click += new System.EventHandler(this.splitPreview_Click);
			splitPreview.BringToFront();
			splitPreview.Enabled = false;

			// RENAME BUTTONS
			renAddFile = new OpenNETCF.Windows.Forms.ButtonEx();
			renAddFile.Size = new Size(24,24);
			renAddFile.Location = new Point(2,219);
			renAddFile.BackgroundImage = imglist.Images[0];
			renAddFile.BackgroundImagePressed = imglist.Images[0];
			this.panel5.Controls.Add(renAddFile);
			renAddFile.Click += new System.EventHandler(this.renAddFile_Click);
			renAddFile.BringToFront();

			renAddDir = new OpenNETCF.Windows.Forms.ButtonEx();
			renAddDir.Size = new Size(24,24);
			renAddDir.Location = new Point(28,219);
			renAddDir.BackgroundImage = imglist.Images[1];
			renAddDir.BackgroundImagePressed = imglist.Images[1];
			this.panel5.Controls.Add(renAddDir);
			renAddDir.Click += new System.EventHandler(this.renAddDir_Click);
			renAddDir.BringToFront();

			renRemFile = new OpenNETCF.Windows.Forms.ButtonEx();
			renRemFile.Size = new Size(24,24);
			renRemFile.Location = new Point(54,219);
			renRemFile.BackgroundImage = imglist.Images[7];
			renRemFile.BackgroundImagePressed = imglist.Images[7];
			renRemFile.BackgroundImageDisabled = imglist.Images[12];
			this.panel5.Controls.Add(renRemFile);
			renRemFile.Click += new System.EventHandler(this.renRemFile_Click);
			renRemFile.BringToFront();
			renRemFile.Enabled = false;

			renRemAllFile = new OpenNETCF.Windows.Forms.ButtonEx();
			renRemAllFile.Size = new Size(24,24);
			renRemAllFile.Location = new Point(80,219);
			renRemAllFile.BackgroundImage = imglist.Images[8];
			renRemAllFile.BackgroundImagePressed = imglist.Images[8];
			renRemAllFile.BackgroundImageDisabled = imglist.Images[13];
			this.panel5.Controls.Add(renRemAllFile);
			renRemAllFile.Click += new System.EventHandler(this.renRemAllFile_Click);
			renRemAllFile.BringToFront();
			renRemAllFile.Enabled = false;

			renRules = new OpenNETCF.Windows.Forms.ButtonEx();
			renRules.Size = new Size(50,24);
			renRules.Location = new Point(106,219);
			// The picture is read from an embedded resource whose name includes the default
			// namespace, so renaming the namespace or the image file changes the name to look up.
			renRules.BackgroundImage = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("FileUtils_PPC.rules.bmp"));
			renRules.BackgroundImagePressed = renRules.BackgroundImage;
			this.panel5.Controls.Add(renRules);
			renRules.Click += new System.EventHandler(this.renRules_Click);
			renRules.BringToFront();

			renAction = new OpenNETCF.Windows.Forms.ButtonEx();
			renAction.Size = new Size(24,24);
			renAction.Location = new Point(158,219);
			renAction.BackgroundImage = imglist.Images[9];
			renAction.BackgroundImagePressed = imglist.Images[9];
			renAction.BackgroundImageDisabled = imglist.Images[14];
			this.panel5.Controls.Add(renAction);
			renAction.Click += new System.EventHandler(this.renAction_Click);
			renAction.BringToFront();
			// renAction becomes usable once rows exist, whether or not any rename rules have been
			// set.
			renAction.Enabled = false;

			// COMPARE BUTTONS
			cmpAddFileA = new OpenNETCF.Windows.Forms.ButtonEx();
			cmpAddFileA.Size = new Size(24,24);
			cmpAddFileA.Location = new Point(2,219);
			cmpAddFileA.BackgroundImage = imglist.Images[3];
			cmpAddFileA.BackgroundImagePressed = imglist.Images[3];
			this.panel9.Controls.Add(cmpAddFileA);
			cmpAddFileA.Click += new System.EventHandler(this.cmpAddFileA_Click);
			cmpAddFileA.BringToFront();

			cmpAddFileB = new OpenNETCF.Windows.Forms.ButtonEx();
			cmpAddFileB.Size = new Size(24,24);
			cmpAddFileB.Location = new Point(28,219);
			cmpAddFileB.BackgroundImage = imglist.Images[4];
			cmpAddFileB.BackgroundImagePressed = imglist.Images[4];
			this.panel9.Controls.Add(cmpAddFileB);
			cmpAddFileB.Click += new System.EventHandler(this.cmpAddFileB_Click);
			cmpAddFileB.BringToFront();

			cmpClear = new OpenNETCF.Windows.Forms.ButtonEx();
			cmpClear.Size = new Size(24,24);
			cmpClear.Location = new Point(54,219);
			cmpClear.BackgroundImage = imglist.Images[16];
			cmpClear.BackgroundImagePressed = imglist.Images[16];
			cmpClear.BackgroundImageDisabled = imglist.Images[17];
			this.panel9.Controls.Add(cmpClear);
			cmpClear.Click += new System.EventHandler(this.cmpClear_Click);
			cmpClear.BringToFront();
			// Clear becomes usable as soon as either compare file is chosen; execute needs both.
			cmpClear.Enabled = false;

			cmpAction = new OpenNETCF.Windows.Forms.ButtonEx();
			cmpAction.Size = new Size(24,24);
			cmpAction.Location = new Point(80,219);
			cmpAction.BackgroundImage = imglist.Images[9];
			cmpAction.BackgroundImagePressed = imglist.Images[9];
			cmpAction.BackgroundImageDisabled = imglist.Images[14];
			this.panel9.Controls.Add(cmpAction);
			cmpAction.Click += new System.EventHandler(this.cmpAction_Click);
			cmpAction.BringToFront();
			cmpAction.Enabled = false;

			// REPLACE BUTTONS
			replAddFile = new OpenNETCF.Windows.Forms.ButtonEx();
			replAddFile.Size = new Size(24,24);
			replAddFile.Location = new Point(2,219);
			replAddFile.BackgroundImage = imglist.Images[0];
			replAddFile.BackgroundImagePressed = imglist.Images[0];
			this.panel6.Controls.Add(replAddFile);
			replAddFile.Click += new System.EventHandler(this.replAddFile_Click);
			replAddFile.BringToFront();

			replAddDir = new OpenNETCF.Windows.Forms.ButtonEx();
			replAddDir.Size = new Size(24,24);
			replAddDir.Location = new Point(28,219);
			replAddDir.BackgroundImage = imglist.Images[1];
			replAddDir.BackgroundImagePressed = imglist.Images[1];
			this.panel6.Controls.Add(replAddDir);
			replAddDir.Click += new System.EventHandler(this.replAddDir_Click);
			replAddDir.BringToFront();

			replRemFile = new OpenNETCF.Windows.Forms.ButtonEx();
			replRemFile.Size = new Size(24,24);
			replRemFile.Location = new Point(54,219);
			replRemFile.BackgroundImage = imglist.Images[7];
			replRemFile.BackgroundImagePressed = imglist.Images[7];
			replRemFile.BackgroundImageDisabled = imglist.Images[12];
			this.panel6.Controls.Add(replRemFile);
			replRemFile.Click += new System.EventHandler(this.replRemFile_Click);
			replRemFile.BringToFront();
			replRemFile.Enabled = false;

			replRemAllFile = new OpenNETCF.Windows.Forms.ButtonEx();
			replRemAllFile.Size = new Size(24,24);
			replRemAllFile.Location = new Point(80,219);
			replRemAllFile.BackgroundImage = imglist.Images[8];
			replRemAllFile.BackgroundImagePressed = imglist.Images[8];
			replRemAllFile.BackgroundImageDisabled = imglist.Images[13];
			this.panel6.Controls.Add(replRemAllFile);
			replRemAllFile.Click += new System.EventHandler(this.replRemAllFile_Click);
			replRemAllFile.BringToFront();
			replRemAllFile.Enabled = false;

			replAction = new OpenNETCF.Windows.Forms.ButtonEx();
			replAction.Size = new Size(24,24);
			replAction.Location = new Point(106,219);
			replAction.BackgroundImage = imglist.Images[9];
			replAction.BackgroundImagePressed = imglist.Images[9];
			replAction.BackgroundImageDisabled = imglist.Images[14];
			this.panel6.Controls.Add(replAction);
			replAction.Click += new System.EventHandler(this.replAction_Click);
			replAction.BringToFront();
			replAction.Enabled = false;

			// LFConvert BUTTONS
			lfAddFile = new OpenNETCF.Windows.Forms.ButtonEx();
			lfAddFile.Size = new Size(24,24);
			lfAddFile.Location = new Point(2,219);
			lfAddFile.BackgroundImage = imglist.Images[0];
			lfAddFile.BackgroundImagePressed = imglist.Images[0];
			this.panel8.Controls.Add(lfAddFile);
			lfAddFile.Click += new System.EventHandler(this.lfAddFile_Click);
			lfAddFile.BringToFront();

			lfAddDir = new OpenNETCF.Windows.Forms.ButtonEx();
			lfAddDir.Size = new Size(24,24);
			lfAddDir.Location = new Point(28,219);
			lfAddDir.BackgroundImage = imglist.Images[1];
			lfAddDir.BackgroundImagePressed = imglist.Images[1];
			this.panel8.Controls.Add(lfAddDir);
			lfAddDir.Click += new System.EventHandler(this.lfAddDir_Click);
			lfAddDir.BringToFront();

			lfRemFile = new OpenNETCF.Windows.Forms.ButtonEx();
			lfRemFile.Size = new Size(24,24);
			lfRemFile.Location = new Point(54,219);
			lfRemFile.BackgroundImage = imglist.Images[7];
			lfRemFile.BackgroundImagePressed = imglist.Images[7];
			lfRemFile.BackgroundImageDisabled = imglist.Images[12];
			this.panel8.Controls.Add(lfRemFile);
			lfRemFile.Click += new System.EventHandler(this.lfRemFile_Click);
			lfRemFile.BringToFront();
			lfRemFile.Enabled = false;

			lfRemAllFile = new OpenNETCF.Windows.Forms.ButtonEx();
			lfRemAllFile.Size = new Size(24,24);
			lfRemAllFile.Location = new Point(80,219);
			lfRemAllFile.BackgroundImage = imglist.Images[8];
			lfRemAllFile.BackgroundImagePressed = imglist.Images[8];
			lfRemAllFile.BackgroundImageDisabled = imglist.Images[13];
			this.panel8.Controls.Add(lfRemAllFile);
			lfRemAllFile.Click += new System.EventHandler(this.lfRemAllFile_Click);
			lfRemAllFile.BringToFront();
			lfRemAllFile.Enabled = false;

			lfAction = new OpenNETCF.Windows.Forms.ButtonEx();
			lfAction.Size = new Size(24,24);
			lfAction.Location = new Point(106,219);
			lfAction.BackgroundImage = imglist.Images[9];
			lfAction.BackgroundImagePressed = imglist.Images[9];
			lfAction.BackgroundImageDisabled = imglist.Images[14];
			this.panel8.Controls.Add(lfAction);
			lfAction.Click += new System.EventHandler(this.lfAction_Click);
			lfAction.BringToFront();
			// LFConvert execute is enabled once rows exist, even if some of them still show "?".
			lfAction.Enabled = false;

			// BYTESWAP BUTTONS
			bsAddFile = new OpenNETCF.Windows.Forms.ButtonEx();
			bsAddFile.Size = new Size(24,24);
			bsAddFile.Location = new Point(2,219);
			bsAddFile.BackgroundImage = imglist.Images[0];
			bsAddFile.BackgroundImagePressed = imglist.Images[0];
			this.panel7.Controls.Add(bsAddFile);
			bsAddFile.Click += new System.EventHandler(this.bsAddFile_Click);
			bsAddFile.BringToFront();

			bsAddDir = new OpenNETCF.Windows.Forms.ButtonEx();
			bsAddDir.Size = new Size(24,24);
			bsAddDir.Location = new Point(28,219);
			bsAddDir.BackgroundImage = imglist.Images[1];
			bsAddDir.BackgroundImagePressed = imglist.Images[1];
			this.panel7.Controls.Add(bsAddDir);
			bsAddDir.Click += new System.EventHandler(this.bsAddDir_Click);
			bsAddDir.BringToFront();

			bsRemFile = new OpenNETCF.Windows.Forms.ButtonEx();
			bsRemFile.Size = new Size(24,24);
			bsRemFile.Location = new Point(54,219);
			bsRemFile.BackgroundImage = imglist.Images[7];
			bsRemFile.BackgroundImagePressed = imglist.Images[7];
			bsRemFile.BackgroundImageDisabled = imglist.Images[12];
			this.panel7.Controls.Add(bsRemFile);
			bsRemFile.Click += new System.EventHandler(this.bsRemFile_Click);
			bsRemFile.BringToFront();
			bsRemFile.Enabled = false;

			bsRemAllFile = new OpenNETCF.Windows.Forms.ButtonEx();
			bsRemAllFile.Size = new Size(24,24);
			bsRemAllFile.Location = new Point(80,219);
			bsRemAllFile.BackgroundImage = imglist.Images[8];
			bsRemAllFile.BackgroundImagePressed = imglist.Images[8];
			bsRemAllFile.BackgroundImageDisabled = imglist.Images[13];
			this.panel7.Controls.Add(bsRemAllFile);
			bsRemAllFile.Click += new System.EventHandler(this.bsRemAllFile_Click);
			bsRemAllFile.BringToFront();
			bsRemAllFile.Enabled = false;

			bsAction = new OpenNETCF.Windows.Forms.ButtonEx();
			bsAction.Size = new Size(24,24);
			bsAction.Location = new Point(106,219);
			bsAction.BackgroundImage = imglist.Images[9];
			bsAction.BackgroundImagePressed = imglist.Images[9];
			bsAction.BackgroundImageDisabled = imglist.Images[14];
			this.panel7.Controls.Add(bsAction);
			bsAction.Click += new System.EventHandler(this.bsAction_Click);
			bsAction.BringToFront();
			bsAction.Enabled = false;
		}

		/// <summary>
		/// Toggles the check mark and rewrites the first column of the Merge and ByteSwap rows
		/// between full path and bare name. Row i is filled from array entry i, which relies on the
		/// lists staying paired. The add handlers of those two tabs read the same check mark so new
		/// rows match.
		/// </summary>
		private void mnuViewPath_Click(object sender, System.EventArgs e)
		{
			mnuViewPath.Checked = !mnuViewPath.Checked;
			if(mnuViewPath.Checked)
			{
				// Show full path

				for(int i = 0; i < mergeArrayList.Count; i++)
				{
					mergeListView.Items[i].SubItems[0].Text = ((FileInfo)mergeArrayList[i]).FullName;
				}
				for(int i = 0; i < bsArrayList.Count; i++)
				{
					bsListView.Items[i].SubItems[0].Text = ((FileInfo)bsArrayList[i]).FullName;
				}
			}
			else
			{
				// Show just the filename

				for(int i = 0; i < mergeArrayList.Count; i++)
				{
					mergeListView.Items[i].SubItems[0].Text = ((FileInfo)mergeArrayList[i]).Name;
				}
				for(int i = 0; i < bsArrayList.Count; i++)
				{
					bsListView.Items[i].SubItems[0].Text = ((FileInfo)bsArrayList[i]).Name;
				}
			}
		}

		private void mergeListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Remove needs any selection; up and down are judged by the first selected row and are
			// enabled only when the move would stay within 0 to Count-1.
			mergeRemFile.Enabled = (mergeListView.SelectedIndices.Count > 0);
			
			if(mergeListView.SelectedIndices.Count > 0)
			{
				int ix = mergeListView.SelectedIndices[0];
				mergeUp.Enabled = (ix > 0);
				mergeDown.Enabled = (ix < mergeListView.Items.Count - 1);
			}
			else
			{
				mergeUp.Enabled = false;
				mergeDown.Enabled = false;
			}
		}

		/// <summary>
		/// Removes every selected row and its array entry. After the loop i holds the lowest
		/// removed index, which is then used to reselect the row that moved into its place, or the
		/// new last row when the removed row was at the end. Example: five rows with 1 and 3
		/// selected; 3 is removed, then 1, i is 1, and row 1 of the remaining three is selected.
		/// </summary>
		private void mergeRemFile_Click(object sender, System.EventArgs e)
		{
			if(mergeListView.SelectedIndices.Count > 0)
			{

				int i = 0;	

				// Need to remove in highest index order to keep indices from 0 and up
				for(int r = mergeListView.SelectedIndices.Count - 1; r >= 0; r--)
				{
					i = mergeListView.SelectedIndices[r];
					mergeListView.Items.RemoveAt(i);
					mergeArrayList.RemoveAt(i);
				}
	
				// With no rows left, every merge button that needs files is disabled.
				if(mergeListView.Items.Count == 0)
				{
					mergeRemFile.Enabled = false;
					mergeRemAllFile.Enabled = false;
					mergeUp.Enabled = false;
					mergeDown.Enabled = false;
					mergeAction.Enabled = false;
				}
				else
				{
					// Selecting a row raises SelectedIndexChanged, which re-enables the remove, up
					// and down buttons for the new position.
					if(mergeListView.Items.Count > i)
					{
						mergeListView.Focus();
						mergeListView.Items[i].Selected = true;
					}
					else
					{
						mergeListView.Focus();
						mergeListView.Items[mergeListView.Items.Count-1].Selected = true;
					}

				}
		
			}
		}

		private void mergeRemAllFile_Click(object sender, System.EventArgs e)
		{
			// Button2 makes No the default, so an accidental confirm keeps the list.
			if(MessageBox.Show("Really remove all files?","FileUtils PPC",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				mergeArrayList.Clear();
				mergeListView.Items.Clear();
				mergeRemFile.Enabled = false;
				mergeRemAllFile.Enabled = false;
				mergeUp.Enabled = false;
				mergeDown.Enabled = false;
				mergeAction.Enabled = false;
				doDemoAction();
			}
		}

		/// <summary>
		/// Moves the first selected row up one place; the button is only enabled when that index is
		/// above 0. Reverse(index-1, 2) swaps the two adjacent array entries so the array follows
		/// the rows, and reselecting the moved row re-runs the selection handler, which updates up
		/// and down for its new position.
		/// </summary>
		private void mergeUp_Click(object sender, System.EventArgs e)
		{
			int index = mergeListView.SelectedIndices[0];
			ListViewItem lvi = mergeListView.Items[index];
			mergeListView.Items.RemoveAt(index);
			mergeListView.Items.Insert(index-1,lvi);
			mergeArrayList.Reverse(index-1,2);
			mergeListView.Focus();
			mergeListView.Items[index-1].Selected = true;
		}

		/// <summary>
		/// Moves the first selected row down one place; Reverse(index, 2) swaps entries index and
		/// index+1 to match. The button is only enabled when the row is not the last one.
		/// </summary>
		private void mergeDown_Click(object sender, System.EventArgs e)
		{
			int index = mergeListView.SelectedIndices[0];
			ListViewItem lvi = mergeListView.Items[index];
			mergeListView.Items.RemoveAt(index);
			mergeListView.Items.Insert(index+1,lvi);
			mergeArrayList.Reverse(index,2);
			mergeListView.Focus();
			mergeListView.Items[index+1].Selected = true;
		}

		/// <summary>
		/// Concatenates the listed files in list order into the path chosen in FileSaver. Each
		/// input is copied in 2048-byte chunks until its recorded Length is reached or Read returns
		/// 0, so a file that shrank after being listed ends early instead of looping. Example:
		/// files of 3000 and 100 bytes give reads of 2048, 952 and 100 and a 3100-byte output.
		/// </summary>
		private void mergeAction_Click(object sender, System.EventArgs e)
		{
			FileSaver fs = new FileSaver();
			
			if(fs.ShowDialog() == DialogResult.OK)
			{
				byte[] readBuffer = new byte[2048];
				long filePos = 0;
				long readBytes = 0;
				long totalBytes = 0;

				// FileMode.Create makes a new file or truncates an existing one at the chosen
				// path.
				FileStream outputStream = new FileStream(fs.filepath,FileMode.Create,FileAccess.Write);

				for(int index = 0; index < mergeArrayList.Count; index++)
				{
					filePos = 0;
					readBytes = 0;
					totalBytes = 0;
					
					FileInfo selFile = (FileInfo)mergeArrayList[index];
					totalBytes = selFile.Length;

					FileStream inputStream = new FileStream(selFile.FullName,FileMode.Open,FileAccess.Read);

					while(filePos < totalBytes)
					{
						// Read can return fewer bytes than asked; only the readBytes actually read
						// are written.
						readBytes = inputStream.Read(readBuffer,0,2048);
						if(readBytes == 0)
							break;
						filePos += readBytes;
						outputStream.Write(readBuffer,0,(int)readBytes);
					}
					
					inputStream.Close();
				}

				outputStream.Close();
				MessageBox.Show("Action completed");
				doDemoAction();
			}
		}

		/// <summary>
		/// Appends each picked file to the end of both the array list and the list view in the same
		/// order, so indices stay paired. The size column shows whole kilobytes by integer
		/// division: a 1500-byte file shows "1 kB" and any file under 1024 bytes shows "0 kB".
		/// </summary>
		private void mergeAddFile_Click(object sender, System.EventArgs e)
		{
			FileBrowser fb = new FileBrowser(false);
			if(fb.ShowDialog()==DialogResult.OK)
			{
				if(fb.files!=null)
				{
					for(int i=0;i<fb.files.Length;i++)
					{
						FileInfo fi = new FileInfo(fb.files[i]);
						mergeArrayList.Add(fi);
						string[] itemstrs = new string[2];
						if(mnuViewPath.Checked)
						{
							itemstrs[0] = fi.FullName;
						}
						else
						{
							itemstrs[0] = fi.Name;
						}
						itemstrs[1] = (fi.Length/1024).ToString()+" kB";
						ListViewItem lvi = new ListViewItem(itemstrs);
						// ImageIndex 0 refers to the first image of imageList1, the small image
						// list attached to the list views.
						lvi.ImageIndex = 0;
						mergeListView.Items.Add(lvi);
					}

					// Remove-all and execute are enabled here; remove waits for a selection.
					if(mergeListView.Items.Count > 0)
					{
						mergeRemAllFile.Enabled = true;
						mergeAction.Enabled = true;
					}
					doDemoAction();

				}
			}
		}

		private void txtSegCount_GotFocus(object sender, System.EventArgs e)
		{
			inputPanel1.Enabled = true;
		}

		private void txtSegCount_LostFocus(object sender, System.EventArgs e)
		{
			inputPanel1.Enabled = false;
		}

		/// <summary>
		/// Both radio buttons use this handler; each up-down is editable only while its own mode is
		/// checked.
		/// </summary>
		private void radioSize_CheckedChanged(object sender, System.EventArgs e)
		{
			udSize.Enabled = radioSize.Checked;
			udCount.Enabled = radioCount.Checked;
		}

		/// <summary>
		/// Loads one file for splitting, taking only the first picked path. It clears any old
		/// preview, enables the options and actions, sets both up-downs back to 1 and caps them at
		/// the file length, so the count never exceeds the number of bytes and the size never
		/// exceeds the file.
		/// </summary>
		private void splitOpen_Click(object sender, System.EventArgs e)
		{
			FileBrowser fb = new FileBrowser(true);
			if(fb.ShowDialog()==DialogResult.OK)
			{
				if(fb.files!=null && fb.files.Length > 0)
				{
					splitFile = new FileInfo(fb.files[0]);
					lblSplitFileName.Text = splitFile.Name;
					lblSplitFileSize.Text = splitFile.Length + " B";
				
					splitClear.Enabled = true;
					radioSize.Enabled = true;
					radioCount.Enabled = true;
					udSize.Enabled = radioSize.Checked;
					udCount.Enabled = radioCount.Checked;
					splitPreview.Enabled = true;
					splitAction.Enabled = true;
					
					splitListView.Items.Clear();
					// Both values go back to 1 so a new file starts from the smallest setting
					// before the limits are changed.
					udSize.Value = 1;
					udCount.Value = 1;
					udSize.Maximum = splitFile.Length;
					udCount.Maximum = splitFile.Length;
					doDemoAction();
				}
			}
		}

		private void splitClear_Click(object sender, System.EventArgs e)
		{
			// Button2 makes No the default; a Yes resets the Split tab to the state it had before
			// any file was opened.
			if(MessageBox.Show("Really clear all split file settings?","FileUtils PPC",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.Yes)
			{
				splitFile = null;
				lblSplitFileName.Text = "< No file selected >";
				lblSplitFileSize.Text = "< No file selected >";
				splitListView.Items.Clear();
				radioSize.Enabled = false;
				radioCount.Enabled = false;
				udSize.Enabled = false;
				udCount.Enabled = false;
				udSize.Value = 1;
				udCount.Value = 1;
				splitPreview.Enabled = false;
				splitAction.Enabled = false;
				splitClear.Enabled = false;
				doDemoAction();
			}
		}

		/// <summary>
		/// Builds a plan of byte counts, one per output segment, then copies the source in order
		/// into files named after the chosen path with ".seg_1", ".seg_2" and so on appended. The
		/// plan is worked out in the same way as in splitPreview_Click, so the preview shows what
		/// will be written.
		/// </summary>
		private void splitAction_Click(object sender, System.EventArgs e)
		{
			FileSaver fs = new FileSaver();			
			
			if(fs.ShowDialog() == DialogResult.OK)
			{
				long[] splitPlan = null; // Will end up with one column for each file to create with number of bytes to write to that file
				
				if(radioCount.Checked)
				{
					// Count mode deals the bytes out round robin, one at a time, wrapping at the
					// last segment; counts differ by at most one, with the earlier segments
					// getting the extra bytes. Example: 10 bytes in 3 segments gives 4, 3, 3. The
					// loop visits every byte, so its time grows with the file length.
					splitPlan = new long[(int)udCount.Value];
					long seg = 0;
					for(long l = 0; l < splitFile.Length; l++)
					{
						splitPlan[seg]+=1;
						seg+=1;
						if(seg == splitPlan.Length)
						{
							seg = 0;
						}
					}
				}
				else
				{
					// List of all splits
					ArrayList countList = new ArrayList();
					// Size mode cuts fixed pieces with a shorter last piece for the remainder.
					// Example: 10 bytes at size 4 gives 4, 4, 2; a length that divides evenly
					// gives no short piece.
					long remainLength = splitFile.Length;
					long segSize = (long)udSize.Value;
					while(remainLength > 0)
					{
						if(remainLength >= segSize)
						{
							countList.Add(segSize);
							remainLength-=segSize;
						}
						else
						{
							countList.Add(remainLength);
							remainLength-=remainLength;
						}
					}
					splitPlan = new long[countList.Count];
					for(int i = 0; i < countList.Count; i++)
					{
						splitPlan[i] = (long)countList[i];
					}
				}

				// Now ready to split the file
				FileStream readStream = new FileStream(splitFile.FullName,FileMode.Open,FileAccess.Read);
				byte[] readBuffer = new byte[2048];
				long readBytes = 0;
				long filePos = 0;
				
				for(int i = 0; i < splitPlan.Length; i++)
				{
					readBytes = 0;
					filePos = 0;					
					// Example: a chosen path "out" gives "out.seg_1", "out.seg_2" and so on;
					// existing files of those names are overwritten.
					FileStream writeStream = new FileStream(fs.filepath+".seg_"+(i+1),FileMode.Create,FileAccess.Write);
					while(filePos < splitPlan[i])
					{
						// Full 2048-byte chunks are read while more than that is left, then only
						// the remainder, so no segment takes bytes that belong to the next.
						// Example: a 5000-byte segment reads 2048, 2048 and 904.
						if((splitPlan[i] - filePos) > 2048)
						{							
							readBytes = readStream.Read(readBuffer,0,2048);
							writeStream.Write(readBuffer,0,(int)readBytes);
							filePos+=readBytes;
						}
						else
						{
							readBytes = readStream.Read(readBuffer,0,(int)(splitPlan[i] - filePos));
							writeStream.Write(readBuffer,0,(int)(splitPlan[i] - filePos));
							filePos+=readBytes;
						}
						// Read returning 0 means the source ended before the plan did; the segment
						// stops short instead of looping.
						if(readBytes == 0)
							break;
					}
					writeStream.Close();
				}

				readStream.Close();
				MessageBox.Show("Action completed");
				doDemoAction();
			}
		}

		/// <summary>
		/// Recomputes the segment plan from the current mode and value and lists one row per
		/// segment with its byte count, using image 1 of imageList1. It only displays the plan and
		/// writes no files.
		/// </summary>
		private void splitPreview_Click(object sender, System.EventArgs e)
		{
			splitListView.Items.Clear();
			
			if(radioCount.Checked)
			{
				long[] countList = new long[(int)udCount.Value];
				long seg = 0;
				for(long l = 0; l < splitFile.Length; l++)
				{
					countList[seg]+=1;
					seg+=1;
					if(seg == countList.Length)
					{
						seg = 0;
					}
				}

				// Fill listView
				for(int i = 0; i < countList.Length; i++)
				{
					string[] lviInfo = new string[2];
					lviInfo[0] = "Segment # "+(i+1);
					lviInfo[1] = countList[i] + " B";
					ListViewItem lvi = new ListViewItem(lviInfo);
					lvi.ImageIndex = 1;
					splitListView.Items.Add(lvi);
				}
			
			}
			else
			{
				// List of all splits
				ArrayList countList = new ArrayList();
				long remainLength = splitFile.Length;
				long segSize = (long)udSize.Value;
				while(remainLength > 0)
				{
					if(remainLength >= segSize)
					{
						countList.Add(segSize);
						remainLength-=segSize;
					}
					else
					{
						countList.Add(remainLength);
						remainLength-=remainLength;
					}
				}

				// Fill listView
				for(int i = 0; i < countList.Count; i++)
				{
					string[] lviInfo = new string[2];
					lviInfo[0] = "Segment # "+(i+1);
					lviInfo[1] = countList[i] + " B";
					ListViewItem lvi = new ListViewItem(lviInfo);
					lvi.ImageIndex = 1;
					splitListView.Items.Add(lvi);
				}
			}
		}

		/// <summary>
		/// Opens the rules dialog with the current tokens, user text and switches. On OK all of
		/// them are taken back and the New name column of every row is recomputed, passing the row
		/// index as the serial number; on cancel nothing changes.
		/// </summary>
		private void renRules_Click(object sender, System.EventArgs e)
		{
			RenameRules rr = new RenameRules(buildArrayList,userText,removeSpaces,replaceSpaceUS,replaceUSSpace,removeDoubleSpaces,removeExtraPeriods,lowercase,uppercase);
			if(rr.ShowDialog()==DialogResult.OK)
			{
				buildArrayList = rr.buildArrayList;
				userText = rr.userText;

				removeSpaces = rr.removeSpaces;
				replaceSpaceUS = rr.replaceSpaceUS;
				replaceUSSpace = rr.replaceUSSpace;
				removeDoubleSpaces = rr.removeDoubleSpaces;
				removeExtraPeriods = rr.removeExtraPeriods;
				lowercase = rr.lowercase;
				uppercase = rr.uppercase;

				// Update new names for listview
				for(int i = 0; i < renListView.Items.Count; i++)
				{
					renListView.Items[i].SubItems[1].Text = applyRenameRules((FileInfo)renArrayList[i],i);
				}
			}
		}

		/// <summary>
		/// Adds the files of the chosen folder and, when the dialog's subs flag is set, those of
		/// all its subfolders through addSubs. Each new name is computed at add time with the index
		/// the row is about to get, which becomes its serial number.
		/// </summary>
		private void renAddDir_Click(object sender, System.EventArgs e)
		{
			DirBrowser db = new DirBrowser();
			if(db.ShowDialog()==DialogResult.OK)
			{
				DirectoryInfo di = new DirectoryInfo(db.dir);
				FileInfo[] fis = di.GetFiles();
				for(int i = 0; i < fis.Length; i++)
				{					
					renArrayList.Add(fis[i]);
					string[] lviInfo = new string[2];
					lviInfo[0] = fis[i].Name;
					lviInfo[1] = applyRenameRules(fis[i],renListView.Items.Count);
					ListViewItem lvi = new ListViewItem(lviInfo);
					lvi.ImageIndex = 0;
					renListView.Items.Add(lvi);
				}
				if(db.subs)
				{					
					DirectoryInfo[] dis = di.GetDirectories();
					foreach (DirectoryInfo subdi in dis)
					{
						addSubs(subdi);
					}
				}
				if(renListView.Items.Count>0)
				{
					renRemAllFile.Enabled = true;
					renAction.Enabled = true;
				}
				doDemoAction();
			}
		}

		/// <summary>
		/// Adds this folder's files first and then recurses into each subfolder, so the rows come
		/// out in depth-first order.
		/// </summary>
		private void addSubs(DirectoryInfo di)
		{
			foreach(FileInfo fi in di.GetFiles())
			{
				renArrayList.Add(fi);
				string[] lviInfo = new string[2];
				lviInfo[0] = fi.Name;
				lviInfo[1] = applyRenameRules(fi,renListView.Items.Count);
				ListViewItem lvi = new ListViewItem(lviInfo);
				lvi.ImageIndex = 0;
				renListView.Items.Add(lvi);
			}
			foreach(DirectoryInfo subdi in di.GetDirectories())
			{
				addSubs(subdi);
			}
		}

		/// <summary>
		/// Renames each listed file to the text in its New name column, keeping it in the same
		/// folder. A failed move is caught and recorded as "'old' -&gt; 'new'", and the loop goes
		/// on with the next file, so one failure does not stop the batch.
		/// </summary>
		private void renAction_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Really rename all files now?","FileUtils PPC",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes)
			{
				FileInfo fi = null;
				string str = "";
				ArrayList errors = new ArrayList();
				
				for(int i = 0; i < renArrayList.Count; i++)
				{				
					try
					{
						fi = (FileInfo)renArrayList[i];
						str = renListView.Items[i].SubItems[1].Text;
						// File.Move throws when the source is missing or a file of the target name
						// already exists; the catch below records it.
						File.Move(fi.FullName,fi.DirectoryName + @"\" + str);
					}
					catch(Exception ex)
					{
						errors.Add("'"+fi.Name+"' -> '"+str+"'");
					}
				}

				// Handle errors here if applicable
				if(errors.Count==0)
				{
					MessageBox.Show("Action completed");
				}
				else
				{
					// Lists at most seven failed renames; the loop breaks after the seventh entry
					// and adds a marker line.
					string errstr = "";
					for(int i = 0; i < errors.Count; i++)
					{
						errstr+=errors[i]+"\n";
						if(i>5) 
						{
							errstr+="... and more ...";
							break;
						}
					}
					MessageBox.Show("Action completed with these errors:\n"+errstr);
				}
				doDemoAction();
			}
		}

		private void renAddFile_Click(object sender, System.EventArgs e)
		{
			FileBrowser fb = new FileBrowser(false);
			if(fb.ShowDialog()==DialogResult.OK)
			{
				if(fb.files!=null)
				{
					for(int i=0;i<fb.files.Length;i++)
					{
						FileInfo fi = new FileInfo(fb.files[i]);
						renArrayList.Add(fi);
						string[] itemstrs = new string[2];
						itemstrs[0] = fi.Name;
						itemstrs[1] = applyRenameRules(fi,renListView.Items.Count);
						ListViewItem lvi = new ListViewItem(itemstrs);
						lvi.ImageIndex = 0;
						renListView.Items.Add(lvi);
					}

					if(renListView.Items.Count > 0)
					{
						renRemAllFile.Enabled = true;
						renAction.Enabled = true;
					}
					doDemoAction();

				}
			}
		}

		/// <summary>
		/// Builds a new name by joining the results of up to six tokens in slot order, then applies
		/// the switches in a fixed order: remove spaces, underscore to space, space to underscore,
		/// collapse double spaces, drop extra periods, lowercase, uppercase. Example: tokens
		/// "Filename" and "extension" with the other slots "NIL" turn "My File.TXT" into "My
		/// File.txt", and with the space-to-underscore switch into "My_File.txt".
		/// </summary>
		private string applyRenameRules(FileInfo fi, int indexOfFile)
		{
			// An empty token list keeps the current name. A non-empty list must hold at least six
			// entries, because slots 0 to 5 are read without a count check.
			if(buildArrayList.Count == 0)
				return fi.Name;

			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			if((string)buildArrayList[0]!="NIL")
				sb.Append(applyRule(fi,0,indexOfFile));

			if((string)buildArrayList[1]!="NIL")
				sb.Append(applyRule(fi,1,indexOfFile));

			if((string)buildArrayList[2]!="NIL")
				sb.Append(applyRule(fi,2,indexOfFile));

			if((string)buildArrayList[3]!="NIL")
				sb.Append(applyRule(fi,3,indexOfFile));

			if((string)buildArrayList[4]!="NIL")
				sb.Append(applyRule(fi,4,indexOfFile));

			if((string)buildArrayList[5]!="NIL")
				sb.Append(applyRule(fi,5,indexOfFile));

			string sbfinal = sb.ToString();

			if(removeSpaces)
				sbfinal = sbfinal.Replace(" ","");

			// With both underscore and space switches on, underscores become spaces first and then
			// every space becomes an underscore, so the second switch decides the result.
			if(replaceUSSpace)
				sbfinal = sbfinal.Replace("_"," ");
			
			if(replaceSpaceUS)
				sbfinal = sbfinal.Replace(" ","_");

			if(removeDoubleSpaces)
			{
				// One Replace pass turns four spaces into two, so the loop repeats until no double
				// space is left: four spaces become two and then one.
				while(sbfinal.IndexOf("  ")>-1)
					sbfinal = sbfinal.Replace("  "," ");
			}

			if(removeExtraPeriods)
			{
				// Removes every period except the last one: "a.b.c.txt" becomes "abc.txt". The
				// loop ends once the first and last period are the same one, or when there is no
				// period.
				int firstpos = sbfinal.IndexOf(".");
				while(firstpos != sbfinal.LastIndexOf(".") && firstpos!=-1)
				{
					sbfinal = sbfinal.Substring(0,firstpos)+sbfinal.Substring(firstpos+1);
					firstpos = sbfinal.IndexOf(".");
				}
			}

			if(lowercase)
				sbfinal = sbfinal.ToLower();

			if(uppercase)
				sbfinal = sbfinal.ToUpper();

			return sbfinal;
		}

		/// <summary>
		/// Turns one token into text. Filename is the name without its extension, Extension
		/// includes the dot, and the lower and upper case spellings of these tokens change the case
		/// of that part. Serial nb is the row index passed in, starting at 0; Date is today's date
		/// in the device's short date format. Any other token gives an empty string.
		/// </summary>
		private string applyRule(FileInfo fi, int index, int indexOfFile)
		{
			string s = (string)buildArrayList[index];			
			switch(s)
			{
				case "Filename":
					// Example: "Report.TXT" gives "Report". A name without an extension has an
					// empty Extension, so the whole name is returned.
					return fi.Name.Substring(0,fi.Name.Length-fi.Extension.Length);
				case "filename":
					return fi.Name.Substring(0,fi.Name.Length-fi.Extension.Length).ToLower();
				case "FILENAME":
					return fi.Name.Substring(0,fi.Name.Length-fi.Extension.Length).ToUpper();
				case "Extension":
					return fi.Extension;
				case "extension":
					return fi.Extension.ToLower();
				case "EXTENSION":
					return fi.Extension.ToUpper();
				case "Serial nb":
					return indexOfFile.ToString();
				case "User text":
					return userText;
				case "Date":
					return System.DateTime.Now.ToShortDateString();
				default:
					return "";
			}
		}

		/// <summary>
		/// Same reverse-order removal and reselection as mergeRemFile_Click, keeping renArrayList
		/// and the rows paired.
		/// </summary>
		private void renRemFile_Click(object sender, System.EventArgs e)
		{
			if(renListView.SelectedIndices.Count > 0)
			{

				int i = 0;	

				// Need to remove in highest index order to keep indices from 0 and up
				for(int r = renListView.SelectedIndices.Count - 1; r >= 0; r--)
				{
					i = renListView.SelectedIndices[r];
					renListView.Items.RemoveAt(i);
					renArrayList.RemoveAt(i);
				}
	
				// With no rows left, the remove, remove-all and execute buttons are disabled.
				if(renListView.Items.Count == 0)
				{
					renRemFile.Enabled = false;
					renRemAllFile.Enabled = false;
					renAction.Enabled = false;
				}
				else
				{
					if(renListView.Items.Count > i)
					{
						renListView.Focus();
						renListView.Items[i].Selected = true;
					}
					else
					{
						renListView.Focus();
						renListView.Items[renListView.Items.Count-1].Selected = true;
					}

				}
			}
		}

		/// <summary>
		/// Clears both the rename list and its rows after a confirmation that defaults to No; the
		/// rule tokens and switches are kept.
		/// </summary>
		private void renRemAllFile_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Really remove all files?","FileUtils PPC",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				renArrayList.Clear();
				renListView.Items.Clear();
				renRemFile.Enabled = false;
				renRemAllFile.Enabled = false;
				renAction.Enabled = false;
				doDemoAction();
			}
		}

		/// <summary>
		/// Only the remove button depends on the selection; remove-all and execute depend on the
		/// row count.
		/// </summary>
		private void renListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			renRemFile.Enabled = (renListView.SelectedIndices.Count > 0);
		}

		/// <summary>
		/// Picks file A, taking only the first picked path. Clear is enabled as soon as either file
		/// is set, and execute only once both are.
		/// </summary>
		private void cmpAddFileA_Click(object sender, System.EventArgs e)
		{
			FileBrowser fb = new FileBrowser(true);
			if(fb.ShowDialog()==DialogResult.OK)
			{
				if(fb.files!=null && fb.files.Length > 0)
				{
					cmpFileA = new FileInfo(fb.files[0]);
					lblFileA.Text = cmpFileA.Name;
			
					cmpClear.Enabled = true;

					if(cmpFileB != null && cmpFileA != null)
					{
						cmpAction.Enabled = true;
					}
					doDemoAction();
				}
			}
		}

		/// <summary>
		/// Picks file B in the same way as cmpAddFileA_Click.
		/// </summary>
		private void cmpAddFileB_Click(object sender, System.EventArgs e)
		{
			FileBrowser fb = new FileBrowser(true);
			if(fb.ShowDialog()==DialogResult.OK)
			{
				if(fb.files!=null && fb.files.Length > 0)
				{
					cmpFileB = new FileInfo(fb.files[0]);
					lblFileB.Text = cmpFileB.Name;
			
					cmpClear.Enabled = true;

					if(cmpFileB != null && cmpFileA != null)
					{
						cmpAction.Enabled = true;
					}
					doDemoAction();
				}
			}
		}

		/// <summary>
		/// After a confirmation that defaults to No, forgets both files, clears all four result
		/// lines and disables clear and execute.
		/// </summary>
		private void cmpClear_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Really clear all compare files settings?","FileUtils PPC",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.Yes)
			{
				cmpFileA = null;
				cmpFileB = null;
				lblFileA.Text = "< No file selected >";
				lblFileB.Text = "< No file selected >";
				lblCmp1.Text = "";
				lblCmp2.Text = "";
				lblCmp3.Text = "";
				lblCmp4.Text = "";
				cmpClear.Enabled = false;
				cmpAction.Enabled = false;
				doDemoAction();
			}
		}

		/// <summary>
		/// Formats a value from 0 to 255 as exactly two upper-case hex digits: the loop subtracts
		/// 16 while x is above 15 and counts, giving the high digit, and what is left is the low
		/// digit. Example: 171 gives count 10 and x 11, so "AB"; 5 gives "05". A value above 255
		/// leaves a count above 15 that matches no branch, so only the low digit appears.
		/// </summary>
		private string toHex(int x)
		{
			string s = "";
			
			int count = 0;
			while(x > 15)
			{
				x-=16;
				count++;
			}

			if(count < 10)
			{
				s+=count.ToString();
			}
			else if(count == 10)
			{
				s+="A";
			}
			else if(count == 11)
			{
				s+="B";
			}
			else if(count == 12)
			{
				s+="C";
			}
			else if(count == 13)
			{
				s+="D";
			}
			else if(count == 14)
			{
				s+="E";
			}
			else if(count == 15)
			{
				s+="F";
			}

			if(x < 10)
			{
				s+=x.ToString();
			}
			else if(x == 10)
			{
				s+="A";
			}
			else if(x == 11)
			{
				s+="B";
			}
			else if(x == 12)
			{
				s+="C";
			}
			else if(x == 13)
			{
				s+="D";
			}
			else if(x == 14)
			{
				s+="E";
			}
			else if(x == 15)
			{
				s+="F";
			}

			return s;			
		}

		private void cmpAction_Click(object sender, System.EventArgs e)
		{
			// The labels are emptied first because the results below are appended with +=.
			lblCmp1.Text = "";
			lblCmp2.Text = "";
			lblCmp3.Text = "";
			lblCmp4.Text = "";

			if(cmpFileA.Length == cmpFileB.Length)
			{
				lblCmp1.ForeColor = Color.DarkGreen;
				lblCmp1.Text = "File sizes are equal";
			}
			else if(cmpFileA.Length<cmpFileB.Length)
			{
				lblCmp1.ForeColor = Color.DarkRed;
				lblCmp1.Text = "File A is smaller than File B";
			}
			else
			{
				lblCmp1.ForeColor = Color.DarkRed;
				lblCmp1.Text = "File B is smaller than File A";
			}
		
			if(radioBin.Checked)
			{
				FileStream fsA = new FileStream(cmpFileA.FullName,FileMode.Open,FileAccess.Read);
				FileStream fsB = new FileStream(cmpFileB.FullName,FileMode.Open,FileAccess.Read);				

				// Only the common length is compared byte by byte; any tail of the longer file is
				// reported after the loop.
				long count = Math.Min(fsA.Length,fsB.Length);				
				bool diff = false;

				// Positions are zero-based, so a mismatch in the first byte reports position 0.
				for(int i = 0; i < count; i++)
				{
					int ia = fsA.ReadByte();
					int ib = fsB.ReadByte();

					if(ia!=ib)
					{
						lblCmp2.ForeColor = Color.DarkRed;
						lblCmp3.ForeColor = Color.Black;
						lblCmp4.ForeColor = Color.Black;

						lblCmp2.Text += "Files differ in position "+i.ToString();
						lblCmp3.Text += "FileA: 0x"+toHex(ia);
						lblCmp4.Text += "FileB: 0x"+toHex(ib);
						
						diff = true;
						break;
					}
				}
				// No mismatch in the common part: equal lengths mean equal files, otherwise the
				// shorter file ran out first.
				if(!diff)
				{
					if(fsA.Length == fsB.Length)
					{
						lblCmp2.ForeColor = Color.DarkGreen;
						lblCmp2.Text += "Files are equal";
					}
					else if(fsA.Length < fsB.Length)
					{
						lblCmp2.ForeColor = Color.DarkBlue;
						lblCmp2.Text += "End Of File (EOF) reached in FileA";
					}
					else
					{
						lblCmp2.ForeColor = Color.DarkBlue;
						lblCmp2.Text += "End Of File (EOF) reached in FileB";
					}
				}
				fsA.Close();
				fsB.Close();
			}
			else if(radioText.Checked)
			{
				int count = 0;
				bool diff = false;
				// OpenText reads the files as UTF-8 text.
				StreamReader srA = cmpFileA.OpenText();
				StreamReader srB = cmpFileB.OpenText();

				string lineA = srA.ReadLine();
				string lineB = srB.ReadLine();				

				// The loop stops when either file runs out of lines or at the first line that
				// differs.
				while(lineA!=null && lineB!=null)
				{
					if(lineA!=lineB)
					{
						lblCmp2.ForeColor = Color.DarkRed;
						lblCmp3.ForeColor = Color.Black;
						lblCmp4.ForeColor = Color.Black;

						// count is the zero-based index of the differing line.
						lblCmp2.Text += "Files differ in line "+count.ToString();
						lblCmp3.Text += "FileA: "+lineA;
						lblCmp4.Text += "FileB: "+lineB;
						
						diff = true;
						break;
					}

					count++;

					lineA = srA.ReadLine();
					lineB = srB.ReadLine();
				}
				
				if(!diff)
				{
					// Both readers exhausted together means equal files; otherwise the one
					// returning null ran out first.
					if(lineA==null && lineB==null)
					{
						lblCmp2.ForeColor = Color.DarkGreen;
						lblCmp2.Text += "Files are equal";
					}
					else if(lineA==null)
					{
						lblCmp2.ForeColor = Color.DarkBlue;
						lblCmp2.Text += "End Of File (EOF) reached in FileA";
					}
					else
					{
						lblCmp2.ForeColor = Color.DarkBlue;
						lblCmp2.Text += "End Of File (EOF) reached in FileB";
					}
				}

				srA.Close();
				srB.Close();
		
			}

			doDemoAction();
		}

		private void replListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			replRemFile.Enabled = (replListView.SelectedIndices.Count > 0);
		}

		/// <summary>
		/// Adds picked files to the replace list, one name column per row, keeping replArrayList
		/// and the rows paired.
		/// </summary>
		private void replAddFile_Click(object sender, System.EventArgs e)
		{
			FileBrowser fb = new FileBrowser(false);
			if(fb.ShowDialog()==DialogResult.OK)
			{
				if(fb.files!=null)
				{
					for(int i=0;i<fb.files.Length;i++)
					{
						FileInfo fi = new FileInfo(fb.files[i]);
						replArrayList.Add(fi);
						string[] itemstrs = new string[1];
						itemstrs[0] = fi.Name;
						ListViewItem lvi = new ListViewItem(itemstrs);
						lvi.ImageIndex = 0;
						replListView.Items.Add(lvi);
					}

					if(replListView.Items.Count > 0)
					{
						replRemAllFile.Enabled = true;
						replAction.Enabled = true;
					}
					doDemoAction();

				}
			}
		}

		/// <summary>
		/// Adds the files of the chosen folder and, when the subs flag is set, those of every
		/// subfolder through addSubsRepl.
		/// </summary>
		private void replAddDir_Click(object sender, System.EventArgs e)
		{
			DirBrowser db = new DirBrowser();
			if(db.ShowDialog()==DialogResult.OK)
			{
				DirectoryInfo di = new DirectoryInfo(db.dir);
				FileInfo[] fis = di.GetFiles();
				for(int i = 0; i < fis.Length; i++)
				{					
					replArrayList.Add(fis[i]);
					string[] lviInfo = new string[1];
					lviInfo[0] = fis[i].Name;
					ListViewItem lvi = new ListViewItem(lviInfo);
					lvi.ImageIndex = 0;
					replListView.Items.Add(lvi);
				}
				if(db.subs)
				{					
					DirectoryInfo[] dis = di.GetDirectories();
					foreach (DirectoryInfo subdi in dis)
					{
						addSubsRepl(subdi);
					}
				}
				if(replListView.Items.Count>0)
				{
					replRemAllFile.Enabled = true;
					replAction.Enabled = true;
				}
				doDemoAction();
			}
		}

		/// <summary>
		/// Adds this folder's files first and then recurses into each subfolder, depth first.
		/// </summary>
		private void addSubsRepl(DirectoryInfo di)
		{
			foreach(FileInfo fi in di.GetFiles())
			{
				replArrayList.Add(fi);
				string[] lviInfo = new string[1];
				lviInfo[0] = fi.Name;
				ListViewItem lvi = new ListViewItem(lviInfo);
				lvi.ImageIndex = 0;
				replListView.Items.Add(lvi);
			}
			foreach(DirectoryInfo subdi in di.GetDirectories())
			{
				addSubsRepl(subdi);
			}
		}

		/// <summary>
		/// Same reverse-order removal and reselection as mergeRemFile_Click, keeping replArrayList
		/// and the rows paired.
		/// </summary>
		private void replRemFile_Click(object sender, System.EventArgs e)
		{
			if(replListView.SelectedIndices.Count > 0)
			{

				int i = 0;	

				// Need to remove in highest index order to keep indices from 0 and up
				for(int r = replListView.SelectedIndices.Count - 1; r >= 0; r--)
				{
					i = replListView.SelectedIndices[r];
					replListView.Items.RemoveAt(i);
					replArrayList.RemoveAt(i);
				}
	
				if(replListView.Items.Count == 0)
				{
					replRemFile.Enabled = false;
					replRemAllFile.Enabled = false;
					replAction.Enabled = false;
				}
				else
				{
					if(replListView.Items.Count > i)
					{
						replListView.Focus();
						replListView.Items[i].Selected = true;
					}
					else
					{
						replListView.Focus();
						replListView.Items[replListView.Items.Count-1].Selected = true;
					}

				}
			}
		}

		/// <summary>
		/// Clears the replace list after a confirmation that defaults to No; the search and replace
		/// texts are kept.
		/// </summary>
		private void replRemAllFile_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Really remove all files?","FileUtils PPC",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				replArrayList.Clear();
				replListView.Items.Clear();
				replRemFile.Enabled = false;
				replRemAllFile.Enabled = false;
				replAction.Enabled = false;
				doDemoAction();
			}
		}

		/// <summary>
		/// For each listed file: reads all bytes, uses UTF-8 if they decode without error and the
		/// fallback encoding otherwise, replaces up to three search strings line by line, and
		/// writes the result to a temporary file in the same encoding with the line ending found by
		/// detectLF. The original is deleted and the temporary file moved into its place only after
		/// the writer is closed, so a failure before that leaves the original as it was. Empty
		/// search boxes are skipped, and any exception records the file name and moves on to the
		/// next file.
		/// </summary>
		private void replAction_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Replace text in all files now?","FileUtils PPC",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes)
			{
				ArrayList errors = new ArrayList();
				for(int i = 0; i < replArrayList.Count; i++)
				{
					FileInfo fi = (FileInfo)replArrayList[i];
					
					try
					{
						string str = "";
						string tmpPath = Path.GetTempFileName();
						// Text that is not UTF-8 is read and written byte for byte, and the lines keep
						// the file's line end.
						byte[] data = File.ReadAllBytes(fi.FullName);
						// UTF8Encoding(false, true) writes no byte order mark and throws on
						// invalid bytes, which makes the GetString call a validity test.
						Encoding enc = new UTF8Encoding(false,true);
						try
						{
							enc.GetString(data);
						}
						catch(DecoderFallbackException)
						{
							enc = Encoding.GetEncoding(28591);
						}
						// The reader may still switch to an encoding named by a byte order mark;
						// Peek makes it read and detect before CurrentEncoding is used for the
						// writer and for text.
						StreamReader sr = new StreamReader(new MemoryStream(data),enc,true);
						sr.Peek();
						StreamWriter sw = new StreamWriter(tmpPath,false,sr.CurrentEncoding);
						// text is only used below to see whether the file ends with a line break.
						string text = sr.CurrentEncoding.GetString(data);
						string lf = detectLF(fi);
						// When the line ending is unknown ("?"), the writer keeps its default
						// NewLine.
						if(lf != "?")
							sw.NewLine = (lf == "dos" ? "\r\n" : (lf == "unix" ? "\n" : "\r"));

						while((str = sr.ReadLine())!=null)
						{
							// Case-sensitive mode uses String.Replace for the pairs in order 1, 2,
							// 3, so a later pair also sees text produced by an earlier one.
							if(checkCaseSensitive.Checked)
							{
								if(s1.Text.Length > 0)
									str = str.Replace(s1.Text,r1.Text);
								if(s2.Text.Length > 0)
									str = str.Replace(s2.Text,r2.Text);
								if(s3.Text.Length > 0)
									str = str.Replace(s3.Text,r3.Text);
							}
							else
							{
								// Case-insensitive mode searches a lower-case copy, splices the
								// replacement into the original-case line at the index found, and
								// resumes after the inserted text so it is not searched again.
								// Example: "Foo FOO" with search "foo" and replacement "bar"
								// becomes "bar FOO" and then "bar bar".
								string tmpstr = str.ToLower();
								int ix = -1;
								
								if(s1.Text.Length > 0)
								{
									int start = 0;
									while((ix = tmpstr.IndexOf(s1.Text.ToLower(),start)) > -1)
									{
										str = str.Substring(0,ix)+r1.Text+str.Substring(ix+s1.Text.Length);
										tmpstr = str.ToLower();
										start = ix+r1.Text.Length;
									}
								}

								if(s2.Text.Length > 0)
								{
									int start = 0;
									while((ix = tmpstr.IndexOf(s2.Text.ToLower(),start)) > -1)
									{
										str = str.Substring(0,ix)+r2.Text+str.Substring(ix+s2.Text.Length);
										tmpstr = str.ToLower();
										start = ix+r2.Text.Length;
									}
								}

								if(s3.Text.Length > 0)
								{
									int start = 0;
									while((ix = tmpstr.IndexOf(s3.Text.ToLower(),start)) > -1)
									{
										str = str.Substring(0,ix)+r3.Text+str.Substring(ix+s3.Text.Length);
										tmpstr = str.ToLower();
										start = ix+r3.Text.Length;
									}
								}
							}

							sw.Write(str);
							// A line break follows every line except the last, and the last too
							// when the original text ended with CR or LF, so a trailing line break
							// is kept or left absent as found.
							if(sr.Peek() > -1 || text.EndsWith("\n") || text.EndsWith("\r"))
								sw.WriteLine();
						}

						sr.Close();
						sw.Flush();
						sw.Close();

						// The original is removed first because File.Move does not overwrite an
						// existing file.
						File.Delete(fi.FullName);
						File.Move(tmpPath,fi.FullName);

					}
					catch(Exception ex)
					{
						errors.Add(fi.Name);
					}
				}

				// Handle errors here if applicable
				if(errors.Count==0)
				{
					MessageBox.Show("Action completed");
				}
				else
				{
					// Lists at most six failed file names, then a marker line.
					string errstr = "";
					for(int i = 0; i < errors.Count; i++)
					{
						errstr+="'"+errors[i]+"'\n";
						if(i>4) 
						{
							errstr+="... and more ...";
							break;
						}
					}
					MessageBox.Show("Action completed with these errors:\n"+errstr);
				}
				doDemoAction();
			}
		}

		/// <summary>
		/// All six search and replace boxes share this handler and its partner: the soft input
		/// panel shows while one of them has focus and hides when it leaves.
		/// </summary>
		private void r2_GotFocus(object sender, System.EventArgs e)
		{
			inputPanel1.Enabled = true;
		}

		private void r2_LostFocus(object sender, System.EventArgs e)
		{
			inputPanel1.Enabled = false;
		}

		/// <summary>
		/// The per-file combos are enabled only while a row is selected and show that row's From
		/// and To values, or no selection when the value is "?". Setting SelectedItem here raises
		/// the combos' own handlers, whose equality check then leaves the row unchanged.
		/// </summary>
		private void lfListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			lfRemFile.Enabled = (lfListView.SelectedIndices.Count > 0);
			comboLocTo.Enabled = lfRemFile.Enabled;			
			if(comboLocTo.Enabled)
			{
				string temps = lfListView.Items[lfListView.SelectedIndices[0]].SubItems[2].Text;
				if(temps != "?")
					comboLocTo.SelectedItem = temps;
				else
					comboLocTo.SelectedIndex = -1;
			}
			else
			{
				comboLocTo.SelectedIndex = -1;
			}

			comboLocFrom.Enabled = lfRemFile.Enabled;			
			if(comboLocFrom.Enabled)
			{
				string temps = lfListView.Items[lfListView.SelectedIndices[0]].SubItems[1].Text;
				if(temps != "?")
					comboLocFrom.SelectedItem = temps;
				else
					comboLocFrom.SelectedIndex = -1;
			}
			else
			{
				comboLocFrom.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Applies the chosen target style to every row and mirrors it into the per-file combo when
		/// that is enabled; rows added later also take this global value.
		/// </summary>
		private void comboGlobTo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Apply global action on all files			
			string s = comboGlobTo.SelectedItem.ToString();
			for(int i = 0; i < lfListView.Items.Count; i++)
				lfListView.Items[i].SubItems[2].Text = s;
			if(comboLocTo.Enabled)
				comboLocTo.SelectedItem = s;
		}

		/// <summary>
		/// Writes the chosen source style back into the first selected row, and only when it
		/// differs from what the row shows.
		/// </summary>
		private void comboLocFrom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lfListView.SelectedIndices.Count>0 && comboLocFrom.Enabled && comboLocFrom.SelectedIndex>-1)
			{
				int ix = lfListView.SelectedIndices[0];
				if(lfListView.Items[ix].SubItems[1].Text!=comboLocFrom.SelectedItem.ToString())
					lfListView.Items[ix].SubItems[1].Text=comboLocFrom.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// Writes the chosen target style back into the first selected row, and only when it
		/// differs from what the row shows.
		/// </summary>
		private void comboLocTo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lfListView.SelectedIndices.Count>0 && comboLocTo.Enabled && comboLocTo.SelectedIndex>-1)
			{
				int ix = lfListView.SelectedIndices[0];
				if(lfListView.Items[ix].SubItems[2].Text!=comboLocTo.SelectedItem.ToString())
					lfListView.Items[ix].SubItems[2].Text=comboLocTo.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// Guesses the line-ending style from at most the first 100000 bytes. Each CR followed by
		/// LF counts as dos and both bytes are consumed; a lone CR counts as mac and a lone LF as
		/// unix. A style wins only if its count is more than ten times each of the others;
		/// otherwise, or on any error, "?" is returned. Example: 50 LF, 3 CR LF and no lone CR
		/// gives unix, since 50 &gt; 30 and 50 &gt; 0; a file without line breaks gives "?".
		/// </summary>
		private string detectLF(FileInfo f)
		{
			try
			{
				int dos = 0;
				int unix = 0;
				int mac = 0;

				byte[] bytes;

				if(f.Length > 100000)
				{
					bytes = new byte[100000];
				}
				else
				{
					bytes = new byte[f.Length];
				}

				int fileBytes = bytes.Length;

				FileStream fs = new FileStream(f.FullName,FileMode.Open,FileAccess.Read);
				fs.Read(bytes,0,fileBytes);

				for(int i = 0; i < bytes.Length; i++)
				{
					// The i < fileBytes-1 check keeps bytes[i+1] inside the buffer when a CR is
					// the last byte read.
					if(i<fileBytes-1 && bytes[i] == 13 && bytes[i+1] == 10)
					{
						dos++;
						i++;
					}
					else if(bytes[i] == 13)
					{
						mac++;
					}
					else if(bytes[i] == 10)
					{
						unix++;
					}
				}
				
				fs.Close();

				if(unix>(10*dos) && unix>(10*mac))
					return "unix";
				if(dos>(10*unix) && dos>(10*mac))
					return "dos";
				if(mac>(10*unix) && mac>(10*dos))
					return "mac";
				return "?";
			}
			catch(Exception ex)
			{
				return "?";
			}
		}

		/// <summary>
		/// Each new row gets the detected source style and the global target style, or "?" when no
		/// global style is chosen yet.
		/// </summary>
		private void lfAddFile_Click(object sender, System.EventArgs e)
		{
			FileBrowser fb = new FileBrowser(false);
			if(fb.ShowDialog()==DialogResult.OK)
			{
				if(fb.files!=null)
				{
					for(int i=0;i<fb.files.Length;i++)
					{
						FileInfo fi = new FileInfo(fb.files[i]);
						lfArrayList.Add(fi);
						string[] itemstrs = new string[3];
						itemstrs[0] = fi.Name;
						itemstrs[1] = detectLF(fi);
						itemstrs[2] = (comboGlobTo.SelectedIndex>-1 ? comboGlobTo.SelectedItem.ToString() : "?");
						ListViewItem lvi = new ListViewItem(itemstrs);
						lvi.ImageIndex = 0;
						lfListView.Items.Add(lvi);
					}
					if(lfListView.Items.Count > 0)
					{
						lfRemAllFile.Enabled = true;
						lfAction.Enabled = true;
					}
					doDemoAction();

				}
			}
		}

		/// <summary>
		/// Adds the files of the chosen folder and, when the subs flag is set, those of every
		/// subfolder through addSubsLf, detecting each file's style as it is added.
		/// </summary>
		private void lfAddDir_Click(object sender, System.EventArgs e)
		{
			DirBrowser db = new DirBrowser();
			if(db.ShowDialog()==DialogResult.OK)
			{
				DirectoryInfo di = new DirectoryInfo(db.dir);
				FileInfo[] fis = di.GetFiles();
				for(int i = 0; i < fis.Length; i++)
				{					
					lfArrayList.Add(fis[i]);
					string[] lviInfo = new string[3];
					lviInfo[0] = fis[i].Name;
					lviInfo[1] = detectLF(fis[i]);
					lviInfo[2] = (comboGlobTo.SelectedIndex>-1 ? comboGlobTo.SelectedItem.ToString() : "?");
					ListViewItem lvi = new ListViewItem(lviInfo);
					lvi.ImageIndex = 0;
					lfListView.Items.Add(lvi);
				}
				if(db.subs)
				{					
					DirectoryInfo[] dis = di.GetDirectories();
					foreach (DirectoryInfo subdi in dis)
					{
						addSubsLf(subdi);
					}
				}
				if(lfListView.Items.Count>0)
				{
					lfRemAllFile.Enabled = true;
					lfAction.Enabled = true;
				}
				doDemoAction();
			}
		}

		/// <summary>
		/// Adds this folder's files first and then recurses into each subfolder, depth first.
		/// </summary>
		private void addSubsLf(DirectoryInfo di)
		{
			foreach(FileInfo fi in di.GetFiles())
			{
				lfArrayList.Add(fi);
				string[] lviInfo = new string[3];
				lviInfo[0] = fi.Name;
				lviInfo[1] = detectLF(fi);
				lviInfo[2] = (comboGlobTo.SelectedIndex>-1 ? comboGlobTo.SelectedItem.ToString() : "?");
				ListViewItem lvi = new ListViewItem(lviInfo);
				lvi.ImageIndex = 0;
				lfListView.Items.Add(lvi);
			}
			foreach(DirectoryInfo subdi in di.GetDirectories())
			{
				addSubsLf(subdi);
			}
		}

		/// <summary>
		/// Same reverse-order removal and reselection as mergeRemFile_Click; emptying the list also
		/// clears and disables the per-file combos.
		/// </summary>
		private void lfRemFile_Click(object sender, System.EventArgs e)
		{
			if(lfListView.SelectedIndices.Count > 0)
			{

				int i = 0;	

				// Need to remove in highest index order to keep indices from 0 and up
				for(int r = lfListView.SelectedIndices.Count - 1; r >= 0; r--)
				{
					i = lfListView.SelectedIndices[r];
					lfListView.Items.RemoveAt(i);
					lfArrayList.RemoveAt(i);
				}
	
				if(lfListView.Items.Count == 0)
				{
					lfRemFile.Enabled = false;
					lfRemAllFile.Enabled = false;
					lfAction.Enabled = false;
					comboLocFrom.SelectedIndex = -1;
					comboLocFrom.Enabled = false;
					comboLocTo.SelectedIndex = -1;
					comboLocTo.Enabled = false;
				}
				else
				{
					if(lfListView.Items.Count > i)
					{
						lfListView.Focus();
						lfListView.Items[i].Selected = true;
					}
					else
					{
						lfListView.Focus();
						lfListView.Items[lfListView.Items.Count-1].Selected = true;
					}

				}
			}
		}

		/// <summary>
		/// Clears the list after a confirmation that defaults to No, and clears and disables the
		/// per-file combos that have no row left to show.
		/// </summary>
		private void lfRemAllFile_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Really remove all files?","FileUtils PPC",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				lfArrayList.Clear();
				lfListView.Items.Clear();
				lfRemFile.Enabled = false;
				lfRemAllFile.Enabled = false;
				lfAction.Enabled = false;
				comboLocFrom.SelectedIndex = -1;
				comboLocFrom.Enabled = false;
				comboLocTo.SelectedIndex = -1;
				comboLocTo.Enabled = false;
				doDemoAction();
			}
		}

		/// <summary>
		/// Warns first when any row has "?"; such rows still reach lfConvert but match no case
		/// there and stay unchanged. A row whose source and target are the same also stays
		/// unchanged, since each converter returns on its own style. The files are then converted
		/// in row order.
		/// </summary>
		private void lfAction_Click(object sender, System.EventArgs e)
		{
			bool unk = false;
			for(int i = 0; i < lfListView.Items.Count; i++)
			{
				if(lfListView.Items[i].SubItems[1].Text=="?" || lfListView.Items[i].SubItems[2].Text=="?")
				{
					unk = true;
					break;
				}
			}
			if(unk)
			{
				DialogResult dr = MessageBox.Show("There are files without conversion rules in file set, these will not be converted.\nContinue?","FileUtils PPC",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
				if(dr == DialogResult.No)
				{
					return;
				}
			}

			if(MessageBox.Show("Convert line feeds in all files now?","FileUtils PPC",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes)
			{
				FileInfo fi = null;
				for(int i = 0; i < lfArrayList.Count; i++)
				{				
					fi = (FileInfo)lfArrayList[i];
					// Row i supplies the styles for array entry i, which relies on the lists
					// staying paired.
					lfConvert(fi.FullName,lfListView.Items[i].SubItems[1].Text,lfListView.Items[i].SubItems[2].Text);
				}
				MessageBox.Show("Action completed");
			}
			doDemoAction();
		}

		/// <summary>
		/// Chooses the converter by source style; any other value, including "?", leaves the file
		/// untouched.
		/// </summary>
		private void lfConvert(string file, string from, string to)
		{
			switch(from)
			{
				case "dos":
					lfConvertWin(file,to);
					break;
				case "unix":
					lfConvertUnix(file,to);
					break;
				case "mac":
					lfConvertMac(file,to);
					break;
			}
		}

		/// <summary>
		/// Reads the whole file into memory, replaces every LF byte with the target ending, and
		/// rewrites the file in place. Example to dos: "a", LF, "b" (3 bytes) becomes "a", CR, LF,
		/// "b" (4 bytes). CR bytes already present are copied unchanged.
		/// </summary>
		private void lfConvertUnix(string file, string to)
		{
			byte[] lfbytes;

			switch(to)
			{
				case "mac":
					lfbytes = new byte[1];
					lfbytes[0] = 13;
					break;
				case "dos":
					lfbytes = new byte[2];
					lfbytes[0] = 13;
					lfbytes[1] = 10;
					break;
				default:
					return;
			}

			int fileBytes = 0;
			int newSize = 0;

			FileInfo f = new FileInfo(file);
			FileStream fs = new FileStream(file,FileMode.Open,FileAccess.Read);
			
			byte[] oldbytes = new byte[f.Length];
			fileBytes = oldbytes.Length;

			// Large enough even if every byte is a line feed
			byte[] newbytes = new byte[f.Length*lfbytes.Length];

			// The whole file is read in one call into a buffer of its length, so it must fit in
			// memory.
			fs.Read(oldbytes,0,(int)f.Length);

			fs.Close();

			for(int i = 0; i < fileBytes; i++)
			{
				if(oldbytes[i] == 10)
				{
					for(int j = 0; j < lfbytes.Length; j++)
					{
							newbytes[newSize]=lfbytes[j];
							newSize++;
					}
				}
				else
				{
					newbytes[newSize]=oldbytes[i];
					newSize++;
				}
			}
			// FileMode.Create truncates the original before the converted bytes are written back.
			FileStream fs2 = new FileStream(file,FileMode.Create,FileAccess.Write);
			fs2.Write(newbytes,0,newSize);
			fs2.Flush();
			fs2.Close();

		}

		/// <summary>
		/// Same in-memory rewrite as lfConvertUnix, but each CR byte is replaced with LF or CR LF,
		/// and LF bytes already present are copied unchanged.
		/// </summary>
		private void lfConvertMac(string file, string to)
		{
			byte[] lfbytes;

			switch(to)
			{
				case "unix":
					lfbytes = new byte[1];
					lfbytes[0] = 10;
					break;
				case "dos":
					lfbytes = new byte[2];
					lfbytes[0] = 13;
					lfbytes[1] = 10;
					break;
				default:
					return;
			}

			int fileBytes = 0;
			int newSize = 0;

			FileInfo f = new FileInfo(file);
			FileStream fs = new FileStream(file,FileMode.Open,FileAccess.Read);
			
			byte[] oldbytes = new byte[f.Length];
			fileBytes = oldbytes.Length;

			// Large enough even if every byte is a line feed
			byte[] newbytes = new byte[f.Length*lfbytes.Length];

			fs.Read(oldbytes,0,(int)f.Length);

			fs.Close();

			for(int i = 0; i < fileBytes; i++)
			{
				if(oldbytes[i] == 13)
				{
					for(int j = 0; j < lfbytes.Length; j++)
					{
							newbytes[newSize]=lfbytes[j];
							newSize++;
					}
				}
				else
				{
					newbytes[newSize]=oldbytes[i];
					newSize++;
				}
			}
			FileStream fs2 = new FileStream(file,FileMode.Create,FileAccess.Write);
			fs2.Write(newbytes,0,newSize);
			fs2.Flush();
			fs2.Close();
		}

		/// <summary>
		/// Replaces each CR LF pair with a single byte, LF for unix or CR for mac; lone CR or LF
		/// bytes are copied as they are. The output is never longer than the input, so a buffer of
		/// the original length is enough. Example to unix: "a", CR, LF, "b" (4 bytes) becomes "a",
		/// LF, "b" (3 bytes).
		/// </summary>
		private void lfConvertWin(string file, string to)
		{
			byte lfbyte = 0;

			switch(to)
			{
				case "unix":
					lfbyte = 10;
					break;
				case "mac":
					lfbyte = 13;
					break;
				default:
					return;
			}

			int fileBytes = 0;
			int newSize = 0;

			FileInfo f = new FileInfo(file);
			FileStream fs = new FileStream(file,FileMode.Open,FileAccess.Read);
			
			byte[] oldbytes = new byte[f.Length];
			fileBytes = oldbytes.Length;
			byte[] newbytes = new byte[f.Length];

			fs.Read(oldbytes,0,(int)f.Length);

			fs.Close();

			for(int i = 0; i < fileBytes; i ++)
			{
				// The last byte has no successor to pair with, so it is copied as it is.
				if(i < fileBytes - 1)
				{
					if(oldbytes[i] == 13 && oldbytes[i+1] == 10)
					{
						newbytes[newSize]=lfbyte;
						// Skips the LF of the pair, which the single replacement byte already
						// stands for.
						i++;
						newSize++;
					}
					else
					{
						newbytes[newSize]=oldbytes[i];
						newSize++;
					}
				}
				else
				{
					newbytes[newSize]=oldbytes[i];
					newSize++;
				}

			}
			FileStream fs2 = new FileStream(file,FileMode.Create,FileAccess.Write);
			fs2.Write(newbytes,0,newSize);
			fs2.Flush();
			fs2.Close();
		}

		private void bsListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bsRemFile.Enabled = (bsListView.SelectedIndices.Count > 0);
		}

		/// <summary>
		/// Same as mergeAddFile_Click for the ByteSwap list, including the full-path option and the
		/// whole-kilobyte size column.
		/// </summary>
		private void bsAddFile_Click(object sender, System.EventArgs e)
		{
			FileBrowser fb = new FileBrowser(false);
			if(fb.ShowDialog()==DialogResult.OK)
			{
				if(fb.files!=null)
				{
					for(int i=0;i<fb.files.Length;i++)
					{
						FileInfo fi = new FileInfo(fb.files[i]);
						bsArrayList.Add(fi);
						string[] itemstrs = new string[2];
						if(mnuViewPath.Checked)
						{
							itemstrs[0] = fi.FullName;
						}
						else
						{
							itemstrs[0] = fi.Name;
						}
						itemstrs[1] = (fi.Length/1024).ToString()+" kB";
						ListViewItem lvi = new ListViewItem(itemstrs);
						lvi.ImageIndex = 0;
						bsListView.Items.Add(lvi);
					}

					if(bsListView.Items.Count > 0)
					{
						bsRemAllFile.Enabled = true;
						bsAction.Enabled = true;
					}
					doDemoAction();

				}
			}
		}

		/// <summary>
		/// Adds the files of the chosen folder and, when the subs flag is set, those of every
		/// subfolder through addSubsBs.
		/// </summary>
		private void bsAddDir_Click(object sender, System.EventArgs e)
		{
			DirBrowser db = new DirBrowser();
			if(db.ShowDialog()==DialogResult.OK)
			{
				DirectoryInfo di = new DirectoryInfo(db.dir);
				FileInfo[] fis = di.GetFiles();
				for(int i = 0; i < fis.Length; i++)
				{					
					bsArrayList.Add(fis[i]);
					string[] lviInfo = new string[2];
					if(mnuViewPath.Checked)
					{
						lviInfo[0] = fis[i].FullName;
					}
					else
					{
						lviInfo[0] = fis[i].Name;
					}
					lviInfo[1] = (fis[i].Length/1024).ToString()+" kB";
					ListViewItem lvi = new ListViewItem(lviInfo);
					lvi.ImageIndex = 0;
					bsListView.Items.Add(lvi);
				}
				if(db.subs)
				{					
					DirectoryInfo[] dis = di.GetDirectories();
					foreach (DirectoryInfo subdi in dis)
					{
						addSubsBs(subdi);
					}
				}
				if(bsListView.Items.Count>0)
				{
					bsRemAllFile.Enabled = true;
					bsAction.Enabled = true;
				}
				doDemoAction();
			}
		}

		/// <summary>
		/// Adds this folder's files first and then recurses into each subfolder, depth first.
		/// </summary>
		private void addSubsBs(DirectoryInfo di)
		{
			foreach(FileInfo fi in di.GetFiles())
			{
				bsArrayList.Add(fi);
				string[] lviInfo = new string[2];
				if(mnuViewPath.Checked)
				{
					lviInfo[0] = fi.FullName;
				}
				else
				{
					lviInfo[0] = fi.Name;
				}
				lviInfo[1] = (fi.Length/1024).ToString()+" kB";
				ListViewItem lvi = new ListViewItem(lviInfo);
				lvi.ImageIndex = 0;
				bsListView.Items.Add(lvi);
			}
			foreach(DirectoryInfo subdi in di.GetDirectories())
			{
				addSubsBs(subdi);
			}
		}

		/// <summary>
		/// Same reverse-order removal and reselection as mergeRemFile_Click, keeping bsArrayList
		/// and the rows paired.
		/// </summary>
		private void bsRemFile_Click(object sender, System.EventArgs e)
		{
			if(bsListView.SelectedIndices.Count > 0)
			{

				int i = 0;	

				// Need to remove in highest index order to keep indices from 0 and up
				for(int r = bsListView.SelectedIndices.Count - 1; r >= 0; r--)
				{
					i = bsListView.SelectedIndices[r];
					bsListView.Items.RemoveAt(i);
					bsArrayList.RemoveAt(i);
				}
	
				if(bsListView.Items.Count == 0)
				{
					bsRemFile.Enabled = false;
					bsRemAllFile.Enabled = false;
					bsAction.Enabled = false;
				}
				else
				{
					if(bsListView.Items.Count > i)
					{
						bsListView.Focus();
						bsListView.Items[i].Selected = true;
					}
					else
					{
						bsListView.Focus();
						bsListView.Items[bsListView.Items.Count-1].Selected = true;
					}

				}
			}		
		}

		/// <summary>
		/// Clears the ByteSwap list after a confirmation that defaults to No; the odd-byte option
		/// is kept.
		/// </summary>
		private void bsRemAllFile_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Really remove all files?","FileUtils PPC",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				bsArrayList.Clear();
				bsListView.Items.Clear();
				bsRemFile.Enabled = false;
				bsRemAllFile.Enabled = false;
				bsAction.Enabled = false;
				doDemoAction();
			}
		}

		/// <summary>
		/// Swaps each adjacent byte pair in every listed file, writing to a temporary file and then
		/// moving it over the original. Even-length files are swapped throughout; odd-length files
		/// follow the chosen option, where skip first keeps the first byte in place, skip last
		/// keeps the last one, and skip file leaves the file untouched. Example: bytes A B C D E
		/// give A C B E D with skip first and B A D C E with skip last.
		/// </summary>
		private void bsAction_Click(object sender, System.EventArgs e)
		{
			// When no odd-byte option is chosen, a single odd-length file cancels the whole run
			// before any file is changed.
			if(!(checkSkipFile.Checked || checkSkipFirst.Checked || checkSkipLast.Checked))
			{
				// Check if there is an odd file that we should skip the swap on
				bool containsOdds = false;
				for(int i = 0; i < bsArrayList.Count; i++)
				{
					// IEEERemainder(length, 2) is 1 or -1 for odd lengths and 0 for even ones.
					if(Math.IEEERemainder(((FileInfo)bsArrayList[i]).Length,2) != 0)
					{
						containsOdds = true;
						break;
					}
				}
				if(containsOdds)
				{
					MessageBox.Show("There are files with an odd number of bytes in file set but no odd byte action specified.\n\nCancelling action.","FileUtils PPC",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
					return;
				}
			}

			if(MessageBox.Show("Swap all files now?","FileUtils PPC",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes)
			{
				ArrayList errors = new ArrayList();
				byte[] readBuffer = new byte[1000];
				int readBytes = 0;
				long totalBytes = 0;
				long filePos = 0;
				FileInfo fi = null;
				string tmpFilePath = null;

				for(int i = 0; i < bsArrayList.Count; i++)
				{
					readBytes = 0;
					filePos = 0;

					fi = (FileInfo)bsArrayList[i];
					// A temporary file is created for every entry, including skipped ones, which
					// is why the skip-file branch deletes it.
					tmpFilePath = Path.GetTempFileName();

					if(Math.IEEERemainder(fi.Length,2) == 0)
					{
						try
						{							
							FileStream readStream = new FileStream(fi.FullName,FileMode.Open,FileAccess.Read);
							FileStream writeStream = new FileStream(tmpFilePath,FileMode.Create,FileAccess.Write);
							totalBytes = fi.Length;
							
							while(filePos < totalBytes)
							{
								readBytes = readStream.Read(readBuffer,0,1000);	
								if(readBytes == 0)
									break;
								// The buffer size 1000 is even, so a full chunk holds whole pairs
								// and j+1 stays inside the chunk as long as readBytes is even.
								for(int j = 0; j < readBytes; j+=2)
								{
									byte jb = readBuffer[j];
									readBuffer[j] = readBuffer[j+1];
									readBuffer[j+1] = jb;
								}
								writeStream.Write(readBuffer,0,readBytes);
								filePos+=readBytes;
							}

							readStream.Close();
							writeStream.Close();

							// The original is deleted first because File.Move does not overwrite
							// an existing file.
							fi.Delete();
							File.Move(tmpFilePath,fi.FullName);
						}
						catch(Exception ex)
						{
							errors.Add(fi.Name);
						}
					}
					else
					{
						if(!checkSkipFile.Checked)
						{
							if(checkSkipFirst.Checked)
							{
								try
								{
									FileStream readStream = new FileStream(fi.FullName,FileMode.Open,FileAccess.Read);
									FileStream writeStream = new FileStream(tmpFilePath,FileMode.Create,FileAccess.Write);
									totalBytes = fi.Length;

									// The first byte is copied unchanged, leaving an even number
									// of bytes to swap.
									writeStream.WriteByte((byte)readStream.ReadByte());

									filePos=1;
							
									while(filePos < totalBytes)
									{
										readBytes = readStream.Read(readBuffer,0,1000);	
										if(readBytes == 0)
											break;
										for(int j = 0; j < readBytes; j+=2)
										{
											byte jb = readBuffer[j];
											readBuffer[j] = readBuffer[j+1];
											readBuffer[j+1] = jb;
										}
										writeStream.Write(readBuffer,0,readBytes);
										filePos+=readBytes;
									}

									readStream.Close();
									writeStream.Close();

									fi.Delete();
									File.Move(tmpFilePath,fi.FullName);
								}
								catch(Exception ex)
								{
									errors.Add(fi.Name);
								}
							}
							else if(checkSkipLast.Checked)
							{
								try
								{
									FileStream readStream = new FileStream(fi.FullName,FileMode.Open,FileAccess.Read);
									FileStream writeStream = new FileStream(tmpFilePath,FileMode.Create,FileAccess.Write);
									totalBytes = fi.Length;
									
									byte oddByte = 0;

									while(filePos < totalBytes)
									{
										readBytes = readStream.Read(readBuffer,0,1000);	
										if(readBytes == 0)
											break;
										
										int count = 0;

										// The chunk that reaches the end of the file keeps its
										// last byte back and swaps only the bytes before it.
										// Example: a 1001-byte file reads 1000 bytes, all swapped,
										// then 1 byte with count 0, which becomes the odd byte.
										if(filePos + readBytes == totalBytes)
										{
											count = readBytes-1;
											oddByte = readBuffer[readBytes-1];
										}
										else
										{
											count = readBytes;
										}

										for(int j = 0; j < count; j+=2)
										{
											byte jb = readBuffer[j];
											readBuffer[j] = readBuffer[j+1];
											readBuffer[j+1] = jb;
										}

										writeStream.Write(readBuffer,0,count);										
										filePos+=readBytes;
									}
									
									// The held-back byte is written once, after all swapped pairs.
									writeStream.WriteByte(oddByte);
									
									readStream.Close();
									writeStream.Close();

									fi.Delete();
									File.Move(tmpFilePath,fi.FullName);
								}
								catch(Exception ex)
								{
									errors.Add(fi.Name);
								}
							}
						}
						else
							File.Delete(tmpFilePath);
					}
				}

				// Handle errors here if applicable
				if(errors.Count==0)
				{
					MessageBox.Show("Action completed");
				}
				else
				{
					string errstr = "";
					for(int i = 0; i < errors.Count; i++)
					{
						errstr+="'"+errors[i]+"'\n";
						if(i>4) 
						{
							errstr+="... and more ...";
							break;
						}
					}
					MessageBox.Show("Action completed with these errors:\n"+errstr);
				}
				doDemoAction();
			}			
		}

		/// <summary>
		/// Each home button opens its tool tab through selectTab.
		/// </summary>
		private void homeMerge_Click(object sender, System.EventArgs e)
		{
			selectTab("Merge");
		}

		private void homeSplit_Click(object sender, System.EventArgs e)
		{
			selectTab("Split");
		}

		private void homeRename_Click(object sender, System.EventArgs e)
		{
			selectTab("Rename");
		}

		private void homeReplace_Click(object sender, System.EventArgs e)
		{
			selectTab("Replace");
		}

		private void homeLFConvert_Click(object sender, System.EventArgs e)
		{
			selectTab("LFConvert");
		}

		private void homeCompare_Click(object sender, System.EventArgs e)
		{
			selectTab("Compare");
		}

		private void homeByteSwap_Click(object sender, System.EventArgs e)
		{
			selectTab("ByteSwap");
		}

		/// <summary>
		/// Finds the page by its Text; a name that matches no page leaves the selection unchanged.
		/// </summary>
		private void selectTab(string tab)
		{
			for(int i = 0; i < tabControl1.TabPages.Count; i++)
			{
				if(tabControl1.TabPages[i].Text == tab)
				{
					tabControl1.SelectedIndex = i;
					break;
				}
			}
		}

		/// <summary>
		/// Copies the current tab's button states into the Action menu just before it opens,
		/// because those states change without any tab change. Only the items that matter for that
		/// tab are refreshed; their labels were set in tabControl1_SelectedIndexChanged. The Home
		/// tab falls to the default case, which disables every item including Show path.
		/// </summary>
		private void mnuAction_Popup(object sender, System.EventArgs e)
		{
			switch(tabControl1.TabPages[tabControl1.SelectedIndex].Text)
			{
				case "Merge":
					mnuRemFile.Enabled = mergeRemFile.Enabled;
					mnuRemAll.Enabled = mergeRemAllFile.Enabled;
					mnuExecute.Enabled = mergeAction.Enabled;
					break;
				case "ByteSwap":
					mnuRemFile.Enabled = bsRemFile.Enabled;
					mnuRemAll.Enabled = bsRemAllFile.Enabled;
					mnuExecute.Enabled = bsAction.Enabled;
					break;
				case "Rename":
					mnuRemFile.Enabled = renRemFile.Enabled;
					mnuRemAll.Enabled = renRemAllFile.Enabled;
					mnuExecute.Enabled = renAction.Enabled;
					break;
				case "Split":
					mnuClear.Enabled = splitClear.Enabled;					
					mnuExecute.Enabled = splitAction.Enabled;
					break;
				case "Replace":
					mnuRemFile.Enabled = replRemFile.Enabled;
					mnuRemAll.Enabled = replRemAllFile.Enabled;
					mnuExecute.Enabled = replAction.Enabled;
					break;
				case "Compare":
					mnuClear.Enabled = cmpClear.Enabled;
					mnuExecute.Enabled = cmpAction.Enabled;
					break;
				case "LFConvert":
					mnuRemFile.Enabled = lfRemFile.Enabled;
					mnuRemAll.Enabled = lfRemAllFile.Enabled;
					mnuExecute.Enabled = lfAction.Enabled;
					break;
				default:
					mnuAddFile.Enabled = false;
					mnuAddDir.Enabled = false;
					mnuRemFile.Enabled = false;
					mnuRemAll.Enabled = false;
					mnuClear.Enabled = false;
					mnuExecute.Enabled = false;
					mnuViewPath.Enabled = false;
					break;
			}
			
		}

		/// <summary>
		/// Forwards to the current tab's add handler; on Split it opens the file to split and on
		/// Compare it picks file A. On Home nothing happens.
		/// </summary>
		private void mnuAddFile_Click(object sender, System.EventArgs e)
		{
			switch(tabControl1.TabPages[tabControl1.SelectedIndex].Text)
			{
				case "Merge":
					mergeAddFile_Click(sender,e);
					break;
				case "ByteSwap":
					bsAddFile_Click(sender,e);
					break;
				case "Rename":
					renAddFile_Click(sender,e);
					break;
				case "Split":
					splitOpen_Click(sender,e);
					break;
				case "Replace":
					replAddFile_Click(sender,e);
					break;
				case "Compare":
					cmpAddFileA_Click(sender,e);
					break;
				case "LFConvert":
					lfAddFile_Click(sender,e);
					break;
			}		
		}

		/// <summary>
		/// Forwards to the current tab's add-directory handler; on Compare this item, labelled "Add
		/// file B...", picks file B. Merge and Split have no directory action.
		/// </summary>
		private void mnuAddDir_Click(object sender, System.EventArgs e)
		{
			switch(tabControl1.TabPages[tabControl1.SelectedIndex].Text)
			{
				case "Merge":
					break;
				case "ByteSwap":
					bsAddDir_Click(sender,e);
					break;
				case "Rename":
					renAddDir_Click(sender,e);
					break;
				case "Split":
					break;
				case "Replace":
					replAddDir_Click(sender,e);
					break;
				case "Compare":
					cmpAddFileB_Click(sender,e);
					break;
				case "LFConvert":
					lfAddDir_Click(sender,e);
					break;
			}		
		}

		/// <summary>
		/// Forwards to the current tab's remove handler; Split and Compare have none.
		/// </summary>
		private void mnuRemFile_Click(object sender, System.EventArgs e)
		{
			switch(tabControl1.TabPages[tabControl1.SelectedIndex].Text)
			{
				case "Merge":
					mergeRemFile_Click(sender,e);
					break;
				case "ByteSwap":
					bsRemFile_Click(sender,e);
					break;
				case "Rename":
					renRemFile_Click(sender,e);
					break;
				case "Split":
					break;
				case "Replace":
					replRemFile_Click(sender,e);
					break;
				case "Compare":
					break;
				case "LFConvert":
					lfRemFile_Click(sender,e);
					break;
			}			
		}

		/// <summary>
		/// Forwards to the current tab's remove-all handler, which asks for confirmation itself;
		/// Split and Compare have none.
		/// </summary>
		private void mnuRemAll_Click(object sender, System.EventArgs e)
		{
			switch(tabControl1.TabPages[tabControl1.SelectedIndex].Text)
			{
				case "Merge":
					mergeRemAllFile_Click(sender,e);
					break;
				case "ByteSwap":
					bsRemAllFile_Click(sender,e);
					break;
				case "Rename":
					renRemAllFile_Click(sender,e);
					break;
				case "Split":
					break;
				case "Replace":
					replRemAllFile_Click(sender,e);
					break;
				case "Compare":
					break;
				case "LFConvert":
					lfRemAllFile_Click(sender,e);
					break;
			}
		}

		/// <summary>
		/// Only Split and Compare have a clear action; the other tabs ignore this item.
		/// </summary>
		private void mnuClear_Click(object sender, System.EventArgs e)
		{
			switch(tabControl1.TabPages[tabControl1.SelectedIndex].Text)
			{
				case "Merge":
				case "ByteSwap":
				case "Rename":
					break;
				case "Split":
					splitClear_Click(sender,e);
					break;
				case "Replace":
					break;
				case "Compare":
					cmpClear_Click(sender,e);
					break;
				case "LFConvert":
					break;
			}
		}

		/// <summary>
		/// Forwards to the current tab's execute handler, which asks for any confirmation itself.
		/// </summary>
		private void mnuExecute_Click(object sender, System.EventArgs e)
		{
			switch(tabControl1.TabPages[tabControl1.SelectedIndex].Text)
			{
				case "Merge":
					mergeAction_Click(sender,e);
					break;
				case "ByteSwap":
					bsAction_Click(sender,e);
					break;
				case "Rename":
					renAction_Click(sender,e);
					break;
				case "Split":
					splitAction_Click(sender,e);
					break;
				case "Replace":
					replAction_Click(sender,e);
					break;
				case "Compare":
					cmpAction_Click(sender,e);
					break;
				case "LFConvert":
					lfAction_Click(sender,e);
					break;
			}
		}

		/// <summary>
		/// Shows the disclaimer dialog modally; nothing is read back from it.
		/// </summary>
		private void mnuHelpDisclaimer_Click(object sender, System.EventArgs e)
		{
			Disclaimer diss = new Disclaimer();
			diss.ShowDialog();			
		}

		/// <summary>
		/// Shows the about dialog modally; nothing is read back from it.
		/// </summary>
		private void mnuHelpAbout_Click(object sender, System.EventArgs e)
		{
			AboutForm about = new AboutForm();
			about.ShowDialog();
		}

		/// <summary>
		/// Relabels and enables the shared Action menu items for the newly selected tab, copying
		/// the enabled state of that tab's buttons. Split relabels Add file as "Open file...", and
		/// Compare relabels the add items as "Add file A..." and "Add file B...". Show path is
		/// enabled on Merge and ByteSwap and disabled on Home; the other tabs leave it as it was.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(tabControl1.TabPages[tabControl1.SelectedIndex].Text)
			{
				case "Merge":
					mnuAddFile.Text = "Add file...";
					mnuAddFile.Enabled = true;
					mnuAddDir.Text = "Add directory...";
					mnuAddDir.Enabled = false;
					mnuRemFile.Text = "Remove file";
					mnuRemFile.Enabled = mergeRemFile.Enabled;
					mnuRemAll.Text = "Remove all files";
					mnuRemAll.Enabled = mergeRemAllFile.Enabled;
					mnuClear.Text = "Clear";
					mnuClear.Enabled = false;
					mnuExecute.Enabled = mergeAction.Enabled;
					mnuViewPath.Enabled = true;
					break;
				case "ByteSwap":
					mnuAddFile.Text = "Add file...";
					mnuAddFile.Enabled = true;
					mnuAddDir.Text = "Add directory...";
					mnuAddDir.Enabled = true;
					mnuRemFile.Text = "Remove file";
					mnuRemFile.Enabled = bsRemFile.Enabled;
					mnuRemAll.Text = "Remove all files";
					mnuRemAll.Enabled = bsRemAllFile.Enabled;
					mnuClear.Text = "Clear";
					mnuClear.Enabled = false;
					mnuExecute.Enabled = bsAction.Enabled;
					mnuViewPath.Enabled = true;
					break;
				case "Rename":
					mnuAddFile.Text = "Add file...";
					mnuAddFile.Enabled = true;
					mnuAddDir.Text = "Add directory...";
					mnuAddDir.Enabled = true;
					mnuRemFile.Text = "Remove file";
					mnuRemFile.Enabled = renRemFile.Enabled;
					mnuRemAll.Text = "Remove all files";
					mnuRemAll.Enabled = renRemAllFile.Enabled;
					mnuClear.Text = "Clear";
					mnuClear.Enabled = false;
					mnuExecute.Enabled = renAction.Enabled;
					break;
				case "Split":
					mnuAddFile.Text = "Open file...";
					mnuAddFile.Enabled = true;
					mnuAddDir.Text = "Add directory...";
					mnuAddDir.Enabled = false;
					mnuRemFile.Text = "Remove file";
					mnuRemFile.Enabled = false;
					mnuRemAll.Text = "Remove all files";
					mnuRemAll.Enabled = false;
					mnuClear.Text = "Clear";
					mnuClear.Enabled = splitClear.Enabled;
					mnuExecute.Enabled = splitAction.Enabled;
					break;
				case "Replace":
					mnuAddFile.Text = "Add file...";
					mnuAddFile.Enabled = true;
					mnuAddDir.Text = "Add directory...";
					mnuAddDir.Enabled = true;
					mnuRemFile.Text = "Remove file";
					mnuRemFile.Enabled = replRemFile.Enabled;
					mnuRemAll.Text = "Remove all files";
					mnuRemAll.Enabled = replRemAllFile.Enabled;
					mnuClear.Text = "Clear";
					mnuClear.Enabled = false;
					mnuExecute.Enabled = replAction.Enabled;
					break;
				case "Compare":
					mnuAddFile.Text = "Add file A...";
					mnuAddFile.Enabled = true;
					mnuAddDir.Text = "Add file B...";
					mnuAddDir.Enabled = true;
					mnuRemFile.Text = "Remove file";
					mnuRemFile.Enabled = false;
					mnuRemAll.Text = "Remove all files";
					mnuRemAll.Enabled = false;
					mnuClear.Text = "Clear";
					mnuClear.Enabled = cmpClear.Enabled;
					mnuExecute.Enabled = cmpAction.Enabled;
					break;
				case "LFConvert":
					mnuAddFile.Text = "Add file...";
					mnuAddFile.Enabled = true;
					mnuAddDir.Text = "Add directory...";
					mnuAddDir.Enabled = true;
					mnuRemFile.Text = "Remove file";
					mnuRemFile.Enabled = lfRemFile.Enabled;
					mnuRemAll.Text = "Remove all files";
					mnuRemAll.Enabled = lfRemAllFile.Enabled;
					mnuClear.Text = "Clear";
					mnuClear.Enabled = false;
					mnuExecute.Enabled = lfAction.Enabled;
					break;
				default:
					mnuAddFile.Text = "Add file...";
					mnuAddFile.Enabled = false;
					mnuAddDir.Text = "Add directory...";
					mnuAddDir.Enabled = false;
					mnuRemFile.Text = "Remove file";
					mnuRemFile.Enabled = false;
					mnuRemAll.Text = "Remove all files";
					mnuRemAll.Enabled = false;
					mnuClear.Text = "Clear";
					mnuClear.Enabled = false;
					mnuExecute.Enabled = mergeAction.Enabled;
					mnuViewPath.Enabled = false;
					break;
			}
		}
	}
}
