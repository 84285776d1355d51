/*
 * Runs one puzzle stage. Start loads a binary-serialized LightenUpData map for the current Level
 * and Stage. CreateMap places batteries and bulbs on a square grid, links each object to its
 * nearest neighbours in its row and column, and records where a horizontal link crosses a vertical
 * one. The static system array holds batteries first and bulbs after, and Hint and Reset walk it
 * in that order. The class also spends hints stored in PlayerPrefs and undoes or resets moves; on
 * Finish it saves stage progress, shows the win popup and then loads the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class GameController : MonoBehaviour
{

    /// <summary>
    /// Singleton reference set by the first instance to run Start; any later instance destroys its
    /// own GameObject.
    /// </summary>
    public static GameController main;

    public GameObject batteryPrefab;
    public GameObject lightBulbPrefab;
    public GameObject linePrefab;
    public GameObject lineConnectedPrefab;
    public GameObject doubleLineConnectedPrefab;
    public GameObject pointLightPrefab;
    public GameObject popupWin;
    public GameObject popupInvite;
    public GameObject canvasMain;
    public Sprite bulbOn;
    public Sprite bulbOff;

    /// <summary>
    /// Map read by GetData; it stays null when the asset does not deserialize to LightenUpData, and
    /// CreateMap then builds no objects.
    /// </summary>
    LightenUpData data;

    /// <summary>
    /// Pointer position in world units, measured from the screen centre and refreshed every frame
    /// in Update.
    /// </summary>
    public static Vector2 picker;
    /// <summary>
    /// World units per screen pixel: the orthographic camera's full height divided by the screen
    /// height in pixels.
    /// </summary>
    float scalePicker;

    static Vector3 screenHalfSize;

    /// <summary>
    /// Batteries sit at indices 0 to BX.Length-1, followed by bulbs in LX order; Reset reapplies
    /// start values by relying on this layout.
    /// </summary>
    public static LightenUpObject[] system;
    /// <summary>
    /// Newest undo entry; older entries are reached through its back link.
    /// </summary>
    public static LightenUpHistory historySystem;

    /// <summary>
    /// Per-map size factor set in CreateMap and multiplied into the scale of every instantiated
    /// battery and bulb.
    /// </summary>
    public static float scale;

    /// <summary>
    /// Set by Finish and cleared by Start and Reset.
    /// </summary>
    static public bool isFinished;

    public Text numberHint;
    /// <summary>
    /// Cached copy of the PlayerPrefs "Hint" count; each spend writes the new value back.
    /// </summary>
    int hint;

    public Text txtInforStage;
    public Text txtNumber;

    /// <summary>
    /// Lets NextStage act only once per map; CreateMap sets it to true.
    /// </summary>
    bool callOnce;
    /// <summary>
    /// When set and an interstitial is ready, NextStage shows the ad instead of loading a scene,
    /// and clears the flag.
    /// </summary>
    public static bool showInter = false;

    /// <summary>
    /// GetData must run before CreateMap, which reads data. History is cleared here because it is
    /// static and would otherwise carry over from the previous stage.
    /// </summary>
    void Start()
    {
        if (main)
        {
            Destroy(gameObject);
        }
        else
        {
            main = this;
        }


        // Half the screen in pixels, subtracted from the mouse position so that picker is measured
        // from the centre of the screen.
        screenHalfSize = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);


        GetData(Level.value, Stage.value);
        CreateMap();
        // Example: with orthographicSize 5 on a 1000-pixel-high screen, this gives 0.01 units per
        // pixel.
        scalePicker = Camera.main.orthographicSize * 2 / Screen.height;

        isFinished = false;
        DestroyHistory();


        hint = PlayerPrefs.GetInt("Hint");
        numberHint.text = hint.ToString();

    }


    void Update()
    {
        // Example: on a 1000×1000 screen at 0.01 units per pixel, a mouse at (600, 700) gives
        // picker (1, 2).
        picker = (Input.mousePosition - screenHalfSize) * scalePicker;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Escape();
        }
    }

    void GetData(int level, int stage)
    {
        // For level 2 and stage 7 this loads "Maps/Level 2/map7". The "as" cast below yields null
        // if the stream holds another type.
        TextAsset text = Resources.Load("Maps/Level " + level + "/map" + stage) as TextAsset;
        Stream ms = new MemoryStream(text.bytes);
        var formatter = new BinaryFormatter();
        data = formatter.Deserialize(ms) as LightenUpData;

    }

    void CreateMap()
    {
        callOnce = true;

        txtNumber.text = Stage.value.ToString();
        if (data != null)
        {
            float spacing;
            // For a 5-wide grid, scale is 0.6/5 = 0.12. For any other size it is 1/L, so a 4-wide
            // grid gets 0.25.
            switch (data.L)
            {
                case 5:
                    scale = 0.6f / data.L;
                    break;
                default:
                    scale = 1f / data.L;
                    break;
            }
            spacing = (3f / data.L) * 1.6f;

            // L/2 is byte integer division. For L=5, spacing is 0.96 and the offset is 2×0.96 =
            // 1.92, so columns 0..4 land at -1.92..1.92. For L=4, spacing is 1.2 and the offset is
            // 2.4, so columns 0..3 land at -2.4..1.2.
            float centerOffset = data.L / 2 * spacing;


            // Changes the prefab asset's own transform: x becomes five times scale and y becomes
            // zero.
            linePrefab.transform.localScale = new Vector2(scale * 5, 0);

            // Sizing values shared statically by every LightenUpObject. The zoom variants are 20%
            // larger for bulbs and 10% larger for batteries.
            LightenUpObject.matrixLength = data.L;

            LightenUpObject.scaleBulb = scale * lightBulbPrefab.transform.localScale.x;
            LightenUpObject.scaleBattery = scale * batteryPrefab.transform.localScale.x;

            LightenUpObject.zoomScaleBulb = scale * 1.2f * lightBulbPrefab.transform.localScale.x;
            LightenUpObject.zoomScaleBattery = scale * 1.1f * batteryPrefab.transform.localScale.x;


            // The byte cast wraps, so a map with more than 255 bulbs would store the count modulo
            // 256.
            LightenUpObject.totalBulb = (byte)data.LX.Length;



            system = new LightenUpObject[data.BX.Length + data.LX.Length];


            GameObject go;

            int indexCount = 0;
            for (int index = 0; index < data.BX.Length; index++)
            {
                // A grid cell (x, y) maps to (x·spacing − centerOffset, y·spacing − centerOffset),
                // so equal grid coordinates always yield identical floats.
                go = Instantiate(batteryPrefab, new Vector2(data.BX[index] * spacing - centerOffset, data.BY[index] * spacing - centerOffset), Quaternion.Euler(Vector3.zero));
                go.transform.localScale = batteryPrefab.transform.localScale * scale;
                system[indexCount] = go.GetComponent<LightenUpObject>();
                // Batteries start with value 0, while bulbs below take their value from CL. The
                // four flag arrays are indexed in parallel with BX.
                system[indexCount].OnStart(0);
                system[indexCount].HTF = data.HTFB[index];
                system[indexCount].HTS = data.HTSB[index];
                system[indexCount].HRF = data.HRFB[index];
                system[indexCount].HRS = data.HRSB[index];
                indexCount++;
            }

            for (int index = 0; index < data.LX.Length; index++)
            {
                go = Instantiate(lightBulbPrefab, new Vector2(data.LX[index] * spacing - centerOffset, data.LY[index] * spacing - centerOffset), Quaternion.Euler(Vector3.zero));
                system[indexCount] = go.GetComponent<LightenUpObject>();
                system[indexCount].OnStart(data.CL[index]);
                system[indexCount].HTF = data.HTFL[index];
                system[indexCount].HTS = data.HTSL[index];
                system[indexCount].HRF = data.HRFL[index];
                system[indexCount].HRS = data.HRSL[index];
                indexCount++;
                go.transform.localScale = lightBulbPrefab.transform.localScale * scale;
            }



            // Links every unordered pair once (i2 > i1). Objects sharing a row get a horizontal
            // link and objects sharing a column get a vertical one. An object's "Upper" line
            // points right or up toward its nearest neighbour, and the neighbour's "Lower" line
            // points back.
            int i2;
            for (int i1 = 0; i1 < system.Length; i1++)
            {
                for (i2 = i1 + 1; i2 < system.Length; i2++)
                {
                    // Exact float comparison is dependable here because both positions come from
                    // the same expression on whole grid values.
                    if (system[i1].transform.localPosition.y == system[i2].transform.localPosition.y)
                    {
                        Int32 left;
                        Int32 right;

                        // Orders the pair by x so the rest of the branch can treat one object as
                        // left and the other as right.
                        if (system[i1].transform.localPosition.x < system[i2].transform.localPosition.x)
                        {
                            left = i1;
                            right = i2;
                        }
                        else
                        {
                            left = i2;
                            right = i1;
                        }


                        // If left already links rightward, the link is moved only when this object
                        // is closer. Example: left at x=0 links to x=2; a pair with an object at
                        // x=1 retargets it to x=1.
                        if (system[left].lineXUpper)
                        {
                            if (system[left].lineXUpper.connectToObject.transform.localPosition.x > system[right].transform.localPosition.x)
                            {
                                system[left].lineXUpper.connectToObject = system[right];

                                if (system[right].lineXLower)
                                {
                                    system[right].lineXLower.connectToObject = system[left];
                                }
                                else
                                {
                                    system[right].lineXLower = new Line(system[left]);
                                }
                            }
                        }
                        else
                        {
                            // First rightward link for left; right's backward link is created or
                            // redirected to left.
                            system[left].lineXUpper = new Line(system[right]);
                            if (system[right].lineXLower)
                            {
                                system[right].lineXLower.connectToObject = system[left];
                            }
                            else
                            {
                                system[right].lineXLower = new Line(system[left]);
                            }
                        }
                    }
                    else if (system[i2].transform.localPosition.x == system[i1].transform.localPosition.x)
                    {
                        // Same scheme as the row case, but for a column, ordered by y, using the
                        // YUpper/YLower lines.
                        Int32 bottom;
                        Int32 top;

                        if (system[i1].transform.localPosition.y < system[i2].transform.localPosition.y)
                        {
                            bottom = i1;
                            top = i2;
                        }
                        else
                        {
                            bottom = i2;
                            top = i1;
                        }


                        if (system[bottom].lineYUpper)
                        {
                            // Moves bottom's upward link only when this top object lies lower than
                            // the current target, keeping the nearest neighbour above.
                            if (system[bottom].lineYUpper.connectToObject.transform.localPosition.y > system[top].transform.localPosition.y)
                            {
                                system[bottom].lineYUpper.connectToObject = system[top];

                                if (system[top].lineYLower)
                                {
                                    system[top].lineYLower.connectToObject = system[bottom];
                                }
                                else
                                {
                                    system[top].lineYLower = new Line(system[bottom]);
                                }
                            }
                        }
                        else
                        {
                            system[bottom].lineYUpper = new Line(system[top]);
                            if (system[top].lineYLower)
                            {
                                system[top].lineYLower.connectToObject = system[bottom];
                            }
                            else
                            {
                                system[top].lineYLower = new Line(system[bottom]);
                            }
                        }
                    }
                }
            }

            // Over every ordered pair, tests whether i1's rightward segment strictly crosses i2's
            // upward segment. Crossings are recorded on both lines and on their mirrored Lower
            // lines, so each direction of a segment knows what crosses it.
            CrossoverLine crossover;
            for (int i1 = 0; i1 < system.Length; i1++)
            {
                for (i2 = 0; i2 < system.Length; i2++)
                {
                    if (i1 == i2) continue;
                    if (system[i1].lineXUpper && system[i2].lineYUpper)
                    {
                        // All four bounds are strict, so segments that only touch at an endpoint
                        // are not crossings. Example: a horizontal link from (0,1) to (3,1) and a
                        // vertical link from (1,0) to (1,2) pass all four tests.
                        if (system[i1].transform.localPosition.y > system[i2].transform.localPosition.y)
                        {
                            if (system[i1].transform.localPosition.y < system[i2].lineYUpper.connectToObject.transform.localPosition.y)
                            {
                                if (system[i2].transform.localPosition.x > system[i1].transform.localPosition.x)
                                {
                                    if (system[i2].transform.localPosition.x < system[i1].lineXUpper.connectToObject.transform.localPosition.x)
                                    {
                                        // CrossoverLine forms a singly linked list through next.
                                        // The empty loop walks to the tail, and the new line is
                                        // appended there; if the list is empty, a new head is
                                        // created.
                                        crossover = system[i1].lineXUpper.crossoverLine;
                                        if (crossover)
                                        {
                                            for (; crossover.next; crossover = crossover.next) ;
                                            crossover.AddLine(system[i2].lineYUpper);
                                        }
                                        else
                                        {
                                            system[i1].lineXUpper.crossoverLine = new CrossoverLine(system[i2].lineYUpper);
                                        }

                                        crossover = system[i2].lineYUpper.crossoverLine;
                                        if (crossover)
                                        {
                                            for (; crossover.next; crossover = crossover.next) ;
                                            crossover.AddLine(system[i1].lineXUpper);
                                        }
                                        else
                                        {
                                            system[i2].lineYUpper.crossoverLine = new CrossoverLine(system[i1].lineXUpper);
                                        }

                                        // connectToObject always has a matching Lower line at this
                                        // point, because the linking loop gave one to each target
                                        // it assigned.
                                        crossover = system[i1].lineXUpper.connectToObject.lineXLower.crossoverLine;
                                        if (crossover)
                                        {
                                            for (; crossover.next; crossover = crossover.next) ;
                                            crossover.AddLine(system[i2].lineYUpper);
                                        }
                                        else
                                        {
                                            system[i1].lineXUpper.connectToObject.lineXLower.crossoverLine = new CrossoverLine(system[i2].lineYUpper);
                                        }

                                        crossover = system[i2].lineYUpper.connectToObject.lineYLower.crossoverLine;
                                        if (crossover)
                                        {
                                            for (; crossover.next; crossover = crossover.next) ;
                                            crossover.AddLine(system[i1].lineXUpper);
                                        }
                                        else
                                        {
                                            system[i2].lineYUpper.connectToObject.lineYLower.crossoverLine = new CrossoverLine(system[i1].lineXUpper);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }
    }

    /// <summary>
    /// Re-reads the stored hint count for when PlayerPrefs "Hint" has been changed outside this
    /// class.
    /// </summary>
    public void UpdateHint()
    {
        hint = PlayerPrefs.GetInt("Hint");
        numberHint.text = hint.ToString();
    }


    /// <summary>
    /// Performs at most one corrective move per call. The first pass adds a missing connection
    /// where the object's HTF/HTS or HRF/HRS flags call for one. Only if none succeeds does the
    /// second pass remove a surplus connection. If nothing applies, no hint is spent.
    /// </summary>
    public void Hint()
    {

        if (hint > 0)
        {
            for (short i = 0; i < system.Length; i++)
            {
                // When HTF is set, lineYUpper is used without a null check, so a map may set HTF
                // only on objects that have an upward neighbour; the same holds for HRF and
                // lineXUpper.
                if (system[i].HTF)
                {
                    // An existing first connection is not enough when HTS is also set: the hint
                    // then adds the missing second connection.
                    if (system[i].lineYUpper.isFirstConnect)
                    {
                        if (system[i].HTS)
                        {
                            if (!system[i].lineYUpper.isSecondConnect)
                            {
                                if (system[i].OnConnected(false, true, true))
                                {
                                    // A successful move spends one hint, updates the label, saves
                                    // the count and ends the call.
                                    hint--;
                                    numberHint.text = hint.ToString();
                                    PlayerPrefs.SetInt("Hint", hint);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (system[i].OnConnected(false, true, true))
                        {
                            hint--;
                            numberHint.text = hint.ToString();
                            PlayerPrefs.SetInt("Hint", hint);
                            return;
                        }
                    }

                }

                if (system[i].HRF)
                {
                    if (system[i].lineXUpper.isFirstConnect)
                    {
                        if (system[i].HRS)
                        {
                            if (!system[i].lineXUpper.isSecondConnect)
                            {
                                if (system[i].OnConnected(true, true, true))
                                {
                                    hint--;
                                    numberHint.text = hint.ToString();
                                    PlayerPrefs.SetInt("Hint", hint);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (system[i].OnConnected(true, true, true))
                        {
                            hint--;
                            numberHint.text = hint.ToString();
                            PlayerPrefs.SetInt("Hint", hint);
                            return;
                        }
                    }
                }
            }
            // Removal pass: a second connection where HTS/HRS is clear, or any connection where
            // HTF/HRF is clear.
            for (short i = 0; i < system.Length; i++)
            {
                if (system[i].HTF)
                {
                    if (!system[i].HTS)
                    {
                        if (system[i].lineYUpper)
                        {
                            if (system[i].lineYUpper.isSecondConnect)
                            {
                                if (system[i].Disconnect(false, true, true))
                                {
                                    hint--;
                                    numberHint.text = hint.ToString();
                                    PlayerPrefs.SetInt("Hint", hint);
                                    return;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (system[i].lineYUpper)
                    {
                        if (system[i].lineYUpper.isFirstConnect)
                        {
                            // Unlike the other branches, this one spends the hint without checking
                            // Disconnect's result.
                            system[i].Disconnect(false, true, true);
                            hint--;
                            numberHint.text = hint.ToString();
                            PlayerPrefs.SetInt("Hint", hint);
                            return;
                        }
                    }
                }

                if (system[i].HRF)
                {
                    if (!system[i].HRS)
                    {
                        if (system[i].lineXUpper)
                        {
                            if (system[i].lineXUpper.isSecondConnect)
                            {
                                if (system[i].Disconnect(true, true, true))
                                {
                                    hint--;
                                    numberHint.text = hint.ToString();
                                    PlayerPrefs.SetInt("Hint", hint);
                                    return;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (system[i].lineXUpper)
                    {
                        if (system[i].lineXUpper.isFirstConnect)
                        {
                            if (system[i].Disconnect(true, true, true))
                            {
                                hint--;
                                numberHint.text = hint.ToString();
                                PlayerPrefs.SetInt("Hint", hint);
                                return;
                            }
                        }
                    }
                }

            }
        }
        else
        {
            // With no hints left, the invite popup is shown instead.
            popupInvite.SetActive(true);
        }
    }

    public void Undo()
    {
        if (historySystem)
        {
            // BackToLightenHistory's return value becomes the new head; with no history this does
            // nothing.
            historySystem = historySystem.BackToLightenHistory();
        }
    }

    /// <summary>
    /// Restores the map without reloading it: the history is dropped, each object gets its start
    /// value again, and all four of its lines are reset.
    /// </summary>
    public void Reset()
    {

        Controller.main.SoundButton();
        isFinished = false;
        DestroyHistory();

        // iSys runs across both loops, so it must advance in the same battery-then-bulb order that
        // CreateMap used to fill system.
        short iSys = 0;
        for (short i = 0; i < data.BX.Length; i++)
        {
            system[iSys].OnStart(0);

            if (system[iSys].lineXUpper)
            {
                system[iSys].lineXUpper.Reset();
            }
            if (system[iSys].lineXLower)
            {
                system[iSys].lineXLower.Reset();
            }
            if (system[iSys].lineYUpper)
            {
                system[iSys].lineYUpper.Reset();
            }
            if (system[iSys].lineYLower)
            {
                system[iSys].lineYLower.Reset();
            }

            iSys++;
        }

        for (short i = 0; i < data.LX.Length; i++)
        {
            system[iSys].OnStart(data.CL[i]);

            if (system[iSys].lineXUpper)
            {
                system[iSys].lineXUpper.Reset();
            }
            if (system[iSys].lineXLower)
            {
                system[iSys].lineXLower.Reset();
            }
            if (system[iSys].lineYUpper)
            {
                system[iSys].lineYUpper.Reset();
            }
            if (system[iSys].lineYLower)
            {
                system[iSys].lineYLower.Reset();
            }
            iSys++;
        }
    }

    /// <summary>
    /// Walks back from the newest entry, clearing each left node's lightObject and cutting each
    /// back link so the chain falls apart. The head ends up null, which makes Undo a no-op.
    /// </summary>
    public void DestroyHistory()
    {
        if (historySystem)
        {
            while (historySystem.back)
            {
                historySystem.lightObject = null;
                historySystem = historySystem.back;
                historySystem.back = null;
            }
        }

        historySystem = null;
    }

    public void Escape()
    {
        Controller.main.SoundButton();
        // While the invite popup is open, Escape only sets its isDisable flag and stays in the
        // stage.
        if (popupInvite.activeInHierarchy)
        {
            popupInvite.GetComponent<PopupInvite>().isDisable = true;
        }
        else
        {
            // Leaves for the stage scene only when neither Controller.main.canvasShop nor
            // popupRate is set.
            if (!(Controller.main.canvasShop || Controller.main.popupRate))
            {
                Controller.LoadStageScene();
            }
        }
    }

    public void Finish()
    {
        // The stored value under "lvdmk" plus the level number is the next stage to play in that
        // level.
        int stageComplete = PlayerPrefs.GetInt("lvdmk" + Level.value);



        // The label is capped at the total. It shows the value read before this completion is
        // saved.
        if (stageComplete > Stage.total)
        {
            txtInforStage.text = Stage.total + "/" + Stage.total;
        }
        else
        {
            txtInforStage.text = stageComplete + "/" + Stage.total;
        }



        // Stage.value now names the next stage, which NextStage and the next Start rely on.
        // Example: stored 3, finishing stage 3 gives 4 ≥ 3, so 4 is saved. Replaying stage 1 gives
        // 2 < 3, so the record is left unchanged.
        Stage.value += 1;

        if (Stage.value >= stageComplete)
        {
            PlayerPrefs.SetInt("lvdmk" + Level.value, Stage.value);
        }



        // Finishing the last stage unlocks the next level at stage 1, but only if that level has
        // no saved progress yet.
        if (Stage.value > Stage.total && PlayerPrefs.HasKey("lvdmk" + (Level.value + 1)) == false)
        {
            PlayerPrefs.SetInt("lvdmk" + (Level.value + 1), 1);
        }


        isFinished = true;

        // The coroutine defers the popup so the win state settles first.
        StartCoroutine(WaitToPopupWin());

    }

    /// <summary>
    /// Only flags the win popup through isDisable and plays the button sound.
    /// </summary>
    public void OnNextButton()
    {
        popupWin.GetComponent<PopupWin>().isDisable = true;
        Controller.main.SoundButton();
    }

    public void NextStage()
    {
        // Guards against loading twice, since this can be reached more than once per map.
        if (callOnce)
        {
            callOnce = false;

            if (Ads.main.IsInterstitialReady())
            {
                // Because Finish has already incremented Stage.value, level 1 shows ads only from
                // the point where stage 6 is next.
                if (Level.value != 1 || Stage.value >= 6)
                {
                    if (showInter)
                    {
                        showInter = false;
                        Ads.main.ShowInterstitial();
                        // The method returns without loading a scene; the OpenStage action is left
                        // for Ads to handle once the interstitial closes.
                        Ads.actionAfterCloseInterstitial = Ads.ActionAfterCloseInterstitial.OpenStage;
                        return;
                    }
                }
            }

            // Past the last stage, the level scene is loaded. Otherwise gameplay reloads, and
            // Start then reads the incremented Stage.value.
            if (Stage.value > Stage.total)
            {
                Controller.LoadLevelScene();
            }
            else
            {
                Controller.LoadGamePlayScene();
            }

        }
    }

    IEnumerator WaitToPopupWin()
    {
        // Waits 0.4 s before showing the win popup and another 0.4 s before the win sound.
        yield return new WaitForSeconds(0.4f);
        popupWin.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        Controller.main.SoundWin();
    }

}

/// <summary>
/// Map format read with BinaryFormatter, which matches fields by name, so renaming or retyping a
/// field stops existing map assets from loading.
/// </summary>
[System.Serializable]
public class LightenUpData
{
    /// <summary>
    /// Grid width and height in cells; it drives scale, spacing and the centring offset.
    /// </summary>
    public byte L;
    /// <summary>
    /// Grid coordinates of the batteries. BX and BY are parallel arrays, and their index is the
    /// battery's index in system.
    /// </summary>
    public byte[] BX;
    public byte[] BY;
    public byte[] LX;
    public byte[] LY;
    /// <summary>
    /// Start value for each bulb, indexed in parallel with LX and LY and passed to OnStart.
    /// </summary>
    public byte[] CL;

    /// <summary>
    /// Per-battery flags that Hint compares with the upward line's first and second connection;
    /// HRFB and HRSB do the same for the rightward line.
    /// </summary>
    public bool[] HTFB;
    public bool[] HTSB;

    public bool[] HRFB;
    public bool[] HRSB;

    /// <summary>
    /// The same four flags for bulbs, indexed in parallel with LX.
    /// </summary>
    public bool[] HTFL;
    public bool[] HTSL;

    public bool[] HRFL;
    public bool[] HRSL;
}
