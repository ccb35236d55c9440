/*
 * Exercises the menu handlers of a shown FGoScan: FTP upload on and off against a local FTP server
 * run as a child process, the About and FTP settings dialogs, the help link, the F9 key and Exit.
 * Open gives each test a source named Scanner holding one text sheet, so that Load on ShowGoScan
 * picks it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace GoScan.Tests
{
	public class MenuTests
	{
		private static FGoScan Open(TestEnv env)
		{
			env.Source("Scanner", Pages.Text());
			return TestEnv.ShowGoScan();
		}

		[Fact]
		public void FtpOnUploadsDeliveredFilesAndOffStops()
		{
			// Binding to port 0 and stopping again yields a port number for the FTP server to
			// take.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			string served = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(served);
			// The server serves a fresh temp directory, and its address and credentials match the
			// [Server] lines passed to TestEnv below.
			Process ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3",
				"-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + served + " -u scan -P secret") { UseShellExecute = false, RedirectStandardError = true });
			try
			{
				TestEnv env = new TestEnv(ftp: "FTPServer=127.0.0.1:" + port + "\nFTPUser=scan\nFTPPasswd=secret\nFTPPath=");
				// Gives the server process time to start listening before GoScan connects.
				Thread.Sleep(1500);
				FGoScan f = Open(env);
				TestEnv.Call(f, "tsmiFTPOn_Click", f, EventArgs.Empty);
				Assert.True(TestEnv.Get<MenuItem>(f, "miFTPOn").Checked);
				Assert.Equal("On", TestEnv.Get<ToolStripDropDownButton>(f, "ftpToggle").Text);
				TestEnv.Scan(f);
				// With FTP on, the master TIFF and its receipt go to the server's directory and
				// ImageDir stays empty; a status line starting with 226, the FTP reply for a
				// completed transfer, and a full progress bar mark the upload finished.
				Assert.Equal(new[] { "1001-0001-0001-MASTER.receipt", "1001-0001-0001-MASTER.tif" },
					Directory.GetFiles(served).Select(Path.GetFileName).OrderBy(n => n).ToArray());
				Assert.Empty(Directory.GetFiles(env.ImageDir));
				Assert.Contains(TestEnv.Status(f), s => s.StartsWith("226"));
				ProgressBar bar = TestEnv.Get<ProgressBar>(f, "pbUploadStatus");
				Assert.Equal(bar.Maximum, bar.Value);

				TestEnv.Call(f, "tsmiFTPOff_Click", f, EventArgs.Empty);
				Assert.True(TestEnv.Get<ToolStripMenuItem>(f, "tsmiFTPOff").Checked);
				// After Off, the next scan stays local: ImageDir then holds the TIFF and its
				// receipt, 2 files.
				env.Feed(f, Pages.Text());
				TestEnv.Scan(f);
				Assert.Equal(2, Directory.GetFiles(env.ImageDir).Length);
				f.Dispose();
			}
			finally
			{
				// Killed in finally so the server does not outlive a failing test.
				ftp.Kill();
			}
		}

		[Fact]
		public void AboutAndFtpSettingsShowTheirValues()
		{
			TestEnv env = new TestEnv(ftp: "FTPServer=ftp.example.test");
			// With 120 images already counted, About must report 380 left, 500 minus 120.
			new CDsn().IncrementCrippledCount(120);
			FGoScan f = Open(env);
			string about = null, server = null;
			using (new Dialogs(dlg =>
			{
				// Captures the caption and every label's text joined by "|", so one assertion
				// covers the whole dialog.
				about = dlg.Text + "|" + string.Join("|", Dialogs.All(dlg).OfType<Label>().Select(c => c.Text));
				Dialogs.Button("OK")(dlg);
			}))
				TestEnv.Call(f, "miAbout_Click", f, EventArgs.Empty);
			using (new Dialogs(dlg =>
			{
				server = Dialogs.All(dlg).OfType<TextBox>().First().Text;
				Dialogs.Button("OK")(dlg);
			}))
				TestEnv.Call(f, "miFTPSettings_Click", f, EventArgs.Empty);
			Assert.Equal("About GoScan Evaluation Copy|GoScan Evaluation Copy|380 image(s) left in this evaluation.", about);
			Assert.Equal("ftp.example.test", server);
			f.Dispose();
		}

		[Fact]
		public void HelpLinkF9AndExit()
		{
			TestEnv env = new TestEnv();
			string bin = Path.Combine(env.Root, "bin"), seen = Path.Combine(env.Root, "opened.txt");
			Directory.CreateDirectory(bin);
			// A shell script named xdg-open, put first on PATH, writes its argument to a file, so
			// the link's target can be checked without opening a browser.
			File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + seen + "\n");
			Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
			FGoScan f = Open(env);
			LinkLabel help = TestEnv.Get<LinkLabel>(f, "lnklblHelp");
			TestEnv.Call(f, "lnklblHelp_LinkClicked", help, new LinkLabelLinkClickedEventArgs(help.Links[0]));
			// The script runs in another process, so the test polls for its output up to 50 times
			// 100 ms, 5 seconds.
			for (int i = 0; i < 50 && !File.Exists(seen); i++) Thread.Sleep(100);
			Environment.SetEnvironmentVariable("PATH", path);
			Assert.Equal("http://localhost/help", File.ReadAllText(seen).Trim());

			using (Dialogs d = new Dialogs())
			{
				TestEnv.Call(f, "FGoScan_KeyDown", f, new KeyEventArgs(Keys.F9));
				Stopwatch w = Stopwatch.StartNew();
				// F9 shows its message only after a delay; the loop pumps messages so timers fire,
				// for at most 6 seconds, and the assertion then holds the delay between 2 and 6
				// seconds.
				while (d.Captions.Count == 0 && w.ElapsedMilliseconds < 6000) { Application.DoEvents(); Thread.Sleep(20); }
				Assert.Equal("Do my work!", d.Captions[0]);
				Assert.InRange(w.ElapsedMilliseconds, 2000, 6000);
			}
			// Exit hides the form once pending messages are processed.
			TestEnv.Call(f, "miExit_Click", f, EventArgs.Empty);
			Application.DoEvents();
			Assert.False(f.Visible);
		}
	}
}
