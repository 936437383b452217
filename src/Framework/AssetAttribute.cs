/*
 * Inspector property attribute that records which asset Type a serialized field expects.
 */
using UnityEngine;
using System;

namespace Framework
{
    public class AssetAttribute : PropertyAttribute
    {
        public Type assetType;

        public AssetAttribute(Type assetType)
        {
            this.assetType = assetType;
        }
    }
}
