/*
 * Core xLua definitions: which member access a lazy lookup targets, checks and casts for values on
 * the Lua stack, an unwrapping interface for objects sent to Lua, generation and optimize flags,
 * the native Lua function signature and template token kinds.
 */
using System;
using System.Runtime.InteropServices;

namespace XLua
{
    /// <summary>
    /// 表示一个选择tag用于LazyMemberAccess
    /// </summary>
    public enum LazyMemberTypes
    {
        Method,
        FieldGet,
        FieldSet,
        PropertyGet,
        PropertySet,
        Event
    }

    public delegate bool ObjectCheck(IntPtr L, int idx);
    public delegate object ObjectCast(IntPtr L, int idx, object target);

    /// <summary>
    /// 这个接口用于在C#对象往Lua传的时候，过滤并得到最终往Lua里面传的值
    /// </summary>
    public interface RawObject
    {
        object Target { get; }
    }

    /// <summary>
    /// 已不推荐使用的GenFlag的枚举
    /// </summary>
    public enum GenFlag
    {
        No = 0x0,
        [Obsolete("use GCOptimizeAttribute instead")]
        GCOptimize = 1
    }

    [Flags]
    public enum OptimizeFlag
    {
        Default = 0x0,
        /// <summary>
        /// OptimizeFlag has [Flags], so its values can be combined; PackAsTable is the value 1.
        /// </summary>
        PackAsTable = 1
    }
}

namespace XLua.LuaDLL
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int lua_CSFunction(IntPtr L);
}

namespace XLua.TemplateEngine
{
    public enum TokenType
    {
        Code,
        Eval,
        Text
    }
}
