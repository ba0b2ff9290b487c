namespace MeltaTor.BusinessObject.Model.RequestDTO
{
    /// <summary>The signed-in user, as saved in the settings; the flags, expiry and PIN are encrypted.</summary>
    public class DTOUserDeatail
    {
        public string EmailId { get; set; }
        public string delegateToken { get; set; }
        public string isTokenValid { get; set; } = "True";
        public string isloginSuccess { get; set; }
        public string ExpirationTime { get; set; }
        public string Pin { get; set; }
    }
}
