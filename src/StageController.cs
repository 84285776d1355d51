/*
 * Builds the grid of stage buttons for the chosen level and moves between pages of 24 with a
 * staggered animation. Start creates Stage.total buttons, lays them out four per row and six rows
 * per page, and shows page 0. During a page change, Update gives one button of the current page
 * isDisappear at a time. It then moves pointer and enables the next page's buttons one at a time,
 * and each button's OnEnable grows it in. The shared index i and the timer timeBegin carry this
 * progress across frames. Swipe and arrow input is read only while no page change is running.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageController : MonoBehaviour
{
    Stage[] stages;
    public GameObject stagePrefab, lockStagePrefab;
    public Sprite spriteCurrentStage;
    byte pointer = 0;
    /// <summary>
    /// The y position of the top row on every page.
    /// </summary>
    static float root;
    /// <summary>
    /// isAppear false means the current page is being hidden; true means the new page is being
    /// shown.
    /// </summary>
    bool slideUp, slideDown, isAppear;
    byte i;
    Vector2 position;
    float timeBegin;
    public static bool moving;
    float mousePositionY;
    bool isUp, isDown;
    public Text numberStage, nameLV;

    // Use this for initialization
    void Start()
    {
        root = 320;
        nameLV.text = Level.name;

        stages = new Stage[Stage.total];

        // The stored count n unlocks indices 0 to n-1, which are stages 1 to n; the counter shows
        // n-1 of total.
        int numberOfUnlockStage = PlayerPrefs.GetInt("lvdmk" + Level.value);
        numberStage.text = (numberOfUnlockStage - 1).ToString() + "/" + Stage.total.ToString();

        for (i = 0; i < stages.Length; i++)
        {
            GameObject s;
            if (numberOfUnlockStage <= i)
            {
                s = Instantiate(lockStagePrefab, transform);
            }
            else
            {
                s = Instantiate(stagePrefab, transform);
            }

            stages[i] = s.GetComponent<Stage>();
            
            // The part is the page number, for example index 30 is stage 31 on part 1.
            stages[i].OnStart((byte)(i + 1), (byte)(i / 24));

            switch (i % 4)
            {
                case 0: position.x = -225; break;
                case 1: position.x = -75; break;
                case 2: position.x = 75; break;
                case 3: position.x = 225; break;
            }
            // i/4 is the row across the whole grid, and subtracting 6 per page gives the row
            // within the page. For example, index 30 is row 7 on page 1, which gives row 1 and y =
            // 320 - 150 = 170.
            stages[i].transform.localPosition =
                new Vector2(position.x, root - (i / 4 - 6 * stages[i].part) * 150);

            if (stages[i].part == pointer)
            {
                stages[i].gameObject.SetActive(true);
            }
        }
        // The page-change index starts at the first button of page 0.
        i = 0;
        if (numberOfUnlockStage <= Stage.total)
        {
              // Marks index n-1, the furthest unlocked stage; this is skipped when every stage is
              // unlocked.
              stages[numberOfUnlockStage - 1].GetComponent<Image>().sprite = spriteCurrentStage;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Escape();
        }
        if (slideUp)
        {
            if (isAppear)
            {
                if (timeBegin > 0)
                {
                    timeBegin -= Time.deltaTime;
                }
                else
                {
                    // Adding 0.01 instead of resetting keeps any overshoot. At most one button is
                    // handled per frame.
                    timeBegin += 0.01f;
                    if (stages[i].part == pointer)
                    {
                        stages[i].gameObject.SetActive(true);
                    }
                    i++;
                    // The step ends at the end of the array or at the first index that belongs to
                    // another page.
                    if (i >= stages.Length || stages[i].part != pointer)
                    {
                        slideUp = false;
                        i = (byte)(pointer * 24);
                    }
                }
            }
            else
            {
                if (timeBegin > 0)
                {
                    timeBegin -= Time.deltaTime;
                }
                else
                {
                    timeBegin += 0.01f;
                    if (stages[i].part == pointer)
                    {
                        stages[i].isDisappear = true;
                    }
                    i++;
                    if (i >= stages.Length || stages[i].part != pointer)
                    {
                        // Moving up shows the previous page, so i jumps back to that page's first
                        // index.
                        pointer--;
                        i = (byte)(pointer * 24);
                        isAppear = true;
                    }
                }
            }
        }
        else if (slideDown)
        {
            if (isAppear)
            {
                if (timeBegin > 0)
                {
                    timeBegin -= Time.deltaTime;
                }
                else
                {
                    timeBegin += 0.01f;
                    if (stages[i].part == pointer)
                    {
                        stages[i].gameObject.SetActive(true);
                    }
                    i++;
                    if (i >= stages.Length || stages[i].part != pointer)
                    {
                        slideDown = false;
                        i = (byte)(pointer * 24);
                    }
                }
            }
            else
            {
                if (timeBegin > 0)
                {
                    timeBegin -= Time.deltaTime;
                }
                else
                {
                    timeBegin += 0.01f;
                    if (stages[i].part == pointer)
                    {
                        stages[i].isDisappear = true;
                    }
                    i++;
                    if (i >= stages.Length || stages[i].part != pointer)
                    {
                        // i is not reset here because it already stands on the first index of the
                        // next page.
                        pointer++;
                        isAppear = true;
                    }
                }
            }
        }
        else // khong truot thi moi xet
        {
            //////////////// mobile touch control ////////////
            if (Input.GetMouseButtonDown(0))
            {
                mousePositionY = Input.mousePosition.y;
                moving = false;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                // A finger that moves up more than 10 pixels requests the next page, and one that
                // moves down requests the previous page.
                if (Input.mousePosition.y - mousePositionY > 10)
                {
                    moving = true;
                    isUp = false;
                    isDown = true;
                }   
                else if (Input.mousePosition.y - mousePositionY < -10)
                {
                    moving = true;
                    isUp = true;
                    isDown = false;
                }          
            }
            //////////////// keyboard control /////////////
            if (Input.GetKeyDown(KeyCode.DownArrow) || isDown)
            {
                isDown = false;
                // The last page is (Length-1)/24, for example 50 stages give pages 0 to 2.
                if (pointer + 1 <= (stages.Length - 1) / 24)
                {
                    slideDown = true;
                    isAppear = false;
                }
            }
            else if (Input.GetKeyDown(KeyCode.UpArrow) || isUp)
            {
                isUp = false;
                // pointer - 1 is an int, so at page 0 it gives -1 and the check fails without
                // wrapping.
                if (pointer - 1 >= 0)
                {
                    slideUp = true;
                    isAppear = false;
                }
            }
        }
    }
    public void Escape()
    {
        Controller.main.SoundButton();
        Controller.LoadLevelScene();
    }
}
