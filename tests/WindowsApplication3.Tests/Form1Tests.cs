/*
 * Drives Form1 through its main flow. Dropping a file fills in its size, title and download URL,
 * and Button1 builds one download tag from the chosen type radio button. The copy menu item and
 * the reset button then act on the output. The constructor writes a [Save] section first, so every
 * test starts with a known URL and the test folder as the save folder. Tag rebuilds the exact
 * markup the form should produce, so every assertion compares whole strings.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication3.Tests
{
	public class Form1Tests : ProgramTest
	{
		const string Url = "http://localhost/dl/";

		public Form1Tests()
		{
			// With [Save] present, Start opens no dialog. SettingsTests covers a start without
			// setting.ini.
			File.WriteAllText(Ini, "[Save]\nURL=" + Url + "\nName=" + Folder + "\nhtaccess=0\n");
		}

		static string Tag(int no, string title, string file, string type, string copyright, string disposition, int size)
		{
			return no + "." + title + "<br>\r\n<object data=\"" + Url + file + "\" type=\"" + type + "\" copyright=\"" + copyright + "\" standby=\"ダウンロード\" > \r\n"
				+ "<param name=\"disposition\" value=\"" + disposition + "\" valuetype=\"data\"/>\r\n"
				+ "<param name=\"size\" value=\"" + size + "\" valuetype=\"data\"/>\r\n"
				+ "<param name=\"title\" value=\"" + title + "\" valuetype=\"data\"/>\r\n</object><br>";
		}

		[Fact]
		public void StartShowsTheUrlOfSettingIni()
		{
			Assert.Empty(Start());
			Assert.Equal(Url, Form.TextBox1.Text);
		}

		[Fact]
		public void DroppedFileGivesSizeNameAndShiftJisEncodedLocation()
		{
			Start();
			Drop(NewFile("着うた.3g2", 1234));

			// TextBox3 holds the byte count and TextBox4 the name without its extension. TextBox1
			// holds the URL, with the name percent-encoded in Shift_JIS and the extension kept as
			// it is.
			Assert.Equal("1234", Form.TextBox3.Text);
			Assert.Equal("着うた", Form.TextBox4.Text);
			Assert.Equal(Url + "%92%85%82%a4%82%bd.3g2", Form.TextBox1.Text);

			Directory.CreateDirectory(Path.Combine(Folder, "dir"));
			// Dropping a folder only shows a message and keeps the previous file's values.
			Assert.Equal(new[] { "ファイルをD&Dして下さい" }, Dialogs(() => Drop(Path.Combine(Folder, "dir"))));
			Assert.Equal("1234", Form.TextBox3.Text);
		}

		[Fact]
		public void CreateWritesTheTagOfEachFileTypeCountingUp()
		{
			Start();
			Drop(NewFile("song.3g2", 1000));

			// Each radio button picks a type and disposition pair, and each create replaces the
			// output. The counter in TextBox5 numbers the tags 1, 2 and 3, then is left at 4.
			Form.RadioButton1.Checked = true;
			Form.Button1.PerformClick();
			Assert.Equal(Tag(1, "song", "song.3g2", "video/3gpp2", "no", "devmpzz", 1000), Output);

			Form.RadioButton2.Checked = true;
			Form.Button1.PerformClick();
			Assert.Equal(Tag(2, "song", "song.3g2", "application/x-mpeg", "no", "devdl1bq", 1000), Output);

			Form.RadioButton3.Checked = true;
			Form.Button1.PerformClick();
			Assert.Equal(Tag(3, "song", "song.3g2", "application/x-mpeg", "no", "devdl1m", 1000), Output);
			Assert.Equal("4", Form.TextBox5.Text);
		}

		[Fact]
		public void StreamingIsCopyrightYesUpTo143360Bytes()
		{
			Start();
			Form.RadioButton1.Checked = true;
			Form.CheckBox1.Checked = true;

			Drop(NewFile("a.3g2", 143360));
			Assert.Empty(Dialogs(() => Form.Button1.PerformClick()));
			Assert.Equal(Tag(1, "a", "a.3g2", "video/3gpp2", "yes", "devmpzz", 143360), Output);

			Drop(NewFile("b.3g2", 143361));
			Assert.Equal(new[] { "サイズオーバーです" }, Dialogs(() => Form.Button1.PerformClick()));
			Assert.Equal(Tag(1, "a", "a.3g2", "video/3gpp2", "yes", "devmpzz", 143360), Output);

			Form.TextBox3.Text = "1KB";
			Assert.Equal(new[] { "ファイルサイズが正しくありません" }, Dialogs(() => Form.Button1.PerformClick()));
			Assert.Equal(Tag(1, "a", "a.3g2", "video/3gpp2", "yes", "devmpzz", 143360), Output);
		}

		[Fact]
		public void ContinuousCreateAddsBelowTheTagsThere()
		{
			Start();
			// With CheckBox2 checked, each create appends below the existing output after a line
			// break instead of replacing it.
			Form.CheckBox2.Checked = true;
			Form.RadioButton3.Checked = true;
			Drop(NewFile("a.amc", 10));
			Form.Button1.PerformClick();
			Drop(NewFile("b.amc", 20));
			Form.Button1.PerformClick();

			Assert.Equal(Tag(1, "a", "a.amc", "application/x-mpeg", "no", "devdl1m", 10) + "\r\n"
				+ Tag(2, "b", "b.amc", "application/x-mpeg", "no", "devdl1m", 20), Output);
		}

		[Fact]
		public void CreateAsksForAFileThenForItsType()
		{
			Start();
			// The checks run in order: first a file, then a type, then a number. A refusal writes
			// no output and keeps the counter at 1.
			Assert.Equal(new[] { "ファイルをD&Dして下さい" }, Dialogs(() => Form.Button1.PerformClick()));

			Drop(NewFile("a.3g2", 10));
			Assert.Equal(new[] { "ファイルタイプをチェックしてください。" }, Dialogs(() => Form.Button1.PerformClick()));
			Assert.Equal("", Form.RichTextBox1.Text);
			Assert.Equal("1", Form.TextBox5.Text);

			Form.RadioButton1.Checked = true;
			Form.TextBox5.Text = "";
			Assert.Equal(new[] { "番号を数字で入力して下さい" }, Dialogs(() => Form.Button1.PerformClick()));
			Assert.Equal("", Form.RichTextBox1.Text);
		}

		[Fact]
		public void CopyPutsTheOutputOnTheClipboard()
		{
			Start();
			Form.RadioButton1.Checked = true;
			Drop(NewFile("a.3g2", 10));
			Form.Button1.PerformClick();

			Form.RichTextBox1.SelectAll();
			// MenuItem1 copies the selection to the clipboard.
			Form.MenuItem1.PerformClick();
			Assert.Equal(Form.RichTextBox1.Text, Clipboard.GetText());
		}

		[Fact]
		public void ResetEmptiesTheOutputAndReadsTheSettingsAgain()
		{
			Start();
			Form.RadioButton1.Checked = true;
			Drop(NewFile("a.3g2", 10));
			Form.Button1.PerformClick();
			// The file is rewritten after start so the reset visibly reloads the URL from it.
			File.WriteAllText(Ini, "[Save]\nURL=http://localhost/new/\n");

			Form.Button2.PerformClick();
			Assert.Equal("", Form.RichTextBox1.Text);
			Assert.Equal("http://localhost/new/", Form.TextBox1.Text);
		}
	}
}
