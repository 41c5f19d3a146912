/*
 * Builds download tags for media files and assembles them into an HTML page. Dropping a file fills
 * the URL, size and title boxes. The create button turns those boxes, the chosen file type and a
 * running number into an object tag in the rich text box. The output button wraps that text with a
 * fixed XHTML header, two user tag blocks and a footer, then writes it into the save folder. disp
 * reads the URL, folder, tag and htaccess settings from setting.ini in the current directory. It
 * runs at load, on reset and after each settings dialog closes, and the other handlers use the
 * fields it fills.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;


namespace WindowsApplication1
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton _RadioButton1;

		/// <summary>
		/// Each control is kept in a private field behind a property whose setter takes the
		/// instance lock (MethodImplOptions.Synchronized), so InitializeComponent assigns controls
		/// through these setters.
		/// </summary>
		internal virtual System.Windows.Forms.RadioButton RadioButton1
		{
			get
			{
				return _RadioButton1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_RadioButton1 != null)
				{
				}
				_RadioButton1 = value;
				if (_RadioButton1 != null)
				{
				}
			}
		}
		private System.Windows.Forms.RadioButton _RadioButton2;

		internal virtual System.Windows.Forms.RadioButton RadioButton2
		{
			get
			{
				return _RadioButton2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_RadioButton2 != null)
				{
				}
				_RadioButton2 = value;
				if (_RadioButton2 != null)
				{
				}
			}
		}
		private System.Windows.Forms.RadioButton _RadioButton3;

		internal virtual System.Windows.Forms.RadioButton RadioButton3
		{
			get
			{
				return _RadioButton3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_RadioButton3 != null)
				{
				}
				_RadioButton3 = value;
				if (_RadioButton3 != null)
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
				// The Click handler is removed from the old button before the field is replaced
				// and added to the new one, so it stays bound only to whichever instance is
				// currently assigned. The menu item and other button setters follow the same
				// pattern.
				if (_Button1 != null)
				{
					_Button1.Click -= new System.EventHandler(Button1_Click);
				}
				_Button1 = value;
				if (_Button1 != null)
				{
					_Button1.Click += new System.EventHandler(Button1_Click);
				}
			}
		}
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
		private System.Windows.Forms.GroupBox _GroupBox1;

		internal virtual System.Windows.Forms.GroupBox GroupBox1
		{
			get
			{
				return _GroupBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_GroupBox1 != null)
				{
				}
				_GroupBox1 = value;
				if (_GroupBox1 != null)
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
		private System.Windows.Forms.RichTextBox _RichTextBox1;

		internal virtual System.Windows.Forms.RichTextBox RichTextBox1
		{
			get
			{
				return _RichTextBox1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_RichTextBox1 != null)
				{
				}
				_RichTextBox1 = value;
				if (_RichTextBox1 != null)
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
		private System.Windows.Forms.ContextMenu _ContextMenu1;

		internal virtual System.Windows.Forms.ContextMenu ContextMenu1
		{
			get
			{
				return _ContextMenu1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_ContextMenu1 != null)
				{
				}
				_ContextMenu1 = value;
				if (_ContextMenu1 != null)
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
		private System.Windows.Forms.MenuItem _MenuItem1;

		internal virtual System.Windows.Forms.MenuItem MenuItem1
		{
			get
			{
				return _MenuItem1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_MenuItem1 != null)
				{
					_MenuItem1.Click -= new System.EventHandler(MenuItem1_Click);
				}
				_MenuItem1 = value;
				if (_MenuItem1 != null)
				{
					_MenuItem1.Click += new System.EventHandler(MenuItem1_Click);
				}
			}
		}
		private System.Windows.Forms.TextBox _TextBox5;

		internal virtual System.Windows.Forms.TextBox TextBox5
		{
			get
			{
				return _TextBox5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_TextBox5 != null)
				{
				}
				_TextBox5 = value;
				if (_TextBox5 != null)
				{
				}
			}
		}
		private System.Windows.Forms.MenuItem _MenuItem4;

		internal virtual System.Windows.Forms.MenuItem MenuItem4
		{
			get
			{
				return _MenuItem4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_MenuItem4 != null)
				{
					_MenuItem4.Click -= new System.EventHandler(MenuItem4_Click);
				}
				_MenuItem4 = value;
				if (_MenuItem4 != null)
				{
					_MenuItem4.Click += new System.EventHandler(MenuItem4_Click);
				}
			}
		}
		private System.Windows.Forms.Label _Label3;

		internal virtual System.Windows.Forms.Label Label3
		{
			get
			{
				return _Label3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label3 != null)
				{
				}
				_Label3 = value;
				if (_Label3 != null)
				{
				}
			}
		}
		private System.Windows.Forms.MenuItem _MenuItem3;

		internal virtual System.Windows.Forms.MenuItem MenuItem3
		{
			get
			{
				return _MenuItem3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_MenuItem3 != null)
				{
					_MenuItem3.Click -= new System.EventHandler(MenuItem3_Click);
				}
				_MenuItem3 = value;
				if (_MenuItem3 != null)
				{
					_MenuItem3.Click += new System.EventHandler(MenuItem3_Click);
				}
			}
		}
		private System.Windows.Forms.TextBox _TextBox4;

		internal virtual System.Windows.Forms.TextBox TextBox4
		{
			get
			{
				return _TextBox4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_TextBox4 != null)
				{
				}
				_TextBox4 = value;
				if (_TextBox4 != null)
				{
				}
			}
		}
		private System.Windows.Forms.GroupBox _GroupBox3;

		internal virtual System.Windows.Forms.GroupBox GroupBox3
		{
			get
			{
				return _GroupBox3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_GroupBox3 != null)
				{
				}
				_GroupBox3 = value;
				if (_GroupBox3 != null)
				{
				}
			}
		}
		private System.Windows.Forms.GroupBox _GroupBox2;

		internal virtual System.Windows.Forms.GroupBox GroupBox2
		{
			get
			{
				return _GroupBox2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_GroupBox2 != null)
				{
				}
				_GroupBox2 = value;
				if (_GroupBox2 != null)
				{
				}
			}
		}
		private System.Windows.Forms.Label _Label6;

		internal virtual System.Windows.Forms.Label Label6
		{
			get
			{
				return _Label6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label6 != null)
				{
				}
				_Label6 = value;
				if (_Label6 != null)
				{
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
					_Button2.Click -= new System.EventHandler(Button2_Click);
				}
				_Button2 = value;
				if (_Button2 != null)
				{
					_Button2.Click += new System.EventHandler(Button2_Click);
				}
			}
		}
		private System.Windows.Forms.TextBox _TextBox7;

		internal virtual System.Windows.Forms.TextBox TextBox7
		{
			get
			{
				return _TextBox7;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_TextBox7 != null)
				{
				}
				_TextBox7 = value;
				if (_TextBox7 != null)
				{
				}
			}
		}
		private System.Windows.Forms.CheckBox _CheckBox2;

		internal virtual System.Windows.Forms.CheckBox CheckBox2
		{
			get
			{
				return _CheckBox2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_CheckBox2 != null)
				{
				}
				_CheckBox2 = value;
				if (_CheckBox2 != null)
				{
				}
			}
		}
		private System.Windows.Forms.MenuItem _MenuItem2;

		internal virtual System.Windows.Forms.MenuItem MenuItem2
		{
			get
			{
				return _MenuItem2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_MenuItem2 != null)
				{
				}
				_MenuItem2 = value;
				if (_MenuItem2 != null)
				{
				}
			}
		}
		private System.Windows.Forms.MainMenu _MainMenu1;

		internal virtual System.Windows.Forms.MainMenu MainMenu1
		{
			get
			{
				return _MainMenu1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_MainMenu1 != null)
				{
				}
				_MainMenu1 = value;
				if (_MainMenu1 != null)
				{
				}
			}
		}
		private System.Windows.Forms.TextBox _TextBox6;

		internal virtual System.Windows.Forms.TextBox TextBox6
		{
			get
			{
				return _TextBox6;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_TextBox6 != null)
				{
				}
				_TextBox6 = value;
				if (_TextBox6 != null)
				{
				}
			}
		}
		private System.Windows.Forms.Label _Label5;

		internal virtual System.Windows.Forms.Label Label5
		{
			get
			{
				return _Label5;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label5 != null)
				{
				}
				_Label5 = value;
				if (_Label5 != null)
				{
				}
			}
		}
		private System.Windows.Forms.Label _Label4;

		internal virtual System.Windows.Forms.Label Label4
		{
			get
			{
				return _Label4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Label4 != null)
				{
				}
				_Label4 = value;
				if (_Label4 != null)
				{
				}
			}
		}
		private System.Windows.Forms.Button _Button3;

		internal virtual System.Windows.Forms.Button Button3
		{
			get
			{
				return _Button3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_Button3 != null)
				{
					_Button3.Click -= new System.EventHandler(Button3_Click);
				}
				_Button3 = value;
				if (_Button3 != null)
				{
					_Button3.Click += new System.EventHandler(Button3_Click);
				}
			}
		}
		private System.Windows.Forms.TextBox _TextBox3;

		internal virtual System.Windows.Forms.TextBox TextBox3
		{
			get
			{
				return _TextBox3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_TextBox3 != null)
				{
				}
				_TextBox3 = value;
				if (_TextBox3 != null)
				{
				}
			}
		}

		/// <summary>
		/// The profile functions read and write key=value pairs under [section] headers in an ini
		/// file through the Win32 API.
		/// </summary>
		[DllImport("KERNEL32.DLL")]
		public static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);
		/// <summary>
		/// With CharSet.Auto the Unicode entry point is used on NT-based Windows, so the
		/// StringBuilder receives text without code-page conversion; its capacity is passed as
		/// nSize and bounds how much of each value is returned.
		/// </summary>
		[DllImport("KERNEL32.DLL", CharSet = CharSet.Auto)]
		public static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);
		[DllImport("KERNEL32.DLL", CharSet = CharSet.Auto)]
		public static extern int GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName);

		/// <summary>
		/// STAThread is required because WinForms drag-and-drop and the clipboard copy in the
		/// context menu need a single-threaded apartment.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.Run(new Form1());
		}

		/// <summary>
		/// Running number as text, taken from TextBox5 when a tag is created and placed before the
		/// title in that tag; Form1_Load sets it to "0".
		/// </summary>
		private string No;
		private string baseURL;
		private string saveFolder;
		private string Usertag;
		private string Usertag2;
		/// <summary>
		/// Raw ini text for the htaccess key; Button3_Click writes a .htaccess file only when it
		/// converts to the number 1, and the default when the key is missing is "0".
		/// </summary>
		private string htaccess;

		public Form1()
		{
            // Handlers are attached before InitializeComponent, which sets AllowDrop, so the drag
            // events reach these methods once the form is shown.
            this.Load += new System.EventHandler(this.Form1_Load);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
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
			this.Label4 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.TextBox2 = new System.Windows.Forms.TextBox();
			this.RichTextBox1 = new System.Windows.Forms.RichTextBox();
			this.ContextMenu1 = new System.Windows.Forms.ContextMenu();
			this.MenuItem1 = new System.Windows.Forms.MenuItem();
			this.CheckBox1 = new System.Windows.Forms.CheckBox();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.RadioButton3 = new System.Windows.Forms.RadioButton();
			this.RadioButton2 = new System.Windows.Forms.RadioButton();
			this.RadioButton1 = new System.Windows.Forms.RadioButton();
			this.Button1 = new System.Windows.Forms.Button();
			this.Label1 = new System.Windows.Forms.Label();
			this.TextBox1 = new System.Windows.Forms.TextBox();
			this.TextBox5 = new System.Windows.Forms.TextBox();
			this.Button2 = new System.Windows.Forms.Button();
			this.Button3 = new System.Windows.Forms.Button();
			this.Label5 = new System.Windows.Forms.Label();
			this.TextBox6 = new System.Windows.Forms.TextBox();
			this.MainMenu1 = new System.Windows.Forms.MainMenu();
			this.MenuItem2 = new System.Windows.Forms.MenuItem();
			this.MenuItem3 = new System.Windows.Forms.MenuItem();
			this.MenuItem4 = new System.Windows.Forms.MenuItem();
			this.CheckBox2 = new System.Windows.Forms.CheckBox();
			this.TextBox7 = new System.Windows.Forms.TextBox();
			this.Label6 = new System.Windows.Forms.Label();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.TextBox3 = new System.Windows.Forms.TextBox();
			this.TextBox4 = new System.Windows.Forms.TextBox();
			this.GroupBox3 = new System.Windows.Forms.GroupBox();
			this.GroupBox1.SuspendLayout();
			this.GroupBox2.SuspendLayout();
			this.GroupBox3.SuspendLayout();
			this.SuspendLayout();
			//
			//Label4
			//
			this.Label4.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.Label4.Location = new System.Drawing.Point(24, 88);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(80, 16);
			this.Label4.TabIndex = 27;
			this.Label4.Text = "ファイル名";
			//
			//Label3
			//
			this.Label3.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.Label3.Location = new System.Drawing.Point(24, 72);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(80, 16);
			this.Label3.TabIndex = 24;
			this.Label3.Text = "ファイルサイズ";
			//
			//Label2
			//
			this.Label2.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.Label2.Location = new System.Drawing.Point(24, 48);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(80, 16);
			this.Label2.TabIndex = 23;
			this.Label2.Text = "ダウンロード名";
			//
			//TextBox2
			//
			this.TextBox2.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.TextBox2.Location = new System.Drawing.Point(112, 40);
			this.TextBox2.Name = "TextBox2";
			this.TextBox2.Size = new System.Drawing.Size(336, 19);
			this.TextBox2.TabIndex = 22;
			this.TextBox2.Text = "";
			//
			//RichTextBox1
			//
			this.RichTextBox1.ContextMenu = this.ContextMenu1;
			this.RichTextBox1.ImeMode = System.Windows.Forms.ImeMode.On;
			this.RichTextBox1.Location = new System.Drawing.Point(0, 296);
			this.RichTextBox1.Name = "RichTextBox1";
			this.RichTextBox1.Size = new System.Drawing.Size(480, 136);
			this.RichTextBox1.TabIndex = 21;
			this.RichTextBox1.Text = "";
			//
			//ContextMenu1
			//
			this.ContextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.MenuItem1 });
			this.ContextMenu1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			//
			//MenuItem1
			//
			this.MenuItem1.Index = 0;
			this.MenuItem1.Text = "コピー";
			//
			//CheckBox1
			//
			this.CheckBox1.Location = new System.Drawing.Point(360, 16);
			this.CheckBox1.Name = "CheckBox1";
			this.CheckBox1.Size = new System.Drawing.Size(112, 16);
			this.CheckBox1.TabIndex = 20;
			this.CheckBox1.Text = "ストリーミング再生";
			//
			//GroupBox1
			//
			this.GroupBox1.Controls.Add(this.RadioButton3);
			this.GroupBox1.Controls.Add(this.RadioButton2);
			this.GroupBox1.Controls.Add(this.RadioButton1);
			this.GroupBox1.Controls.Add(this.CheckBox1);
			this.GroupBox1.Location = new System.Drawing.Point(8, 192);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(480, 40);
			this.GroupBox1.TabIndex = 19;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "ファイルタイプ";
			//
			//RadioButton3
			//
			this.RadioButton3.Location = new System.Drawing.Point(216, 16);
			this.RadioButton3.Name = "RadioButton3";
			this.RadioButton3.Size = new System.Drawing.Size(144, 16);
			this.RadioButton3.TabIndex = 8;
			this.RadioButton3.Text = "amc(QCELP・動画なし)";
			//
			//RadioButton2
			//
			this.RadioButton2.Location = new System.Drawing.Point(64, 16);
			this.RadioButton2.Name = "RadioButton2";
			this.RadioButton2.Size = new System.Drawing.Size(144, 16);
			this.RadioButton2.TabIndex = 7;
			this.RadioButton2.Text = "amc(QCELP・動画あり)";
			//
			//RadioButton1
			//
			this.RadioButton1.Location = new System.Drawing.Point(8, 16);
			this.RadioButton1.Name = "RadioButton1";
			this.RadioButton1.Size = new System.Drawing.Size(56, 16);
			this.RadioButton1.TabIndex = 6;
			this.RadioButton1.Text = "3gpp2";
			//
			//Button1
			//
			this.Button1.Location = new System.Drawing.Point(104, 240);
			this.Button1.Name = "Button1";
			this.Button1.Size = new System.Drawing.Size(88, 23);
			this.Button1.TabIndex = 18;
			this.Button1.Text = "作成";
			//
			//Label1
			//
			this.Label1.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.Label1.Location = new System.Drawing.Point(24, 24);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(80, 16);
			this.Label1.TabIndex = 17;
			this.Label1.Text = "ファイルの場所";
			//
			//TextBox1
			//
			this.TextBox1.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.TextBox1.Location = new System.Drawing.Point(112, 16);
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.Size = new System.Drawing.Size(336, 19);
			this.TextBox1.TabIndex = 16;
			this.TextBox1.Text = "";
			//
			//TextBox5
			//
			this.TextBox5.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.TextBox5.Location = new System.Drawing.Point(408, 240);
			this.TextBox5.Name = "TextBox5";
			this.TextBox5.Size = new System.Drawing.Size(32, 19);
			this.TextBox5.TabIndex = 28;
			this.TextBox5.Text = "1";
			//
			//Button2
			//
			this.Button2.Location = new System.Drawing.Point(312, 240);
			this.Button2.Name = "Button2";
			this.Button2.TabIndex = 29;
			this.Button2.Text = "リセット";
			//
			//Button3
			//
			this.Button3.Location = new System.Drawing.Point(216, 240);
			this.Button3.Name = "Button3";
			this.Button3.TabIndex = 30;
			this.Button3.Text = "出力";
			//
			//Label5
			//
			this.Label5.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.Label5.Location = new System.Drawing.Point(16, 16);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(96, 16);
			this.Label5.TabIndex = 31;
			this.Label5.Text = "出力先ファイル名";
			//
			//TextBox6
			//
			this.TextBox6.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.TextBox6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.TextBox6.Location = new System.Drawing.Point(112, 16);
			this.TextBox6.Name = "TextBox6";
			this.TextBox6.Size = new System.Drawing.Size(336, 19);
			this.TextBox6.TabIndex = 32;
			this.TextBox6.Text = "Homepege";
			//
			//MainMenu1
			//
			this.MainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.MenuItem2 });
			//
			//MenuItem2
			//
			this.MenuItem2.Index = 0;
			this.MenuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.MenuItem3, this.MenuItem4 });
			this.MenuItem2.Text = "設定(&S)";
			//
			//MenuItem3
			//
			this.MenuItem3.Index = 0;
			this.MenuItem3.Text = "保存先...";
			//
			//MenuItem4
			//
			this.MenuItem4.Index = 1;
			this.MenuItem4.Text = "カスタマイズ...";
			//
			//CheckBox2
			//
			this.CheckBox2.Location = new System.Drawing.Point(16, 240);
			this.CheckBox2.Name = "CheckBox2";
			this.CheckBox2.Size = new System.Drawing.Size(80, 24);
			this.CheckBox2.TabIndex = 33;
			this.CheckBox2.Text = "連続作成";
			//
			//TextBox7
			//
			this.TextBox7.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.TextBox7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.TextBox7.Location = new System.Drawing.Point(112, 40);
			this.TextBox7.Name = "TextBox7";
			this.TextBox7.Size = new System.Drawing.Size(336, 19);
			this.TextBox7.TabIndex = 34;
			this.TextBox7.Text = "タイトル";
			//
			//Label6
			//
			this.Label6.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.Label6.Location = new System.Drawing.Point(16, 40);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(80, 16);
			this.Label6.TabIndex = 35;
			this.Label6.Text = "ページタイトル";
			//
			//GroupBox2
			//
			this.GroupBox2.Controls.Add(this.TextBox3);
			this.GroupBox2.Controls.Add(this.TextBox1);
			this.GroupBox2.Controls.Add(this.TextBox2);
			this.GroupBox2.Controls.Add(this.TextBox4);
			this.GroupBox2.Controls.Add(this.Label4);
			this.GroupBox2.Controls.Add(this.Label1);
			this.GroupBox2.Controls.Add(this.Label2);
			this.GroupBox2.Controls.Add(this.Label3);
			this.GroupBox2.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.GroupBox2.Location = new System.Drawing.Point(8, 8);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(456, 112);
			this.GroupBox2.TabIndex = 36;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "DLタグ情報";
			//
			//TextBox3
			//
			this.TextBox3.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.TextBox3.Location = new System.Drawing.Point(112, 64);
			this.TextBox3.Name = "TextBox3";
			this.TextBox3.Size = new System.Drawing.Size(336, 19);
			this.TextBox3.TabIndex = 28;
			this.TextBox3.Text = "";
			//
			//TextBox4
			//
			this.TextBox4.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.TextBox4.Location = new System.Drawing.Point(112, 88);
			this.TextBox4.Name = "TextBox4";
			this.TextBox4.Size = new System.Drawing.Size(336, 19);
			this.TextBox4.TabIndex = 26;
			this.TextBox4.Text = "";
			//
			//GroupBox3
			//
			this.GroupBox3.Controls.Add(this.TextBox7);
			this.GroupBox3.Controls.Add(this.TextBox6);
			this.GroupBox3.Controls.Add(this.Label5);
			this.GroupBox3.Controls.Add(this.Label6);
			this.GroupBox3.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			this.GroupBox3.Location = new System.Drawing.Point(8, 120);
			this.GroupBox3.Name = "GroupBox3";
			this.GroupBox3.Size = new System.Drawing.Size(456, 72);
			this.GroupBox3.TabIndex = 37;
			this.GroupBox3.TabStop = false;
			this.GroupBox3.Text = "保存先情報";
			//
			//Form1
			//
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(496, 449);
			this.Controls.Add(this.GroupBox3);
			this.Controls.Add(this.GroupBox2);
			this.Controls.Add(this.CheckBox2);
			this.Controls.Add(this.Button3);
			this.Controls.Add(this.Button2);
			this.Controls.Add(this.TextBox5);
			this.Controls.Add(this.RichTextBox1);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.Button1);
			this.Menu = this.MainMenu1;
			this.Name = "Form1";
			this.Text = "DLタグ作成機";
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox3.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The effect chosen here decides whether Windows lets the drop happen: only file-list data
		/// gets Copy, so Form1_DragDrop is reached only with file paths.
		/// </summary>
		private void Form1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				//ファイルがドラッグされている場合はドロップ効果をCopyにする
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				//それ以外はドロップ効果をなしにする
				e.Effect = DragDropEffects.None;
			}
		}

		private void Form1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			FileInfo fi;
			string name;
			// Only the first path is used when several files are dropped.
			string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
			// File.Exists is false for a directory, so a dropped folder is rejected with the same
			// message as a missing file.
			if(!File.Exists(files[0]))
			{
				MessageBox.Show("ファイルをD&Dして下さい", "エラー");
				return;
			}

			fi = new FileInfo(files[0]);
			// The size is stored as a plain byte count; Button1_Click later parses this same text
			// for the streaming size limit and writes it unchanged into the size parameter.
			TextBox3.Text = Convert.ToString(fi.Length);

			name = Path.GetFileName(files[0]);

			TextBox4.Text = Path.GetFileNameWithoutExtension(files[0]);

			// The name is turned into Shift-JIS bytes before encoding, so Japanese characters
			// become percent-escapes of their Shift-JIS codes rather than UTF-8.
			byte[] objBinary = Encoding.GetEncoding("shift-jis").GetBytes(name);

			// For example, a file named "a b.amc" encodes to "a+b.amc", because
			// HttpUtility.UrlEncode writes a space as '+'. The URL is then baseURL followed
			// directly by that text, so baseURL must end with its own slash.
			TextBox1.Text = baseURL + System.Web.HttpUtility.UrlEncode(objBinary);
		}


        //******************作成ボタン*******//

        private void Button1_Click(System.Object sender, System.EventArgs e)
		{
			string disposition, type, copyright;
		// An empty size box means no file has been dropped yet, because Form1_DragDrop is the only
		// code shown that fills it.
		if(string.IsNullOrEmpty(TextBox3.Text))
			{
				MessageBox.Show("ファイルをD&Dして下さい", "エラー");
				return;
			}
			double num;
			if(!double.TryParse(TextBox5.Text, out num))
			{
				MessageBox.Show("番号を数字で入力して下さい", "エラー");
				return;
			}
			// Each radio button fixes the disposition value and MIME type; the two amc choices
			// share a type and differ only in disposition. The counter in TextBox5 advances in
			// every branch, so "1" becomes "2" and this tag is numbered 1.
			if(RadioButton1.Checked == true)
			{
				disposition = "devmpzz";
				type = "video/3gpp2";
				No = TextBox5.Text;
				TextBox5.Text = Convert.ToString(Convert.ToDouble(No) + 1);
			}
			else if(RadioButton2.Checked == true)
			{
				disposition = "devdl1bq";
				type = "application/x-mpeg";
				No = TextBox5.Text;
				TextBox5.Text = Convert.ToString(Convert.ToDouble(No) + 1);
			}
			else if(RadioButton3.Checked == true)
			{
				disposition = "devdl1m";
				type = "application/x-mpeg";
				No = TextBox5.Text;
				TextBox5.Text = Convert.ToString(Convert.ToDouble(No) + 1);
			}
			else
			{
				MessageBox.Show("ファイルタイプをチェックしてください。", "エラー");
				return;
			}
		
			// The counter has already advanced at this point, so a size rejection below still
			// leaves TextBox5 one higher.
			if(CheckBox1.Checked == true)
			{
				double size;
				if(!double.TryParse(TextBox3.Text, out size))
				{
					MessageBox.Show("ファイルサイズが正しくありません", "エラー");
					return;
				}
				if(size > 143360)
				{
					MessageBox.Show("サイズオーバーです", "エラー");
					return;
				}
				copyright = "yes";
			}
			else
			{
				copyright = "no";
			}

			string data = No + "." + TextBox4.Text + "<br>" + "\r\n" + "<object data=" + "\"" + TextBox1.Text + "\"" + " " + "type=" + "\"" + type + "\"" + " " + "copyright=" + "\"" + copyright + "\"" + " " +  "standby=" + "\"" +  TextBox2.Text + "\"" + " " + "> " + "\r\n" + "<param name=" + "\"" + "disposition" + "\"" + " " + "value="  + "\"" + disposition + "\"" + " " + "valuetype=" + "\"" + "data" + "\"" + "/>" + "\r\n" + "<param name=" + "\"" + "size" + "\"" + " " + "value=" + "\"" + TextBox3.Text + "\"" + " " + "valuetype=" + "\"" +"data" + "\""  + "/>" + "\r\n" + "<param name=" + "\"" + "title" + "\"" + " " + "value=" + "\"" + TextBox4.Text + "\"" + " " + "valuetype=" + "\"" + "data" + "\"" + "/>" + "\r\n" + "</object>" + "<br>";

			// With continuous creation on, each new tag is added below the existing text with a
			// CRLF between them; with it off, the box holds only the latest tag.
			if(CheckBox2.Checked == true)
			{
				if(RichTextBox1.Text == "")
				{
					RichTextBox1.Text = data;
				}
				else
				{
					data = RichTextBox1.Text + "\r\n" + data;
					RichTextBox1.Text = data;
				}
			}
			else
			{
				RichTextBox1.Text = data;
			}
		}

		//*************** コンテクストメニュー ***************//

		private void MenuItem1_Click(System.Object sender, System.EventArgs e)
		{
			// Copies the current selection of the rich text box to the clipboard, not the whole
			// text.
			RichTextBox1.Copy();
		}

		private void Form1_Load(System.Object sender, System.EventArgs e)
		{
			MaximizeBox = false;
			// No is reset here, but each created tag takes its number from TextBox5, which starts
			// at "1".
			No = "0";
			// read a value of the initial file
			disp();

			if(baseURL == "http://")
			{
				Form2 f2 = new Form2();
				f2.ShowDialog();
				f2.TopMost = true;
				disp();
			}
			// Sets the standby text; it is written here and not in disp, so a reset through
			// Button2 leaves whatever the user typed.
			TextBox2.Text = "ダウンロード";
		}

		public void disp()
		{
			string path = Directory.GetCurrentDirectory();
			// The ini path follows the process's current directory, which may differ from the
			// executable's folder when started from elsewhere.
			path = path + "\\setting.ini";
			// return value
			StringBuilder URL = new StringBuilder(100);
			StringBuilder Folder = new StringBuilder(100);
			StringBuilder Tag = new StringBuilder(500);
			StringBuilder Tag2 = new StringBuilder(500);
			// A StringBuilder with no size has a default capacity of 16, so at most 15 characters
			// of the htaccess value are read.
			StringBuilder htac = new StringBuilder();
			// read a file
			GetPrivateProfileString("Save", "URL", "http://", URL, URL.Capacity, path);
			// Each key has a default, so a missing file or key still gives usable values: "C:\"
			// for the folder, empty user tags and "0" for htaccess.
			GetPrivateProfileString("Save", "Name", "C:\\", Folder, Folder.Capacity, path);
			GetPrivateProfileString("UserSetting", "Tag1", "", Tag, Tag.Capacity, path);
			GetPrivateProfileString("UserSetting", "Tag2", "", Tag2, Tag.Capacity, path);
			GetPrivateProfileString("Save", "htaccess", "0", htac, htac.Capacity, path);

			// All settings fields are replaced on every call; the URL box is overwritten with the
			// bare base URL, so a URL built from a dropped file is lost.
			baseURL = URL.ToString();
			saveFolder = Folder.ToString();
			Usertag = Tag.ToString();
			Usertag2 = Tag2.ToString();
			htaccess = htac.ToString();
			TextBox1.Text = baseURL;
		}

		private void Button2_Click(System.Object sender, System.EventArgs e)
		{
			RichTextBox1.Clear();
			// Reset re-reads the settings, which also puts the base URL back into TextBox1; the
			// other boxes and the counter keep their values.
			disp();
		}

		private void Button3_Click(System.Object sender, System.EventArgs e)
		{
			// Nothing is written when no tags have been created or the box was cleared.
			if(string.IsNullOrEmpty(RichTextBox1.Text))
			{
				MessageBox.Show("出力すのものがありません", "エラー");
				return;
			}

			// The page is saved as the output name plus ".html" in the configured folder; output
			// builds the same path again.
			string path = saveFolder + "\\" + TextBox6.Text + ".html";

			// The default "C:\" is accepted without a directory check; any other folder must
			// already exist, because nothing here creates it.
			if(saveFolder == "C:\\" || Directory.Exists(saveFolder))
			{
				// An existing page is replaced only after the user answers Yes; No returns before
				// the .htaccess step as well.
				if(File.Exists(path) == true)
				{
					DialogResult dr = MessageBox.Show("上書きしますか？", "注意", MessageBoxButtons.YesNo);
					if(dr==DialogResult.Yes)
					{
						output();
					}
					else
					{
						return;
					}
				}
				else
				{
					output();
				}
			}
			else
			{
				MessageBox.Show("保存先が正しくありません", "エラー");
				return;
			}

			// Reached only after output has written the page, because every other branch above
			// returns.
			string htaccessPath = saveFolder + "\\" + ".htaccess";

			if(Convert.ToDouble(htaccess) == 1)
			{
				// The second argument false truncates any existing .htaccess, so the three AddType
				// lines replace its whole content each time.
				StreamWriter sw = new StreamWriter(htaccessPath, false, System.Text.Encoding.Default);
				sw.WriteLine("AddType application/x-mpeg .amc" + "\r\n" + "AddType video/3gpp2 .3g2" + "\r\n" + "AddType audio/3gpp2 .3g2 ");
				sw.Flush();
				sw.Close();
			}
		}


		public void output()
		{
			// output does no existence or overwrite checks; Button3_Click makes them before
			// calling it.
			string path = saveFolder + "\\" + TextBox6.Text + ".html";
			string data1, data2, data3;

			// Encoding.Default writes in the system ANSI code page, and the overwrite mode (false)
			// replaces any earlier page.
			StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.Default);

			// Fixed XHTML Basic header with the page title from TextBox7 inserted unescaped, plus
			// no-cache and vnd.up.markable meta tags.
			data1 = "<?xml version=" + "\"" + "1.0" + "\"" + "?>" + "\r\n" + "<!DOCTYPE html PUBLIC " + "\"" + "-//W3C//DTD XHTML Basic 1.0//EN" + "\"" + "\r\n" + "\"" + "http://www.w3.org/TR/xhtml-basic/xhtml-basic10.dtd" + "\"" + ">" + "\r\n" + "<html xmlns=" + "\"" + "http://www.w3.org/1999/xhtml" + "\"" + " xml:lang=" + "\"" + "ja" + "\"" + " lang=" + "\"" + "ja" + "\"" + ">" + "\r\n" + "<head>" + "\r\n" + "<title>" + TextBox7.Text + "</title>" + "\r\n" + "<meta http-equiv=" + "\"" + "Cache-Control" + "\"" + " content=" + "\"" + "no-cache" + "\"" + " " + "/>" + "\r\n" + "<meta" + " name=" + "\"" + "vnd.up.markable" + "\"" + " content=" + "\"" + "false" + "\"" + " /" + ">" + "\r\n" + "</head>" + "\r\n" + "<body>" + "\r\n";

			data3 = "</body>" + "\r\n" + "</html>";

			data2 = RichTextBox1.Text;
			// Order in the file: header, Usertag, the tags from the rich text box, Usertag2,
			// footer, each separated by CRLF; WriteLine adds one more line break after the closing
			// html tag.
			sw.WriteLine(data1 + "\r\n" + Usertag + "\r\n" + data2  + "\r\n" + Usertag2 + "\r\n" + data3);
			sw.Flush();
			sw.Close();
			MessageBox.Show("出来ました", "結果");
		}

		private void MenuItem3_Click(System.Object sender, System.EventArgs e)
		{
			// Same dialog Form1_Load opens for a missing URL; ShowDialog blocks until it closes,
			// so the following disp call reads what the dialog saved.
			Form2 f2 = new Form2();
			f2.ShowDialog();
			f2.TopMost = true;
			disp();
		}

		private void MenuItem4_Click(System.Object sender, System.EventArgs e)
		{
			// The customize dialog is modal as well, and disp afterwards reloads the settings
			// fields, including the user tags that output places around the generated tags.
			Form3 f3 = new Form3();
			f3.ShowDialog();
			f3.TopMost = true;
			disp();
		}
	}
}
