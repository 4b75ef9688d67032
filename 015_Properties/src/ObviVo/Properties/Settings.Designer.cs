using System.CodeDom.Compiler;

using System.Configuration;

namespace ObviVo.Properties
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.8.1.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		public Settings()
		{
		}

		private static Settings defaultInstance = (Settings)(object)SettingsBase.Synchronized((SettingsBase)new Settings());

		public static Settings Default => defaultInstance;
	}
}
