/*
 * Loads Lua sources by path and extension, as bytes or as text, and checks whether they exist.
 */
using Framework;

namespace Framework
{
	internal interface ILuaLoader
	{
		byte[] Load(string path, string extension);
		string LoadText(string path, string extension);
		bool Exists(string path, string extension);
    }
}
