/*
 * Checks the two settings dialogs as Form1 uses them: Form2 at first start and from MenuItem3, and
 * Form3 from MenuItem4. Each test answers the dialog inside Dialogs, then checks setting.ini and
 * Form1's behaviour. This way a key written by a dialog must be the one Form1 reads.
 */
using System.IO;
using WindowsApplication1;
using Xunit;

namespace WindowsApplication3.Tests
{
	public class SettingsTests : ProgramTest
	{
		[Fact]
		public void SaveSettingsConfirmedAtFirstStartAreWhatForm1ShowsAndUses()
		{
			// A Japanese folder name checks that a non-ASCII save path survives the trip through
			// setting.ini.
			string save = Directory.CreateDirectory(Path.Combine(Folder, "保存先")).FullName;
			string[] shown = null;

			// Without setting.ini, Form1 opens Form2 at start showing its defaults, and pressing
			// OK saves the values before Form1 reads them.
			Assert.Equal(new[] { "保存先" }, Start(f =>
			{
				var f2 = (Form2)f;
				shown = new[] { f2.TextBox1.Text, f2.TextBox2.Text, f2.CheckBox1.Checked.ToString() };
				f2.TextBox1.Text = "http://localhost/dl/";
				f2.TextBox2.Text = save;
				f2.CheckBox1.Checked = true;
				f2.Button1.PerformClick();
			}));
			Assert.Equal(new[] { "http://", "C:\\", "False" }, shown);
			Assert.Equal("http://localhost/dl/", Form.TextBox1.Text);

			Form.RadioButton1.Checked = true;
			Drop(NewFile("a.3g2", 10));
			Form.Button1.PerformClick();
			Assert.Equal(new[] { "出来ました" }, Dialogs(() => Form.Button3.PerformClick()));
			Assert.True(File.Exists(Path.Combine(save, "Homepege.html")));
			Assert.True(File.Exists(Path.Combine(save, ".htaccess")));

			// Reopening Form2 must show what the first OK saved.
			Dialogs(() => Form.MenuItem3.PerformClick(), f =>
			{
				var f2 = (Form2)f;
				shown = new[] { f2.TextBox1.Text, f2.TextBox2.Text, f2.CheckBox1.Checked.ToString() };
				f2.Close();
			});
			Assert.Equal(new[] { "http://localhost/dl/", save, "True" }, shown);
		}

		[Fact]
		public void SaveDialogClosedWithoutOkWritesNothing()
		{
			File.WriteAllText(Ini, "[Save]\nURL=http://localhost/dl/\n");
			Start();

			Assert.Equal(new[] { "保存先" }, Dialogs(() => Form.MenuItem3.PerformClick(), f =>
			{
				var f2 = (Form2)f;
				f2.TextBox1.Text = "http://localhost/other/";
				// Button2 cancels, so the file stays byte for byte as written and Form1 keeps its
				// URL.
				f2.Button2.PerformClick();
			}));
			Assert.Equal("[Save]\nURL=http://localhost/dl/\n", File.ReadAllText(Ini));
			Assert.Equal("http://localhost/dl/", Form.TextBox1.Text);
		}

		[Fact]
		public void CustomTagsStandBeforeAndAfterTheTagsInThePage()
		{
			// The tags hold quotes, ampersands, a semicolon and a hash, to check that they come
			// back from setting.ini unchanged.
			const string tag1 = "<div align=\"center\">着うた; #1 & 2</div>";
			const string tag2 = "<a href=\"#top\">戻る</a>&nbsp;";
			File.WriteAllText(Ini, "[Save]\nURL=http://localhost/dl/\nName=" + Folder + "\n");
			Start();

			Assert.Equal(new[] { "カスタマイズ" }, Dialogs(() => Form.MenuItem4.PerformClick(), f =>
			{
				var f3 = (Form3)f;
				f3.TextBox1.Text = tag1;
				f3.TextBox2.Text = tag2;
				f3.Button1.PerformClick();
			}));
			Form.RadioButton1.Checked = true;
			Drop(NewFile("a.3g2", 10));
			Form.Button1.PerformClick();
			Dialogs(() => Form.Button3.PerformClick());
			// Tag1 and Tag2 each sit on a line of their own, directly before and after the output.
			Assert.Contains("<body>\r\n\r\n" + tag1 + "\r\n" + Form.RichTextBox1.Text + "\r\n" + tag2 + "\r\n</body>",
				File.ReadAllText(Path.Combine(Folder, "Homepege.html")));

			string[] shown = null;
			Dialogs(() => Form.MenuItem4.PerformClick(), f => { var f3 = (Form3)f; shown = new[] { f3.TextBox1.Text, f3.TextBox2.Text }; f3.Close(); });
			Assert.Equal(new[] { tag1, tag2 }, shown);
		}
	}
}
