/*
 * Lua interop samples: ICalc and TestEnum carry LuaCallCSharp with GenFlag.No, and Param1 pairs an
 * int with a string.
 */
namespace Tutorial
{
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public interface ICalc
    {
        int add(int a, int b);
    }

    public struct Param1
    {
        public int x;
        public string y;
    }

    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public enum TestEnum
    {
        E1,
        E2
    }
}
