namespace MeltaTor.BusinessObject.ViewModel.Auth.Response
{
    public class AuthMessage
    {
        public string code { get; set; }
        public string token { get; set; }
        /// <summary>
        /// Reads as false when unset, so a partial reply counts as unauthorized.
        /// </summary>
        public bool authorized { get; set; }
        public string authorization_uri { get; set; }
    }

    public class PinMessage
    {
        public string token { get; set; }
        public double expires { get; set; }
    }
}
