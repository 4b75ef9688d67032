using System;
using System.Security.Cryptography;
using System.Text;

// Hashes a web user's password for the database: SHA-256 of its UTF-8 bytes, in Base64.
internal sealed class PasswordHasher
{
	public string avu(string password)
	{
		using (SHA256 sha = SHA256.Create())
		{
			return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
		}
	}
}
