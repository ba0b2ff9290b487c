/*
 * Uploads one local file to a chosen remote path through three service calls, each made only after
 * the one before it succeeds. The calls first create the file entry, then send the file's size for
 * the new version, and finally send the file's bytes to the upload address the service returned.
 * The first two replies are JSON read into CreateFileHandler, and the last is XML read into an
 * Envelope. The result is the raw final reply on success, an error text on a failure, and the
 * empty string when the file name is empty or an exception occurs.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

using MeltaTor.BusinessObject.Logging;

using MeltaTor.BusinessObject.Validate;

using MeltaTor.BusinessObject.ViewModel.UploadModel;
using MeltaTor.BusinessObject.ViewModel.UploadModel.XMLHandler;
using MeltaTor.Services.Services.UploadServices;

namespace MeltaTor.Core.UploadVerification
{
    public class Uploader
    {
        /// <summary>
        /// Method to Upload File to BelnoRen(Selected Account).
        /// </summary>
        /// <param name="belnoRenPathToUpload"></param>
        /// <param name="localFilePathToUpload"></param>
        /// <param name="userEmail"></param>
        /// <param name="delegationToken"></param>
        /// <param name="replaceExistingFile"></param>
        /// <returns></returns>
        public static string UploadFileToBelnoRenSelectedAccount(string belnoRenPathToUpload, string localFilePathToUpload, string userEmail, string delegationToken, int replaceExistingFile)
        {
            string result = string.Empty;
            try
            {
                // Joins the email and token with a colon, then ASCII-encodes and Base64-encodes
                // them; for example, "a:t" becomes "YTp0". The same value is passed to all three
                // calls.
                string base64Token = Convert.ToBase64String(Encoding.ASCII.GetBytes(userEmail + ":" + delegationToken));
                string fileNameToUpload = Path.GetFileName(localFilePathToUpload);
                // A path with no file name part, such as one ending in a directory separator,
                // skips the upload entirely and returns the empty string.
                if (!string.IsNullOrEmpty(fileNameToUpload))
                {
                    string response = UploadServices.CreateFileToUpload(belnoRenPathToUpload, fileNameToUpload, replaceExistingFile, base64Token);
                    CreateFileHandler createFileHandler = JsonConvert.DeserializeObject<CreateFileHandler>(response);
                    if (createFileHandler.error.success)
                    {
                        FileInfo fileInfo = new FileInfo(localFilePathToUpload);
                        long fileSize = fileInfo.Length;

                        // The uuid comes from the first child's version properties in the create
                        // reply. This call's reply then replaces createFileHandler, so the
                        // upload_uri used later comes from this second reply.
                        response = UploadServices.UpdateFileDetails(fileSize, createFileHandler.message.children[0].versionExProperties.uuid, base64Token);
                        createFileHandler = JsonConvert.DeserializeObject<CreateFileHandler>(response);

                        if (createFileHandler.error.success)
                        {
                            // The whole file is read into memory at once and sent as one byte
                            // array, so memory use grows with the file's size.
                            var bytes = File.ReadAllBytes(localFilePathToUpload);

                            // Names the last byte index and the total size; for example, a
                            // 1000-byte file gives "999/1000". All the bytes go in a single
                            // request.
                            string rangeString = (fileSize - 1) + "/" + fileSize;

                            string fileSizeString = fileSize.ToString();

                            Envelope xmlHandler = null;

                            response = UploadServices.CreateFile(createFileHandler.message.fileExProperties.upload_uri, bytes, base64Token, fileSizeString, rangeString);

                            XmlSerializer serializer = new XmlSerializer(typeof(Envelope));
                            using (TextReader reader = new StringReader(response))
                            {
                                xmlHandler = (Envelope)serializer.Deserialize(reader);
                            }

                            // The XML reply's own success flag decides whether the caller gets the
                            // full reply or only its error text.
                            if (Convert.ToBoolean(xmlHandler.Error.Success))
                            {
                                result = response;
                            }
                            else
                            {
                                // The upload's own error text, e.g. the name clash when another file
                                // took the name since the first call.
                                result = xmlHandler.Error.Text;
                            }
                        }
                        else
                        {
                            // Turns the failed size update reply into the text returned to the
                            // caller, just as the failed create reply is handled below.
                            result = ResponseValidation.CreateFileResponseValidate(createFileHandler);
                        }
                    }
                    else
                    {
                        result = ResponseValidation.CreateFileResponseValidate(createFileHandler);
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage.LogError(ex);

            }
            return result;
        }
    }
}
