/*
 * Drives the scene with scripted input lines and checks the printed state by substring or regular
 * expression. Each test class instance inherits Scene, so its constructor builds a fresh world at
 * time zero, and tests can reach the protected hull.
 */
using Xunit;

public class JobTests : Scene {
    [Fact]
    public void ThrustAndCentre() {
        Play("10 Space");
        // The backreference requires the centre's printed position to equal the ship's.
        Assert.Matches(@"ship=(<0.0, 0.0, 36.4>).*centre=\1", Play("100"));
    }

    [Fact]
    public void Steer() {
        Play("72 RightArrow DownArrow");
        Assert.Contains("ship=<5.0, 7.1, 5.0>", Play("20 Space"));
    }

    [Fact]
    public void Bank() {
        Assert.Contains("bank=28.0", Play("40 A"));
        Assert.Contains("bank=-28.0", Play("40 D"));
    }

    [Fact]
    public void FireAndLaser() {
        Play("30 LeftArrow");
        Assert.Contains("lasers=[<-4.3, 0.0, 12.6>]", Play("2 F"));
        // The pattern needs a second position after the first, so both shots are still in flight.
        Assert.Matches(@"lasers=\[<[^<]+> <", Play("1 F"));
        Assert.Matches(@"lasers=\[<[^<]+>]", Play("22"));
        Assert.Contains("lasers=[]", Play("2"));
    }

    [Fact]
    public void Edge() {
        var log = new StringWriter();
        // Debug.Log writes to Console, so redirecting it captures the log for the check below.
        Console.SetOut(log);
        Assert.Contains("heading=<0.0, 0.0, -1.0>", Play("801 Space"));
        Assert.Contains("too far", $"{log}");
    }

    [Fact]
    public void Chase() {
        player.transform.position = new(0, 0, 60);
        Assert.Contains("enemy=<0.0, 0.0, 125.0>", Play("30"));
        enemy.SendMessage("OnTriggerEnter", hull);
        player.transform.position = new(0, 0, -500);
        Assert.Contains("enemy=<0.0, 0.0, 123.3>", Play("30"));
    }

    [Fact]
    public void ViewAndFlames() {
        // 3 while the ship shows starts no second cycle.
        foreach (var flame in "231") Assert.EndsWith($"flame={flame}", Play("14 Alpha3"));
        Assert.Contains("view=cockpit ", Play("1 Alpha1"));
        Play("30");
        Assert.Contains("view=ship ", Play("1 Alpha3"));
        Assert.EndsWith("flame=1", Play("13"));
        Assert.EndsWith("flame=2", Play("1"));
    }

    [Fact]
    public void Coin() {
        Assert.Contains($"coin={MathF.Cos(1.5f / .25f):F2}", Play("90"));
    }

    [Fact]
    public void UnknownWordSkipsTheLine() {
        Assert.Equal("not a frame count or key: Fire", Play("5 Space Fire"));
        // The rejected line ran no frames, so this is the first frame: 1/60 of a second, printed
        // as 0.02.
        Assert.StartsWith("t=0.02 ship=<0.0, 0.0, 0.5>", Play("1 Space"));
    }
}
