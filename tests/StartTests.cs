/*
 * Covers startup and persisted state: the refused TWAIN registration is logged to both the status
 * list and AuditLog.txt while the temp, image and hot folders are created, GoScan.ini values
 * survive a write and re-read, and the evaluation counter refuses once the count passes 500.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GoScan.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartLogsRefusedRegistrationAndMakesFolders()
		{
			TestEnv env = new TestEnv();
			FGoScan f = new FGoScan();
			// Processes pending messages so that work queued during construction finishes before
			// the status list is read.
			Application.DoEvents();
			Assert.Contains("Registration of Twain Driver failed.", TestEnv.Status(f));
			Assert.Contains("Registration of Twain Driver failed.", File.ReadAllText("AuditLog.txt"));
			Assert.True(Directory.Exists(Path.Combine(env.Temp, "GoScan")));
			Assert.True(Directory.Exists(env.ImageDir));
			Assert.True(Directory.Exists(env.HotFolder));
			f.Dispose();
		}

		[Fact]
		public void IniValueChangedAndPersistedIsReadAgain()
		{
			TestEnv env = new TestEnv();
			CIni ini = new CIni();
			Assert.Equal(env.ImageDir, ini.ImageDir);
			ini.ImageDir = Path.Combine(env.Root, "other");
			ini.PersistINI();
			CIni again = new CIni();
			Assert.Equal(Path.Combine(env.Root, "other"), again.ImageDir);
			Assert.Equal(env.HotFolder, again.HotFolder);
			// PollingInterval comes back as the string "3" that TestEnv wrote.
			Assert.Equal("3", again.PollingInterval);
		}

		[Fact]
		public void EvaluationCountIsKeptAndLimitIsPastFiveHundred()
		{
			new TestEnv();
			// The count outlives the CDsn instance: a fresh one reads back 499.
			new CDsn().IncrementCrippledCount(499);
			CDsn dsn = new CDsn();
			Assert.Equal(499, dsn.GetCrippledCount());

			FGoScan f = TestEnv.StartGoScan();
			CDsn counter = TestEnv.Get<CDsn>(f, "oDsn");
			counter.GetCrippledCount();
			counter.IncrementCrippledCount(1);
			// At 500 the check still lets scanning go on and returns false; one more makes 501,
			// and it returns true and shows the expiry message.
			Assert.False((bool)TestEnv.Call(f, "CheckCrippledCount"));
			counter.IncrementCrippledCount(1);
			using (Dialogs d = new Dialogs())
			{
				Assert.True((bool)TestEnv.Call(f, "CheckCrippledCount"));
				Assert.StartsWith("Your demonstration copy of GoScan has expired", d.Messages[0]);
			}
			f.Dispose();
		}
	}
}
