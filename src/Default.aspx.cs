/*
 * On page load, reads the storage account name and key from app settings and builds a container
 * client with a shared key credential. When that client can sign SAS URIs, it downloads the blob
 * "moderncat.jpg" into memory and shows it in Image1; otherwise it writes an error message to the
 * response.
 */
using Azure.Storage.Sas;
using System;
using System.Web.UI;
using Azure.Storage.Blobs;
using Azure.Storage;
using System.IO;
using System.Configuration;

namespace AppService.L300.Config.Networking.App
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Storage account name and key read from Web App configuration
            string storageAccountName = ConfigurationManager.AppSettings["STORAGE_ACCT_NAME"];
            string storageAccountKey = ConfigurationManager.AppSettings["STORAGE_ACCT_KEY"];

            string BLOB_URI = ConfigurationManager.AppSettings["BLOB_URI"] ?? $"https://{storageAccountName}.blob.core.windows.net/images";

            StorageSharedKeyCredential credential = new StorageSharedKeyCredential(storageAccountName, storageAccountKey);
            BlobContainerClient blobContainerClient = new BlobContainerClient(new Uri(BLOB_URI), credential);
            BlobClient blobClient = blobContainerClient.GetBlobClient("moderncat.jpg");

            // This is true only when the client was built with a shared key credential.
            if (blobContainerClient.CanGenerateSasUri)
            {
                BlobSasBuilder sasBuilder = new BlobSasBuilder()
                {
                    BlobContainerName = blobContainerClient.Name,
                    Resource = "b",
                    StartsOn = DateTime.UtcNow,
                    ExpiresOn = DateTimeOffset.UtcNow.AddHours(1)
                };

                sasBuilder.SetPermissions(BlobContainerSasPermissions.Read);
                var sasURI = blobContainerClient.GenerateSasUri(sasBuilder);

                string URIBlobName = "moderncat.jpg";
                string imageSource;

                blobClient = blobContainerClient.GetBlobClient(URIBlobName);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    blobClient.DownloadTo(memoryStream);
                    // The blob's bytes become a base64 data URI labelled image/png, so the browser
                    // gets the image inside the page without a separate request to storage.
                    imageSource = "data:image/png;base64," + Convert.ToBase64String(memoryStream.ToArray(), 0, memoryStream.ToArray().Length);
                }
                Image1.ImageUrl = imageSource;
                Response.Write("Blob was processed");
            }
            else
            {
                Response.Write("BlobContainerClient must be authorized with Shared Key credentials to create a service SAS. Consult TA");
            }
        }
    }
}
