/*
 * Keeps a table of installed modules keyed by product ID and stores it in an encrypted data file.
 * SetDataFilePath must be called first: it records the path and merges the file's records into
 * Modules. Callers then add or remove entries as products are installed, and CloseManager writes
 * the whole table back. In the file, each record's fields are joined by '#', records are joined by
 * '*', and the joined text is encrypted and stored as ASCII bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using AlraDor;
using AlraDor.Security;
using AlraDor.API;



namespace VirtualShootingRange
{
    public static class HiModuleManager
    {
        static string _DataFilePath = string.Empty;
        /// <summary>
        /// Shared static state; LoadData adds only IDs not already present, so calling
        /// SetDataFilePath again keeps the entries already in memory.
        /// </summary>
        public static Dictionary<int, ModuleInfo> Modules = new Dictionary<int, ModuleInfo>();

        /// <summary>
        /// Must set a data file path before using any method from this class
        /// </summary>
        /// <param name="path">Absolute path of data file</param>
        public static void SetDataFilePath(string path)
        {
            _DataFilePath = path;
            LoadData();
        }

        /// <summary>
        /// Saves module data to DataFile
        /// </summary>
        /// <returns>Returns a successful status if saved; a failed status with the error message otherwise</returns>
        public static HiStatus CloseManager()
        {
            return SaveData();
        }

        public static bool IsInstalled(int moduleID)
        {
            // Unknown IDs count as not installed.
            if (!Modules.ContainsKey(moduleID))
                return false;
            
            return Modules[moduleID].Installed;
        }

        public static void AddModuleInstalledInfo(HiProduct p, string installedPath)
        {
            if(!Modules.ContainsKey(p.ID))
                Modules.Add(p.ID, new ModuleInfo());

            // An existing entry is overwritten field by field, so a reinstall updates its path,
            // version and executable in place.
            Modules[p.ID].ID = p.ID;
            Modules[p.ID].Installed = true;
            Modules[p.ID].InstallPath = installedPath;
            Modules[p.ID].Version = p.Version;
            // The executable path is the install folder plus the version's executable file name,
            // joined with a backslash.
            Modules[p.ID].ExecutablePath = installedPath + "\\" + p.VersionInfo.ExecutableFile;
        }

        public static void RemoveInstalledModule(int idProduct)
        {
            if (Modules.ContainsKey(idProduct))
            {
                Modules[idProduct] = null;
                Modules.Remove(idProduct);
            }
        }

        /// <summary>
        /// Returns an empty string for unknown IDs.
        /// </summary>
        public static string GetInstalledPath(int idProduct)
        {
            if (Modules.ContainsKey(idProduct))
            {
                return Modules[idProduct].InstallPath;
            }
            else
                return string.Empty;
        }

        private static void LoadData()
        {
            // Any failure, including a malformed record, is thrown on. Records parsed before it
            // stay loaded, and the path is cleared so that SaveData cannot overwrite the file.
            try
            {
                if (File.Exists(_DataFilePath))
                {
                    byte[] fromData = File.ReadAllBytes(_DataFilePath);
                    
                    string decryptData = HiSecurity.DecryptStringCryptoKey(Encoding.ASCII.GetString(fromData));
                    string[] allData = decryptData.Split('*');

                    foreach (string str in allData)
                    {
                        // The saved text begins with '*', so the first split entry is empty and is
                        // skipped here.
                        if (str.Trim().Length == 0) continue;                        
                        
                        ModuleInfo mod = new ModuleInfo(str);

                        // The first record for an ID wins, and IDs already in memory are not
                        // replaced.
                        if (!Modules.ContainsKey(mod.ID))
                            Modules.Add(mod.ID, mod);
                    }                    
                }
            }
            catch (Exception e)
            {
                _DataFilePath = string.Empty;
                throw new Exception("Reading Module Data Error.\r\n" + e.Message, e);
            }

            return;
        }

        private static HiStatus SaveData()
        {
            try
            {
                string strData = string.Empty;
                // Each record is prefixed with '*'; for example, two modules give "*r1*r2".
                foreach (ModuleInfo mod in Modules.Values)
                {
                    strData += "*" + mod.GetInfoString();
                }

                byte[] result = Encoding.ASCII.GetBytes(HiSecurity.EncryptStringCryptoKey(strData));

                // After a failed load the path is empty, so File.WriteAllBytes throws and the
                // failure comes back as a status rather than an exception.
                File.WriteAllBytes(_DataFilePath, result);

                return new HiStatus(true, "Success");
            }
            catch (Exception e)
            {
                return new HiStatus(false, e.Message);
            }

        }

    }
    public class ModuleInfo
    {
        public int ID { get; set; }
        public bool Installed { get; set; }
        public int VersionID { get; set; }

        public string InstallPath { get; set; } = string.Empty;
        public string ExecutablePath { get; set; } = string.Empty;
        public string Version { get; set; } = string.Empty;

        public ModuleInfo()
        {            
        }

        public ModuleInfo(string infoString)
        {
            // Expects six '#'-separated fields in the order GetInfoString writes them; fewer
            // fields or bad numbers throw, and LoadData turns that into a load failure.
            string[] arr = infoString.Split('#');

            ID = int.Parse(arr[0]);
            Installed = bool.Parse(arr[1]);
            InstallPath = arr[2].Trim();
            ExecutablePath = arr[3].Trim();
            Version = arr[4].Trim();
            VersionID = int.Parse(arr[5]);
        }
        
        public string GetInfoString()
        {
            // Fields are trimmed both on write and on read.
            return $"{ID}#{Installed}#{InstallPath.Trim()}#{ExecutablePath.Trim()}#{Version.Trim()}#{VersionID}";
        }
    }
}
