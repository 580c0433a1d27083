// The start program: loads scene Main, then reads commands from a file (first argument) or from
// standard input, one a line; see README.md for the commands.
using System;
using System.IO;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var session = new Session(Console.Out);
            session.Start();
            TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (!line.StartsWith("#")) Console.WriteLine("> " + line);
                try
                {
                    if (!session.Run(line)) break;
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
            SelfAdServer.Stop();
            return 0;
        }
    }
}
