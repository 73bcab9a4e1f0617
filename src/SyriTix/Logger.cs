/*
 * Appends each message plus a newline to a fixed log file, opening the file on every call.
 */
namespace SyriTix
{
    using System.IO;

    internal class Logger
    {
        private const string path = "d:\\log.log";

        public static void info(string msg) {
            File.AppendAllText(path, msg + "\n");
        }

        public static void info(bool msg) {
            File.AppendAllText(path, msg.ToString() + "\n");
        }
    }
}
