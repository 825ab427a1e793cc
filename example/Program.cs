// Starts the game and plays it from commands on standard input (see the README); after each command
// it prints the Canvas's active texts. It ends at the end of its input.
using System;

Host.Start();
Console.Write(Host.Texts());
string line;
while ((line = Console.ReadLine()) != null)
{
    if (line.Trim() == "")
        continue;
    Console.WriteLine("> " + line);
    string error = Host.Run(line);
    Console.Write(error != null ? error + Environment.NewLine : Host.Texts());
}
