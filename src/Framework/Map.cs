using System.Collections.Generic;

namespace Framework
{
    /// <summary>
    /// Keyed table (EmojiTextHyper.RevertColorText: Add, ContainsKey, indexer).
    /// </summary>
    public class Map<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
