/*
 * Builds a real frmMain with every TelmelinGlobal string path moved into a private temporary
 * folder, and gives tests reflection access to private members. The constructor rewrites the paths
 * and starts the StartUpTests service on a free local port. It then creates and shows the window
 * under AccountTests.CloseDialogs and kills the service. Dispose closes the window the same way
 * and removes the folder. Call, Field and SetField look up non-public instance members only, so a
 * wrong name, or a public or static member, throws.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using AlraDor.API;

namespace VirtualShootingRange.Tests
{
    /// <summary>
    /// A main window started as the program starts it (web-service stand-in running, the
    /// program's files in a temporary folder), for the tests of its hit handling, debug console
    /// and update check; and reflection access to private members.
    /// </summary>
    internal sealed class MainWindow : IDisposable
    {
        private readonly string mFolder = Path.Combine(Path.GetTempPath(), "vsr-main-" + Guid.NewGuid().ToString("N"));

        internal frmMain Main { get; private set; }

        internal MainWindow()
        {
            Directory.CreateDirectory(mFolder);
            // Both roots are read before the loop rewrites the fields they come from; a second
            // window therefore replaces the first window's folder with its own.
            string appData = TelmelinGlobal.AppDataFolder;
            string appFolder = TelmelinGlobal.ApplicationFolder;
            string bin = Path.GetDirectoryName(typeof(MainWindow).Assembly.Location);
            foreach (FieldInfo f in typeof(TelmelinGlobal).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(string)))
            {
                // Each public static string field has the app-data root replaced by the temporary
                // folder and the application root by the test binaries folder.
                f.SetValue(null, ((string)f.GetValue(null)).Replace(appData, mFolder).Replace(appFolder, bin));
            }
            // The variable points at this window's folder while the window lives, and Dispose
            // clears it.
            Environment.SetEnvironmentVariable("PYLON_STANDIN_FOLDERS", mFolder);
            int port = StartUpTests.FreePort();
            // Web calls go to the local service on the chosen port.
            URIBuilder.BaseAddress = $"http://127.0.0.1:{port}/";
            using (Process service = StartUpTests.StartService(port))
            {
                try
                {
                    // The window is created and shown inside CloseDialogs so dialogs raised during
                    // startup are closed and do not block the test.
                    AccountTests.CloseDialogs(() =>
                    {
                        Main = new frmMain();
                        Main.Show();
                    });
                }
                finally
                {
                    // The service runs only during startup and is killed even if building the
                    // window throws.
                    service.Kill();
                }
            }
        }

        public void Dispose()
        {
            AccountTests.CloseDialogs(() => Main.Dispose());
            Environment.SetEnvironmentVariable("PYLON_STANDIN_FOLDERS", null);
            Directory.Delete(mFolder, true);
        }

        internal static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        internal static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        internal static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }
    }
}
