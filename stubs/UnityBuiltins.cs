/*
 * A plain stand-in for Unity's UnityScript.Lang library: the one built-in the scripts call.
 */
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		// The whole part of a number.
		public static int parseInt(float value) => (int)value;
	}
}
