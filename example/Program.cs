// The host example's start: builds the scene, then runs one command a line from standard input
// until the input ends or the game calls Application.Quit. Run it from the repository root, where
// Assets/Resources is.
using System;

Host host = new Host(Console.Out);
string line;
while (!host.quit && (line = Console.ReadLine()) != null)
{
    host.run(line);
}
