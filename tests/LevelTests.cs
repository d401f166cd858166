/*
 * xUnit tests that each build a fresh level through Program.Load and let 60 idle steps pass. They
 * then drive keys through Program.Play and check labels, angle, score, lives, time scale, game
 * over and comet positions. Two tests set the ship's notoHit to 6 or 12, the values of the comets
 * at (0,4) and (4,0).
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Field initializers run in order, so Load has set ControllerScriptLvl3.cs before the ship
    /// field reads it.
    /// </summary>
    readonly ControllerScriptLvl3 cs = Program.Load();
    readonly Bulletshooter ship = ControllerScriptLvl3.cs.Spaceshooter.GetComponent<Bulletshooter>();

    public LevelTests() => Play("", 60);

    /// <summary>
    /// The wait idle '.' steps release every key.
    /// </summary>
    static void Play(string keys, int wait) => Program.Play(keys + new string('.', wait));

    [Fact]
    public void ShowsACometsNumberAndTurns()
    {
        Assert.Contains(ship.textonShip.text, new[] { "6", "12", "20", "30" });
        Play("d" + new string('A', 26), 0);
        Assert.Equal(45, ship.transform.rotation.z, 1);
    }

    [Fact]
    public void TheRightCometScoresAndANewOneComes()
    {
        ship.notoHit = 6;
        Play(" ", 240);
        Assert.Equal("1", ScoreManagerLvl3.sm.scoreText.text);
        Assert.NotEqual(6, ship.notoHit);
        // Splits a label such as 5X6 and multiplies its parts, 5*6 = 30, to check that it matches
        // its comet's currentValue.
        Assert.Equal(cs.allTexts[3].text.Split('X').Select(int.Parse).Aggregate((a, b) => a * b), cs.allTexts[3].transform.parent.GetChild(0).GetComponent<EnemyCometScript>().currentValue);
    }

    [Fact]
    public void AnotherCometTakesALifeAndTheLastEndsTheGame()
    {
        ship.notoHit = 12;
        Play(" ", 40);
        Assert.Equal("2", ScoreManagerLvl3.sm.lifeText.text);
        Assert.True(Time.timeScale < 1);
        Play("  ", 40);
        Assert.True(cs.isGameOver);
    }

    [Fact]
    public void ACometFacesAndReachesTheShipAndTheGameEnds()
    {
        var comet = cs.allTexts[1].transform.parent.GetChild(0);
        Assert.Equal(90, comet.rotation.z, 1);
        Play("", 300);
        // A zero x scale also takes the ship out of the stub's collision checks.
        Assert.Equal(0, ship.transform.localScale.x);
        // 1 is the sum of the two 0.5 collider radii, the distance at which the engine first
        // reports the comet and ship touching.
        Assert.Equal(1, comet.position.x, 1);
    }
}
