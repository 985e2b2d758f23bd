/*
 * Checks scene flow: Level1 reloads only once all four elves are gone, the canvas buttons step
 * through build indices without going back below Level1, Home returns to index 0, and Escape stops
 * play.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Scenes;

public class SceneTests
{
    public SceneTests()
    {
        Load("Level1");
    }

    [Fact]
    public void LevelReloadsOnlyWhenAllFourElvesAreDefeated()
    {
        var level = GameObject.Find("Level");
        var elfs = level.GetComponent<LevelController>().elfs;
        var shot = Shoot(new Vector3(-2, -1, 0));
        // The same shot defeats the first three elves in turn, and after each one the Level object
        // must still exist.
        for (int i = 0; i < 3; ++i)
        {
            Engine.Contact(shot, elfs[i]);
            Run();
            Assert.True(elfs[i].GetComponent<TheElf>().Defeated);
            Assert.True(level != null);
        }
        // Destroying the fourth elf, rather than defeating it, is enough to trigger the reload,
        // which destroys the old Level object.
        Object.Destroy(elfs[3]);
        Run();
        Assert.True(level == null);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ButtonsMoveThroughTheBuildButNeverBackToTheMenu()
    {
        ButtonTestScript Canvas() => GameObject.Find("Canvas").GetComponent<ButtonTestScript>();
        Canvas().NextClicked();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        // The canvas is looked up again after each load because the previous one is destroyed
        // along with its scene.
        var canvas = Canvas();
        canvas.NextClicked();
        Assert.True(canvas != null);
        canvas.PrevClicked();
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        canvas = Canvas();
        canvas.PrevClicked();
        Assert.True(canvas != null);
        canvas.ResetClicked();
        Assert.True(canvas == null);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Canvas().HomeClicked();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void EscapeQuitsTheGame()
    {
        Input.PressKey(KeyCode.Escape);
        Run();
        Assert.False(Application.isPlaying);
    }
}
