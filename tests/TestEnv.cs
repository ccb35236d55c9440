using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GoScan.Tests
{
	/// <summary>
	/// Folders, GoScan.ini and scanner sources of one test, and access to the forms' parts.
	/// </summary>
	public class TestEnv
	{
		public readonly string Root, Temp, ImageDir, HotFolder, Sources;
		private static int s_iSheet;

		public TestEnv(int threshold = 0, string ftp = "")
		{
			Root = Path.Combine(Path.GetTempPath(), "goscan-test-" + Guid.NewGuid().ToString("N"));
			Temp = Path.Combine(Root, "temp");
			ImageDir = Path.Combine(Root, "images");
			HotFolder = Path.Combine(Root, "hot");
			Sources = Path.Combine(Root, "sources");
			Directory.CreateDirectory(Temp);
			Directory.CreateDirectory(Sources);
			Environment.SetEnvironmentVariable("TEMP", Temp);
			Environment.SetEnvironmentVariable("VSTWAIN_SOURCES", Sources);
			File.WriteAllText(Path.Combine(Application.StartupPath, "GoScan.ini"),
				"[Global]\nImageDir=" + ImageDir + "\nHotFolderDir=" + HotFolder + "\n[Server]\nHelp=http://localhost/help\n" + ftp +
				"\n[HotFolder]\nImageProcessingThreshold=" + threshold + "\nPollingInterval=3\n");
			File.Delete(Path.Combine(Application.StartupPath, "GoScan.lic"));
			// GoScan looks beside the program that started it: under dotnet test, the test host.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CoverSheetSettings.mdb"),
				Path.Combine(Application.StartupPath, "CoverSheetSettings.mdb"), true);
		}

		/// <summary>
		/// A scanner source whose feeder holds the given sheets.
		/// </summary>
		public string Source(string name, params System.Drawing.Bitmap[] sheets)
		{
			string dir = Path.Combine(Sources, name);
			Directory.CreateDirectory(dir);
			for (int i = 0; i < sheets.Length; i++)
				sheets[i].Save(Path.Combine(dir, "sheet" + (s_iSheet++).ToString("D5") + ".png"), System.Drawing.Imaging.ImageFormat.Png);
			return dir;
		}

		public static T Get<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
		}

		public static object Call(object o, string name, params object[] args)
		{
			foreach (MethodInfo m in o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public))
				if (m.Name == name && m.GetParameters().Length == args.Length)
					return m.Invoke(o, args);
			throw new MissingMethodException(name);
		}

		/// <summary>
		/// A FGoScan behind the TWAIN registration check: the constructor meets the refusal, the
		/// quit Mono posts is drained, and the scanner list is filled as RegisterTwain does after
		/// a registration.
		/// </summary>
		public static FGoScan StartGoScan()
		{
			FGoScan f = new FGoScan();
			Application.DoEvents();
			FillScanners(f, "VSTwain1");
			return f;
		}

		/// <summary>
		/// StartGoScan, shown: its Load picks the only scanner.
		/// </summary>
		public static FGoScan ShowGoScan()
		{
			FGoScan f = StartGoScan();
			f.Show();
			Application.DoEvents();
			return f;
		}

		/// <summary>
		/// Puts the sheets into the feeder of source "Scanner" and reopens it.
		/// </summary>
		public void Feed(FGoScan f, params System.Drawing.Bitmap[] sheets)
		{
			Source("Scanner", sheets);
			Get<AxVSTWAINLib.AxVintaSoftTwain>(f, "VSTwain1").OpenDataSource();
		}

		/// <summary>
		/// Clicks the scan picture, answering No to the cover-sheet question, then the rest.
		/// </summary>
		public static void Scan(FGoScan f, params Action<Form>[] answers)
		{
			using (new Dialogs(new[] { Dialogs.Button("No") }.Concat(answers).ToArray()))
				Call(f, "pbScan_Click", f, EventArgs.Empty);
		}

		public static void FillScanners(Form f, string twain)
		{
			AxVSTWAINLib.AxVintaSoftTwain tw = Get<AxVSTWAINLib.AxVintaSoftTwain>(f, twain);
			ComboBox cbo = Get<ComboBox>(f, "cboScanners");
			for (int i = 0; i < tw.sourcesCount; i++)
				cbo.Items.Add(tw.GetSourceProductName(i));
		}

		public static List<string> Status(FGoScan f)
		{
			List<string> l = new List<string>();
			foreach (object o in Get<ListBox>(f, "lbStatus").Items)
				l.Add(o.ToString());
			return l;
		}
	}

	/// <summary>
	/// Answers the modal dialogs and message boxes that come up, in order, from a timer on the
	/// same thread, and keeps the message texts seen.
	/// </summary>
	public sealed class Dialogs : IDisposable
	{
		public readonly List<string> Messages = new List<string>();
		public readonly List<string> Forms = new List<string>();
		public readonly List<string> Captions = new List<string>();
		private readonly Queue<Action<Form>> m_Answers = new Queue<Action<Form>>();
		private readonly Timer m_Timer = new Timer { Interval = 50 };
		private readonly HashSet<Form> m_Seen = new HashSet<Form>();

		public Dialogs(params Action<Form>[] answers)
		{
			foreach (Action<Form> a in answers) m_Answers.Enqueue(a);
			m_Timer.Tick += Tick;
			m_Timer.Start();
		}

		private void Tick(object sender, EventArgs e)
		{
			foreach (Form f in Application.OpenForms.OfType<Form>().ToList())
			{
				if (!f.Modal || !f.Visible || m_Seen.Contains(f)) continue;
				m_Seen.Add(f); 
				Forms.Add(f.GetType().Name);
				Captions.Add(f.Text);
				FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				if (text != null) Messages.Add((string)text.GetValue(f));
				Action<Form> answer = m_Answers.Count > 0 ? m_Answers.Dequeue() : Button("OK");
				// Answered from the dialog's own loop, so that dialogs the answer brings up are
				// answered in turn.
				f.BeginInvoke((Action)(() =>
				{
					try { answer(f); }
					catch (Exception ex) { Messages.Add("ERROR " + ex); f.Close(); }
				}));
				return;
			}
		}

		/// <summary>
		/// Clicks the button with the given text (a message box's or a dialog's).
		/// </summary>
		public static Action<Form> Button(string text)
		{
			return f =>
			{
				foreach (Control c in All(f))
					if (c is Button && c.Text.Replace("&", "") == text) { ((Button)c).PerformClick(); return; }
				f.Close();
			};
		}

		public static IEnumerable<Control> All(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control d in All(c)) yield return d;
			}
		}

		public void Dispose()
		{
			m_Timer.Stop();
			m_Timer.Dispose();
		}
	}
}
