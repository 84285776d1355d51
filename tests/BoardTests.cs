using UnityEngine;
using Xunit;
using static Play;

public class BoardTests
{
    /// <summary>
    /// Indexes the static GameController.system list, so it returns whatever that list holds at the
    /// moment of the call, not a copy taken when the stage opened.
    /// </summary>
    static LightenUpObject Piece(int index)
    {
        return GameController.system[index];
    }

    /// <summary>
    /// Passes any prefs on to Start, then does the Level and Stage clicks with argument 1.
    /// </summary>
    static void OpenStage(params string[] prefs)
    {
        Start(prefs);
        Do("click Level OnClick 1", "click Stage OnClick 1");
    }

    [Fact]
    public void DrawingWiresConnectsPiecesAndLightsBulbs()
    {
        OpenStage();
        Drag(B3, L1);
        Assert.True(Piece(B3).lineYUpper.isFirstConnect);
        Assert.True(Piece(L1).lineYLower.isFirstConnect);
        Assert.Equal("BulbOff", Piece(L1).tag);
        Drag(L1, L4);
        Assert.Equal("BulbOn", Piece(L1).tag);
        Assert.Equal("BulbOn", Piece(L4).tag);
        Assert.Equal("bulb on", Piece(L4).GetComponent<SpriteRenderer>().sprite.name);
        Assert.NotNull(Find("Wire", 2));
    }

    [Fact]
    public void RulesRefuseWiresAndLightOnlyJoinedFullBulbs()
    {
        OpenStage();
        Drag(B2, B1);
        Assert.False(Piece(B2).lineYUpper.isFirstConnect);

        // After this drag L4's number is 0 yet its tag stays BulbOff. The repeat drag below must
        // leave L1's number at 1 and set no second wire.
        Drag(L1, L4);
        Assert.Equal(0, Piece(L4).number);
        Assert.Equal("BulbOff", Piece(L4).tag);
        Drag(L1, L4);
        Assert.False(Piece(L1).lineYUpper.isSecondConnect);
        Assert.Equal(1, Piece(L1).number);

        Drag(B1, L2);
        Assert.False(Piece(B1).lineXUpper.isFirstConnect);

        // Dragging the same pair twice, once each way, makes a double wire: both second-connect
        // flags end up set, and a DoubleWire object exists.
        Drag(L3, L2);
        Drag(L2, L3);
        Assert.True(Piece(L2).lineYLower.isSecondConnect);
        Assert.True(Piece(L3).lineYUpper.isSecondConnect);
        Assert.NotNull(Find("DoubleWire"));
        Assert.Equal(0, Piece(L2).number);
        Assert.Equal(1, Piece(L3).number);
    }

    [Fact]
    public void FinishingAStageSavesProgressAndShowsTheWinPopup()
    {
        OpenStage();
        Solve();
        Assert.True(GameController.isFinished);
        Assert.Equal(2, PlayerPrefs.GetInt("lvdmk1"));
        Assert.NotNull(Find("PopupWin"));
        Assert.Equal("1/26", Text("InforStage"));
        Do("click Next OnNextButton");
        Assert.Equal("2", Text("StageNumber"));

        Start("lvdmk2=4", "Hint=50");
        Do("click Level OnClick 2", "click Stage OnClick 4");
        // At most 20 taps, which stays below the 50 hints given in prefs, so the stage should
        // finish before the hints run out.
        for (int i = 0; i < 20 && !GameController.isFinished; i++)
            Do("click Hint Hint");
        Assert.Equal(5, PlayerPrefs.GetInt("lvdmk2"));
        Assert.Equal(1, PlayerPrefs.GetInt("lvdmk3"));
        Do("click Next OnNextButton");
        Assert.NotNull(Find("Levels"));
    }

    [Fact]
    public void HintAddsSolutionWiresThenTakesAWrongOneAwayThenOpensTheInvite()
    {
        // Starts with 4 hints: the fourth tap brings the saved count to 0, and the fifth, with
        // none left, opens the invite popup.
        OpenStage("lvdmk1=1", "Hint=4");
        // Draws a wire that, going by the test's name, the solution lacks; the fourth hint takes
        // it away again.
        Drag(B1, L2);
        Do("click Hint Hint");
        Assert.True(Piece(B3).lineYUpper.isFirstConnect);
        Assert.Equal("3", Text("NumberHint"));
        Do("click Hint Hint", "click Hint Hint");
        Assert.True(Piece(B1).lineXUpper.isFirstConnect);
        Do("click Hint Hint");
        Assert.False(Piece(B1).lineXUpper.isFirstConnect);
        Assert.Equal(0, PlayerPrefs.GetInt("Hint"));
        Assert.Null(Find("PopupInvite"));
        Do("click Hint Hint");
        Assert.NotNull(Find("PopupInvite"));
    }

    [Fact]
    public void UndoTakesBackTheLastChanges()
    {
        OpenStage();
        Drag(B3, L1);
        Drag(L1, L4);
        // One undo removes only the L1 to L4 wire and leaves B3 to L1 in place.
        Do("click Undo Undo");
        Assert.False(Piece(L1).lineYUpper.isFirstConnect);
        Assert.True(Piece(B3).lineYUpper.isFirstConnect);
        Assert.Equal(1, Piece(L4).number);
        Assert.Equal("BulbOff", Piece(L1).tag);
        // Two more undos are needed to get back to the start: no wire left and L1's number back at
        // 2.
        Do("click Undo Undo", "click Undo Undo");
        Assert.False(Piece(B3).lineYUpper.isFirstConnect);
        Assert.Equal(2, Piece(L1).number);
        Assert.Null(Find("Wire"));
    }

    [Fact]
    public void ResetClearsTheBoardAndItsHistory()
    {
        OpenStage();
        Drag(B3, L1);
        Drag(L1, L4);
        Do("click Reset Reset");
        Assert.Null(Find("Wire"));
        Assert.False(Piece(B3).lineYUpper.isFirstConnect || Piece(L1).lineYUpper.isFirstConnect);
        Assert.Equal(2, Piece(L1).number);
        Assert.Equal("BulbOff", Piece(L4).tag);
        // Reset also drops the undo history to null, not just the wires.
        Assert.Null(GameController.historySystem);
    }
}
