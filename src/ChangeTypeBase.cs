/// <summary>
/// A number rolling from startNum to targetNum over duration seconds; ChangeText gives the value
/// at a time (see ChangeType for the curves).
/// </summary>
public abstract class ChangeTypeBase
{
    protected int startNum;
    protected int targetNum;
    protected float duration;

    public ChangeTypeBase(int startNum, int targetNum, float duration)
    {
        this.startNum = startNum;
        this.targetNum = targetNum;
        this.duration = duration;
    }

    public abstract int ChangeText(float time);
}
