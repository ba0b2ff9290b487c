using MeltaTor.BusinessObject.ViewModel.UploadModel;

namespace MeltaTor.BusinessObject.Validate
{
    public static class ResponseValidation
    {
        /// <summary>
        /// The text kept for a refused upload step: the service's error text (for a name clash, "A file
        /// with the same name already exists, please choose another name."), or a general one when it
        /// gives none.
        /// </summary>
        public static string CreateFileResponseValidate(CreateFileHandler handler)
        {
            return handler.error.error_text ?? "The file could not be uploaded.";
        }
    }
}
