/*
 * Windows Forms helpers for picking and reading an image file, extracting a zip package over an
 * existing folder, freeing a picture box's bitmap, parsing numbers typed with either decimal
 * separator, and converting lengths between metric and imperial units. The parsing and conversion
 * methods only compute values; OpenImageFile shows dialogs and ExtractReplacing writes to disk.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace VirtualShootingRange
{
    public static class WinSupport
    {
        /// <summary>
        /// Returns null with fileName left empty when the user cancels. On any error it shows the
        /// message and returns null.
        /// </summary>
        public static byte[] OpenImageFile(string path, out string fileName)
        {
            byte[] fileArray = null;
            fileName = string.Empty;
            try
            {
                using OpenFileDialog FileDialog = new OpenFileDialog();
                FileDialog.InitialDirectory = path;
                FileDialog.Multiselect = false;
                FileDialog.CheckFileExists = true;
                FileDialog.Filter = "Image Files(*.JPG;*.JPEG;*.PNG)|*.JPG;*.JPEG;*.PNG|All files (*.*)|*.*";
                FileDialog.FilterIndex = 0;

                if (FileDialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = FileDialog.FileName;
                    fileArray = File.ReadAllBytes(FileDialog.FileName);
                }

                return fileArray;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Extracts the package into the folder, replacing the files of an earlier copy, which
        /// ZipFile.ExtractToDirectory refuses. As there, no entry may land outside the folder.
        /// </summary>
        public static void ExtractReplacing(string zipFile, string folder)
        {
            // The trailing separator stops a sibling folder whose name merely begins with the same
            // text from passing the prefix check.
            string root = Path.GetFullPath(folder + Path.DirectorySeparatorChar);
            using (ZipArchive archive = ZipFile.OpenRead(zipFile))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string path = Path.GetFullPath(Path.Combine(root, entry.FullName));
                    if (!path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                        throw new IOException($"Extracting {entry.FullName} would write outside {folder}");
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    // An entry with an empty Name is a folder, so only its directory is created.
                    // File entries overwrite existing files.
                    if (entry.Name.Length > 0)
                        entry.ExtractToFile(path, true);
                }
            }
        }

        public static void ClearPictureBoxImage(PictureBox p)
        {
            if (p.Image != null)
            {
                System.Drawing.Bitmap b = p.Image as System.Drawing.Bitmap;
                // The image is detached before it is disposed, so the control never paints a
                // disposed bitmap.
                p.Image = null;
                b.Dispose();
            }
        }
        public static float StringToPoint5Float(string value, int dec = 2)
        {
            // Rounds to the nearest half. For example, "2.3" gives 4.6, which rounds to 5 and
            // halves to 2.5; "2.25" gives 4.5, which rounds away from zero to 5, so also 2.5.
            return (float)(Math.Round(StringToFloat(value, dec) * 2, MidpointRounding.AwayFromZero) / 2);
        }

        public static float StringToFloat(string value, int dec = 2)
        {
            float sgValue = 0;
            bool valError = false;

            // No group separators: "2.5" in a culture with a decimal comma goes to the fallback
            // instead of reading as 25.
            if (!float.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out sgValue)) //convert from invariant culture
            {
                // Tries the other decimal separator: in a decimal-comma culture, "2.5" becomes
                // "2,5" and parses as 2.5. A null value fails the first parse and then throws at
                // Contains.
                if (value.Contains(","))
                {
                    value = value.Replace(',', '.');
                }
                else if (value.Contains("."))
                {
                    value = value.Replace('.', ',');
                }

                valError = true;
            }

            // Only a second failure throws; a value that parsed the first time skips this check.
            if (valError && !float.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out sgValue)) //convert from c
            {
                throw new Exception("String value Error");
            }

            // The result is rounded to dec places, with halves rounded away from zero.
            return (float)Math.Round(sgValue, dec, MidpointRounding.AwayFromZero);
        }

        public static float CmToInches(float valueInCm)
        {
            // Converts through millimetres: 2.54 cm becomes 25.4 mm, which is 1 inch.
            return MillimeterToInch(valueInCm * 10);
        }

        public static float InchToCm(float valueInInch)
        {
            // The only conversion here that rounds, to two decimal places.
            return (float)Math.Round(valueInInch * 2.54f, 2);
        }

        public static float InchToMillimeter(float valueInInch)
        {
            return valueInInch * 25.4f;
        }

        public static float YardToMillimeter(float valueInYard)
        {
            // A yard is 91.44 cm, and times 10 that is 914.4 mm.
            return valueInYard * 91.44f * 10;
        }

        public static float MillimeterToInch(float valueInMm)
        {
            return valueInMm / 25.4f;
        }
    }
}
