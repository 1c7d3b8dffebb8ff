// Stand-in for ROMUpdateUtility.exe, the phone maker's ROM flasher, which needs a phone. It
// prints the folder it runs in, where the real tool reads its ROM image, and each file's size.
using System;
using System.IO;

namespace ROMUpdateUtility {
    class Program {
        static void Main(string[] args) {
            string folder = Directory.GetCurrentDirectory();
            Console.WriteLine(folder);
            foreach (string file in Directory.GetFiles(folder)) {
                Console.WriteLine(Path.GetFileName(file) + " " + new FileInfo(file).Length);
            }
        }
    }
}
