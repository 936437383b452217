// Stand-in for the xLua runtime (namespace XLua): Utils, the registration calls of the generated wraps, written from the project's calls, over KeraLua's native Lua 5.4.
using System;
using XLua.LuaDLL;
using static XLua.LuaDLL.Lua;

namespace XLua
{
    /// <summary>
    /// Registration with xLua's stack layout. BeginObjectRegister leaves [obj_meta, methods, getters,
    /// setters] at -4..-1 and BeginClassRegister leaves [cls_table, cls_meta, cls_getters,
    /// cls_setters]; the wraps register into those slots by index. All four are always tables.
    /// </summary>
    public static class Utils
    {
        public const int OBJ_META_IDX = -4;
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;
        public const int CLS_IDX = -4;
        public const int CLS_META_IDX = -3;
        public const int CLS_GETTER_IDX = -2;
        public const int CLS_SETTER_IDX = -1;

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count,
            int getter_count, int setter_count, int type_id = -1)
        {
            lua_checkstack(L, 8);
            lua_createtable(L, 0, meta_count + 8);
            lua_createtable(L, 0, method_count);
            lua_createtable(L, 0, getter_count);
            lua_createtable(L, 0, setter_count);
        }

        /// <summary>
        /// Installs the instance metatable of type and pops the four tables. __index looks in methods,
        /// then getters (getter(self)), then reflection; __newindex uses
        /// setters (setter(self, value)), then reflection. The indexer arguments are not used.
        /// </summary>
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer,
            lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer)
        {
            translator.FinishObjectMeta(L, type);
        }

        /// <summary>creator (may be null) becomes cls_meta.__call, so it sees the class table at slot 1.</summary>
        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count,
            int static_getter_count, int static_setter_count)
        {
            lua_checkstack(L, 8);
            lua_createtable(L, 0, class_field_count);
            lua_createtable(L, 0, 4);
            int meta = lua_gettop(L);
            lua_createtable(L, 0, static_getter_count);
            lua_createtable(L, 0, static_setter_count);
            if (creator != null)
            {
                lua_pushstring(L, "__call");
                ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, creator);
                lua_rawset(L, meta);
            }
        }

        /// <summary>Makes cls_meta the metatable of the class table (static getters/setters, reflection after them), records it for CS, pops the four.</summary>
        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            translator.FinishClassTable(L, type);
        }

        /// <summary>t[name] = func for the table at idx.</summary>
        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
        {
            idx = lua_absindex(L, idx);
            lua_pushstring(L, name);
            ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, func);
            lua_rawset(L, idx);
        }

        /// <summary>t[name] = obj for the table at idx.</summary>
        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            idx = lua_absindex(L, idx);
            lua_pushstring(L, name);
            translator.Push(L, obj);
            lua_rawset(L, idx);
        }
    }
}
