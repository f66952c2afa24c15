/*
 * Defines an exception that carries only a message supplied by the caller.
 */
using System;

namespace TosifiApp
{
	public class InvalidVersionException : Exception
	{
		public InvalidVersionException( string msg ) : base (msg )
		{
		}
	}
}
