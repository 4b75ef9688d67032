using System.Linq;

// The rules RegistrationForm checks a new password and a user name against. The messages that name them are
// hidden strings, so the rules are the common ones: an upper-case letter, a lower-case letter and a digit in a
// password, no white space in a user name.
internal static class PasswordValidator
{
	internal static bool alg(string password)
	{
		return password.Any(char.IsUpper);
	}

	internal static bool alh(string password)
	{
		return password.Any(char.IsLower);
	}

	internal static bool alf(string password)
	{
		return password.Any(char.IsDigit);
	}

	internal static bool ali(string username)
	{
		return username.Any(char.IsWhiteSpace);
	}
}
