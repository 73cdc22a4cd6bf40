// Stand-in for the Google Reader, Twitter and TinyURL services: starts StandInServer.
// Usage: mono ReaderStub.exe PORT DATA_FILE
namespace ReaderStub
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            StandInServer server = new StandInServer(int.Parse(args[0]), args[1]);
            server.Start();
            System.Console.WriteLine("Stand-in server on " + server.address + "; Ctrl+C stops it.");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
