namespace MeltaTor.BusinessObject.ViewModel.UploadModel.XMLHandler
{
    /// <summary>The XML reply to the upload of a file's bytes.</summary>
    public class Envelope
    {
        /// <summary>
        /// These names are PascalCase, unlike the JSON reply types.
        /// </summary>
        public EnvelopeError Error { get; set; }
        public EnvelopeMessage Message { get; set; }
    }

    public class EnvelopeError
    {
        /// <summary>
        /// Kept as text, not a bool, so callers compare its string value.
        /// </summary>
        public string Success { get; set; }
        public string Text { get; set; }
    }

    public class EnvelopeMessage
    {
        public string Name { get; set; }
        public string Link_uri { get; set; }
        public string Description { get; set; }
    }
}
