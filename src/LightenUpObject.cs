/*
 * Runs one puzzle piece, either a battery or a bulb, joined to its neighbours through up to four
 * Lines on the X and Y axes. Pressing a piece zooms it and starts a DrawLine from it. OnConnected
 * and Disconnect move a link between zero, one and two wires, always on both ends at once.
 * OnChanged then adjusts bulb counts, redraws the wire, records undo and calls Lighten. Lighten
 * floods out from the batteries to light bulbs and ends the game when all are lit.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LightenUpObject : MonoBehaviour
{
    /// <summary>
    /// Shared by every piece: OnMouseDown uses the zoom scales, OnMouseUp restores the normal ones,
    /// and Lighten compares totalBulb with its lit count.
    /// </summary>
    public static byte matrixLength;
    public static float scaleBulb;
    public static float scaleBattery;
    public static float zoomScaleBulb;
    public static float zoomScaleBattery;
    public static byte totalBulb;

    /// <summary>
    /// How many more wires a bulb takes; batteries keep 0 and take any number.
    /// </summary>
    public byte number;

    public bool HTF, HTS, HRF, HRS;

    /// <summary>
    /// Null where there is no neighbour in that direction. The neighbour's matching line is the one
    /// on the same axis with the opposite isUpper.
    /// </summary>
    public Line lineXUpper;
    public Line lineXLower;
    public Line lineYUpper;
    public Line lineYLower;

    bool isBattery
    {
        // The check reads the tag, so retagging a bulb to BulbOn or BulbOff still leaves it a
        // non-battery.
        get { return tag == "Battery"; }
    }

    public void OnStart(byte number)
    {
        // A battery keeps its tag and sprite. A bulb is reset to off and shows how many wires it
        // still takes.
        this.number = number;
        if (!isBattery)
        {
            tag = "BulbOff";
            GetComponent<SpriteRenderer>().sprite = GameController.main.bulbOff;
            GetComponentInChildren<Text>().text = number.ToString();
        }
    }

    void OnMouseDown()
    {
        // Pressing starts no new line once the game is finished, but OnMouseUp still restores the
        // scale.
        if (!GameController.isFinished)
        {
            float zoom = isBattery ? zoomScaleBattery : zoomScaleBulb;
            transform.localScale = new Vector2(zoom, zoom);
            GameObject line = Instantiate(GameController.main.linePrefab);
            line.GetComponent<DrawLine>().OnStart(this);
        }
    }

    void OnMouseUp()
    {
        float scale = isBattery ? scaleBattery : scaleBulb;
        transform.localScale = new Vector2(scale, scale);
    }

    Line GetLine(bool isX, bool isUpper)
    {
        if (isX)
        {
            return isUpper ? lineXUpper : lineXLower;
        }
        return isUpper ? lineYUpper : lineYLower;
    }

    public bool OnConnected(bool isX, bool isUpper, bool record)
    {
        Line line = GetLine(isX, isUpper);
        // A missing line or an already doubled link cannot take another wire, so the call returns
        // false with nothing changed.
        if (!line || line.isSecondConnect)
        {
            return false;
        }
        LightenUpObject other = line.connectToObject;
        // The link is refused while any line crossing it holds a wire.
        for (CrossoverLine temp = line.crossoverLine; temp; temp = temp.next)
        {
            if (temp.crossoverLine.isFirstConnect)
            {
                return false;
            }
        }
        // The link is also refused when either bulb is full (number 0) or when both ends are
        // batteries. Battery to bulb and bulb to bulb links are allowed.
        if ((!isBattery && number == 0) || (!other.isBattery && other.number == 0) || (isBattery && other.isBattery))
        {
            return false;
        }

        // The neighbour's opposite line is the other end of the same link. For example, this
        // piece's upper X line pairs with its lower X line, and both flags are set together so the
        // two ends agree.
        Line back = other.GetLine(isX, !isUpper);
        if (line.isFirstConnect)
        {
            line.isSecondConnect = back.isSecondConnect = true;
        }
        else
        {
            line.isFirstConnect = back.isFirstConnect = true;
        }
        OnChanged(isX, isUpper, record, true, -1);
        return true;
    }

    /// <summary>
    /// A doubled link loses its second wire first, and a single link loses its only wire. The call
    /// returns false when the link has no wire.
    /// </summary>
    public bool Disconnect(bool isX, bool isUpper, bool record)
    {
        Line line = GetLine(isX, isUpper);
        if (!line || !line.isFirstConnect)
        {
            return false;
        }

        Line back = line.connectToObject.GetLine(isX, !isUpper);
        if (line.isSecondConnect)
        {
            line.isSecondConnect = back.isSecondConnect = false;
        }
        else
        {
            line.isFirstConnect = back.isFirstConnect = false;
        }
        OnChanged(isX, isUpper, record, false, 1);
        return true;
    }

    /// <summary>
    /// Counts the wire on both bulb ends, shows the wires left on that side, records the change
    /// and lights the bulbs again.
    /// </summary>
    void OnChanged(bool isX, bool isUpper, bool record, bool isConnect, int change)
    {
        Line line = GetLine(isX, isUpper);
        LightenUpObject other = line.connectToObject;
        if (!isBattery)
        {
            // Byte arithmetic with change -1 on connect and +1 on disconnect. For example, a bulb
            // showing 2 drops to 1 when linked, while batteries stay at 0. OnConnected refuses
            // full bulbs, so a count cannot go below zero this way.
            number = (byte)(number + change);
        }
        if (!other.isBattery)
        {
            other.number = (byte)(other.number + change);
        }

        // The old wire is always destroyed. A new single or double wire is made only while at
        // least one wire remains.
        Destroy(line.wire);
        line.wire = null;
        if (line.isFirstConnect)
        {
            // The wire starts at the lower or left piece and points up or right.
            LightenUpObject from = isUpper ? this : other;
            // For example, with this piece at (0,0) and an upper neighbour at (0,3), the y scale
            // is 3. With a lower neighbour at (0,-3) the sum -3 is negated to 3 and the wire
            // starts at the neighbour. X links are turned -90 degrees so the wire lies along x.
            Vector3 length = line.connectToObject.transform.localPosition - transform.localPosition;
            line.wire = Instantiate(line.isSecondConnect ? GameController.main.doubleLineConnectedPrefab : GameController.main.lineConnectedPrefab,
                from.transform.localPosition, Quaternion.Euler(0, 0, isX ? -90 : 0));
            line.wire.transform.localScale = new Vector2(GameController.scale * 5, (length.x + length.y) * (isUpper ? 1 : -1));
        }
        // Both ends refer to the one wire object, or to null, so either end can destroy it on the
        // next change.
        other.GetLine(isX, !isUpper).wire = line.wire;

        if (record)
        {
            // The step is pushed on top of the history stack. Undo and reconnects pass record
            // false, so they add nothing.
            GameController.historySystem = new LightenUpHistory(this, isX, isUpper, isConnect, GameController.historySystem);
        }
        Lighten();
    }

    /// <summary>
    /// A bulb is lit when it takes no more wires and the wires join it to a battery.
    /// </summary>
    static void Lighten()
    {
        // Depth-first flood from every battery over links that hold at least one wire. HashSet.Add
        // returns false for a piece already reached, so each piece is pushed once.
        var joined = new HashSet<LightenUpObject>();
        var stack = new Stack<LightenUpObject>();
        foreach (LightenUpObject obj in GameController.system)
        {
            if (obj.isBattery)
            {
                joined.Add(obj);
                stack.Push(obj);
            }
        }
        while (stack.Count > 0)
        {
            LightenUpObject obj = stack.Pop();
            foreach (Line line in new Line[] { obj.lineXUpper, obj.lineXLower, obj.lineYUpper, obj.lineYLower })
            {
                if (line && line.isFirstConnect && joined.Add(line.connectToObject))
                {
                    stack.Push(line.connectToObject);
                }
            }
        }

        byte lit = 0;
        foreach (LightenUpObject obj in GameController.system)
        {
            if (!obj.isBattery)
            {
                // A bulb with both wires in place that does not reach a battery stays off, and so
                // does a reached bulb still needing wires.
                bool isOn = obj.number == 0 && joined.Contains(obj);
                obj.tag = isOn ? "BulbOn" : "BulbOff";
                obj.GetComponent<SpriteRenderer>().sprite = isOn ? GameController.main.bulbOn : GameController.main.bulbOff;
                if (isOn)
                {
                    lit++;
                }
            }
        }
        // The isFinished check means Finish is called once, even though Lighten runs after every
        // change.
        if (lit == totalBulb && !GameController.isFinished)
        {
            GameController.main.Finish();
        }
    }
}
