using MeltaTor.BusinessObject.ViewModel.UploadModel;

namespace MeltaTor.BusinessObject.Validate
{
    public static class ResponseValidation
    {
        /// <summary>
        /// The text kept for a failed upload: the service's error text (for a name clash, "A file with the
        /// same name already exists, please choose another name."), or, when the service reported success
        /// for the step before and the upload of the bytes itself failed, a text saying so.
        /// </summary>
        public static string CreateFileResponseValidate(CreateFileHandler handler)
        {
            if (handler.error.success)
            {
                return "The file could not be uploaded.";
            }
            return handler.error.error_text ?? "The file could not be uploaded.";
        }
    }
}
