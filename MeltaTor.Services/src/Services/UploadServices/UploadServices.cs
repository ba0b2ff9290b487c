namespace MeltaTor.Services.Services.UploadServices
{
    using System;
    using System.Net.Http;

    /// <summary>
    /// The upload calls of the vault service. Each takes the Base64 "email:token" credentials and returns
    /// the raw response body.
    /// </summary>
    public static class UploadServices
    {
        /// <summary>
        /// Step 1 of an upload: reserves fileName in the folder. replaceExistingFile 0 refuses a name that
        /// is taken, 1 replaces that file, 2 keeps both.
        /// </summary>
        public static string CreateFileToUpload(string vaultFolderPath, string fileName, int replaceExistingFile, string base64Auth) =>
            ServiceRequest.Send(HttpMethod.Post, "nodes/pth/" + vaultFolderPath + "?name=" + Uri.EscapeDataString(fileName) + "&replace=" + replaceExistingFile, "Basic " + base64Auth);

        /// <summary>Step 2: declares the size of the reserved version; the reply holds the upload address.</summary>
        public static string UpdateFileDetails(long fileSize, string versionUuid, string base64Auth) =>
            ServiceRequest.Send(HttpMethod.Put, "nodes/uuid/" + versionUuid + "?size=" + fileSize, "Basic " + base64Auth);

        /// <summary>Step 3: sends the bytes to the upload address; the reply is XML.</summary>
        public static string CreateFile(string uploadUri, byte[] content, string base64Auth, string fileSizeString, string rangeString)
        {
            var body = new ByteArrayContent(content);
            body.Headers.ContentLength = long.Parse(fileSizeString);
            body.Headers.TryAddWithoutValidation("Content-Range", "bytes 0-" + rangeString);
            return ServiceRequest.Send(HttpMethod.Put, uploadUri, "Basic " + base64Auth, body);
        }

        /// <summary>Sets the description of the file fileName in the folder.</summary>
        public static string UpdateDescriptionApi(string vaultFolderPath, string fileName, string base64Auth, string description) =>
            ServiceRequest.Send(HttpMethod.Put, "nodes/pth/" + vaultFolderPath + "\\" + Uri.EscapeDataString(fileName) + "?description=1", "Basic " + base64Auth, ServiceRequest.Json(new { description }));
    }
}
