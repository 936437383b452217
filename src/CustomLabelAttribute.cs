/*
 * A marker attribute with no members or data.
 */
using UnityEngine;

internal class CustomLabelAttribute : System.Attribute
{

}
