// Starts the game in the host: one command a line on standard input, until its end or Exit.
using System;
using UnityEngine;

PlayerPrefs.path = Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "PlayerPrefs.txt";
var host = new Host ();
string linea;
while (!host.ended && (linea = Console.ReadLine ()) != null) {
	Console.Write (host.Run (linea));
}
