/*
 * Drives MainWindow and NumberEditDialog through their controls, found by name, against
 * numbers.csv written in Shift_JIS. The file is deleted before and after each test, and parallel
 * runs are off because every test shares it. Message boxes and modal dialogs block the test
 * thread, so a Windows Forms timer, which still ticks inside their message loops, finds open forms
 * and acts on them. Each test then checks the file and the main window's list.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NengaSharp;
using Xunit;

// Every test shares numbers.csv beside the test host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class NumberEditTests : IDisposable
{
	// The same expression as the code, so that MONO_IOMAP maps it alike.
	static readonly string DataFile = Application.StartupPath + "\\" + "numbers.csv";
	static readonly Encoding ShiftJis = Encoding.GetEncoding("shift_jis");
	/// <summary>
	/// Counts forms closed by CloseWarnings; xUnit builds a new instance per test, so it starts at
	/// zero.
	/// </summary>
	int warnings;

	public NumberEditTests() { File.Delete(DataFile); }

	public void Dispose() { File.Delete(DataFile); }

	static void WriteData(params string[] lines) { File.WriteAllLines(DataFile, lines, ShiftJis); }

	static string[] ReadData() { return File.ReadAllLines(DataFile, ShiftJis); }

	static TextBox Box(Form form, string name) { return (TextBox)form.Controls[name]; }

	static void Click(Form form, string name) { ((Button)form.Controls[name]).PerformClick(); }

	static string[] Rows(MainWindow main)
	{
		LuckyNumbers list = main.GetLuckyNumbers();
		// Uses the file's "rank,number" form so rows compare directly with ReadData.
		return Enumerable.Range(0, list.Count).Select(i => list.GetRankAndNumberOf(i).Rank + "," + list.GetRankAndNumberOf(i).Number).ToArray();
	}

	// Runs action on each open form that match accepts, from a timer, while the caller blocks.
	Timer WhenOpen(Func<Form, bool> match, Action<Form> action)
	{
		Timer timer = new Timer();
		timer.Interval = 100;
		timer.Tick += delegate {
			// The snapshot is needed because closing a form changes OpenForms during the loop.
			foreach(Form form in Application.OpenForms.Cast<Form>().ToArray()) {
				if(match(form)) action(form);
			}
		};
		timer.Start();
		return timer;
	}

	// Closes every MessageBox and counts it.
	Timer CloseWarnings()
	{
		// Any form that is neither window type is taken as a message box.
		return WhenOpen(f => !(f is MainWindow) && !(f is NumberEditDialog), f => { warnings++; f.Close(); });
	}

	NumberEditDialog OpenDialog(MainWindow main)
	{
		NumberEditDialog dialog = new NumberEditDialog(main);
		// Shown modelessly, so the test keeps running and needs no timer.
		dialog.Show();
		return dialog;
	}

	[Fact]
	public void StartListsSavedRowsSorted()
	{
		WriteData("2,222", "1,111");
		using(MainWindow main = new MainWindow()) {
			ListBox list = (ListBox)main.Controls["numberList"];
			Assert.Equal(new[] { "1等 111", "2等 222" }, list.Items.Cast<string>().ToArray());
			Assert.Equal(new[] { "1,111", "2,222" }, Rows(main));
		}
	}

	[Fact]
	public void EditButtonOpensDialogWithFileRowsUpToTwenty()
	{
		// Writes 21 rows, "特別,012345" then "2,2" to "21,21"; the box holding row 20 shows "20",
		// and the leading zero of 012345 must survive.
		WriteData(new[] { "特別,012345" }.Concat(Enumerable.Range(2, 20).Select(i => i + "," + i)).ToArray());
		string[] seen = null;
		using(MainWindow main = new MainWindow()) {
			main.Show();
			Timer timer = WhenOpen(f => f is NumberEditDialog, f => {
				seen = new[] { Box(f, "rank1").Text, Box(f, "number1").Text, Box(f, "rank20").Text, Box(f, "number20").Text };
				Click(f, "cancelButton");
			});
			// Blocks inside ShowDialog until the timer clicks cancel.
			Click(main, "editButton");
			timer.Stop();
		}
		Assert.Equal(new[] { "特別", "012345", "20", "20" }, seen);
	}

	[Theory]
	[InlineData("no comma")]
	[InlineData("2,12a")]
	public void LoadStopsWithWarningAtBadLine(string badLine)
	{
		// Only the row before the bad line loads; "3,333" after it is ignored.
		WriteData("1,111", badLine, "3,333");
		// Started before the window, because its constructor's load already warns.
		Timer timer = CloseWarnings();
		using(MainWindow main = new MainWindow()) {
			NumberEditDialog dialog = new NumberEditDialog(main);
			timer.Stop();
			// One from the main window's start, one from the dialog.
			Assert.Equal(2, warnings);
			Assert.Equal("111", Box(dialog, "number1").Text);
			Assert.Equal("", Box(dialog, "rank2").Text);
			Assert.Equal("", Box(dialog, "rank3").Text);
		}
	}

	[Fact]
	public void SaveWritesCompleteRowsSorted()
	{
		using(MainWindow main = new MainWindow()) {
			NumberEditDialog dialog = OpenDialog(main);
			Box(dialog, "rank1").Text = "3"; Box(dialog, "number1").Text = "333";
			Box(dialog, "rank2").Text = "1"; Box(dialog, "number2").Text = "111";
			// Rows 3 and 4 are incomplete and must be skipped, so row 4's non-digit "abc" raises
			// no warning.
			Box(dialog, "rank3").Text = "9";
			Box(dialog, "number4").Text = "abc";
			Box(dialog, "rank5").Text = "2"; Box(dialog, "number5").Text = "222";
			Click(dialog, "saveButton");
			// A successful save closes and disposes the dialog.
			Assert.True(dialog.IsDisposed);
			Assert.Equal(new[] { "1,111", "2,222", "3,333" }, ReadData());
			Assert.Equal(ReadData(), Rows(main));
		}
	}

	[Fact]
	public void SaveRefusesNonDigitNumber()
	{
		WriteData("1,111");
		using(MainWindow main = new MainWindow()) {
			NumberEditDialog dialog = OpenDialog(main);
			// A non-digit number blocks the whole save, so valid row 1 is not rewritten either.
			Box(dialog, "rank2").Text = "2"; Box(dialog, "number2").Text = "22x";
			Timer timer = CloseWarnings();
			Click(dialog, "saveButton");
			timer.Stop();
			Assert.Equal(1, warnings);
			Assert.False(dialog.IsDisposed);
			Assert.Equal(new[] { "1,111" }, ReadData());
			Assert.Equal(new[] { "1,111" }, Rows(main));
			dialog.Close();
		}
	}

	[Fact]
	public void SaveWarnsAndStaysOpenWhenFileCannotBeWritten()
	{
		// A directory at the file's path makes writing fail.
		Directory.CreateDirectory(DataFile);
		try {
			using(MainWindow main = new MainWindow()) {
				NumberEditDialog dialog = OpenDialog(main);
				Box(dialog, "rank1").Text = "1"; Box(dialog, "number1").Text = "111";
				Timer timer = CloseWarnings();
				Click(dialog, "saveButton");
				timer.Stop();
				Assert.Equal(1, warnings);
				Assert.False(dialog.IsDisposed);
				dialog.Close();
			}
		} finally {
			Directory.Delete(DataFile);
		}
	}

	[Fact]
	public void CancelChangesNothing()
	{
		WriteData("1,111");
		using(MainWindow main = new MainWindow()) {
			NumberEditDialog dialog = OpenDialog(main);
			Box(dialog, "number1").Text = "999";
			Click(dialog, "cancelButton");
			Assert.True(dialog.IsDisposed);
			Assert.Equal(new[] { "1,111" }, ReadData());
			Assert.Equal(new[] { "1,111" }, Rows(main));
		}
	}

	[Fact]
	public void AllClearEmptiesBoxesOnly()
	{
		WriteData("1,111", "2,222");
		using(MainWindow main = new MainWindow()) {
			NumberEditDialog dialog = OpenDialog(main);
			// Emptying the boxes alone touches neither file nor list.
			Click(dialog, "allClearButton");
			Assert.All(dialog.Controls.OfType<TextBox>(), box => Assert.Equal("", box.Text));
			Assert.Equal(new[] { "1,111", "2,222" }, ReadData());
			Assert.Equal(new[] { "1,111", "2,222" }, Rows(main));
			dialog.Close();
		}
	}
}
