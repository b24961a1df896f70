using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing.Imaging;
using AlraDor.Security;
using static AlraDor.Security.HiSecurity;

namespace LaserTrainingSystem
{
    /// <summary>
    /// A scenario file holds an ASCII length header, then the encrypted metadata, then the
    /// background image bytes followed by each target image.
    /// </summary>
    public class LtsScenario
    {
        public string Name { get; set; } = "ScenarioTest";

        public string Description { get; set; } = "ScenarioTestDescription";
        public Image BackgroundImageRaw { get; set; }
        public Image BackgroundImage { get; set; }
        private byte[] BackgroundImageArray { get; set; }
        public ImageFormat ScenarioImageFormat { get; set; }
        private string ImageName { get; set; }
        private string ImageExtension { get; set; }
        private string ImageFullPath { get; set; }
        public string ScenarioFullPath { get; set; }
        public List<LtsCustomTarget> ScenarioTargets = new List<LtsCustomTarget>();

        public CustomDrillTypeEnum CustomDrillType;
        public Guid DrillId;

        private const string FILE_EXTENSION = "hss";
        private const string TARGETSECTIONSPLIT = "$#TRG_#$";
        

        public LtsScenario()
        {

        }

        /// <summary>
        /// Only images close to 16:9 are accepted: the width/height ratio times 1000 must lie in
        /// 1750..1800, so 1920x1080 gives 1777.
        /// </summary>
        public void AddImage(string imgFullPath)
        {
            try
            {
                ImageFullPath = imgFullPath;
                ImageName = Path.GetFileNameWithoutExtension(imgFullPath);
                // Image.FromFile keeps the file locked until BackgroundImageRaw is disposed, which
                // Close does, or the aspect-ratio check when it rejects the image.
                BackgroundImageRaw = Image.FromFile(ImageFullPath);
                int ar = (int)((double)(BackgroundImageRaw.Width) / (double)(BackgroundImageRaw.Height) * 1000);
                if (ar > 1800 || ar < 1750)
                {
                    BackgroundImageRaw.Dispose();
                    BackgroundImageRaw = null;
                    throw new Exception("Image Aspect Ratio Error\r\nShould be 16:9");
                }
                ImageExtension = Path.GetExtension(imgFullPath).ToUpper();
                // The original file bytes are kept so the saved image is byte-identical to the
                // source.
                BackgroundImageArray = File.ReadAllBytes(ImageFullPath);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Contains and IndexOf use the target's equality, so a matching target replaces the stored
        /// one in place.
        /// </summary>
        public void AddOrUpdateTarget(LtsCustomTarget target, bool addAndSave = false)
        {
            if (ScenarioTargets.Contains(target))
            {
                int index = ScenarioTargets.IndexOf(target);
                ScenarioTargets[index] = target;
            }
            else
            {
                ScenarioTargets.Add(target);
            }
            if (addAndSave)
            {
                SaveScenario();
            }
        }

        public void DeleteTarget(LtsCustomTarget target, bool addAndSave = false)
        {
            if (ScenarioTargets.Contains(target))
            {
                ScenarioTargets.Remove(target);
            }
            target = null;
            if (addAndSave)
            {
                SaveScenario();
            }
        }


        public void ClearTargets(bool addAndSave = false)
        {
            ScenarioTargets.Clear();
            if (addAndSave)
            {
                SaveScenario();
            }
        }

        private void SaveScenario()
        {
            SaveScenario(ScenarioFullPath);
        }

        /// <summary>
        /// Requires AddImage or LoadScenario first; BackgroundImageArray must not be null.
        /// </summary>
        public void SaveScenario(string filePath)
        {
            int dataLength = 0;
            List<string> dataLenField = new List<string>();
            long totalImages = BackgroundImageArray.Length;

            // add target images to data
            long totalTargets = 0;
            byte[] targetsRaw = new byte[0];
            // In PrecisionTargets mode every target must be an LtsPrecisionTarget, or the foreach
            // cast throws.
            if(CustomDrillType == CustomDrillTypeEnum.PrecisionTargets)
            {
                dataLength = ScenarioTargets.Count;
                foreach(LtsPrecisionTarget tg in ScenarioTargets)
                {
                    totalTargets += tg.TargetImageSize;
                    // Each length is stored multiplied by 11 as 14 zero-padded digits; a 5000-byte
                    // image is written as 00000000055000. LoadScenario divides by 11.
                    dataLenField.Add((tg.TargetImageSize * 11).ToString().PadLeft(14, '0'));
                }
                // combine all image data into byte array
                targetsRaw = new byte[totalTargets];
                int position = 0;
                foreach (LtsPrecisionTarget tg in ScenarioTargets)
                {
                    // for each image array of byte data in list
                    Buffer.BlockCopy(tg.TargetImage, 0, targetsRaw, position, tg.TargetImage.Length);
                    position += tg.TargetImage.Length;
                }
            }

            // add image data info to top of header
            dataLenField.Insert(0, (BackgroundImageArray.Length * 11).ToString().PadLeft(14, '0'));

            // add targets size to image size
            totalImages += totalTargets;


            // get all image data into byte array
            byte[] imageDataBytes = new byte[totalImages];
            Buffer.BlockCopy(BackgroundImageArray, 0, imageDataBytes, 0, BackgroundImageArray.Length);
            Buffer.BlockCopy(targetsRaw, 0, imageDataBytes, BackgroundImageArray.Length, targetsRaw.Length);



            // combine all the arrays into 1 string
            string lengthArr = string.Empty;
            foreach (string s in dataLenField)
            {
                lengthArr += s;
            }
            // The count is padded to two digits; 100 or more targets widen the field, and
            // LoadScenario takes its width from the header. Example header: *02 followed by three
            // 14-digit fields and a closing *.
            string binaryDataHeader = '*'.ToString() + dataLength.ToString().PadLeft(2, '0') + lengthArr + '*'.ToString();

            // translate the string into bytes
            byte[] headerBytes = Encoding.ASCII.GetBytes(binaryDataHeader);

            // create scenario metadata
            string scenarioMetaData = CreateScenarioMetadata();
            // convert metadata to byte array
            byte[] metadataBytes = Encoding.ASCII.GetBytes(scenarioMetaData);



            // combine header and metadata
            byte[] resultingBytes = new byte[headerBytes.Length + metadataBytes.Length + totalImages];
            //first the header
            int dest = headerBytes.Length;
            Buffer.BlockCopy(headerBytes, 0, resultingBytes, 0, headerBytes.Length);
            // then the metadata
            Buffer.BlockCopy(metadataBytes, 0, resultingBytes, dest, metadataBytes.Length);
            // finally the images
            Buffer.BlockCopy(imageDataBytes, 0, resultingBytes, dest + metadataBytes.Length, imageDataBytes.Length);

            SaveData(resultingBytes, filePath);
        }

        private void SaveData(byte[] data, string filePath)
        { 
            File.WriteAllBytes(filePath, data);
        }

        #region Metadata *********************************************************************************************
        /// <summary>
        /// Fields are separated by |*|, and the target section follows the TARGETSECTIONSPLIT
        /// marker; SetScenarioMetadata reads them back by position, so the order must not change.
        /// </summary>
        private string CreateScenarioMetadata()
        {
            string separator = "|*|";
            StringBuilder sb = new StringBuilder(separator);
            sb.Append(Name + separator);
            sb.Append(Description + separator);
            sb.Append(((int)CustomDrillType).ToString() + separator);
            sb.Append(ImageName + separator);
            sb.Append(ImageFullPath + separator);
            sb.Append(ImageExtension + separator);
            sb.Append(DrillId.ToString() + separator);
            sb.Append(TARGETSECTIONSPLIT + separator);
            foreach (LtsCustomTarget tg in ScenarioTargets)
            {
                sb.Append(tg.TargetString() + separator);
            }
            // encrypt
            return HiSecurity.EncryptStringCryptoKey(sb.ToString());
        }

        /// <summary>
        /// images[0] is the background; images[i] belongs to target i-1 in file order.
        /// </summary>
        private void LoadScenarioMetadata(byte[] metaData, List<byte[]> images)
        {
            // load image
            // A copy, since an image read from a stream needs that stream open for its lifetime.
            using (MemoryStream ms = new MemoryStream(images[0]))
            using (Image img = Image.FromStream(ms))
            {
                BackgroundImageRaw = new Bitmap(img);
            }

            // decrypt
            string decrypted = HiSecurity.DecryptStringCryptoKey(Encoding.ASCII.GetString(metaData));
            // split into 2 strings
            string[] data = decrypted.Split(new string[] { TARGETSECTIONSPLIT }, StringSplitOptions.None);
            // get scenario metadata
            SetScenarioMetadata(data[0]);
            // get scenario targets
            SetScenarioTargets(data[1]);

            // if scenario type is targets
            // assign the images to targets
            if(CustomDrillType == CustomDrillTypeEnum.PrecisionTargets)
            {
                for (int i = 1; i < images.Count; i++)
                {
                    ((LtsPrecisionTarget)ScenarioTargets[i - 1]).TargetImage = images[i];
                }
            }
        }

        #endregion 

        #region Scenario
        private void CreateScenarioWithTargets()
        {
            BackgroundImage = (Image)BackgroundImageRaw.Clone();
            using (Graphics g = Graphics.FromImage(BackgroundImage))
            {
                //
                // отрисовка всех элементов сценария
                //
                foreach (LtsCustomTarget tg in ScenarioTargets)
                {
                    DrawCustomTarget(g, tg);
                }
            }
        }
        public void DrawLaserPoint(Graphics g, LaserHitPoint lp)
        {
        }
        public void DrawCustomTarget(Graphics g, LtsCustomTarget tg)
        {
        }
        #endregion

        private void SetScenarioMetadata(string metadatastr)
        {
            string[] arr = metadatastr.Split(new string[] { "|*|" }, StringSplitOptions.None);
            Name = arr[1];
            Description = arr[2];
            int drillTypeVal = 0;
            int.TryParse(arr[3], out drillTypeVal);
            CustomDrillType = (CustomDrillTypeEnum)drillTypeVal;
            ImageName = arr[4];
            ImageFullPath = arr[5];
            ImageExtension = arr[6];
            try
            {
                DrillId = new Guid(arr[7]);
            }
            catch (Exception)
            {
            }
        }

        private void SetScenarioTargets(string targetsstr)
        {
            string[] arr = targetsstr.Split(new string[] { "|*|" }, StringSplitOptions.None);
            for (int i = 1; i < arr.Length - 1; i++)
            {
                AddOrUpdateTarget(LtsCustomTarget.FromTargetString(arr[i]));
            }
        }

        /// <summary>
        /// Parses the format SaveScenario writes; metadata is whatever lies between the header and
        /// the trailing image block.
        /// </summary>
        public void LoadScenario(string fileName)
        {
            ScenarioFullPath = fileName;
            ClearTargets();

            byte[] binaryData = File.ReadAllBytes(fileName);
            int totalImages = 0;
            
            // first - length header - * | images | length
            // then metadata
            // images
            // preceeded by initial header


            // The count has two digits or more; the 14-digit length fields that follow it leave
            // its width as the remainder of the digits before the header's closing *.
            int countDigits = (Array.IndexOf(binaryData, (byte)'*', 1) - 1) % 14;
            byte[] lenChars = new byte[1 + countDigits];
            if (binaryData.Length < lenChars.Length)
            {
                throw new InvalidDataException("Scenario file header is invalid");
            }
            Buffer.BlockCopy(binaryData, 0, lenChars, 0, lenChars.Length);
            // The bytes after the leading * hold the target count; a non-numeric value makes
            // int.Parse throw FormatException.
            int targetCount = int.Parse(Encoding.ASCII.GetString(lenChars).Substring(1, countDigits));
            if (targetCount < 0)
            {
                throw new InvalidDataException("Scenario file header is invalid");
            }
            // total images is 1 ( scenario image) + number of targets;
            totalImages = targetCount + 1;
            // 14 digits per image plus the leading *, the count digits and the closing *: two
            // targets give 3*14+4 = 46.
            int headerlength = totalImages * 14 + 2 + countDigits;
            if (headerlength > binaryData.Length)
            {
                throw new InvalidDataException("Scenario file header is invalid");
            }

            // get header:
            byte[] headerBytes = new byte[headerlength];
            // copy array
            Buffer.BlockCopy(binaryData, 0, headerBytes, 0, headerBytes.Length);
            string pureHeader = Encoding.ASCII.GetString(headerBytes);
            
            List<int> lengths = new List<int>();
            // find all length info
            int lengthFieldStart = 0;
            int totalImageByteLength = 0;
            for (int i = 0; i < totalImages; i++)
            {
                lengthFieldStart = (i * 14 + 1 + countDigits);
                int lenValue = int.Parse(pureHeader.Substring(lengthFieldStart, 14)) / 11;
                // Each length must fit in the bytes still left after the header and the earlier
                // images, so a corrupt header cannot overrun the buffer.
                if (lenValue < 0 || lenValue > binaryData.Length - headerlength - totalImageByteLength)
                {
                    throw new InvalidDataException("Scenario file header is invalid");
                }
                lengths.Add(lenValue);
                totalImageByteLength += lenValue;
            }

            // get the metadata string length
            int imageMetadataStringLen = binaryData.Length - totalImageByteLength - headerlength;
            // copy metadata part into array
            byte[] metadataBytes = new byte[imageMetadataStringLen];
            Buffer.BlockCopy(binaryData, headerlength, metadataBytes, 0, imageMetadataStringLen);

            // get all image data into byte array
            byte[] imageDataBytes = new byte[totalImageByteLength];
            // Images are read from the end of the file, counting back by their total length.
            int strt = binaryData.Length - totalImageByteLength;
            Buffer.BlockCopy(binaryData, strt, imageDataBytes, 0, totalImageByteLength);

            // get background image data into BackImage
            BackgroundImageArray = new byte[lengths[0]];
            Buffer.BlockCopy(imageDataBytes, 0, BackgroundImageArray, 0, lengths[0]);

            List<byte[]> images = new List<byte[]>();
            strt = 0;
            foreach (int len in lengths)
            {
                byte[] temp = new byte[len];
                Buffer.BlockCopy(imageDataBytes, strt, temp, 0, len);
                images.Add(temp);
                strt += len;
            }

            LoadScenarioMetadata(metadataBytes, images);
        }

        public void AddDrillToScenario(Guid drillId)
        {
            DrillId = drillId;
        }

        public void Close()
        {
            if (BackgroundImageRaw != null)
            {
                BackgroundImageRaw.Dispose();
                BackgroundImageRaw = null;
            }
        }

        public void DeleteScenario()
        {
            try
            {
                File.Delete(ScenarioFullPath);
            }catch(Exception e)
            {
                LtsErrorLog.LogError("Delete Scenario: " + e.Message);
            }
        }

    }

}
