using System;

namespace TosifiApp
{
	/// <summary>
	/// Raised when a helper, such as the database, fails; carries only a message.
	/// </summary>
	public class HelperException : Exception
	{
		/// <summary>
		/// The message passes straight to the base Exception.
		/// </summary>
		public HelperException( string msg ) : base (msg )
		{
		}
	}
}
