// The example host's scenes, built in code from the game's scripts as the Unity scenes wire them.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const int Menu = 0, Level = 2;
    /// <summary>
    /// Filled in by BuildMenu and BuildLevel; each build replaces whatever an earlier build stored
    /// here.
    /// </summary>
    public static GameObject Button, Ship, Model, Beam, Tractor, Camera, Victory, Defeat, SpawnerGroup, Streak, Creature, Trash, BeamCopy;
    public static Text Catches, Energy, Health;

    /// <summary>
    /// Only the builder methods are handed over, so registering builds nothing until Host calls
    /// them.
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene(Menu, BuildMenu);
        Host.RegisterScene(Level, BuildLevel);
    }

    static void BuildMenu()
    {
        Button = Make("boton", 0, 0, 0, null, "Untagged", 1, 1, 1);
        Button.AddComponent<ChangeScene>();
        Make("intro", 0, 0, 0).AddComponent<MovieClip>().ASD = new MovieTexture(3);
    }

    static void BuildLevel()
    {
        Ship = Make("navemain", 0, 0, 0, null, "Player", 1, 1, 1);
        Model = Make("nave", 0, 0, 0, Ship.transform);
        var ship = Ship.AddComponent<Movimiento_Nave>();
        (ship.nave, ship.maxadbuc, ship.energia, ship.max_energia, ship.health, ship.maxhp) = (Model, 30, 100, 100, 100, 100);
        Ship.AddComponent<NaveCollider>();
        Ship.AddComponent<Shoot>();
        Model.AddComponent<Nave_Rot>().nave = Model;
        Victory = Make("victoria", 0, 0, 0);
        Defeat = Make("derrota", 0, 0, 0);
        Victory.SetActive(false);
        Defeat.SetActive(false);

        // The beam hangs under the ship, long enough that creatures ahead pass through it.
        Beam = Make("traktor", 0, -1, 0, Ship.transform, "Untagged", 2, 2, 8);
        var catcher = Beam.AddComponent<Trakollider>();
        (catcher.navemain, catcher.pantallavictoria, catcher.pantalladesactivar) = (Ship, Victory, Defeat);
        // Starts inactive; Rayo_Traktor below holds it as its traktor field.
        Beam.SetActive(false);
        var beam = Ship.AddComponent<Rayo_Traktor>();
        (beam.traktor, beam.navemain, beam.pantallavictoria, beam.pantalladerrota) = (Beam, Ship, Victory, Defeat);
        Tractor = Make("tractor", 0, 0, 0, Ship.transform);
        // This Bullet prefab, not Beam, is what Rayo_Tractor receives as its traktor field.
        BeamCopy = Prefab<Bullet>("rayo", "Untagged");
        var copies = Ship.AddComponent<Rayo_Tractor>();
        (copies.traktor, copies.tractor, copies.navemain) = (BeamCopy, Tractor, Ship);

        // Parented to the ship, one unit up and five behind, so it moves with the ship.
        Camera = Make("camara", 0, 1, -5, Ship.transform);
        Camera.AddComponent<Camara_Nave>();
        var hud = Make("canvas", 0, 0, 0);
        var updater = hud.AddComponent<CanvasUpdater>();
        (updater.nave, updater.navemain) = (Model, Ship);
        (Catches, Energy, Health) = (Label(updater, "txt"), Label(updater, "AP_H"), Label(updater, "HP_H"));

        // Missed creatures end in the kill zone behind the ship, trash further back in the cleaner.
        var killzone = Make("killzone", 0, -1, -8, Ship.transform, "Untagged", 6, 4, 2);
        killzone.AddComponent<Killzone>().navemain = Ship;
        // Sits four units behind the kill zone at z -8, with the same 6 by 4 by 2 box.
        var antighost = Make("antighost", 0, -1, -12, Ship.transform, "Untagged", 6, 4, 2);
        antighost.AddComponent<Antighost>();

        // The spawners ride ahead of the ship, facing it, so what they send crosses the beam.
        Creature = Prefab<Secuestrables>("criatura", "Secuestrable");
        Trash = Prefab<Secuestrables>("basura", "Basura");
        SpawnerGroup = Make("spawners", 0, -1, 20, Ship.transform);
        var spawner = Make("spawner", 0, 0, 0, SpawnerGroup.transform).AddComponent<Spawner>();
        (spawner.Nave, spawner.original) = (Ship, Creature);
        var right = Make("spawner_derecho", -1, 0, 0, SpawnerGroup.transform).AddComponent<Spawner_Derecho>();
        (right.meta, right.original) = (antighost, Trash);
        // Turning the group 180 degrees about y also turns its children's offsets, so
        // spawner_derecho at local x -1 ends up at x +1 in the ship's frame, twenty units ahead.
        SpawnerGroup.transform.rotation = Quaternion.Euler(0, 180, 0);

        // Unparented, so its position is in world space; the 100000-deep box reaches far along z.
        var edge = Make("killzone1", 4.5f, 0, 0, null, "Untagged", 1, 10, 100000).AddComponent<KillZone1>();
        (edge.navemain, edge.spawner_group) = (Ship, SpawnerGroup);
        // The terrain box is 1 high at y -2.5, so its top face lies at y -2.
        Make("terreno", 0, -2.5f, 0, null, "Terreno", 100, 1, 100000);
        Streak = Make("streak", 1, 1, 0);
        Streak.AddComponent<Animation_Speed_Red>();
        Streak.AddComponent<Animation>();
    }

    /// <summary>
    /// A collider is added only when exactly three sizes are given, so callers passing no sizes get
    /// none. The position is set after parenting, so it is relative to the parent, or world space
    /// when parent is null.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, Transform parent = null, string tag = "Untagged", params float[] box)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, z);
        if (box.Length == 3) g.AddComponent<BoxCollider>().size = new Vector3(box[0], box[1], box[2]);
        return g;
    }

    // An object with its script, kept out of the scene until it is copied.
    static GameObject Prefab<T>(string name, string tag) where T : Component, new()
    {
        var g = Make(name, 0, 0, 0, null, tag, 1, 1, 1);
        g.AddComponent<T>();
        Host.Prefab(g);
        return g;
    }

    // Sets a private [SerializeField] label as Unity's scene loader does.
    static Text Label(CanvasUpdater updater, string field)
    {
        var text = Make(field, 0, 0, 0, updater.transform).AddComponent<Text>();
        // The field is looked up by the same string used for the object's name; if no such private
        // instance field exists, GetField returns null and SetValue throws.
        typeof(CanvasUpdater).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(updater, text);
        return text;
    }

    // The model's roll, and the camera's pitch and yaw, in degrees.
    public static float Roll()
    {
        // The model's local x axis in world space; a 90 degree turn about z maps it to (0, 1, 0),
        // and Atan2(1, 0) gives a roll of 90.
        var side = Model.transform.rotation * new Vector3(1, 0, 0);
        return Degrees(Math.Atan2(side.y, side.x));
    }

    public static (float pitch, float yaw) Look()
    {
        var look = Camera.transform.rotation * Vector3.forward;
        // A view along (0, 0, 1) gives (0, 0), and one along +x gives a yaw of 90. Pitch is
        // negated, so looking straight up, y = 1, gives -90.
        return (Degrees(-Math.Asin(look.y)), Degrees(Math.Atan2(look.x, look.z)));
    }

    // Adding 0 turns -0 into 0 for printing.
    static float Degrees(double radians) => (float)Math.Round(radians * 180 / Math.PI, 2) + 0f;
}
