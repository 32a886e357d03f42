using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // Runs the example's commands and returns what they print.
    static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string command in commands) Program.Run(command);
        Console.SetOut(console);
        return output.ToString();
    }

    // A new Game scene with its behaviours started.
    static string Game()
    {
        Program.Begin();
        return Run("game", "frames 51");
    }

    static LeftArm Left => UnityEngine.Object.FindObjectOfType<LeftArm>();
    static Sound[] Sounds => UnityEngine.Object.FindObjectOfType<AudioManager>().sounds;

    static void AssertAt(Transform transform, float x, float y, float z)
    {
        // Each coordinate is compared to 3 decimal places.
        Assert.Equal(x, transform.position.x, 3);
        Assert.Equal(y, transform.position.y, 3);
        Assert.Equal(z, transform.position.z, 3);
    }

    [Fact]
    public void SticksMoveEachHandInsideItsPartOfTheDesk()
    {
        Game();
        Transform right = UnityEngine.Object.FindObjectOfType<RightArm>().transform;
        Run("stick left -1 1", "stick right 1 -1", "frames 5");
        // Hands move 0.14 per frame on each axis, so 5 frames take the left hand from (-2, -2) to
        // (-2.7, -1.3) in x and z.
        AssertAt(Left.transform, -2.7f, 1f, -1.3f);
        AssertAt(right, 2.7f, 1f, -2.7f);
        Run("frames 100");
        // After 100 more frames the hands are held at their limits: x -4.5 and z 0.5 for the left,
        // x 4.5 and z -6 for the right.
        AssertAt(Left.transform, -4.5f, 1f, 0.5f);
        AssertAt(right, 4.5f, 1f, -6f);
        Run("stick left 1 -1", "stick right -1 1", "frames 100");
        AssertAt(Left.transform, 0f, 1f, -6f);
        AssertAt(right, 0f, 1f, 0.5f);
    }

    [Fact]
    public void TriggerGrabsTheIngredientUnderTheHandAndReleasesIt()
    {
        Game();
        Transform meat = UnityEngine.Object.FindObjectOfType<Meat>().transform;
        // Seven frames take the hand from x -2 to -2.98, within 0.75 of the meat at x -3. Pressing
        // the trigger then lowers the hand to y 0.35 and plays one sound.
        Run("stick left -1 0", "frames 7", "stick left 0 0", "frames 1", "trigger left 1");
        AssertAt(Left.transform, -2.98f, 0.35f, -2f);
        Assert.Single(Sounds, sound => sound.source.isPlaying);
        Run("frames 1");
        Assert.True(Left.openHand.activeSelf);
        Run("frames 1");
        Assert.True(Left.grabHand.activeSelf);
        Assert.False(Left.openHand.activeSelf);
        // Over the lettuce, the hand keeps the meat it holds.
        Run("stick left 0 1", "frames 10", "stick left 0 0");
        // Ten frames carry the meat from z -2 to -0.6. The lettuce at z 0 is under the hand by
        // then, but Detector ignores new ingredients while grabbing.
        AssertAt(meat, -2.98f, 0.35f, -0.6f);
        Run("trigger left 0", "stick left 1 0", "frames 5");
        // After the release, the hand rises to y 1, and 5 frames move it from -2.98 to -2.28 while
        // the meat stays where it was dropped.
        AssertAt(Left.transform, -2.28f, 1f, -0.6f);
        AssertAt(meat, -2.98f, 0.35f, -0.6f);

        // A held object that loses the ingredient tag is let go as on release: each hand rises and
        // then grabs the next ingredient it passes over.
        Game();
        RightArm right = UnityEngine.Object.FindObjectOfType<RightArm>();
        Run("stick left -1 0", "stick right 1 0", "frames 7", "stick left 0 0", "stick right 0 0", "trigger left 1", "trigger right 1");
        UnityEngine.Object.FindObjectOfType<Meat>().gameObject.tag = "Untagged";
        UnityEngine.Object.FindObjectOfType<Bread>().gameObject.tag = "Untagged";
        Run("frames 1", "trigger left 0", "trigger right 0");
        AssertAt(Left.transform, -2.98f, 1f, -2f);
        AssertAt(right.transform, 2.98f, 1f, -2f);
        // At z -0.6 each hand is within 0.75 of the lettuce and the cheese at z 0, so the trigger
        // grabs them.
        Run("stick left 0 1", "stick right 0 1", "frames 10", "stick left 0 0", "stick right 0 0", "trigger left 1", "trigger right 1", "frames 1");
        AssertAt(UnityEngine.Object.FindObjectOfType<Lettuce>().transform, -2.98f, 0.35f, -0.6f);
        AssertAt(UnityEngine.Object.FindObjectOfType<Cheese>().transform, 2.98f, 0.35f, -0.6f);
    }

    [Fact]
    public void IngredientsCarriedOntoThePlateJoinThePlayersSandwichInOrder()
    {
        Game();
        // The hand's detector enters the plate too; it is not an ingredient and isn't added.
        Run("stick left -1 0", "frames 7", "trigger left 1", "stick left 1 -1", "frames 14", "stick left 0 0", "trigger left 0", "frames 1");
        Run("stick right 1 0", "frames 7", "trigger right 1", "stick right -1 -1", "frames 14", "stick right 0 0", "trigger right 0", "frames 1");
        Assert.EndsWith("sandwich Meat Bread" + Environment.NewLine, Run("show"));
        Run("trigger left 1");
        // The meat now belongs to the sandwich and is no longer pickable, so the trigger leaves
        // the hand up.
        Assert.Equal(1f, Left.transform.position.y, 3);
    }

    [Fact]
    public void TheTargetSandwichIsBreadAroundFourToSixFillings()
    {
        Assert.Contains("Generated Sandwhich [1] - Bread", Game());
        for (int i = 0; i < 20; i++)
        {
            Sandwich target = new Sandwich("generated");
            target.GenerateSandwich();
            int count = target.GetAmountOfIngredients();
            // Two slices of bread around four to six fillings make six to eight entries.
            Assert.InRange(count, 6, 8);
            Assert.Equal("Bread", target.GetNameAtIndex(0));
            Assert.Equal("Bread", target.GetNameAtIndex(count - 1));
            for (int j = 1; j < count - 1; j++) Assert.Contains(target.GetNameAtIndex(j), new[] { "Meat", "Cheese", "Lettuce", "Tomato" });
            Assert.All(target.GetCurrentSandwichIngredients(), piece => Assert.False(piece.activeSelf));
        }
    }

    [Fact]
    public void TheButtonsGoThroughTheScenesAfterTheFade()
    {
        Program.Begin();
        // The scene stays at index 0 for 49 frames after the button's animator trigger, and
        // changes on the 50th.
        Assert.StartsWith("Animator trigger: Start", Run("start", "frames 49"));
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run("frames 1");
        Assert.Equal("Animatic", SceneManager.GetActiveScene().name);
        Run("button", "frames 50");
        Assert.Equal("Scene2", SceneManager.GetActiveScene().name);
        Run("game", "frames 50");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Run("credits", "frames 50");
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
        Run("button", "frames 50");
        Assert.Equal("Animatic", SceneManager.GetActiveScene().name);
        // The PrefabManager from Scene0 still exists after all these scene changes.
        Assert.NotNull(GameObject.FindGameObjectWithTag("PrefabManager"));
    }

    [Fact]
    public void SticksInsideTheDeadZoneOrWhileInputIsBlockedMoveNothing()
    {
        Game();
        // A stick at (0.5, -0.5) is inside the dead zone and does not move the hand.
        Run("stick left 0.5 -0.5", "frames 5");
        AssertAt(Left.transform, -2f, 1f, -2f);
        UnityEngine.Object.FindObjectOfType<GameManager>().AllowInput = false;
        Run("stick left 1 1", "frames 5");
        AssertAt(Left.transform, -2f, 1f, -2f);
    }

    [Fact]
    public void GrabNeedsADetectedIngredientAndATriggerBeyondExactly095()
    {
        Game();
        // The hand passes over the meat and leaves it again.
        Run("stick left -1 0", "frames 7", "stick left 1 0", "frames 7", "stick left 0 0", "trigger left 1");
        // Passing over the meat and leaving it again clears the detection, so the trigger grabs
        // nothing.
        Assert.Equal(1f, Left.transform.position.y, 3);
        Run("trigger left 0", "stick left -1 0", "frames 7", "trigger left 0.95");
        Assert.Equal(1f, Left.transform.position.y, 3);
        // A value of 0.95 neither grabs nor lets go: pressing 1 grabs, and dropping back to 0.95
        // keeps the hand down.
        Run("trigger left 1", "trigger left 0.95");
        Assert.Equal(0.35f, Left.transform.position.y, 3);
    }

    [Fact]
    public void GetNameAtIndexGivesFForANullNameAndThrowsOutsideTheList()
    {
        Game();
        Sandwich sandwich = new Sandwich("generated");
        sandwich.AddIngredient(new GameObject("Unnamed").AddComponent<Ingredient>().gameObject);
        // The plain Ingredient's Name is null, which GetNameAtIndex reports as "F".
        Assert.Equal("F", sandwich.GetNameAtIndex(0));
        Assert.Throws<ArgumentOutOfRangeException>(() => sandwich.GetNameAtIndex(1));
    }

    [Fact]
    public void ButtonDoesNothingOnGameAndScene5()
    {
        Game();
        Run("button", "frames 60");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        // Build index 5 is loaded directly and gets only a LevelLoader.
        SceneManager.LoadScene(5);
        Run("button", "frames 60");
        Assert.Equal("Scene5", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ASoundThatAudioManagerLacksPlaysNothing()
    {
        Game();
        // "ItemNoise7" lies beyond the six sounds that are laid out, so Play only logs a warning.
        UnityEngine.Object.FindObjectOfType<AudioManager>().Play("ItemNoise7");
        Assert.DoesNotContain(Sounds, sound => sound.source.isPlaying);
    }
}
