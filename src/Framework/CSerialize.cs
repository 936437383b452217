namespace Framework
{
    /// <summary>
    /// The archive that ISerializable.Serialize is handed. Nothing in the project implements
    /// ISerializable or reads or writes through an archive, so it carries no members yet.
    /// </summary>
    public class CSerialize
    {
    }
}
