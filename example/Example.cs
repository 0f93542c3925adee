using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// Plays the engine's and the player's part: builds the scene, then reads one command a line.
public class Example
{
    public Rigidbody body;
    public WheelsScriptminus wheels;
    public Speedo speedo;
    public SpeedDialGauge gauge;
    public DataImplementer data;
    /// <summary>
    /// Public instance fields of type GameObject declared on DataImplementer itself; BuildScene
    /// fills each one and Active lists the active ones, both in this array's order.
    /// </summary>
    static FieldInfo[] objects = typeof(DataImplementer).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.FieldType == typeof(GameObject)).ToArray();

    // What the scene file would hold.
    public static Example BuildScene()
    {
        // AddComponent registers every MonoBehaviour with FrameLoop, so without this reset a
        // previous scene's behaviours and invokes would keep running.
        FrameLoop.Clear();
        Example e = new Example();
        GameObject car = new GameObject("Player");
        e.body = car.AddComponent<Rigidbody>();
        WheelsScriptminus w = e.wheels = car.AddComponent<WheelsScriptminus>();
        for (int i = 0; i < 4; i++)
        {
            Transform t = (w.wheelColliders[i] = new GameObject("Wheel" + i).AddComponent<WheelCollider>()).transform;
            // Even indices sit at x = -1 and odd ones at x = 1; wheels 0 and 1, at z = 1.5, are
            // the front pair, e.g. wheel 3 is at (1, 0.4, -1.5).
            t.position = new Vector3(i % 2 * 2 - 1, 0.4f, i < 2 ? 1.5f : -1.5f);
            // Each wheel gets a different rotation, so a tire copying the wrong wheel's pose would
            // show.
            t.rotation = new Quaternion { y = 0.1f * i, w = 1 };
            w.tireMeshes[i] = new GameObject("Tire" + i).transform;
        }
        w.center = new GameObject("Center").transform;
        w.center.localPosition = new Vector3(0, -0.5f, 0.2f);
        w.scoreText = new Text();
        w.Healthbar = new Image();

        // Both dials take the same settings; each its own blank textures.
        foreach (dynamic d in new MonoBehaviour[] { e.speedo = car.AddComponent<Speedo>(), e.gauge = car.AddComponent<SpeedDialGauge>() })
        {
            // dynamic binds these members by name at run time, so one loop serves both dial types;
            // a missing member fails only when this runs.
            d.dialTex = new Texture2D(200, 200);
            d.needleTex = new Texture2D(100, 10);
            // With top speed 50 and top angle 240, a speed of 25 is half of top speed and maps to
            // 120 degrees.
            d.topSpeed = 50;
            d.topSpeedAngle = 240;
        }

        e.data = new GameObject("Data").AddComponent<DataImplementer>();
        foreach (FieldInfo f in objects)
        {
            f.SetValue(e.data, new GameObject(f.Name));
        }
        return e;
    }

    // The names of the active cars, cameras and tracks.
    public string Active()
    {
        return string.Join(",", objects.Select(f => (GameObject)f.GetValue(data)).Where(g => g.activeSelf).Select(g => g.name));
    }

    static string Dial(Texture2D dial, Texture2D needle)
    {
        // Find returns a default tuple when nothing matches, so a null tex means the dial was not
        // drawn in the last frame's OnGUI.
        var d = GUI.drawn.Find(x => x.tex == dial);
        return d.tex == null ? "-" : $"({d.rect.x}, {d.rect.y}) needle {GUI.drawn.Find(x => x.tex == needle).angle}";
    }

    public string State()
    {
        WheelCollider[] c = wheels.wheelColliders;
        return $"score {WheelsScript.score} display {WheelsScript.displayscore} text \"{wheels.scoreText.text}\" fuel {wheels.Healthbar.fillAmount}"
            + $" | torque {string.Join(",", c.Select(x => x.motorTorque))} steer {c[0].steerAngle},{c[1].steerAngle}"
            + $" | tire0 {wheels.tireMeshes[0].position} centerOfMass {body.centerOfMass}"
            + $" | active {Active()} | Speedo {Dial(speedo.dialTex, speedo.needleTex)} | SpeedDialGauge {Dial(gauge.dialTex, gauge.needleTex)}"
            + $" | scene {SceneManager.loaded ?? "-"}";
    }

    static void Main()
    {
        Example e = BuildScene();
        FrameLoop.Run(0); // the scene starts before the player can press anything
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // float.Parse throws on a non-numeric argument and uses the current culture's decimal
            // separator.
            float v = a.Length > 1 ? float.Parse(a[1]) : 0;
            // A blank line gives null here and falls to the usage branch, whose continue skips
            // printing State.
            switch (a.FirstOrDefault())
            {
                // The cast truncates, so "car 2.9" selects 2.
                case "car": CarSelecter.carSelected = (int)v; break;
                case "level": LevelSelector.levelSelected = (int)v; break;
                case "FixedUp": e.wheels.FixedUp(); break;
                case "Stop": e.wheels.Stop(); break;
                case "MoveBack": e.wheels.MoveBack(); break;
                case "tilt": Input.acceleration = new Vector3(v, 0, 0); break;
                case "speed": e.body.velocity = new Vector3(0, 0, v); break;
                case "frames": FrameLoop.Run((int)v); break;
                default: Console.WriteLine("usage: car N | level N | FixedUp | Stop | MoveBack | tilt X | speed V | frames N"); continue;
            }
            Console.WriteLine(e.State());
        }
    }
}
