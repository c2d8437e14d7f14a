// Stand-ins for GALREVAN.Identity (the host, not rebuilt) and GALREVAN.Framework's TOTP helper, on Otp.NET.
using OtpNet;

namespace GALREVAN.Identity.DB.Entities
{
    public class IdmUser
    {
        public string UserName { get; set; }
        public string TwoFactorSecret { get; set; }
    }
}

namespace GALREVAN.Identity._2FA
{
    public interface ITwoFactorAuthenticationProvider
    {
    }
}

namespace GALREVAN.Framework.OneTimePassword
{
    public static class TimeBasedOneTimePassword
    {
        public static bool IsValid(string secret, string otp)
        {
            return new Totp(Base32Encoding.ToBytes(secret)).VerifyTotp(otp, out _, VerificationWindow.RfcSpecifiedNetworkDelay);
        }

        public static string GenerateOtpAuthUri(string issuer, string userName, string secret)
        {
            return new OtpUri(OtpType.Totp, secret, userName, issuer).ToString();
        }
    }
}
