/*
 * A console menu that loops forever, reads a tool name or its digit, and runs one of five small
 * interactive tools: an integer calculator, an average-speed calculator, a range lister, a
 * launcher for every top-level Start Menu entry, and a number sorter. Each chosen tool is preceded
 * by Start, which pauses and clears the screen, and by a background task that animates the window
 * title while the tool reads input. Every tool ends by waiting for a key press and then returns to
 * Main, which clears the screen and shows the menu again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MultiConsole {
	class Program {
		static void Main(string[] args) {
			// There is no exit condition, so the program only ends when the process is closed;
			// each pass shows the menu once and stays until a tool has run.
			while (true) {
				Console.Clear();
				Console.Title = "MultiConsole";
				// Reset on every outer pass so the inner prompt repeats until one of the five
				// branches sets it.
				var shouldWhileLoopEnd = false;
				while (!shouldWhileLoopEnd) {

					// Frage den User welches Programm er starten will.
					Console.WriteLine("Welches Programm möchtest du ausführen? Bitte schreibe (alles kleingeschrieben) 'Calculator', 'kmCalculator', 'NumberFiller', 'OpenMe2OpenAll' oder 'Sortierer' um eins auszuwählen (1, 2, 3, 4, 5 kann auch benutzt werden).");
					// The comparisons below are exact and case-sensitive, so "Calculator" with a
					// capital matches no branch; only the lowercase names or the digits 1 to 5 are
					// accepted.
					var choice = Console.ReadLine();

					// Als nächstes prüfen wir was der User eingegeben hat und solange er keines angibt,
					// ist die innere While-Schleife aktiv und fragt den User wiederholt.

					#region Calculator

					if (choice == "calculator" | choice == "1") {
						// The flag is set before the tool runs, so when the tool returns the inner
						// loop ends and the outer loop redraws the menu.
						shouldWhileLoopEnd = true;
						Start();
						Console.WriteLine("Hallo, ich bin ein Rechner. Also fangen wir doch gleich an!");
						Console.WriteLine("Was ist die erste zahl?");
						// The task is not awaited, so the title spells the name out in 300 ms
						// steps and then blinks it twice while Calculator is already reading
						// input.
						Task.Run(() => {
							Console.Title = "C"; Thread.Sleep(300);
							Console.Title = "Ca"; Thread.Sleep(300);
							Console.Title = "Cal"; Thread.Sleep(300);
							Console.Title = "Calc"; Thread.Sleep(300);
							Console.Title = "Calcu"; Thread.Sleep(300);
							Console.Title = "Calcul"; Thread.Sleep(300);
							Console.Title = "Calcula"; Thread.Sleep(300);
							Console.Title = "Calculat"; Thread.Sleep(300);
							Console.Title = "Calculato"; Thread.Sleep(300);
							Console.Title = "Calculator"; Thread.Sleep(500);
							Console.Title = ""; Thread.Sleep(400);
							Console.Title = "Calculator"; Thread.Sleep(400);
							Console.Title = ""; Thread.Sleep(400);
							Console.Title = "Calculator";
						});
						// The first prompt is printed before this call, after Start has cleared
						// the screen, so Calculator itself begins by reading the first number.
						Calculator();

					}

					#endregion Calculator

					#region kmCalculator    

					if (choice == "kmcalculator" | choice == "2") {
						shouldWhileLoopEnd = true;
						Start();
						Task.Run(() => {
							Console.Title = "k"; Thread.Sleep(300);
							Console.Title = "km"; Thread.Sleep(300);
							Console.Title = "kmC"; Thread.Sleep(300);
							Console.Title = "kmCa"; Thread.Sleep(300);
							Console.Title = "kmCal"; Thread.Sleep(300);
							Console.Title = "kmCalc"; Thread.Sleep(300);
							Console.Title = "kmCalcu"; Thread.Sleep(300);
							Console.Title = "kmCalcul"; Thread.Sleep(300);
							Console.Title = "kmCalcula"; Thread.Sleep(300);
							Console.Title = "kmCalculat"; Thread.Sleep(300);
							Console.Title = "kmCalculato"; Thread.Sleep(300);
							Console.Title = "kmCalculator"; Thread.Sleep(500);
							Console.Title = ""; Thread.Sleep(400);
							Console.Title = "kmCalculator"; Thread.Sleep(400);
							Console.Title = ""; Thread.Sleep(400);
							Console.Title = "kmCalculator";
						});
						kmCalculator();
					}
					#endregion kmCalculator

					#region Numberfiller     

					if (choice == "numberfiller" | choice == "3") {
						shouldWhileLoopEnd = true;
						Start();
						Task.Run(() => {
							Console.Title = "N"; Thread.Sleep(300);
							Console.Title = "Nu"; Thread.Sleep(300);
							Console.Title = "Num"; Thread.Sleep(300);
							Console.Title = "Numb"; Thread.Sleep(300);
							Console.Title = "Numbe"; Thread.Sleep(300);
							Console.Title = "Number"; Thread.Sleep(300);
							Console.Title = "NumberF"; Thread.Sleep(300);
							Console.Title = "NumberFi"; Thread.Sleep(300);
							Console.Title = "NumberFil"; Thread.Sleep(300);
							Console.Title = "NumberFill"; Thread.Sleep(300);
							Console.Title = "NumberFille"; Thread.Sleep(300);
							Console.Title = "NumberFiller"; Thread.Sleep(500);
							Console.Title = ""; Thread.Sleep(400);
							Console.Title = "NumberFiller"; Thread.Sleep(400);
							Console.Title = ""; Thread.Sleep(400);
							Console.Title = "NumberFiller";
						});
						NumberFiller();
					}

					#endregion Numberfiller  

					#region OpenMe2OpenAll   

					if (choice == "openme2openall" | choice == "4") {
						shouldWhileLoopEnd = true;
						Start();
						Task.Run(() => {
							Console.Title = "O"; Thread.Sleep(300);
							Console.Title = "Op"; Thread.Sleep(300);
							Console.Title = "Ope"; Thread.Sleep(300);
							Console.Title = "Open"; Thread.Sleep(300);
							Console.Title = "OpenM"; Thread.Sleep(300);
							Console.Title = "OpenMe"; Thread.Sleep(300);
							Console.Title = "OpenMe2"; Thread.Sleep(300);
							Console.Title = "OpenMe2O"; Thread.Sleep(300);
							Console.Title = "OpenMe2Ope"; Thread.Sleep(300);
							Console.Title = "OpenMe2Open"; Thread.Sleep(300);
							Console.Title = "OpenMe2OpenA"; Thread.Sleep(300);
							Console.Title = "OpenMe2OpenAl"; Thread.Sleep(300);
							Console.Title = "OpenMe2OpenAll"; Thread.Sleep(500);
							Console.Title = ""; Thread.Sleep(400);
							Console.Title = "OpenMe2OpenAll"; Thread.Sleep(400);
							Console.Title = ""; Thread.Sleep(400);
							Console.Title = "OpenMe2OpenAll";
						});
						OpenMe2OpenAll();
					}

					#endregion OpenMe2OpenAll

					#region Sortierer

					if (choice == "sortierer" | choice == "5") {
						shouldWhileLoopEnd = true;
						Start();
						Task.Run(() => {
							Console.Title = "S"; Thread.Sleep(300);
							Console.Title = "So"; Thread.Sleep(300);
							Console.Title = "Sor"; Thread.Sleep(300);
							Console.Title = "Sort"; Thread.Sleep(300);
							Console.Title = "Sorti"; Thread.Sleep(300);
							Console.Title = "Sortie"; Thread.Sleep(300);
							Console.Title = "Sortier"; Thread.Sleep(300);
							Console.Title = "Sortiere"; Thread.Sleep(300);
							Console.Title = "Sortierer"; Thread.Sleep(500);
							Console.Title = ""; Thread.Sleep(400);
							Console.Title = "Sortierer"; Thread.Sleep(400);
							Console.Title = ""; Thread.Sleep(400);
							Console.Title = "Sortierer";
						});
						Console.Title = "Sortierer";
						Sortierer();
					}

					#endregion Sortierer

					// Reached only when no branch matched, for example for "6" or "Sortierer" with
					// a capital.
					if (!shouldWhileLoopEnd)
						Console.WriteLine("Du hast kein valides Programm angegeben. Versuche es nochmal zuschreiben ohne Großbuchstaben zu nutzen.");
				}
			}
		}

		/// <summary>
		/// Prints a notice, waits half a second and clears the console, so each tool starts on an
		/// empty screen.
		/// </summary>
		private static void Start() {
			Console.WriteLine("Programm wird gestartet in...");
			Thread.Sleep(500);
			Console.Clear();
		}

		#region Calculator
		/// <summary>
		/// Reads two integers and an operator word or symbol, prints one result, then waits for a
		/// key.
		/// </summary>
		private static void Calculator() {
			bool validInput1 = false;
			string input = string.Empty;
			// Repeats until the line parses as an int; the parsed value is discarded here and
			// parsed again once both numbers are known.
			while (!validInput1) {
				input = Console.ReadLine();
				bool isInt = int.TryParse(input, out _);
				if (!isInt) {
					Console.WriteLine("Bitte gebe eine richtige Zahl an!");
				} else {

					validInput1 = true;
				}
			}

			Console.WriteLine("Ok, und die zweite Zahl?");

			bool validInput2 = false;
			string input2 = string.Empty;
			while (!validInput2) {
				input2 = Console.ReadLine();
				bool isInt = int.TryParse(input2, out _);
				if (!isInt) {
					Console.WriteLine("Bitte gebe eine richtige Zahl an!");
					// Skips the calculation for this pass so the loop reads the second number
					// again; after a valid number the calculation runs within the same pass and
					// the loop ends.
					continue;
				} else {
					validInput2 = true;
				}


				// Both strings are known to parse by now: input passed TryParse in the first
				// loop, input2 just above.
				long inputInt = int.Parse(input);
				long input2Int = int.Parse(input2);
				// Controls the operator prompt, which repeats until one of the eight accepted
				// tokens is entered; anything else shows the prompt again.
				bool isValid = false;

				Console.WriteLine("Die erste Zahl ist " + input + " und die zweite ist " + input2);

				while (!isValid) {
					Console.WriteLine("Schreibe \"plus\" , \"minus\" , \"mal\" oder \"teilen\" um die Zahlen addieren, subtrahieren, multiplizieren oder zu dividieren.");
					Console.WriteLine("(Tipp : Du kannst auch +, -, * oder / schreiben)");
					var rechenZeichen = Console.ReadLine();
					// Prints a line of spaces as a visual separator before the result.
					Console.WriteLine("                                                                                                                                ");

					// Each token has its own independent if; because all tokens differ, at most
					// one branch runs per input.
					if (rechenZeichen == "plus") {
						isValid = true;
						// Computed in long, so sums or products past int.MaxValue do not wrap.
						Console.WriteLine("Das Ergebnis lautet " + (inputInt + input2Int).ToString() + ".");
					}
					if (rechenZeichen == "+") {
						isValid = true;
						Console.WriteLine("Das Ergebnis lautet " + (inputInt + input2Int).ToString() + ".");
					}

					if (rechenZeichen == "minus") {
						isValid = true;
						Console.WriteLine("Das Ergebnis lautet " + (inputInt - input2Int).ToString() + ".");
					}
					if (rechenZeichen == "-") {
						isValid = true;
						Console.WriteLine("Das Ergebnis lautet " + (inputInt - input2Int).ToString() + ".");
					}

					if (rechenZeichen == "mal") {
						isValid = true;
						Console.WriteLine("Das Ergebnis lautet " + (inputInt * input2Int).ToString() + ".");
					}
					if (rechenZeichen == "*") {
						isValid = true;
						Console.WriteLine("Das Ergebnis lautet " + (inputInt * input2Int).ToString() + ".");
					}

					if (rechenZeichen == "teilen") {
						isValid = true;
						// Integer division drops the fraction toward zero (7 / 2 gives 3, -7 / 2
						// gives -3); a second number of 0 gets a message instead of a result.
						Console.WriteLine(input2Int == 0 ? "Durch 0 kann man nicht teilen." : "Das Ergebnis lautet " + (inputInt / input2Int).ToString() + ".");
					}
					if (rechenZeichen == "/") {
						isValid = true;
						Console.WriteLine(input2Int == 0 ? "Durch 0 kann man nicht teilen." : "Das Ergebnis lautet " + (inputInt / input2Int).ToString() + ".");
					}
				}
			}
			// Holds the result on screen until a key is pressed, after which Main clears it.
			Console.ReadKey();
		}
		#endregion Calculator
		#region kmCalculator    
		/// <summary>
		/// Reads a trip time in whole minutes and a distance in kilometres, then prints the average
		/// speed in km/h.
		/// </summary>
		private static void kmCalculator() {
			// kmCalculator
			double distance = 0;
			int time = 0;
			string t, d;
			// Shared by both input loops; the time loop leaves it true, so it must be false again
			// before the distance loop.
			bool validInput = false;

			// Frage wie lange man unterwegs war und speichere die Antwort.
			Console.WriteLine("Wie viel Minuten warst du weg?");
			while (!validInput) {
				t = Console.ReadLine();
				// validInput holds whether the current attempt is a number other than 0,
				// as the speed divides by the time; it is reset to false below so the second loop runs.
				validInput = int.TryParse(t, out time) && time != 0;
				if (!validInput) {
					Console.WriteLine("Bitte eine Zahl eingeben.");
				}
			}

			// Als nächstes, frage wie viele km man gelaufen ist und speichere auch dies.
			Console.WriteLine("Du warst " + time + " Minuten unterwegs. Wie viele Kilometer hast du zurückgelegt?");
			validInput = false;
			while (!validInput) {
				d = Console.ReadLine();
				// double.TryParse follows the current culture, so the decimal separator it accepts
				// depends on system settings; 0 and negative distances are accepted.
				validInput = double.TryParse(d, out distance);
				if (!validInput) {
					Console.WriteLine("Bitte eine Zahl eingeben.");
				}
			}

			// The speed value is printed on the next line, completing this sentence.
			Console.WriteLine("Du hast " + distance + " Kilometer zurückgelegt, warst " + time + " Minuten lang unterwegs und hast eine durchschnittliche Geschwindigkeit von: ");

			// Rechne die Sekunden und Meter um, damit man eine genauere antwort bekommt.
			double gesSeconds = time * 60;
			// Example: 30 minutes and 5 km give 1800 seconds and 5000 metres, about 2.78 m/s, and
			// times 3.6 about 10 km/h, printed unrounded; a negative time passes the check above
			// and gives a negative speed.
			double gesMeter = distance * 1000;

			// Gesamt ergibt, wie viele meter pro sekunde man zurück gelegt hat.
			double gesamt = gesMeter / gesSeconds;

			// Dann gebe aus wie schnell man ist
			Console.WriteLine(gesamt * 3.6 + " km/h");
			// Waits for a key before returning to the menu.
			Console.ReadKey();
		}
		#endregion kmCalculator

		#region NumberFiller
		/// <summary>
		/// Reads two integers and prints every integer from the first through the second inclusive,
		/// comma-separated.
		/// </summary>
		private static void NumberFiller() {
			Console.WriteLine("Gib mir zwei Numern und ich werde jede einzelne Zahl dazwischen aufschreiben.");

			Console.WriteLine("Was ist die erste Zahl?");
			bool validInput = false;
			int firstInput = 0;
			// The value is checked with TryParse and then parsed a second time with int.Parse,
			// which cannot throw at that point.
			while (!validInput) {
				var input = Console.ReadLine();

				bool isInt = int.TryParse(input, out var _ );
				if (!isInt) {
					Console.WriteLine("Bitte gebe eine richtige Zahl an!");
				} else {
					validInput = true;
					firstInput = int.Parse(input);
				}
			}
			Console.WriteLine("Was ist die zweite Zahl?");

			bool validInput2 = false;
			int secondInput = 0;
			while (!validInput2) {
				var input2 = Console.ReadLine();

				bool isInt = int.TryParse(input2, out var _);
				if (!isInt) {
					Console.WriteLine("Bitte gebe eine richtige Zahl an!");
				} else {
					validInput2 = true;
					secondInput = int.Parse(input2);
				}

			}

			// Equal numbers are allowed and print just that number; only a first number larger
			// than the second is refused.
			if (firstInput > secondInput) {
				Console.WriteLine("Die erste Zahl muss kleiner sein als die zweite Zahl!");
				Console.ReadKey();
			} else {
				List<String> numbers = new List<string>();
				// i is a long, so it cannot wrap when secondInput is int.MaxValue.
				for (long i = firstInput; i <= secondInput; i++) {
					numbers.Add(i.ToString());
				}
				// Example: 3 and 6 collect "3", "4", "5", "6" and print "3, 4, 5, 6"; a wide range
				// builds a very long single line.
				string allInBetween = string.Join(", ", numbers);
				Console.WriteLine("Alle Zahlen zwischen den Zahlen sind: " + allInBetween);
				Console.ReadKey();
			}
		}
		#endregion NumberFiller

		#region OpenMe2OpenAll 
		/// <summary>
		/// Tries to open every file directly in the all-users Start Menu Programs folder and
		/// reports each name as started or failed.
		/// </summary>
		private static void OpenMe2OpenAll() {
			string path = @"C:\ProgramData\Microsoft\Windows\Start Menu\Programs";

			// GetFiles lists only the top level of the folder, not subfolders.
			string[] fileEntries = Directory.GetFiles(path);

			// Each file has its own try, so a failing entry is reported and the loop continues
			// with the next one.
			foreach (string fileName in fileEntries) {
				try {
					// The display name drops the folder prefix and every ".lnk" in the name, so
					// "...\Programs\Foo.lnk" prints as "Foo".
					var trimmed = fileName.Replace(@"C:\ProgramData\Microsoft\Windows\Start Menu\Programs\", "");
					trimmed = trimmed.Replace(".lnk", "");
					// The full path is passed on, and the success message is printed only if
					// Process.Start returns without throwing.
					Process.Start(fileName);
					Console.WriteLine(trimmed + " wird ausgeführt...");
				}
				catch {
					// Builds the same trimmed name as the success path, for the error line.
					string error = fileName.Replace(@"C:\ProgramData\Microsoft\Windows\Start Menu\Programs\", "");
					error = error.Replace(".lnk", "");
					Console.WriteLine("FEHLER; " + error + " konnte aufgrund eines unbekannten Fehlers nicht gestartet.");
				}
			}

			Console.ReadKey();
		}
		#endregion OpenMe2OpenAll

		#region Sortierer
		/// <summary>
		/// Collects integers line by line until an empty line, then prints them sorted; no minimum
		/// count is enforced, so pressing Enter at once prints an empty list.
		/// </summary>
		static void Sortierer() {
			List<int> alleZahlen = new List<int>();
			Console.WriteLine("Bitte gebe mindestens 2 Zahlen ein und ich werde sie sortieren. Wenn du keine neuen Zahlen eingeben willst, drücke \"Enter\" Taste.");
			bool weiterEinlesen = true;
			while (weiterEinlesen) {
				// Null from the reader means the input has ended; any int, including 0 or a
				// duplicate, is kept.
				int? eingelesen = einlesenUndValidieren();
				if (eingelesen.HasValue) {
					alleZahlen.Add(eingelesen.Value);
				} else {
					weiterEinlesen = false;
					// Called only once, after input ends, with all numbers gathered so far.
					sortiereUndAusgebe(alleZahlen);
					// The loop ends right after this, so the cleared list is not used again.
					alleZahlen.Clear();
				}
			}

		}

		/// <summary>
		/// Sorts the caller's list in place, ascending; example: 5, -1, 3, 3 prints "-1, 3, 3, 5".
		/// </summary>
		static void sortiereUndAusgebe(List<int> alleZahlen) {
			// Sortiere die Zahlen
			alleZahlen.Sort();

			// Schreibe alle zahlen
			Console.WriteLine();
			Console.WriteLine("Die sortierten Zahlen sind:");
			Console.WriteLine();
			Console.WriteLine(String.Join(", ", alleZahlen));

			// warte auf einen Tastendruck
			Console.ReadKey();
		}

		/// <summary>
		/// Returns the next valid int, or null for an empty line or end of input; invalid text
		/// prints a hint and reads again without ending the input.
		/// </summary>
		static int? einlesenUndValidieren() {
			var inputString = string.Empty;
			var isValid = false;
			var inputInt = 0;
			while (!isValid) {
				inputString = Console.ReadLine();
				// Checked before parsing, so an empty line always stops input instead of being
				// reported as an invalid number.
				if (string.IsNullOrEmpty(inputString))
					return null;
				// int.TryParse with default settings accepts an optional sign and surrounding
				// spaces, so " -4 " is read as -4, while "4.5" or values beyond int range fail.
				isValid = int.TryParse(inputString, out inputInt);
				if (!isValid)
					Console.WriteLine("Bitte gebe eine richtige Zahl an!");
			}
			// Reached only after a successful parse, so inputInt holds the parsed value here.
			return inputInt;
		}
		#endregion Sortierer
	}
}
