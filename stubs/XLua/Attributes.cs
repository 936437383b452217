// Stand-in for the xLua runtime (namespace XLua): attributes and the exception type, written from the project's calls.
using System;

namespace XLua
{
    /// <summary>Marks a method handed to native code as a callback (kept for the generated wraps; no effect here).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }

    /// <summary>Generation hint from xLua: the type is reachable from Lua. No effect at run time.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum
        | AttributeTargets.Delegate | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No)
        {
            Flag = flag;
        }

        public GenFlag Flag { get; private set; }
    }

    /// <summary>Generation hint from xLua: the delegate or interface is called from C# into Lua. No effect at run time.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Delegate
        | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
    public class CSharpCallLuaAttribute : Attribute
    {
    }

    /// <summary>Generation hint from xLua: leave the member out of the generated wrap. No effect at run time.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Constructor)]
    public class BlackListAttribute : Attribute
    {
    }

    /// <summary>A Lua error seen from C#: the message carries the Lua error text and its traceback.</summary>
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }
}
