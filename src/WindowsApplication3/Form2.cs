/*
 * Edits the [Save] section of setting.ini in the current working directory: the URL, the save
 * folder (key Name) and the htaccess flag. Form2_Load reads the three keys through Form1's
 * profile-string wrappers and fills the controls, using defaults for missing keys. Button1_Click
 * writes the controls back under the same keys and closes the dialog. Button2 carries
 * DialogResult.Cancel and is the CancelButton, so it and Escape close the dialog without writing
 * anything. Each handler builds the path when it runs, so it uses whatever working directory is
 * current at that moment.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Diagnostics;


namespace WindowsApplication1
{
	//保存先の設定（setting.ini の [Save]）
	public class Form2 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label _Label1;

		internal virtual System.Windows.Forms.Label Label1
		{
			get
			{
				return _Label1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label1 != null)
				{
				}
				_Label1 = value;
				if (_Label1 != null)
				{
				}
			}
		}
		private System.Windows.Forms.TextBox _TextBox1;

		internal virtual System.Windows.Forms.TextBox TextBox1
		{
			get
			{
				return _TextBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_TextBox1 != null)
				{
				}
				_TextBox1 = value;
				if (_TextBox1 != null)
				{
				}
			}
		}
		private System.Windows.Forms.Label _Label2;

		internal virtual System.Windows.Forms.Label Label2
		{
			get
			{
				return _Label2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label2 != null)
				{
				}
				_Label2 = value;
				if (_Label2 != null)
				{
				}
			}
		}
		private System.Windows.Forms.TextBox _TextBox2;

		internal virtual System.Windows.Forms.TextBox TextBox2
		{
			get
			{
				return _TextBox2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_TextBox2 != null)
				{
				}
				_TextBox2 = value;
				if (_TextBox2 != null)
				{
				}
			}
		}
		private System.Windows.Forms.CheckBox _CheckBox1;

		internal virtual System.Windows.Forms.CheckBox CheckBox1
		{
			get
			{
				return _CheckBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_CheckBox1 != null)
				{
				}
				_CheckBox1 = value;
				if (_CheckBox1 != null)
				{
				}
			}
		}
		private System.Windows.Forms.Button _Button1;

		internal virtual System.Windows.Forms.Button Button1
		{
			get
			{
				return _Button1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Button1 != null)
				{
					// Detaching from the old button before attaching to the new one keeps
					// Button1_Click wired to exactly one button. Assigning the same button again
					// leaves a single subscription, not two.
					_Button1.Click -= new System.EventHandler(Button1_Click);
				}
				_Button1 = value;
				if (_Button1 != null)
				{
					_Button1.Click += new System.EventHandler(Button1_Click);
				}
			}
		}
		private System.Windows.Forms.Button _Button2;

		internal virtual System.Windows.Forms.Button Button2
		{
			get
			{
				return _Button2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Button2 != null)
				{
				}
				_Button2 = value;
				if (_Button2 != null)
				{
				}
			}
		}

		public Form2()
		{
			// Subscribing before InitializeComponent is harmless here, because Load only fires
			// when the form is first shown, after the controls exist.
			this.Load += new System.EventHandler(this.Form2_Load);
			InitializeComponent();
		}

		protected override
		void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		//Windows フォーム デザイナで必要です。

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.Label1 = new System.Windows.Forms.Label();
			this.TextBox1 = new System.Windows.Forms.TextBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.TextBox2 = new System.Windows.Forms.TextBox();
			this.CheckBox1 = new System.Windows.Forms.CheckBox();
			this.Button1 = new System.Windows.Forms.Button();
			this.Button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			//Label1
			//
			this.Label1.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.Label1.Location = new System.Drawing.Point(16, 16);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(88, 16);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "URL";
			//
			//TextBox1
			//
			this.TextBox1.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.TextBox1.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.TextBox1.Location = new System.Drawing.Point(112, 16);
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.Size = new System.Drawing.Size(336, 19);
			this.TextBox1.TabIndex = 1;
			this.TextBox1.Text = "";
			//
			//Label2
			//
			this.Label2.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.Label2.Location = new System.Drawing.Point(16, 40);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(88, 16);
			this.Label2.TabIndex = 2;
			this.Label2.Text = "保存先フォルダ";
			//
			//TextBox2
			//
			this.TextBox2.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.TextBox2.Location = new System.Drawing.Point(112, 40);
			this.TextBox2.Name = "TextBox2";
			this.TextBox2.Size = new System.Drawing.Size(336, 19);
			this.TextBox2.TabIndex = 3;
			this.TextBox2.Text = "";
			//
			//CheckBox1
			//
			this.CheckBox1.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.CheckBox1.Location = new System.Drawing.Point(112, 64);
			this.CheckBox1.Name = "CheckBox1";
			this.CheckBox1.Size = new System.Drawing.Size(200, 16);
			this.CheckBox1.TabIndex = 4;
			this.CheckBox1.Text = ".htaccessも出力する";
			//
			//Button1
			//
			this.Button1.Location = new System.Drawing.Point(280, 96);
			this.Button1.Name = "Button1";
			this.Button1.TabIndex = 5;
			this.Button1.Text = "OK";
			//
			//Button2
			//
			this.Button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Button2.Location = new System.Drawing.Point(368, 96);
			this.Button2.Name = "Button2";
			this.Button2.TabIndex = 6;
			this.Button2.Text = "キャンセル";
			//
			//Form2
			//
			this.AcceptButton = this.Button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.Button2;
			this.ClientSize = new System.Drawing.Size(464, 133);
			this.Controls.Add(this.Button2);
			this.Controls.Add(this.Button1);
			this.Controls.Add(this.CheckBox1);
			this.Controls.Add(this.TextBox2);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.TextBox1);
			this.Controls.Add(this.Label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "保存先";
			this.ResumeLayout(false);
		}

		private void Form2_Load(System.Object sender, System.EventArgs e)
		{
			string path = Directory.GetCurrentDirectory();
			path = path + "\\setting.ini";
			StringBuilder URL = new StringBuilder(100);
			StringBuilder Folder = new StringBuilder(100);
			StringBuilder htac = new StringBuilder();
			// Each buffer's capacity is passed as the size the read may fill, so URL and Folder
			// are bounded by 100 and htac by the StringBuilder default.
			Form1.GetPrivateProfileString("Save", "URL", "http://", URL, URL.Capacity, path);
			Form1.GetPrivateProfileString("Save", "Name", "C:\\", Folder, Folder.Capacity, path);
			Form1.GetPrivateProfileString("Save", "htaccess", "0", htac, htac.Capacity, path);

			TextBox1.Text = URL.ToString();
			TextBox2.Text = Folder.ToString();
			CheckBox1.Checked = Convert.ToDouble(htac.ToString()) == 1;
		}

		//*************** OKボタン ***************//

		private void Button1_Click(System.Object sender, System.EventArgs e)
		{
			string path = Directory.GetCurrentDirectory();
			path = path + "\\setting.ini";

			Form1.WritePrivateProfileString("Save", "URL", TextBox1.Text, path);
			Form1.WritePrivateProfileString("Save", "Name", TextBox2.Text, path);
			// Stored as "1" or "0", the form that Load compares against 1.
			Form1.WritePrivateProfileString("Save", "htaccess", CheckBox1.Checked ? "1" : "0", path);
			this.Close();
		}
	}
}
