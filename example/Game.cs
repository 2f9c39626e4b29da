// Plays the engine's part for the scripts in src/: builds the scene from their components, wired as a
// Unity scene would wire them, and plays it with commands typed one a line.
using System;
using System.Globalization;
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
    public const string Usage = "usage: wait S | drag X Y | dpad X Y | release | key R|Space|T | click";
    public static int loads;
    public static playercontrol player;
    static SensitiveJoystick joystick;
    static Dpad dpad;
    static GameObject dialog;
    static bool held;

    public static void Main()
    {
        Load();
        Console.WriteLine(Usage);
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(Do(line) ?? Status());
    }

    public static void Load()
    {
        Engine.scenes[0] = Build;
        Application.LoadLevel(0);
    }

    // Carries out one command; returns the line to print in place of the status where there is one.
    public static string Do(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x = 0, y = 0;
        bool one = w.Length == 2 && Number(w[1], out x);
        bool two = w.Length == 3 && Number(w[1], out x) && Number(w[2], out y);
        string command = w.Length > 0 ? w[0] : "";
        if (command == "wait" && one)
            Engine.Run(x);
        else if (command == "drag" && two)
        {
            var e = new PointerEventData { position = joystick.transform.position + new Vector3(x, y, 0) };
            if (!held) joystick.OnPointerDown(e);
            joystick.OnDrag(e);
            held = true;
        }
        else if (command == "dpad" && two)
            dpad.OnPointerDown(new PointerEventData { position = new Vector2(x, y), pointerId = 1 });
        else if (command == "release" && w.Length == 1)
        {
            if (held) joystick.OnPointerUp(new PointerEventData());
            dpad.OnPointerUp(new PointerEventData { pointerId = 1 });
            held = false;
        }
        else if (command == "key" && w.Length == 2 && Enum.GetNames<KeyCode>().Contains(w[1]))
        {
            Engine.PressKey(Enum.Parse<KeyCode>(w[1]));
            Engine.Run(Engine.FrameTime);
        }
        else if (command == "click" && w.Length == 1)
        {
            reload button = Object.FindObjectsOfType<reload>().FirstOrDefault();
            if (button == null) return "nothing is there to click\n" + Status();
            button.OnPointerClick(new PointerEventData());
        }
        else
            return Usage;
        return null;
    }

    static bool Number(string s, out float value) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    public static string Status()
    {
        Animator anim = player.GetComponent<Animator>();
        campfire fire = Object.FindObjectsOfType<campfire>().FirstOrDefault();
        string[] parts =
        {
            $"t {Time.time:F2} level {Application.loadedLevel} loads {loads}",
            $"player {player.transform.position} health {player.currenthealth:F1}",
            $"hud {player.bloodhud.GetComponent<Image>().color.a:F2}",
            anim.GetBool("iswalking") ? (anim.GetBool("isrunning") ? "running" : "walking") : "idle",
            "light " + (player.light.activeSelf ? "on" : "off"),
            "heart " + (player.heart.isPlaying ? "on" : "off"),
            "prints " + Object.FindObjectsOfType<animationcontrol>().Length,
            "items " + string.Join(" ", Object.FindObjectsOfType<item>().Select(i => i.index + "@" + i.transform.position)),
            "panels " + string.Join(" ", Enumerable.Range(0, dialog.transform.childCount).Where(i => dialog.transform.GetChild(i).gameObject.activeSelf)),
            fire ? $"campfire {fire.lifetime:F1} r {fire.GetComponent<CircleCollider2D>().radius:F2}" : "campfire out",
            "enemies " + string.Join(" ", Object.FindObjectsOfType<enemycontrol>().Select(e => e.transform.position + (e.target ? " target" : " no target"))),
            "raven " + (Object.FindObjectsOfType<raven>()[0].GetComponent<Animator>().GetBool("Fly") ? "flown" : "waits"),
            "camera " + GameObject.Find("Main Camera").transform.position,
            Time.timeScale == 0 ? "paused" : "playing",
            "ending " + (GameObject.Find("ending") ? "shown" : "no"),
            "mask " + (GameObject.Find("endingmask") ? "shown" : "no"),
        };
        return string.Join(" | ", parts);
    }

    static void Build()
    {
        loads++;
        held = false;
        GameObject p = Make("player", 0, 0);
        player = p.AddComponent<playercontrol>();
        GameObject enemies = Make("enemies", 0, 0);
        GameObject manager = Make("manager", 0, 0);
        GameObject blood = Ui("blood", 400, 240, 800, 480);
        GameObject joy = Ui("joystick", 100, 100, 200, 200);
        GameObject ending = Ui("ending", 400, 240, 800, 480);
        GameObject mask = Ui("endingmask", 400, 240, 800, 480);
        dialog = Ui("dialog", 400, 240, 600, 200);

        GameObject cam = Make("Main Camera", 0, 0);
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<smoothcamera>().target = p.transform;

        p.tag = "Player";
        player.walkingspeed = 2;
        player.runingspeed = 4;
        player.maxhealth = 100;
        player.light = Make("light", 0, 0, p);
        player.footsteps = Make("footsteps", 0, 0, p);
        player.footsteps.SetActive(false);
        player.footsteps.AddComponent<Animator>();
        footstep steps = player.footsteps.AddComponent<footstep>();
        Clip(player.footsteps, 0.4f, "leftstep", "rightstep");
        steps.leftfoot = Footprint("leftfoot", -0.15f, steps);
        steps.rightfoot = Footprint("rightfoot", 0.15f, steps);
        player.bloodhud = blood;
        player.joystick = joy;
        player.endingmask = mask;
        player.heart = p.AddComponent<AudioSource>();
        player.manager = manager;
        p.AddComponent<Animator>();
        MeshSpriteSorting sorting = p.AddComponent<MeshSpriteSorting>();
        sorting.targetRenderer = p.AddComponent<SpriteRenderer>();
        sorting.sortingLayer = 1;
        sorting.sortingOrder = 5;
        p.AddComponent<perspective>();
        Circle(p, 0.3f, false);

        GameObject fireplace = Make("campfire", 0, 0);
        campfire fire = fireplace.AddComponent<campfire>();
        fire.lifetime = 200;
        fire.healingamount = 5;
        fire.enemymanager = enemies;
        Make("fire", 0, 0, fireplace).AddComponent<Light>().spotAngle = 60;
        Circle(fireplace, 2, true);
        fireplace.AddComponent<AudioSource>();
        fireplace.AddComponent<Animator>();

        enemies.AddComponent<enemymanager>();
        foreach (float x in new[] { 8f, -8f })
        {
            GameObject e = Make("enemy", x, 0, enemies);
            enemycontrol enemy = e.AddComponent<enemycontrol>();
            enemy.speed = 1.5f;
            enemy.notice = Make("notice", x, 0, e);
            enemy.notice.AddComponent<AudioSource>();
            enemy.scream = e.AddComponent<AudioSource>();
            enemy.endingmask = mask;
            e.AddComponent<Animator>();
            e.AddComponent<perspective>();
            Circle(e, 0.3f, false);
            Circle(e, 3, true);
        }

        manager.SetActive(false);
        objectmanager items = manager.AddComponent<objectmanager>();
        items.items = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            float x = -9 + 2 * i;
            GameObject o = items.items[i] = Make("item" + i, x, -6, manager);
            item it = o.AddComponent<item>();
            it.index = i;
            it.dialog = dialog;
            it.sounddetector = Make("detector", x, -6, o);
            it.sounddetector.AddComponent<AudioSource>().volume = 0;
            it.sound_find = Make("found", x, -6, o);
            it.sound_find.SetActive(false);
            it.sound_find.AddComponent<AudioSource>();
            it.objectmanager = manager;
            it.blood = blood;
            it.ending = ending;
            it.joy = joy;
            Circle(o, 0.5f, true);
        }

        GameObject bird = Make("raven", 0, 5);
        bird.AddComponent<raven>();
        bird.AddComponent<AudioSource>();
        bird.AddComponent<Animator>();
        Circle(bird, 1, true);

        blood.AddComponent<Image>().color = new Color(0.5f, 0, 0, 0);
        blood.AddComponent<Animator>();
        joystick = joy.AddComponent<SensitiveJoystick>();
        joy.AddComponent<EmptyGraphic>();
        GameObject pad = Ui("dpad", 700, 100, 150, 150);
        dpad = pad.AddComponent<Dpad>();
        pad.AddComponent<EmptyGraphic>();
        dpad.DpadAxis = new[]
        {
            Button(pad, "Horizontal", -1, 650, 100), Button(pad, "Horizontal", 1, 750, 100),
            Button(pad, "Vertical", -1, 700, 50), Button(pad, "Vertical", 1, 700, 150),
        };
        dialog.AddComponent<dialogmanager>();
        for (int i = 0; i < 10; i++)
            Ui("panel" + i, 400, 240, 600, 200, dialog).SetActive(false);
        ending.SetActive(false);
        GameObject button = Ui("reload", 400, 200, 200, 60, ending);
        reload reloader = button.AddComponent<reload>();
        reloader.reloadUI = Ui("reloadUI", 400, 200, 200, 60, button);
        reloader.reloadUI.SetActive(false);
        mask.SetActive(false);
        mask.AddComponent<endingmask>();
        mask.AddComponent<Animator>();
        Clip(mask, 3, "reload");
        GameObject start = Ui("startmask", 400, 240, 800, 480);
        start.AddComponent<endingmask>();
        Clip(start, 1, "Des");
        presentation show = Ui("presentation", 0, 0, 0, 0).AddComponent<presentation>();
        show.ending = ending;
        show.joy = joy;
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null, params Type[] components)
    {
        var o = new GameObject(name, components);
        o.transform.SetParent(parent?.transform);
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    public static GameObject Ui(string name, float x, float y, float width, float height, GameObject parent = null)
    {
        GameObject o = Make(name, x, y, parent, typeof(RectTransform));
        ((RectTransform)o.transform).sizeDelta = new Vector2(width, height);
        return o;
    }

    static void Circle(GameObject o, float radius, bool trigger)
    {
        CircleCollider2D c = o.AddComponent<CircleCollider2D>();
        c.radius = radius;
        c.isTrigger = trigger;
    }

    static GameObject Footprint(string name, float x, footstep steps)
    {
        GameObject foot = Make(name, x, -0.4f, steps.gameObject);
        foot.SetActive(false);
        foot.AddComponent<animationcontrol>();
        foot.AddComponent<SpriteRenderer>();
        Clip(foot, 2, "destroy");
        return foot;
    }

    public static DpadAxis Button(GameObject pad, string axis, float multiplier, float x, float y)
    {
        DpadAxis b = Ui(axis + multiplier, x, y, 50, 50, pad).AddComponent<DpadAxis>();
        b.AxisName = axis;
        b.AxisMultiplier = multiplier;
        return b;
    }

    static void Clip(GameObject o, float period, params string[] events)
    {
        Clip clip = o.AddComponent<Clip>();
        clip.period = period;
        clip.events = events;
    }
}

// Plays the part of an animation clip: while its object is active, calls its events in turn, one a period.
public class Clip : MonoBehaviour
{
    public float period;
    public string[] events;
    float clock;
    int next;

    void Update()
    {
        clock += Time.deltaTime;
        if (clock < period) return;
        clock -= period;
        gameObject.SendMessage(events[next]);
        next = (next + 1) % events.Length;
    }
}
