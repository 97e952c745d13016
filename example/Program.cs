// The start: loads the first scene and plays the typed input from standard input, one line at a
// time, until it ends or the game quits. See README.md for the commands.
public static class Program
{
	public static void Main()
	{
		Session.Start();
		Session.Run(System.Console.In);
	}
}
