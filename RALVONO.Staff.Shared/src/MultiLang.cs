using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace MultiLang
{
	/// <summary>
	/// Localised texts. Each part keeps its translations in the resource "(assembly name).MultiLang"
	/// under the key "_" + StringID; the text written in the code is the default language.
	/// </summary>
	public class ml
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ml_string(int StringID, string Text)
		{
			Assembly asm = Assembly.GetCallingAssembly();
			try
			{
				string s = new ResourceManager(asm.GetName().Name + ".MultiLang", asm).GetString("_" + StringID);
				return s ?? Text;
			}
			catch (MissingManifestResourceException)
			{
				return Text;
			}
		}
	}
}
