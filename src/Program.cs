/*
 * Copies every embedded manifest resource into the running assembly's directory, dropping the
 * resource-name prefix to form each file name, then starts the extracted ROMUpdateUtility.exe
 * there and waits for it. Afterwards it deletes each extracted file and ignores individual delete
 * failures. Any extraction or launch error goes to standard error, sets exit code 1 and skips
 * cleanup.
 */
using System;
using System.Reflection;
using System.IO;
using System.Diagnostics;

namespace DiamonCustomRUU {
    class Program {
        private static Assembly _assembly = null;
        private static Stream _stream = null;
        private static FileStream _writeStream = null;

        private static string _extractPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        static void Main(string[] args) {

            try {
                _assembly = Assembly.GetExecutingAssembly();
                foreach (string item in _assembly.GetManifestResourceNames()) {
                    _stream = _assembly.GetManifestResourceStream(item);
                    // Example: "DiamonCustomRUU.Resources.ROMUpdateUtility.exe" becomes
                    // "<dir>\ROMUpdateUtility.exe"; FileMode.Create overwrites an existing file.
                    _writeStream = new FileStream(_extractPath + @"\" + item.Replace("DiamonCustomRUU.Resources.", ""), FileMode.Create, FileAccess.Write);
                    ReadWriteStream(_stream, _writeStream);
                }
                RunProgram();

                foreach (string item in _assembly.GetManifestResourceNames()) {
                    try {
                        DeleteTempFiles(_extractPath + @"\" + item.Replace("DiamonCustomRUU.Resources.", ""));
                    }
                    catch { }
                }
            }
            catch (Exception e) {
                Console.Error.WriteLine(e.Message);
                Environment.ExitCode = 1;
            }
        }

        private static void RunProgram() {
            Process p = new Process();
            p.StartInfo.FileName = _extractPath + @"\ROMUpdateUtility.exe";
            p.StartInfo.WorkingDirectory = _extractPath;
            p.Start();
            // Blocking keeps the extracted files on disk until the updater ends.
            p.WaitForExit();
        }

        private static void DeleteTempFiles(string filename) {
            File.Delete(filename);
        }

        private static void ReadWriteStream(Stream readStream, Stream writeStream) {
            int Length = 256;
            Byte[] buffer = new Byte[Length];
            int bytesRead = readStream.Read(buffer, 0, Length);

            // Copies 256-byte chunks until Read returns 0, then closes both streams.
            while (bytesRead > 0) {
                writeStream.Write(buffer, 0, bytesRead);
                bytesRead = readStream.Read(buffer, 0, Length);
            }
            readStream.Close();
            writeStream.Close();
        }
    }
}
