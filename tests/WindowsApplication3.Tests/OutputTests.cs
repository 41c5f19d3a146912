/*
 * Checks Button3, which writes Homepege.html into the save folder and reports with a message. When
 * htaccess is 1 in [Save], it also writes a .htaccess file there. StartWithATag creates the save
 * folder, writes the flag and makes one tag, so there is output to save. The tests cover the exact
 * page text, the flag turned off, refusal of a missing folder or empty output, and declining to
 * overwrite.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication3.Tests
{
	public class OutputTests : ProgramTest
	{
		string Save => Path.Combine(Folder, "out");
		string Page => Path.Combine(Save, "Homepege.html");
		string Htaccess => Path.Combine(Save, ".htaccess");

		// Starts with the save folder set, and one tag in the output box.
		void StartWithATag(string htaccess)
		{
			Directory.CreateDirectory(Save);
			File.WriteAllText(Ini, "[Save]\nURL=http://localhost/dl/\nName=" + Save + "\nhtaccess=" + htaccess + "\n");
			Start();
			Form.RadioButton1.Checked = true;
			Drop(NewFile("a.3g2", 10));
			Form.Button1.PerformClick();
		}

		[Fact]
		public void OutputWritesThePageAndHtaccessIntoTheSaveFolder()
		{
			StartWithATag("1");
			Form.TextBox7.Text = "着うた集";

			Assert.Equal(new[] { "出来ました" }, Dialogs(() => Form.Button3.PerformClick()));
			// The page is the XHTML Basic header, then the title from TextBox7, then the output
			// framed by blank lines, and it ends with a newline.
			Assert.Equal("<?xml version=\"1.0\"?>\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML Basic 1.0//EN\"\r\n\"http://www.w3.org/TR/xhtml-basic/xhtml-basic10.dtd\">\r\n"
				+ "<html xmlns=\"http://www.w3.org/1999/xhtml\" xml:lang=\"ja\" lang=\"ja\">\r\n<head>\r\n<title>着うた集</title>\r\n"
				+ "<meta http-equiv=\"Cache-Control\" content=\"no-cache\" />\r\n<meta name=\"vnd.up.markable\" content=\"false\" />\r\n</head>\r\n<body>\r\n"
				+ "\r\n\r\n" + Form.RichTextBox1.Text + "\r\n\r\n</body>\r\n</html>" + Environment.NewLine,
				File.ReadAllText(Page, Encoding.Default));
			// The third AddType line keeps its trailing space. Lines are therefore compared
			// exactly, and only the final line end is trimmed.
			Assert.Equal(new[] { "AddType application/x-mpeg .amc", "AddType video/3gpp2 .3g2", "AddType audio/3gpp2 .3g2 " },
				File.ReadAllText(Htaccess, Encoding.Default).TrimEnd('\r', '\n').Split(new[] { "\r\n" }, StringSplitOptions.None));
		}

		[Fact]
		public void OutputWritesNoHtaccessWhenItIsOff()
		{
			StartWithATag("0");

			Assert.Equal(new[] { "出来ました" }, Dialogs(() => Form.Button3.PerformClick()));
			Assert.True(File.Exists(Page));
			Assert.False(File.Exists(Htaccess));
		}

		[Fact]
		public void OutputRefusesAMissingSaveFolderAndAnEmptyOutput()
		{
			StartWithATag("1");
			Directory.Delete(Save);
			Assert.Equal(new[] { "保存先が正しくありません" }, Dialogs(() => Form.Button3.PerformClick()));
			// A missing folder is refused, not created.
			Assert.False(Directory.Exists(Save));

			Directory.CreateDirectory(Save);
			Form.RichTextBox1.Clear();
			Assert.Equal(new[] { "出力すのものがありません" }, Dialogs(() => Form.Button3.PerformClick()));
			Assert.Empty(Directory.GetFiles(Save));
		}

		[Fact]
		public void NoToOverwriteLeavesThePageAsItWas()
		{
			StartWithATag("1");
			File.WriteAllText(Page, "前のページ");

			// Answering No to the overwrite question stops before either file is written.
			Assert.Equal(new[] { "上書きしますか？" }, Dialogs(() => Form.Button3.PerformClick(), f => f.DialogResult = DialogResult.No));
			Assert.Equal("前のページ", File.ReadAllText(Page));
			Assert.False(File.Exists(Htaccess));
		}
	}
}
