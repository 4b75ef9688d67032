// The product's data context as RegistrationForm uses it: kt() gives the hasher of web user passwords and ks()
// the application id those users belong to. That id is read from the product's database by SQL that is one of
// the hidden strings; none is known here, so ks() answers none.
internal sealed class DatabaseContext
{
	// What its flag chooses is not told by its one caller, which passes true.
	public DatabaseContext(bool flag)
	{
	}

	public PasswordHasher kt()
	{
		return new PasswordHasher();
	}

	public int? ks()
	{
		return null;
	}
}
