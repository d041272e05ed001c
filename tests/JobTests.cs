using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job as a player starts it: the example's scenes, typed commands and the frame loop.</summary>
public class JobTests
{
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Game.Load();
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Game.Command(line);
        }
    }

    static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void SplashOpensTheMenuAfterThreeSeconds()
    {
        Run("wait 2.9");
        Assert.Equal("Splash", Scene());
        Run("wait 0.2");
        Assert.Equal("Menu", Scene());
    }
}
