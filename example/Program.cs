using System;

// Starts the game at Screen_Init and plays the lines read from standard input.
var host = new Host();
host.Do("wait 1.2");
string line;
while (!host.Quit && (line = Console.ReadLine()) != null)
{
    if (Console.IsInputRedirected) Console.WriteLine("> " + line);
    host.Do(line);
}
