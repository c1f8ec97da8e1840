using System;

namespace Host
{
    /// <summary>
    /// Starts the game at its main menu, prints the screen, then runs the commands read from
    /// standard input, one a line, echoing each and printing what it answers.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var host = new GameHost();
            Console.WriteLine(GameHost.Help);
            Console.Write(host.Show());
            string line;
            while (!host.Quit && (line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#"))
                {
                    Console.WriteLine("> " + line.Trim());
                }
                var answer = host.Run(line);
                if (answer.Length > 0)
                {
                    Console.WriteLine(answer.TrimEnd('\n'));
                }
            }
        }
    }
}
