/*
 * Defines a void callback signature that receives one long school code.
 */
namespace TosifiApp
{
	public delegate void CheckRegistryHandler(long schoolCode);
}
