using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is shared, so the tests run one at a time, each on a freshly loaded game scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly Movimiento_Nave ship;

    public GameTests()
    {
        Scenes.Register();
        Application.LoadLevel(Scenes.Level);
        Run(1);
        ship = Scenes.Ship.GetComponent<Movimiento_Nave>();
    }

    static void Run(int frames, params KeyCode[] keys) => Run(frames, new Dictionary<string, float>(), keys);

    static void Run(int frames, Dictionary<string, float> axes, KeyCode[] keys)
    {
        Host.SetInput(keys, axes);
        for (var i = 0; i < frames; i++) Host.Frame();
    }

    static void Move(int frames, Dictionary<string, float> axes) => Run(frames, axes, new KeyCode[0]);

    static GameObject Put(GameObject prefab, Vector3 at) => Object.Instantiate(prefab, at, Quaternion.identity);
    static Vector3 Position(string name) => GameObject.Find(name).transform.position;
    /// <summary>
    /// A destroyed object leaves the scene only at the end of its frame, so Alive turns false after
    /// that frame.
    /// </summary>
    static bool Alive(GameObject g) => GameObject.FindGameObjectsWithTag(g.tag).Contains(g);
    static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    [Fact]
    public void MenuButtonLoadsTheGame()
    {
        Application.LoadLevel(Scenes.Menu);
        // Click runs outside a frame, so the level loads at once and its objects can be found
        // without running a frame.
        Host.Click(GameObject.Find("boton"));
        Assert.Equal(Scenes.Level, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("navemain"));
    }

    [Fact]
    public void ShipFliesForwardAndSteers()
    {
        // An x of 2 after 10 frames at full Horizontal is 0.2 a frame; Vertical -0.5 gives half
        // that, down to -1.
        Move(10, new() { ["Horizontal"] = 1, ["Vertical"] = -0.5f });
        var at = Scenes.Ship.transform.position;
        Assert.Equal(2, at.x, 3);
        Assert.Equal(-1, at.y, 3);
        Assert.Equal(1.1, at.z, 3);
    }

    [Fact]
    public void SteeringStopsAtTheBoundsAndPushesBack()
    {
        Move(30, new() { ["Horizontal"] = -1, ["Vertical"] = 1 });
        Assert.InRange(Scenes.Ship.transform.position.x, -3.7f, -3.3f);
        Assert.InRange(Scenes.Ship.transform.position.y, 1.3f, 1.7f);
        // Placed past the left bound, one frame pushing further left still moves the ship right by
        // 0.2, while y stays at -1.5.
        Scenes.Ship.transform.position = new Vector3(-5, -1.5f, 0);
        Move(1, new() { ["Horizontal"] = -1, ["Vertical"] = -1 });
        Assert.Equal(-4.8, Scenes.Ship.transform.position.x, 3);
        Assert.Equal(-1.5f, Scenes.Ship.transform.position.y);
    }

    [Fact]
    public void ModelTiltsToItsLimitAndBack()
    {
        Run(20, KeyCode.A);
        Assert.Equal(80, Scenes.Roll(), 1);
        Run(20);
        Assert.Equal(15, Scenes.Roll(), 1);
        Run(2, KeyCode.D);
        Assert.Equal(5, Scenes.Roll(), 1);
    }

    [Fact]
    public void CameraTurnsWithinItsLimits()
    {
        // Two frames of Mouse X 2 and Mouse Y 1 give yaw 12 and pitch -6, 3 degrees a frame per
        // unit; ten more at 2 and -2 would reach 72 and 54, so both stop at 15.
        Move(2, new() { ["Mouse X"] = 2, ["Mouse Y"] = 1 });
        Assert.Equal((-6f, 12f), Scenes.Look());
        Move(10, new() { ["Mouse X"] = 2, ["Mouse Y"] = -2 });
        Assert.Equal((15f, 15f), Scenes.Look());
    }

    [Fact]
    public void HudShowsEnergyHealthAndCatches()
    {
        (ship.energia, ship.health, ship.abducciones) = (42, 7, 9);
        Run(1);
        Assert.Equal(("AP 42/100", "HP 7/100", "9/30"), (Scenes.Energy.text, Scenes.Health.text, Scenes.Catches.text));
    }

    [Fact]
    public void BeamUsesEnergyAndEmptyEnergyIsDefeat()
    {
        Run(4, KeyCode.Space);
        Assert.True(Scenes.Beam.activeSelf);
        Assert.Equal(97, ship.energia);
        Run(1);
        Assert.False(Scenes.Beam.activeSelf);
        // With 1 energy, two frames of beam drain it to 0, which turns the beam off, shows Defeat
        // and hides the Victory set on just before.
        ship.energia = 1;
        Scenes.Victory.SetActive(true);
        Run(2, KeyCode.Space);
        Assert.False(Scenes.Beam.activeSelf);
        Assert.Equal(0, ship.energia);
        Assert.True(Scenes.Defeat.activeSelf);
        Assert.False(Scenes.Victory.activeSelf);
    }

    [Fact]
    public void BeamAbductsCreaturesUntilVictoryAndDestroysTrash()
    {
        (ship.abducciones, ship.enemigosenmapa) = (24, 2);
        Scenes.Defeat.SetActive(true);
        var first = Put(Scenes.Creature, Scenes.Beam.transform.position);
        var trash = Put(Scenes.Trash, Scenes.Beam.transform.position);
        Run(1, KeyCode.Space);
        Run(1);
        Assert.Equal((27, 103, 1), (ship.abducciones, ship.energia, ship.enemigosenmapa));
        Assert.False(Alive(first) || Alive(trash));
        Assert.False(Scenes.Victory.activeSelf);
        Put(Scenes.Creature, Scenes.Beam.transform.position);
        Run(1, KeyCode.Space);
        Run(1);
        Assert.Equal(30, ship.abducciones);
        Assert.True(Scenes.Victory.activeSelf);
        Assert.False(Scenes.Defeat.activeSelf);
    }

    [Fact]
    public void SpawnersSendOneEvery40Frames()
    {
        // Nothing appears in the first 39 frames; the 40th brings one creature, one trash and a
        // counter of 1.
        Run(38);
        Assert.Equal(0, Count("Secuestrable") + Count("Basura"));
        Run(1);
        Assert.Equal((1, 1, 1), (Count("Secuestrable"), ship.enemigosenmapa, Count("Basura")));
    }

    [Fact]
    public void SpawnerStopsAbove300LiveCreaturesButTrashGoesOn()
    {
        // From 300 the counter reaches 301 with the first creature and no second one follows,
        // while trash keeps coming, at frames 40 and 80.
        ship.enemigosenmapa = 300;
        Run(80);
        Assert.Equal((301, 1, 2), (ship.enemigosenmapa, Count("Secuestrable"), Count("Basura")));
    }

    [Fact]
    public void CreatureDriftsAndExpires()
    {
        ship.enemigosenmapa = 1;
        Scenes.SpawnerGroup.SetActive(false);
        var creature = Put(Scenes.Creature, new Vector3(50, 50, 0));
        // A 1.5 second lifespan is 75 frames at 0.02, so the creature is still alive after 50
        // frames, having drifted 0.01 a frame to z 0.5, and gone after 80.
        creature.GetComponent<Secuestrables>().lifespan = 1.5f;
        Run(50);
        Assert.Equal(0.5f, creature.transform.position.z, 3);
        Assert.True(Alive(creature));
        Run(30);
        Assert.False(Alive(creature));
        Assert.Equal(0, ship.enemigosenmapa);
    }

    [Fact]
    public void KillzoneRemovesCreatures()
    {
        ship.enemigosenmapa = 1;
        var creature = Put(Scenes.Creature, Position("killzone"));
        Run(1);
        Assert.False(Alive(creature));
        Assert.Equal(0, ship.enemigosenmapa);
    }

    [Fact]
    public void ZonesIgnoreOtherTags()
    {
        var trash = Put(Scenes.Trash, Position("killzone"));
        var creature = Put(Scenes.Creature, Position("antighost"));
        Put(Scenes.Creature, Position("killzone1"));
        Run(1);
        Assert.True(Alive(trash) && Alive(creature));
        Assert.Equal(0, ship.enemigosenmapa);
        Assert.True(Scenes.SpawnerGroup.activeSelf);
    }

    [Fact]
    public void PlayerKillZoneResetsShipAndStopsSpawners()
    {
        Scenes.Ship.transform.position = Position("killzone1");
        Run(1);
        Assert.Equal(new Vector3(0, 0, 0.1f), Scenes.Ship.transform.position);
        Assert.False(Scenes.SpawnerGroup.activeSelf);
        Run(40);
        Assert.Equal(0, Count("Secuestrable") + Count("Basura"));
    }

    [Fact]
    public void TerrainResetsShip()
    {
        Scenes.Ship.transform.position = new Vector3(0, -2, 5);
        Run(1);
        Assert.Equal(new Vector3(0, 0, 0.1f), Scenes.Ship.transform.position);
    }

    [Fact]
    public void AntighostRemovesTrash()
    {
        var trash = Put(Scenes.Trash, Position("antighost"));
        Run(1);
        Assert.False(Alive(trash));
    }

    [Fact]
    public void EachQPressLeavesABeamCopyUnderTractor()
    {
        // Q held for two frames counts as one press, since GetKeyDown is true only on the first;
        // the second press follows a frame with Q released.
        Run(2, KeyCode.Q);
        Run(1);
        Run(1, KeyCode.Q);
        Run(5);
        Assert.Equal(2, Scenes.Tractor.transform.childCount);
        Assert.Null(Scenes.BeamCopy.transform.parent);
        Assert.Equal(Scenes.Ship.transform.position, Position("rayo(Clone)"));
    }

    [Fact]
    public void SpeedStreakMovesAlongItsZ()
    {
        var z = Scenes.Streak.transform.position.z;
        Run(10);
        Assert.Equal(z + 3, Scenes.Streak.transform.position.z, 3);
    }
}
