/*
 * Base for the Form1 tests. Each test gets its own temp folder, made the current directory because
 * the forms build setting.ini's path from it, and Dispose removes it again. Start and Dialogs run
 * code that may open modal dialogs and answer them from a timer, so a test never blocks. NewFile
 * and Drop put a file of a chosen size onto the window, the way a drag from Explorer does.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WindowsApplication1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsApplication3.Tests
{
	// Each test runs Form1 as Main does, in a new working folder of its own (where setting.ini lives).
	public abstract class ProgramTest : IDisposable
	{
		/// <summary>
		/// A new GUID per instance keeps each test's files apart. The current directory is shared
		/// by the whole process, which is why parallel runs are switched off.
		/// </summary>
		protected readonly string Folder = Path.Combine(Path.GetTempPath(), "dltag-" + Guid.NewGuid().ToString("N"));
		protected Form1 Form;

		protected ProgramTest()
		{
			Directory.CreateDirectory(Folder);
			Directory.SetCurrentDirectory(Folder);
		}

		protected string Ini => Path.Combine(Folder, "setting.ini");

		// Creates and shows Form1; its Load runs then. Returns what the dialogs it opened said.
		protected List<string> Start(Action<Form> answer = null)
		{
			Form = new Form1();
			return Dialogs(() => Form.Show(), answer);
		}

		// Runs act; each dialog (MessageBox, Form2, Form3) it opens is handed to answer, or closed.
		// Returns what each said: a MessageBox's message, a form's title.
		protected static List<string> Dialogs(Action act, Action<Form> answer = null)
		{
			var said = new List<string>();
			var seen = new HashSet<Form>();
			// A Windows Forms timer ticks on the UI thread inside the modal dialog's message loop.
			// It can therefore see the dialog while act is still blocked in ShowDialog or
			// MessageBox.Show.
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// seen stops a dialog that is still open on the next tick from being reported
				// twice.
				var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && !seen.Contains(f));
				if (dialog == null)
					return;
				seen.Add(dialog);
				// A dialog without a private msgbox_text field reports its title instead.
				var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				said.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
				(answer ?? (f => f.Close()))(dialog);
			};
			timer.Start();
			// Disposing in finally stops the timer from handling later dialogs, even when act
			// throws.
			try { act(); }
			finally { timer.Dispose(); }
			return said;
		}

		// A file of the given size in the working folder.
		protected string NewFile(string name, int size)
		{
			string path = Path.Combine(Folder, name);
			// The bytes are zero-filled, so the file's length is exactly size.
			File.WriteAllBytes(path, new byte[size]);
			return path;
		}

		// The file dropped on the window, as Explorer drops it.
		protected void Drop(string path)
		{
			var data = new DataObject(DataFormats.FileDrop, new[] { path });
			typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Form, new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
		}

		// The output box with Windows' line ends.
		protected string Output => Form.RichTextBox1.Text.Replace("\r\n", "\n").Replace("\n", "\r\n");

		public void Dispose()
		{
			Form?.Dispose();
			// The test leaves the folder first, because Windows will not delete a process's
			// current directory.
			Directory.SetCurrentDirectory(Path.GetTempPath());
			Directory.Delete(Folder, true);
		}
	}
}
