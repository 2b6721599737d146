/*
 * Runs the example's scenes through Program.Load and Program.Frame and checks the printed text
 * against numbers traced through the stub's 0.1 s frames. Run returns one captured output per
 * input line, so frames[n] is what the frame at time (n+1)/10 printed, and Line picks one object's
 * line out of it. Each Run reloads the scene, which resets Engine's objects, timers, clock and
 * last keys.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    // Loads a scene as the example does and returns what each frame printed.
    static string[] Run(string scene, string input, Action afterLoad = null)
    {
        Program.Load(scene);
        // Runs after loading and before the first frame, so a test can move objects before Start
        // is sent.
        afterLoad?.Invoke();
        return input.Split('\n').Select(line =>
        {
            var output = new StringWriter();
            Console.SetOut(output);
            Program.Frame(line);
            return output.ToString();
        }).ToArray();
    }

    /// <summary>
    /// Single throws unless exactly one line holds the name between spaces.
    /// </summary>
    static string Line(string frame, string name) => frame.Split('\n').Single(l => l.Contains($" {name} "));

    [Theory]
    [InlineData("w\n\ns\n\ns\n\ns\n\nreturn", "Quit")]
    [InlineData("return", "LoadScene Play")]
    [InlineData("s\n\nreturn", "LoadScene Credits")]
    public void MenuCursorStaysWithinItsEntriesAndLoadsTheChosenOne(string input, string printed)
    {
        var frames = Run("MainMenu", input);
        Assert.Contains(printed, frames.Last());
        // Only the nine-line input checks positions: blank lines between presses make each s a new
        // key down, each press moves the cursor 0.70 down, and after the third s, at frames[6], it
        // sits at -1.40, two steps below the start.
        if (frames.Length < 9) return;
        Assert.Contains("(0.00, 0.00)", frames[0]);
        Assert.Contains("(0.00, -0.70)", frames[2]);
        Assert.Contains("(0.00, -1.40)", frames[6]);
    }

    [Fact]
    public void EscapeGoesBackToTheMenu() => Assert.Contains("LoadScene MainMenu", Run("Pong", "escape")[0]);

    [Fact]
    public void CreditsLinkOpensItsUrl() =>
        Assert.Contains("OpenURL https://example.org/credits", Run("Credits", "\nlink.Open")[1]);

    [Fact]
    public void ArkanoidRacketMovesAndStopsAndTheBallLeavesItAtAnAngle()
    {
        // Horizontal=1 gives the racket velocity 10, which moves it 1 in the 0.1 s frame, while
        // the ball goes from y -3 to 7 at velocity 100. On the next line the racket stops and the
        // ball leaves at (-44.72, 89.44), length 100 along (-1, 2)/√5, reaching (-4.47, 15.94).
        var frames = Run("Arkanoid", "Horizontal=1\nball>racket");
        Assert.Contains("racket (1.00, -4.00) (10.00, 0.00)", frames[0]);
        Assert.Contains("ball (0.00, 7.00) (0.00, 100.00)", frames[0]);
        Assert.Contains("racket (1.00, -4.00) (0.00, 0.00)", frames[1]);
        Assert.Contains("ball (-4.47, 15.94) (-44.72, 89.44)", frames[1]);
    }

    [Theory]
    [InlineData(-8, "(1.66, -2.50)")]
    [InlineData(8, "(-1.66, -2.50)")]
    public void PongRacketMovesOnItsAxisAndTheBallComesBackOffIt(float racketX, string ballVelocity)
    {
        var frames = Run("Pong", "Vertical=1\nball>racket",
            () => Engine.objects.Find(o => o.name == "racket").transform.position = new Vector2(racketX, 0));
        Assert.EndsWith("3.00) (0.00, 30.00)", Line(frames[0], "racket"));
        Assert.EndsWith("(-3.00, 0.00)", Line(frames[0], "ball"));
        Assert.EndsWith(ballVelocity, Line(frames[1], "ball"));
    }

    [Theory]
    [InlineData("line")]
    [InlineData("enemy")]
    public void AliensTurnAtEachBorder(string mover)
    {
        var frames = Run("Aliens", $"\n{mover}>border_right\n{mover}>border_left");
        Assert.Contains("(10.00, 0.00)", Line(frames[0], mover));
        Assert.Contains("(-10.00, 0.00)", Line(frames[1], mover));
        Assert.Contains("(10.00, 0.00)", Line(frames[2], mover));
    }

    [Fact]
    public void AlienSwapsItsSpritesAndIsDestroyedOnlyByAShot()
    {
        var frames = Run("Aliens", "\n\n\n\n\n\n\n\n\n\nenemy>player\nspace\nenemy>bullet(Clone)\n\n\n\n");
        Assert.Equal(new[] { "alien2", "alien2", "alien", "alien2", "alien2", "explosion", "explosion" },
            new[] { 0, 3, 4, 9, 10, 12, 15 }.Select(n => Line(frames[n], "enemy").Split(' ').Last()));
        Assert.DoesNotContain("enemy", frames[16]);
    }

    [Fact]
    public void SpaceFiresOneBulletAPressFromThePlayer()
    {
        var frames = Run("Aliens", "space\nspace\n\nspace");
        // A bullet copy has no Rigidbody2D, so its line ends at its position (0, -4); holding
        // space on the second line adds no second bullet.
        Assert.Equal(new[] { 1, 1, 1, 2 }, frames.Select(f => f.Split('\n').Count(l => l.EndsWith("bullet(Clone) (0.00, -4.00)"))));
    }

    [Fact]
    public void FoodComesAfterThreeSecondsThenEveryFourAtWholeNumbersCutTowardZero()
    {
        var frames = Run("Food", string.Join("\n", new string[2000]));
        Assert.Equal(new[] { 0, 1, 1, 2, 50 }, new[] { 29, 30, 69, 70, 2000 }.Select(n => frames[n - 1].Split("food(Clone)").Length - 1));
        Assert.All(Engine.objects.Skip(2).Select(o => o.transform.position), p =>
            Assert.True(p.x == (int)p.x && p.y == (int)p.y && Math.Abs(p.x) <= 4 && Math.Abs(p.y) <= 4, p.ToString()));
    }
}
