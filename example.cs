/*
 * Prints the otpauth URI, a 200x200 QR code result and whether args[2] validates, for a user named
 * args[0] with secret args[1].
 */
#:project src/Authenticators/GALREVAN.Identity.2FAGoogleAuthenticator
using GALREVAN.Identity._2FAGoogleAuthenticator;
using GALREVAN.Identity.DB.Entities;

var user = new IdmUser { UserName = args[0], TwoFactorSecret = args[1] };
var provider = new Google2FaProvider();
Console.WriteLine(provider.GenerateOtpAuthUri("GALREVAN", user));
Console.WriteLine(provider.GenerateQrCodeImage("GALREVAN", user, 200, 200));
Console.WriteLine(provider.IsValid(user, args[2]));
