namespace Lorvetor
{
	/// <summary>
	/// The main class.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main(string[] args)
		{
			if (args.Length > 0 && args[0] == "--console-test")
			{
				new ConsoleTest().Run();
				return;
			}
			using (Game1 game = new Game1())
			{
				game.Run();
			}
		}
	}
}
