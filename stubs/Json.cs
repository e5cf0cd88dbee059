/*
 * Stand-ins for the JSON libraries that the scripts import but never call: SimpleJSON and the
 * Facebook SDK's MiniJSON. A referenced namespace exists only through a type, hence the empty ones.
 */
namespace SimpleJSON
{
	internal static class JSON { }
}

namespace Facebook.MiniJSON
{
	internal static class Json { }
}
