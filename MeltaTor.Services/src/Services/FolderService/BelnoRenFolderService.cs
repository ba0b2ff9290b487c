namespace MeltaTor.Services.Services.FolderService
{
    using System;
    using System.Net.Http;

    /// <summary>
    /// The folder calls of the vault service. Each takes the Base64 "email:token" credentials and returns
    /// the raw response body.
    /// </summary>
    public static class BelnoRenFolderService
    {
        /// <summary>Creates the folder at the path: its last name is the new folder's.</summary>
        public static string CreateFolder(string newFolderFullPath, string base64Auth) =>
            ServiceRequest.Send(HttpMethod.Put, "nodes/pth/" + newFolderFullPath + "?nodeType=FolderNodeType", "Basic " + base64Auth);

        public static string RenameFolder(string folderFullPath, string base64Auth, string newName) =>
            ServiceRequest.Send(HttpMethod.Post, "nodes/pth/" + folderFullPath + "?rename=" + Uri.EscapeDataString(newName), "Basic " + base64Auth);

        /// <summary>Deletes the folder, or the file, at the path.</summary>
        public static string DeleteFolder(string nodeFullPath, string base64Auth) =>
            ServiceRequest.Send(HttpMethod.Delete, "nodes/pth/" + nodeFullPath, "Basic " + base64Auth);
    }
}
