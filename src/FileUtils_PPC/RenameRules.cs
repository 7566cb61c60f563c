/*
 * Edits up to six name parts and some text options for renaming, on a Pocket PC form. The
 * constructor stores the caller's settings in public fields. The Load handler copies them into the
 * combo boxes and check boxes. The Closing handler reads the controls back into those fields
 * unless Cancel was pressed. The caller's ArrayList is rewritten in place, so the caller sees the
 * new parts through its own reference.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace FileUtils_PPC
{
	/// <summary>
	/// Dialog for editing the rename rules.
	/// </summary>
	public class RenameRules : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBox4;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBox5;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBox6;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtUserText;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Either empty, or six slot strings in combo order, each an item text or "NIL" for an
		/// empty slot.
		/// </summary>
		public System.Collections.ArrayList buildArrayList;
		public string userText = "";
		public bool removeSpaces = false;
		public bool replaceSpaceUS = false;
		public bool replaceUSSpace = false;
		public bool removeDoubleSpaces = false;
		public bool removeExtraPeriods = false;
		public bool lowercase = false;
		public bool uppercase = false;
		/// <summary>
		/// Set only by the Cancel button; tells Closing to leave the list and every public field
		/// unchanged.
		/// </summary>
		private bool cancel = false;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		private System.Windows.Forms.CheckBox checkRemSpace;
		private System.Windows.Forms.CheckBox checkReplSpacewUS;
		private System.Windows.Forms.CheckBox checkReplUSwSpace;
		private System.Windows.Forms.CheckBox checkRemDoubleSpace;
		private System.Windows.Forms.CheckBox checkRemExtraPer;
		private System.Windows.Forms.CheckBox checkLowercase;
		private System.Windows.Forms.CheckBox checkUppercase;

		/// <summary>
		/// Only stores the values; the controls are filled later in RenameRules_Load.
		/// </summary>
		public RenameRules(System.Collections.ArrayList buildArrayList, string userText, bool removeSpaces, bool replaceSpaceUS, bool replaceUSSpace, bool removeDoubleSpaces, bool removeExtraPeriods, bool lowercase, bool uppercase)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.buildArrayList = buildArrayList;
			this.userText = userText;
			this.removeSpaces = removeSpaces;
			this.replaceSpaceUS = replaceSpaceUS;
			this.replaceUSSpace = replaceUSSpace;
			this.removeDoubleSpaces = removeDoubleSpaces;
			this.removeExtraPeriods = removeExtraPeriods;
			this.lowercase = lowercase;
			this.uppercase = uppercase;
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
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.label7 = new System.Windows.Forms.Label();
            this.txtUserText = new System.Windows.Forms.TextBox();
            checkRemSpace = new System.Windows.Forms.CheckBox();
            checkReplSpacewUS = new System.Windows.Forms.CheckBox();
            checkReplUSwSpace = new System.Windows.Forms.CheckBox();
            checkRemDoubleSpace = new System.Windows.Forms.CheckBox();
            checkRemExtraPer = new System.Windows.Forms.CheckBox();
            checkLowercase = new System.Windows.Forms.CheckBox();
            checkUppercase = new System.Windows.Forms.CheckBox();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            // 
            // checkUppercase
            // 
            checkUppercase.Location = new System.Drawing.Point(8, 216);
            checkUppercase.Size = new System.Drawing.Size(192, 16);
            checkUppercase.Text = "UPPERCASE";
            checkUppercase.CheckStateChanged += new System.EventHandler(this.checkUppercase_CheckStateChanged);
            // 
            // checkLowercase
            // 
            checkLowercase.Location = new System.Drawing.Point(8, 200);
            checkLowercase.Size = new System.Drawing.Size(192, 16);
            checkLowercase.Text = "lowercase";
            checkLowercase.CheckStateChanged += new System.EventHandler(this.checkLowercase_CheckStateChanged);
            // 
            // checkRemExtraPer
            // 
            checkRemExtraPer.Location = new System.Drawing.Point(8, 184);
            checkRemExtraPer.Size = new System.Drawing.Size(192, 16);
            checkRemExtraPer.Text = "Remove extra periods";
            // 
            // checkRemDoubleSpace
            // 
            checkRemDoubleSpace.Location = new System.Drawing.Point(8, 168);
            checkRemDoubleSpace.Size = new System.Drawing.Size(192, 16);
            checkRemDoubleSpace.Text = "Remove double spaces";
            // 
            // checkReplUSwSpace
            // 
            checkReplUSwSpace.Location = new System.Drawing.Point(8, 152);
            checkReplUSwSpace.Size = new System.Drawing.Size(192, 16);
            checkReplUSwSpace.Text = "Replace _ with space";
            checkReplUSwSpace.CheckStateChanged += new System.EventHandler(this.checkReplUSwSpace_CheckStateChanged);
            // 
            // checkReplSpacewUS
            // 
            checkReplSpacewUS.Location = new System.Drawing.Point(8, 136);
            checkReplSpacewUS.Size = new System.Drawing.Size(200, 16);
            checkReplSpacewUS.Text = "Replace space with _";
            checkReplSpacewUS.CheckStateChanged += new System.EventHandler(this.checkReplSpacewUS_CheckStateChanged);
            // 
            // checkRemSpace
            // 
            checkRemSpace.Location = new System.Drawing.Point(8, 120);
            checkRemSpace.Size = new System.Drawing.Size(104, 16);
            checkRemSpace.Text = "Remove spaces";
            checkRemSpace.CheckStateChanged += new System.EventHandler(this.checkRemSpace_CheckStateChanged);
            // 
            // txtUserText
            // 
            this.txtUserText.Location = new System.Drawing.Point(80, 88);
            this.txtUserText.Size = new System.Drawing.Size(152, 20);
            this.txtUserText.Text = "";
            this.txtUserText.GotFocus += new System.EventHandler(this.txtUserText_GotFocus);
            this.txtUserText.LostFocus += new System.EventHandler(this.txtUserText_LostFocus);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 90);
            this.label7.Size = new System.Drawing.Size(72, 16);
            this.label7.Text = "User text:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(8, 240);
            this.button1.Size = new System.Drawing.Size(88, 24);
            this.button1.Text = "Cancel";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 12);
            this.label1.Size = new System.Drawing.Size(16, 16);
            this.label1.Text = "1.";
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(24, 8);
            this.comboBox1.Size = new System.Drawing.Size(96, 21);
            this.comboBox1.Items.Add("");
            this.comboBox1.Items.Add("Filename");
            this.comboBox1.Items.Add("filename");
            this.comboBox1.Items.Add("FILENAME");
            this.comboBox1.Items.Add("Extension");
            this.comboBox1.Items.Add("extension");
            this.comboBox1.Items.Add("EXTENSION");
            this.comboBox1.Items.Add("Serial nb");
            this.comboBox1.Items.Add("User text");
            this.comboBox1.Items.Add("Date");
            // 
            // comboBox2
            // 
            this.comboBox2.Location = new System.Drawing.Point(136, 8);
            this.comboBox2.Size = new System.Drawing.Size(96, 21);
            this.comboBox2.Items.Add("");
            this.comboBox2.Items.Add("Filename");
            this.comboBox2.Items.Add("filename");
            this.comboBox2.Items.Add("FILENAME");
            this.comboBox2.Items.Add("Extension");
            this.comboBox2.Items.Add("extension");
            this.comboBox2.Items.Add("EXTENSION");
            this.comboBox2.Items.Add("Serial nb");
            this.comboBox2.Items.Add("User text");
            this.comboBox2.Items.Add("Date");
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(121, 12);
            this.label2.Size = new System.Drawing.Size(16, 16);
            this.label2.Text = "2.";
            // 
            // comboBox3
            // 
            this.comboBox3.Location = new System.Drawing.Point(24, 32);
            this.comboBox3.Size = new System.Drawing.Size(96, 21);
            this.comboBox3.Items.Add("");
            this.comboBox3.Items.Add("Filename");
            this.comboBox3.Items.Add("filename");
            this.comboBox3.Items.Add("FILENAME");
            this.comboBox3.Items.Add("Extension");
            this.comboBox3.Items.Add("extension");
            this.comboBox3.Items.Add("EXTENSION");
            this.comboBox3.Items.Add("Serial nb");
            this.comboBox3.Items.Add("User text");
            this.comboBox3.Items.Add("Date");
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 36);
            this.label3.Size = new System.Drawing.Size(16, 16);
            this.label3.Text = "3.";
            // 
            // comboBox4
            // 
            this.comboBox4.Location = new System.Drawing.Point(136, 32);
            this.comboBox4.Size = new System.Drawing.Size(96, 21);
            this.comboBox4.Items.Add("");
            this.comboBox4.Items.Add("Filename");
            this.comboBox4.Items.Add("filename");
            this.comboBox4.Items.Add("FILENAME");
            this.comboBox4.Items.Add("Extension");
            this.comboBox4.Items.Add("extension");
            this.comboBox4.Items.Add("EXTENSION");
            this.comboBox4.Items.Add("Serial nb");
            this.comboBox4.Items.Add("User text");
            this.comboBox4.Items.Add("Date");
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(121, 36);
            this.label4.Size = new System.Drawing.Size(16, 16);
            this.label4.Text = "4.";
            // 
            // comboBox5
            // 
            this.comboBox5.Location = new System.Drawing.Point(24, 56);
            this.comboBox5.Size = new System.Drawing.Size(96, 21);
            this.comboBox5.Items.Add("");
            this.comboBox5.Items.Add("Filename");
            this.comboBox5.Items.Add("filename");
            this.comboBox5.Items.Add("FILENAME");
            this.comboBox5.Items.Add("Extension");
            this.comboBox5.Items.Add("extension");
            this.comboBox5.Items.Add("EXTENSION");
            this.comboBox5.Items.Add("Serial nb");
            this.comboBox5.Items.Add("User text");
            this.comboBox5.Items.Add("Date");
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(9, 60);
            this.label5.Size = new System.Drawing.Size(16, 16);
            this.label5.Text = "5.";
            // 
            // comboBox6
            // 
            this.comboBox6.Location = new System.Drawing.Point(136, 56);
            this.comboBox6.Size = new System.Drawing.Size(96, 21);
            this.comboBox6.Items.Add("");
            this.comboBox6.Items.Add("Filename");
            this.comboBox6.Items.Add("filename");
            this.comboBox6.Items.Add("FILENAME");
            this.comboBox6.Items.Add("Extension");
            this.comboBox6.Items.Add("extension");
            this.comboBox6.Items.Add("EXTENSION");
            this.comboBox6.Items.Add("Serial nb");
            this.comboBox6.Items.Add("User text");
            this.comboBox6.Items.Add("Date");
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(121, 60);
            this.label6.Size = new System.Drawing.Size(16, 16);
            this.label6.Text = "6.";
            // 
            // RenameRules
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(201)));
            this.Controls.Add(checkUppercase);
            this.Controls.Add(checkLowercase);
            this.Controls.Add(checkRemExtraPer);
            this.Controls.Add(checkRemDoubleSpace);
            this.Controls.Add(checkReplUSwSpace);
            this.Controls.Add(checkReplSpacewUS);
            this.Controls.Add(checkRemSpace);
            this.Controls.Add(this.txtUserText);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboBox6);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboBox5);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Menu = this.mainMenu1;
            this.Text = "Rename Rules";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.RenameRules_Closing);
            this.Load += new System.EventHandler(this.RenameRules_Load);
        }
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			cancel = true;
			// Closes the dialog, which raises Closing, so the cancel flag must already be set by
			// this point.
			DialogResult = DialogResult.Cancel;

		}

		private void RenameRules_Load(object sender, System.EventArgs e)
		{
			// An empty list means no saved rule, so the default pattern is Filename in slot 3 and
			// Extension in slot 4, with the other slots blank.
			if(buildArrayList.Count == 0)
			{
				comboBox3.SelectedItem = "Filename";
				comboBox4.SelectedItem = "Extension";
			}
			else
			{
				// Any non-empty list is read at indexes 0 to 5, so it must hold six entries; "NIL"
				// leaves that box unselected.
				if((string)buildArrayList[0] != "NIL")
				{
					comboBox1.SelectedItem = buildArrayList[0];
				}
				if((string)buildArrayList[1] != "NIL")
				{
					comboBox2.SelectedItem = buildArrayList[1];
				}
				if((string)buildArrayList[2] != "NIL")
				{
					comboBox3.SelectedItem = buildArrayList[2];
				}
				if((string)buildArrayList[3] != "NIL")
				{
					comboBox4.SelectedItem = buildArrayList[3];
				}
				if((string)buildArrayList[4] != "NIL")
				{
					comboBox5.SelectedItem = buildArrayList[4];
				}
				if((string)buildArrayList[5] != "NIL")
				{
					comboBox6.SelectedItem = buildArrayList[5];
				}
			}
			// A null text leaves the box at its designer value of an empty string.
			if(userText != null)
			{
				txtUserText.Text = userText;
			}
			// Setting Checked fires the exclusivity handlers, so with conflicting flags the later
			// line wins: if removeSpaces and replaceSpaceUS are both true, checking the second box
			// clears the first.
			checkRemSpace.Checked = removeSpaces;
			checkReplSpacewUS.Checked = replaceSpaceUS;
			checkReplUSwSpace.Checked = replaceUSSpace;
			checkRemDoubleSpace.Checked = removeDoubleSpaces;
			checkRemExtraPer.Checked = removeExtraPeriods;
			checkLowercase.Checked = lowercase;
			checkUppercase.Checked = uppercase;
		}

		/// <summary>
		/// Runs on every close, including Cancel, so the cancel flag alone stops the write-back.
		/// </summary>
		private void RenameRules_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!cancel)
			{
				// Clears the caller's own list, then appends exactly six entries in slot order.
				buildArrayList.Clear();
				// Index 0 is the blank item and -1 means nothing chosen, so both store "NIL"; for
				// example, boxes set to blank, blank, Filename, Extension, blank, blank give NIL,
				// NIL, Filename, Extension, NIL, NIL.
				if(comboBox1.SelectedIndex > 0)
				{
					buildArrayList.Add(comboBox1.SelectedItem.ToString());
				}
				else
				{
					buildArrayList.Add("NIL");
				}
				if(comboBox2.SelectedIndex > 0)
				{
					buildArrayList.Add(comboBox2.SelectedItem.ToString());
				}
				else
				{
					buildArrayList.Add("NIL");
				}
				if(comboBox3.SelectedIndex > 0)
				{
					buildArrayList.Add(comboBox3.SelectedItem.ToString());
				}
				else
				{
					buildArrayList.Add("NIL");
				}
				if(comboBox4.SelectedIndex > 0)
				{
					buildArrayList.Add(comboBox4.SelectedItem.ToString());
				}
				else
				{
					buildArrayList.Add("NIL");
				}
				if(comboBox5.SelectedIndex > 0)
				{
					buildArrayList.Add(comboBox5.SelectedItem.ToString());
				}
				else
				{
					buildArrayList.Add("NIL");
				}
				if(comboBox6.SelectedIndex > 0)
				{
					buildArrayList.Add(comboBox6.SelectedItem.ToString());
				}
				else
				{
					buildArrayList.Add("NIL");
				}
				userText = txtUserText.Text;
				removeSpaces = checkRemSpace.Checked;
				replaceSpaceUS = checkReplSpacewUS.Checked;
				replaceUSSpace = checkReplUSwSpace.Checked;
				removeDoubleSpaces = checkRemDoubleSpace.Checked;
				removeExtraPeriods = checkRemExtraPer.Checked;
				lowercase = checkLowercase.Checked;
				uppercase = checkUppercase.Checked;
				// Lets the caller tell a confirmed close from a Cancel.
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Shows the soft input panel only while the user text box has focus.
		/// </summary>
		private void txtUserText_GotFocus(object sender, System.EventArgs e)
		{
			inputPanel1.Enabled = true;
		}

		private void txtUserText_LostFocus(object sender, System.EventArgs e)
		{
			inputPanel1.Enabled = false;
		}

		/// <summary>
		/// Checking one space option clears the other two; the other handlers act only when their
		/// own box becomes checked, so the clearing calls do not loop.
		/// </summary>
		private void checkRemSpace_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (checkRemSpace.Checked)
			{
				checkReplSpacewUS.Checked = false;
				checkReplUSwSpace.Checked = false;
			}
		}

		private void checkReplSpacewUS_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (checkReplSpacewUS.Checked)
			{
				checkRemSpace.Checked = false;
				checkReplUSwSpace.Checked = false;
			}
		}

		private void checkReplUSwSpace_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (checkReplUSwSpace.Checked)
			{
				checkRemSpace.Checked = false;
				checkReplSpacewUS.Checked = false;
			}
		}

		/// <summary>
		/// Lowercase and UPPERCASE exclude each other the same way; both may be unchecked.
		/// </summary>
		private void checkLowercase_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (checkLowercase.Checked)
			{
				checkUppercase.Checked = false;
			}
		}

		private void checkUppercase_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (checkUppercase.Checked)
			{
				checkLowercase.Checked = false;
			}
		}
	}
}
