using MeltaTor.BusinessObject.ViewModel.Auth.Response;

namespace MeltaTor.BusinessObject.ViewModel.Auth.MainResponse
{
    /// <summary>A reply of the sign-in service's nonce, token, authorization and PIN page calls.</summary>
    public class AuthenticationHandler
    {
        public Error error { get; set; }
        public AuthMessage message { get; set; }
    }

    /// <summary>The reply to a PIN sign-in: the delegation token and its lifetime in seconds.</summary>
    public class PinBasedAuthenticationHandler
    {
        public Error error { get; set; }
        public PinMessage message { get; set; }
    }
}
