using System;

namespace CDKEYVerifier.Example
{
    /// <summary>
    /// EMAIL prints the key that genkey makes; EMAIL KEY prints whether verify accepts KEY.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 1)
            {
                Console.WriteLine(CDKEYVerifier.genkey(args[0]));
                return 0;
            }
            if (args.Length == 2)
            {
                Console.WriteLine(CDKEYVerifier.verify(args[0], args[1]) ? "accepted" : "refused");
                return 0;
            }
            Console.Error.WriteLine("usage: EMAIL [KEY]");
            return 1;
        }
    }
}
