using System.IO;
using System.Xml.Serialization;

namespace TosifiClasses
{
	/// <summary>
	/// A school's licensed user and password, as stored: encrypted.
	/// </summary>
	public class RegionPassword
	{
		public string UserName;
		public string Password;
	}

	public static class RegionPasswordContainer
	{
		/// <summary>
		/// Reads the RegionPassword kept (as XML) in a file; null where there is no such file.
		/// </summary>
		public static RegionPassword OpenScript( string path )
		{
			path = path.Replace( '\\', Path.DirectorySeparatorChar );
			if ( !File.Exists( path ) )
				return null;
			using ( var stream = File.OpenRead( path ) )
				return (RegionPassword)new XmlSerializer( typeof( RegionPassword ) ).Deserialize( stream );
		}
	}
}
