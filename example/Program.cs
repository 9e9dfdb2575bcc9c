using System;

namespace Example
{
    static class Program
    {
        /// <summary>
        /// Example.exe [ComNumber [WaitTimeOut]]: reads one bar-code and prints what InitRead returns.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bradaTro.BCReader reader = new bradaTro.BCReader();
            if (args.Length > 0)
            {
                reader.ComNumber = int.Parse(args[0]);
            }
            if (args.Length > 1)
            {
                reader.WaitTimeOut = int.Parse(args[1]);
            }
            Console.WriteLine(reader.InitRead());
        }
    }
}
