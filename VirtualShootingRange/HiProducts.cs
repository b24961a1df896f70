/*
 * Maintains the product catalog as a dictionary keyed by product ID, filled either from a remote
 * product list or from a local catalog file. LoadProductsApi builds each active product from its
 * API record, downloading its logo and falling back to DefaultImg. CreateProductFile writes the
 * catalog to a file, and LoadProductsFromFile reads it back. The file holds an 18-byte ASCII
 * length header, then the encrypted product records joined by "**", then every logo's bytes back
 * to back. Each record's ImageLength tells the reader how many logo bytes to take, so records and
 * logos must be in the same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

using AlraDor.Security;
using LaserTrainingSystem;
using AlraDor.API.Endpoints;
using static AlraDor.HiSystemManager;
using AlraDor.API;

namespace VirtualShootingRange
{
    public class HiProducts :Dictionary<int, HiProduct>
    {
        /// <summary>
        /// Used by LoadProductsApi when a logo download fails, so it must be set before that call.
        /// </summary>
        public Image DefaultImg;

        /// <summary>
        /// Clear Product List
        /// </summary>
        public void ClearProductList()
        {
            this.Clear();
        }    

        /// <summary>
        /// Get Product by Id
        /// </summary>
        /// <param name="prodId">Product Id</param>
        /// <returns>Returns HiProduct if exists or null if not found</returns>
        public HiProduct GetProductById(int prodId)
        {
            HiProduct p = null;
            if(this.ContainsKey(prodId))
            {
                p = this[prodId];
            }
            return p;
        }

        /// <summary>
        /// Load Product from compressed file
        /// </summary>
        /// <param name="filePath">File full path</param>
        public void LoadProductsFromFile(string filePath)
        {
            try
            {
                byte[] fromData = File.ReadAllBytes(filePath);

                int offSet = 0;
                byte[] header = new byte[18];
                // The header is '*', sixteen digits and '*', 18 bytes in all.
                offSet = 18;
                Buffer.BlockCopy(fromData, 0, header, 0, header.Length);

                string headerText = Encoding.ASCII.GetString(header);

                // Substring drops the two asterisks, and the digits hold the encrypted record
                // length multiplied by 13; for example, "*0000000000001300*" gives 100.
                int metaLength = int.Parse(headerText.Substring(1, headerText.Length - 2)) / 13;

                byte[] records = new byte[metaLength];
                Buffer.BlockCopy(fromData, offSet, records, 0, metaLength);
                offSet += metaLength;

                string recordsText = HiSecurity.DecryptStringCryptoKey(Encoding.ASCII.GetString(records));

                // Records are written with a leading "**", so RemoveEmptyEntries drops the empty
                // first piece.
                string[] recordStrings = recordsText.Split(new string[] { "**" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var record in recordStrings)
                {                    
                    HiProduct product = new HiProduct(record);

                    // Logos are read in record order, each one starting where the previous one
                    // ended.
                    byte[] img = new byte[product.ImageLength];
                    Buffer.BlockCopy(fromData,offSet, img, 0, product.ImageLength);

                    product.LogoData = img;
                    offSet += product.ImageLength;
                    // Add throws on a duplicate ID, and the error is rethrown wrapped below.
                    this.Add(product.ID, product);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Reading Product List Error.\r\n" + ex.Message, ex);
            }
        }

        public void LoadProductsApi()
        {
            try
            {
                // The catalog is cleared before the request, so a failed request leaves it empty.
                ClearProductList();

                var pResult = ProductsEndpoints.GetProducts();

                // A non-200 code or an empty list leaves the catalog empty without raising an
                // error.
                if( pResult.StatusCode == 200 && pResult.Products.Count > 0)
                {
                    foreach (var p in pResult.Products)
                    {
                        // Inactive products are left out.
                        if (!p.Product.Active) continue;
                        HiProduct nP = new HiProduct(p);
                        if (nP.LogoData == null)
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                // A failed download leaves LogoData null, so the default image is
                                // encoded in its own format and its length is recorded, keeping
                                // the file writer and reader in step.
                                DefaultImg.Save(ms, DefaultImg.RawFormat);
                                nP.LogoData = ms.ToArray();
                            }
                            nP.ImageLength = nP.LogoData.Length;
                        }
                        this.Add(nP.ID, nP);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Reading Product API List Error.\r\n" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Create product list compressed file
        /// </summary>
        /// <param name="filePath">File path</param>
        public void CreateProductFile(string filePath)
        {
            try
            {
                System.Collections.Generic.Dictionary<int, byte[]> images = new System.Collections.Generic.Dictionary<int, byte[]>();
                StringBuilder sdData = new StringBuilder();

                int imgSize = 0;
                foreach(var product in this.Values)
                {                    
                    byte[] ar = product.LogoData;
                    images.Add(product.ID, ar);
                    // The total logo size sets the length of the tail of the output buffer.
                    imgSize += ar.Length;
                    sdData.Append("**" + product.InfoString());
                }

                string encrypted = HiSecurity.EncryptStringCryptoKey(sdData.ToString());
                byte[] toData = Encoding.ASCII.GetBytes(encrypted);

                // The length is written multiplied by 13, as sixteen zero-padded digits between
                // asterisks; for example, 100 bytes gives "*0000000000001300*", which matches the
                // reader's 18-byte header.
                string lenDigit = "*" + (toData.Length * 13).ToString("D16") + "*";
                byte[] lenByte = Encoding.ASCII.GetBytes(lenDigit);

                byte[] data = new byte[imgSize];

                int c = 0;
                foreach (var b in images)
                {
                    // Logos are packed back to back with no separators; each one's length is
                    // recorded only in its record's ImageLength.
                    Buffer.BlockCopy(b.Value, 0, data, c, b.Value.Length);
                    c += b.Value.Length;
                }

                // The output is laid out as header, then encrypted records, then logos.
                byte[] allData = new byte[lenByte.Length + toData.Length + imgSize];

                Buffer.BlockCopy(lenByte, 0, allData, 0, lenByte.Length);
                Buffer.BlockCopy(toData, 0, allData, lenByte.Length, toData.Length);
                Buffer.BlockCopy(data, 0, allData, lenByte.Length + toData.Length, imgSize);

                File.WriteAllBytes(filePath, allData);
            }
            catch (Exception ex)
            {
                throw new Exception("Create Product List Error.\r\n" + ex.Message, ex);
            }
        }
    }

    /// <summary>
    /// Product Info
    /// </summary>
    public class HiProduct
    {
        // Version Info filled by API
        public VersionTrackerDto VersionInfo;

        /// <summary>
        /// Length of product bytes
        /// </summary>
        public int ImageLength { get; set; }
        /// <summary>
        /// Product bytes
        /// </summary>
        public byte[] LogoData { get; set; }

        /// <summary>
        /// Product  Id
        /// </summary>
        public int ID { get; set; } = -1;
        /// <summary>
        /// Product  SKU
        /// </summary>
        public string SKU { get; set; } = string.Empty;
        /// <summary>
        /// Product  Name
        /// </summary>
        public string Name { get; set; } = string.Empty;                
        /// <summary>
        /// Product Short Name
        /// </summary>
        public string ShortName { get; set; } = string.Empty;
        /// <summary>
        /// Latest Product Version
        /// </summary>
        public string Version
        {
            get
            {
                // Version is empty when there is no version info.
                if (VersionInfo != null)
                    return VersionInfo.NewVersion;
                else return string.Empty;
            }
        }
        /// <summary>
        /// Product Image Link
        /// </summary>
        public string ImgLink { get; set; } = string.Empty;
        /// <summary>
        /// Product Download Link
        /// </summary>
        public string DownloadLink { get; set; } = string.Empty;

        public HiProduct()
        {            
        }

        /// <summary>
        /// Parse product details from string
        /// </summary>
        /// <param name="productString">Parse API_String String</param>
        public HiProduct(string productString)
        {            
            // Expects at least eleven '#'-separated fields in InfoString order; fewer fields, or a
            // non-numeric length or ID, throw.
            string[] sDat = productString.Split('#');

            this.ImageLength = int.Parse(sDat[0]);
            this.ID = int.Parse(sDat[1]);
            this.SKU = sDat[2].Trim();
            this.Name = sDat[3].Trim();
            this.ShortName = sDat[4].Trim();
            this.ImgLink = sDat[5].Trim();
            this.VersionInfo = new VersionTrackerDto();
            this.VersionInfo.DownloadLink = sDat[6].Trim();
            this.VersionInfo.ExecutableFile = sDat[7].Trim();
            this.VersionInfo.ModuleFolder = sDat[8].Trim();
            this.VersionInfo.NewVersion = sDat[9].Trim();

            // This fixed default release date stays in place when field 10 does not parse, such as
            // the empty field written for a product without version info.
            this.VersionInfo.DateReleased = new System.DateTime(2022, 1, 1);
            DateTime dt = DateTime.Now;
            
            if (DateTime.TryParse(sDat[10].Trim(), out dt))
            {
                this.VersionInfo.DateReleased = dt;
            }
        }

        public HiProduct(ProductInfoDto prodInfo)
        {
            ProductDto dto = prodInfo.Product;

            this.ID = int.Parse(dto.Id);
            this.SKU = dto.Sku;
            this.Name = dto.ProductName;
            this.ShortName = dto.ProductShortName;
            this.ImgLink = dto.ProductImageLink;

            // The logo is downloaded during construction, so building each product makes a network
            // call; DownloadLogo swallows its errors.
            DownloadLogo(ImgLink);

            if(prodInfo.Versions.Count > 0)
            {                                
                // Walking from last to first and assigning every active version leaves the
                // lowest-index active one; for example, versions [A active, B inactive, C active]
                // end on A. With none active, VersionInfo stays null and Version is empty.
                for (int i = prodInfo.Versions.Count - 1; i >= 0; i--)
                {
                    VersionTrackerDto vers = prodInfo.Versions[i];
                    if (vers.Active.Value)
                    {
                        this.VersionInfo = vers;
                        this.DownloadLink = vers.DownloadLink;
                    }
                }                
            }
            

        }
        /// <summary>
        /// Product Details in Compact string
        /// </summary>
        public string InfoString()
        {
            string s = string.Empty;
            s += $"{this.ImageLength}#{this.ID}#{this.SKU}#{this.Name}#{this.ShortName}#{this.ImgLink}";

            // Without version info, five empty fields are appended, so every record has eleven
            // fields and the parser's index 10 exists.
            if(VersionInfo != null)
                s += $"#{this.VersionInfo.DownloadLink}#{this.VersionInfo.ExecutableFile}#{this.VersionInfo.ModuleFolder}#{this.VersionInfo.NewVersion}#{this.VersionInfo.DateReleased}";
            else            
                s += $"#####";
            
            return s;
        }

        private void DownloadLogo(string url)
        {
            byte[] img = null;
            try
            {
                // Any download failure, including a null result, leaves LogoData null and
                // ImageLength 0.
                img = Hi_FileDownloaderHT.DownloadFileBytes(url);
                this.LogoData = img;
                ImageLength = img.Length;
            }
            catch (Exception)
            {
                this.LogoData = null;
                ImageLength = 0;
            }
        }
    }
}
