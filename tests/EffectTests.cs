/*
 * Drives the game through the shared Play helpers to check three behaviours: a nested dictionary
 * and its lookups, the level list easing back after a drag, and a level's hover zoom.
 */
using UnityEngine;
using Xunit;

public class EffectTests
{
    [Fact]
    public void MultiKeyDictionaryCreatesOnReadAndNotOnContainsKey()
    {
        var map = new MultiKeyDictionary<int, string, int>();
        map[1]["a"] = 5;
        // Reading map[2] adds an empty inner map, so ContainsKey(2) is true afterward. The two-key
        // checks and ContainsKey(3) add nothing.
        Assert.Empty(map[2]);
        Assert.True(map.ContainsKey(2));
        Assert.True(map.ContainsKey(1, "a"));
        Assert.False(map.ContainsKey(3, "a"));
        Assert.False(map.ContainsKey(1, "b"));
        Assert.False(map.ContainsKey(3));
    }

    [Fact]
    public void SlideEffectEasesTheLevelListBack()
    {
        Play.Start();
        Play.Do("move Levels 0 700");
        // A 700-unit drag leaves the list between 400 and 401, not at 700.
        Assert.InRange(Play.Find("Levels").transform.localPosition.y, 400f, 401f);
        Play.Do("move Levels 0 -300");
        Assert.InRange(Play.Find("Levels").transform.localPosition.y, -1f, 0f);
    }

    [Fact]
    public void ZoomEffectGrowsOnHoverAndShrinksBack()
    {
        Play.Start();
        Play.Do("hover Level");
        Assert.Equal(1.1f, Play.Find("Level").transform.localScale.x, 3);
        Assert.Equal(1f, Play.Find("Level").transform.localScale.z);
        Play.Do("unhover Level");
        Assert.Equal(1f, Play.Find("Level").transform.localScale.x, 3);
    }
}
