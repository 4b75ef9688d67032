using System.Configuration;

// Reads the tool's configuration: the file beside its program (Registration.exe.config).
internal static class ConfigReader
{
	internal static Configuration asr()
	{
		return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
	}
}
