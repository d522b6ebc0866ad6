/*
 * These tests drive the menu program through Session, typing answers and waiting for its German
 * output. ReadUntil consumes each line up to and including the match, so the ReadUntil calls must
 * follow the order in which the program prints. Each test starts its own process and ends it by
 * disposing the session.
 */
using Xunit;

namespace MultiConsole.Tests;

// One test a job, each through the menu as a user types it, with one mistake the code checks for.
// After a tool has answered it waits for a key: "q" is that key, and the rest of its line reaches
// the menu as an empty, invalid choice.
public class ToolTests {
	/// <summary>
	/// These texts are matched with Contains, so each must stay an exact substring of a printed
	/// line, spelling included.
	/// </summary>
	const string Menu = "Welches Programm möchtest du ausführen?";
	const string Invalid = "Du hast kein valides Programm angegeben. Versuche es nochmal zuschreiben ohne Großbuchstaben zu nutzen.";
	const string NotANumber = "Bitte gebe eine richtige Zahl an!";
	const string Operators = "Schreibe \"plus\" , \"minus\" , \"mal\" oder \"teilen\"";

	[Fact]
	public void MenuRejectsUnknownNamesAndStartsToolsByNameAndNumber() {
		using var session = new Session();
		session.ReadUntil(Menu);
		session.Type("abc");
		session.ReadUntil(Invalid);
		session.ReadUntil(Menu);
		session.Type("sortierer");
		session.ReadUntil("Bitte gebe mindestens 2 Zahlen ein");
		// The empty line ends the sortierer's input, "q" is the key it waits for, and "3" picks
		// the number filler by its number, whose prompt ends the test.
		session.Type("", "q", "3");
		session.ReadUntil("Gib mir zwei Numern");
	}

	[Fact]
	public void CalculatorAsksAgainOnBadInputAndComputes() {
		using var session = new Session();
		session.Type("1", "12", "x");
		// The first prompts are not awaited, so the menu lines also land in the list; TakeLast(2)
		// keeps only the greeting and the first-number prompt.
		var greeting = session.ReadUntil("Ok, und die zweite Zahl?").TakeLast(2);
		Assert.Equal(["Hallo, ich bin ein Rechner. Also fangen wir doch gleich an!", "Was ist die erste zahl?"], greeting);
		session.ReadUntil(NotANumber);
		session.Type("5");
		session.ReadUntil("Die erste Zahl ist 12 und die zweite ist 5");
		session.ReadUntil(Operators);
		session.Type("geteilt");
		// "geteilt" is not accepted, so the operator prompt comes again with no result line before
		// it.
		Assert.DoesNotContain(session.ReadUntil(Operators), line => line.Contains("Ergebnis"));
		session.Type("/");
		// 12 and 5 give 2, so the quotient is expected as a whole number, and "/" is accepted as
		// well as the word.
		session.ReadUntil("Das Ergebnis lautet 2.");
		session.Type("q", "1", "12", "5", "minus");
		session.ReadUntil("Das Ergebnis lautet 7.");
		session.Type("q", "1", "100000", "100000", "mal");
		// 100000 times 100000 is above 2147483647, so the product must not be computed in 32 bits.
		session.ReadUntil("Das Ergebnis lautet 10000000000.");
		session.Type("q", "1", "7", "0", "/");
		session.ReadUntil("Durch 0 kann man nicht teilen.");
		session.Type("q");
		session.ReadUntil(Menu);
	}

	[Fact]
	public void KmCalculatorGivesTheAverageSpeed() {
		using var session = new Session();
		session.Type("2", "abc");
		session.ReadUntil("Bitte eine Zahl eingeben.");
		// 10 km/h is 15 km over 90 minutes (1.5 h).
		session.Type("90", "15");
		session.ReadUntil("10 km/h");
	}

	[Fact]
	public void NumberFillerListsTheRangeAndRejectsAReversedPair() {
		using var session = new Session();
		session.Type("3", "3", "7");
		session.ReadUntil("Alle Zahlen zwischen den Zahlen sind: 3, 4, 5, 6, 7");
		session.Type("q", "3", "7", "3");
		session.ReadUntil("Die erste Zahl muss kleiner sein als die zweite Zahl!");
		// The range ends at int.MaxValue, so the listing must stop there without overflowing.
		session.Type("q", "3", "2147483646", "2147483647");
		session.ReadUntil("Alle Zahlen zwischen den Zahlen sind: 2147483646, 2147483647");
	}

	// Lays its own shortcut and a plain file in the Start Menu folder that stubs/start-menu.sh
	// stands in for (root is needed for /ProgramData), and the Windows-named link beside the program.
	[Fact]
	public void OpenMe2OpenAllStartsEachShortcutAndReportsWhatItCannotStart() {
		const string programs = "/ProgramData/Microsoft/Windows/Start Menu/Programs";
		const string windowsName = @"C:\ProgramData\Microsoft\Windows\Start Menu\Programs";
		string? laid = null; // the topmost folder the test lays, deleted at its end
		// Walks up from the Programs folder to the first one that exists, so laid is the highest
		// missing folder, or null if none was missing.
		for (var folder = programs; !Directory.Exists(folder); folder = Path.GetDirectoryName(folder)!)
			laid = folder;
		var workingDirectory = Directory.CreateTempSubdirectory().FullName;
		var name = "Test" + Guid.NewGuid().ToString("N");
		var marker = Path.Combine(workingDirectory, "marker");
		var shortcut = $"{programs}/{name}.lnk";
		var plain = $"{programs}/{name}-plain.txt";
		Directory.CreateDirectory(programs);
		// The shortcut is a shell script that creates the marker, made executable below so
		// starting it runs.
		File.WriteAllText(shortcut, $"#!/bin/sh\ntouch '{marker}'\n");
		File.SetUnixFileMode(shortcut, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
		File.WriteAllText(plain, "not a program");
		// On Linux the backslash path is one file name, so this link is what the program's Windows
		// path opens.
		Directory.CreateSymbolicLink(Path.Combine(workingDirectory, windowsName), programs);
		try {
			using var session = new Session(workingDirectory);
			session.Type("4", "q");
			var shown = session.ReadUntil(Invalid);
			// The shortcut is reported without ".lnk", while the plain file keeps its extension.
			Assert.Contains($"{windowsName}/{name} wird ausgeführt...", shown);
			Assert.Contains($"FEHLER; {windowsName}/{name}-plain.txt konnte aufgrund eines unbekannten Fehlers nicht gestartet.", shown);
			// The script runs in its own process, so the marker is polled for.
			Assert.True(SpinWait.SpinUntil(() => File.Exists(marker), 10000), "the shortcut did not run");
		} finally {
			File.Delete(shortcut);
			File.Delete(plain);
			if (laid != null)
				Directory.Delete(laid, true);
			Directory.Delete(workingDirectory, true);
		}
	}

	[Fact]
	public void SortiererSkipsBadInputAndSortsOnAnEmptyLine() {
		using var session = new Session();
		// "x" is rejected, and the empty line then ends the input.
		session.Type("5", "5", "-2", "x");
		session.ReadUntil(NotANumber);
		session.Type("9", "");
		session.ReadUntil("Die sortierten Zahlen sind:");
		session.ReadUntil("-2, 5, 9");
	}
}
