using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the scene as example/ builds it, and presses what a player presses.
static class Play
{
    internal static IOManager Boot()
    {
        MainScene.Boot(1);
        Host.Step();
        return One<IOManager>();
    }

    // Presses Start and runs until the countdown has ended and the bots are on.
    internal static IOManager Round()
    {
        IOManager ioManager = Boot();
        ioManager.StartIOGame();
        Host.Run(5);
        return ioManager;
    }

    internal static T One<T>() where T : Object => Object.FindObjectsOfType<T>()[0];

    internal static ConsumableTierManager Player => Object.FindObjectsOfType<ConsumableTierManager>().First(fire => fire.isPlayer);

    // The object of this tier nearest to a point.
    internal static BurnEffect Burnable(int tier, Vector3 near) => Object.FindObjectsOfType<BurnEffect>()
        .Where(burnable => burnable.tag == "Tier" + tier)
        .OrderBy(burnable => Vector3.Distance(burnable.transform.position, near)).First();
}
