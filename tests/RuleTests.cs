/*
 * Plays scripted input through the Game helpers and checks the charge values, object state and
 * screen text that each game rule should leave behind. Each call to Game.Screens returns one
 * screen per "look" step, in script order.
 */
using System.Linq;
using UnityEngine.Advertisements;
using Xunit;

// The rules and branches that the jobs rest on, where a fault would hide.
public class RuleTests
{
    [Fact]
    public void BlockIsRefusedInTheAirAndAtThirtyChargeOrLess()
    {
        // The first E press comes three frames after a jump, while still airborne. The two later
        // presses come after 60 frames on the ground.
        string[] screens = Game.Screens(Game.InLevel("press W", "frames 3", "press E", "look", "frames 60", "press E", "press E", "look"));
        Assert.Null(Game.Seen(screens[0], "Block"));
        Assert.Equal(50, Game.Charge(screens[0]));
        // Exactly one Block line means the second grounded press was refused once charge had
        // dropped to thirty or below.
        Assert.Single(screens[1].Split('\n'), line => line.StartsWith("Block: "));
        Assert.InRange(Game.Charge(screens[1]), 11, 25);
    }

    [Fact]
    public void JumpOnlyWhenGroundedAndHigherFromTheLadder()
    {
        float plain = Game.At(Game.Screens(Game.InLevel("press W", "frames 9", "look"))[0], "Robot")[1];
        // A second W pressed mid-jump must change nothing, so the height matches the single jump.
        float again = Game.At(Game.Screens(Game.InLevel("press W", "frames 4", "press W", "frames 4", "look"))[0], "Robot")[1];
        float ladder = Game.At(Game.Screens(Game.InLevel("touch Ladder", "press W", "frames 9", "look"))[0], "Robot")[1];
        Assert.Equal(plain, again);
        Assert.True(ladder > plain + 0.05f);
    }

    [Fact]
    public void ShotIsRefusedWithoutTheBlasterOrUnderFourCharge()
    {
        string[] unarmed = Game.Screens(Game.InLevel("touch USBSpawn", "click USB", "look"));
        Assert.Equal(50, Game.Charge(unarmed[0]));
        Assert.StartsWith("Health100", Game.Seen(unarmed[0], "USB/Health"));
        // Blocking first spends charge, which sets the starting level for the seven shots.
        string[] low = Game.Screens(Game.InLevel(new[] { "touch Blaster", "press E", "look", "touch USBSpawn" }.Concat(Game.Repeat(7, "click USB")).Concat(new[] { "look" }).ToArray()));
        // Each shot costs four charge, so firing stops below four. Starting from 26, six shots
        // fire and 2 is left, which equals 26 % 4.
        Assert.Equal(Game.Charge(low[0]) % 4, Game.Charge(low[1]));
    }

    [Fact]
    public void BatteryTakenTwiceWithinHalfASecondCountsOnce()
    {
        // The retouch comes at once, inside the half-second window. The later touch comes 25
        // frames after leaving, outside it.
        string[] screens = Game.Screens(Game.InLevel("touch BatteryBlock", "leave BatteryBlock", "touch BatteryBlock", "look", "leave BatteryBlock", "frames 25", "touch BatteryBlock", "look"));
        Assert.InRange(Game.Charge(screens[0]), 75, 89);
        Assert.InRange(Game.Charge(screens[1]) - Game.Charge(screens[0]), 25, 39);
    }

    [Fact]
    public void UnknownSavedLanguageFallsBackToEnglish()
    {
        Assert.Equal("\"Start\"", Game.Seen(Game.Screens(Game.Play(new[] { "Lang=DE" }, "look"))[0], "Button/Text"));
    }

    [Fact]
    public void HelpersAreNotShownOnceSeen()
    {
        string played = Game.Play(new[] { "helpers=1", "helpers2=1" }, "tap Canvas Press 3", "tap Canvas OpenScene 1", "touch Ladder", "touch Urn", "touch Trigger", "touch CheckPoint", "touch Blaster", "look");
        Assert.DoesNotContain("Helper", Game.Screens(played)[0]);
    }

    [Fact]
    public void NoAdsStartsNoAdService()
    {
        // Seven deaths on KillObject give the game chances to show ads.
        string played = Game.Play(new[] { "NoAds=yes" }, new[] { "tap Canvas Press 3", "tap Canvas OpenScene 1" }.Concat(Game.Repeat(7, "touch KillObject", "leave KillObject")).ToArray());
        Assert.False(Advertisement.IsReady());
        Assert.DoesNotContain("Ad shown", played);
    }
}
