namespace Framework
{
    /// <summary>
    /// One message from the server: id, body bytes and how many of them are used.
    /// </summary>
    public interface INetPackage
    {
        int id { get; }
        byte[] body { get; }
        int bodyLength { get; }
        void Reset();
    }

    /// <summary>
    /// 特殊网络数据包池，用于与服务器协议交互。
    /// 避免了数据的频繁创建与销毁，应该长期引用，不应随用随丢
    /// </summary>
    public interface INetPackagePool
    { 
        INetPackage Get();
        void Recycle(INetPackage package);
    }

    /// <summary>
    /// One overload takes a ready package, the other a raw id, sequence and buffer with an explicit
    /// size.
    /// </summary>
    public interface INetReceiver
    {
        void OnReceive(INetPackage package);
        void OnReceive(int id, short sequence, byte[] buffer, int size);
    }
}
