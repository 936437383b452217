/*
 * Declares an empty static extension class with no members.
 */
using UnityEngine;

namespace Framework
{
    public static class RectTransformEx
    {
    }
}
