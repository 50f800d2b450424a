// The start: the example does Unity's part. It loads "menu", then takes one command a line from standard
// input and prints the screen after each.
using System;

Host host = new Host();
Console.WriteLine(host.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
	Console.WriteLine("> " + line);
	host.Do(line);
	Console.WriteLine(host.Screen());
}
