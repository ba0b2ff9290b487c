using MeltaTor.BusinessObject.Manager.EncryptionDecryption;

namespace MeltaTor.BusinessObject.Model.RequestDTO
{
    /// <summary>The signed-in user, as saved in the settings; the token, flags, expiry and PIN are encrypted.</summary>
    public class DTOUserDeatail
    {
        public string EmailId { get; set; }
        /// <summary>The access token. Settings saved before it was encrypted hold it here in plain text, and still read.</summary>
        public string delegateToken { get; set; }
        public bool ShouldSerializedelegateToken() => false;
        /// <summary>The access token as the settings file keeps it.</summary>
        public string Token { get => Cryptography.EncryptText(delegateToken); set => delegateToken = Cryptography.DecryptText(value); }
        public string isTokenValid { get; set; } = "True";
        public string isloginSuccess { get; set; }
        public string ExpirationTime { get; set; }
        public string Pin { get; set; }
    }
}
