/*
 * Tests the provider with a fixed Base32 secret: a code Otp.NET computes now must validate, one
 * from five minutes earlier must fail, and the QR link must carry the size and percent-encoded
 * otpauth URI.
 */
#:package xunit.v3@4.0.3
#:project src/Authenticators/GALREVAN.Identity.2FAGoogleAuthenticator
using GALREVAN.Identity._2FAGoogleAuthenticator;
using GALREVAN.Identity.DB.Entities;
using OtpNet;
using Xunit;

public class Google2FaProviderTests
{
    private readonly IdmUser user = new IdmUser { UserName = "ann", TwoFactorSecret = "JBFHX9CSUMMI2IFV" };

    [Fact]
    public void IsValidAcceptsTheCurrentCodeAndRefusesAnotherStep()
    {
        var totp = new Totp(Base32Encoding.ToBytes(user.TwoFactorSecret));
        var provider = new Google2FaProvider();
        Assert.True(provider.IsValid(user, totp.ComputeTotp()));
        // With Otp.NET's default 30-second step, five minutes back is ten steps away.
        Assert.False(provider.IsValid(user, totp.ComputeTotp(DateTime.UtcNow.AddMinutes(-5))));
    }

    [Fact]
    public void QrCodeImageLinkCarriesSizeAndEncodedOtpAuthUri()
    {
        var link = new Google2FaProvider().GenerateQrCodeImage("GALREVAN", user, 200, 100);
        Assert.Contains("&chs=200x100&chl=otpauth%3A%2F%2Ftotp%2FGALREVAN%3Aann%3Fsecret%3DJBFHX9CSUMMI2IFV%26issuer%3DGALREVAN%26", link);
    }
}
