/*
 * Adapts the time-based one-time-password helper to the two-factor provider contract, using the
 * user's stored secret both to check codes and to build the otpauth URI. The QR method builds that
 * URI, percent-encodes it, and returns a Google Chart API image URL at the requested size.
 */
using GALREVAN.Identity._2FA;
using GALREVAN.Identity.DB.Entities;
using GALREVAN.Framework.OneTimePassword;

namespace GALREVAN.Identity._2FAGoogleAuthenticator
{
    public class Google2FaProvider : ITwoFactorAuthenticationProvider
    {
        public bool IsValid(IdmUser user, string otp)
        {
            return TimeBasedOneTimePassword.IsValid(user.TwoFactorSecret, otp);
        }

        public string GenerateOtpAuthUri(string issuer, IdmUser user)
        {
            return TimeBasedOneTimePassword.GenerateOtpAuthUri(issuer, user.UserName, user.TwoFactorSecret);
        }

        public string GenerateQrCodeImage(string issuer, IdmUser user, int width, int height)
        {
            var otpAuthUri = GenerateOtpAuthUri(issuer, user);

            var encodedUrl = UrlEncode(otpAuthUri);

            return $"https://chart.apis.google.com/chart?cht=qr&chs={width}x{height}&chl={encodedUrl}";
        }

        private string UrlEncode(string value)
        {
            var result = new System.Text.StringBuilder();
            var validChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-_.~";

            foreach (var b in System.Text.Encoding.UTF8.GetBytes(value))
            {
                // Only ASCII bytes can match the allowed set, so each byte of a multi-byte
                // character is escaped on its own; "é" becomes %C3%A9.
                var c = (char)b;
                if (validChars.IndexOf(c) != -1)
                {
                    result.Append(c);
                }
                else
                {
                    // X2 always gives two uppercase hex digits, so ':' (0x3A) becomes %3A.
                    result.Append('%').Append(b.ToString("X2"));
                }
            }

            return result.ToString();
        }
    }
}
