using System;

// Starts the game with its loading scene, then runs one typed command a line until input ends.
Host.Start("LoadingScene");
for (string line; (line = Console.ReadLine()) != null;)
	Host.Run(line);
