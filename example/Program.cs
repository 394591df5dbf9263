// Reads commands from standard input, one a line, and runs a frame after each; an optional first
// argument seeds Random.
using System;

Host.Start(args.Length > 0 ? int.Parse(args[0]) : (int?)null);
string line;
while (!Host.quit && (line = Console.ReadLine()) != null) {
    string reply = Host.Do(line);
    if (reply != "") Console.WriteLine(reply);
}
