/*
 * Serialize receives a CSerialize instance, named ar, through which a type handles its data.
 */
using Framework;
using UnityEngine;

namespace Framework
{
    public interface ISerializable
    {
        void Serialize(CSerialize ar);
    }
}
