/// <summary>
/// One undo step on a stack linked through back. BackToLightenHistory applies the opposite change,
/// disconnecting a recorded connect or reconnecting a recorded disconnect. It passes record false
/// so the undo is not recorded again, and it returns the step below.
/// </summary>
public class LightenUpHistory
{
    public LightenUpObject lightObject;
    public LightenUpHistory back;
    bool isX;
    bool isUpper;
    bool isConnect;

    public LightenUpHistory(LightenUpObject lightObject, bool isX, bool isUpper, bool isConnect, LightenUpHistory back)
    {
        this.lightObject = lightObject;
        this.isX = isX;
        this.isUpper = isUpper;
        this.isConnect = isConnect;
        this.back = back;
    }

    public LightenUpHistory BackToLightenHistory()
    {
        if (isConnect)
        {
            lightObject.Disconnect(isX, isUpper, false);
        }
        else
        {
            lightObject.OnConnected(isX, isUpper, false);
        }
        return back;
    }

    public static implicit operator bool(LightenUpHistory history)
    {
        return history != null;
    }
}
