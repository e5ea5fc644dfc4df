using System;

public static class Program
{
	public static void Main()
	{
		Scene scene = new Scene();
		string line;
		while ((line = Console.ReadLine()) != null && line != "quit")
		{
			try
			{
				scene.Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			Console.Write(scene.Print());
		}
	}
}
