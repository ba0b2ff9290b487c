namespace MeltaTor.BusinessObject.ViewModel
{
    /// <summary>The error part of every reply of the vault and sign-in services.</summary>
    public class Error
    {
        public bool success { get; set; }
        public string error_code { get; set; }
        public string error_text { get; set; }
    }
}
