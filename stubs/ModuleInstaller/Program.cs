// Stand-in for the vendor's module installer program (Install/Module/ModuleInstaller.exe beside
// the program). It takes the hand-overs the program sends: the quoted path of a file encrypted
// with HiSecurity's default key holding MODULE, UNINSTMODULE or CAMERA fields joined by '*', or the
// plain "UPDATE*program folder*file*version" argument of a program update. Every hand-over is
// recorded in ModuleInstaller.log in the temp folder.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using AlraDor.Security;

namespace ModuleInstaller
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            try
            {
                string arg = args.Length > 0 ? args[0] : string.Empty;
                if (arg.StartsWith("UPDATE*"))
                {
                    // The update installer only records what it was asked to do.
                    Log(arg);
                    return 0;
                }
                return Run(HiSecurity.ReadEncryptedDataDefault(arg).Split('*'));
            }
            catch (Exception e)
            {
                Log("Error: " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Exit codes: 1 installed (result file holds the installed path), 2 uninstalled, 0 nothing
        /// done.
        /// </summary>
        private static int Run(string[] f)
        {
            Log(string.Join("*", f));
            if (f[0] == "CAMERA")
            {
                // No camera drivers are installed on this machine.
                return 0;
            }
            if (f[0] == "UNINSTMODULE")
            {
                if (Directory.Exists(f[5]))
                    Directory.Delete(f[5], true);
                return 2;
            }
            if (f[0] == "MODULE")
            {
                // Install (1) unpacks into a new folder in the modules folder; update (2) into the
                // installed path.
                string target = f[1] == "2" ? f[5] : Path.Combine(f[5], f[6]);
                string package = Path.GetTempFileName();
                using (var client = new WebClient())
                    client.DownloadFile(f[7], package);
                if (Directory.Exists(target))
                    Directory.Delete(target, true);
                ZipFile.ExtractToDirectory(package, target);
                File.Delete(package);
                HiSecurity.SaveEncryptedDataDefault(f[9], target);
                Log("Installed " + f[3] + " " + f[4] + " in " + target);
                return 1;
            }
            return 0;
        }

        private static void Log(string text)
        {
            Console.WriteLine(text);
            File.AppendAllText(Path.Combine(Path.GetTempPath(), "ModuleInstaller.log"), DateTime.Now + " " + text + Environment.NewLine);
        }
    }
}
