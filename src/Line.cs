/*
 * One end of a piece's link to a neighbour: flags count one or two wires, wire holds the drawn
 * object, and Reset clears both.
 */
using UnityEngine;

public class Line
{
    public LightenUpObject connectToObject;
    public CrossoverLine crossoverLine;
    public bool isFirstConnect;
    public bool isSecondConnect;
    public GameObject wire;

    public Line(LightenUpObject connectToObject)
    {
        this.connectToObject = connectToObject;
    }

    public void Reset()
    {
        isFirstConnect = false;
        isSecondConnect = false;
        Object.Destroy(wire);
    }

    public static implicit operator bool(Line line)
    {
        return line != null;
    }
}
