/*
 * An empty chain step: it keeps the base defaults, so it reports done at once and control passes
 * on.
 */
using Framework;
namespace Framework
{
    public class DeCompressProcess : IHotUpdateProcess
    {
    }

}
